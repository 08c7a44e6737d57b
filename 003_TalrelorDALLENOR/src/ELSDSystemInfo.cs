#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.Remote;

#endregion

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// encapsulates the module information dialog: name, type, serial number and lamp hours of
	/// the detector, and a box for a new serial number
	/// </summary>
	public class ELSDSystemInfo : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel nameLabel;
		private ConsoleLabel moduleName;
		private ConsoleLabel typeLabel;
		private ConsoleLabel moduleType;
		private ConsoleLabel serialNumberLabel;
		private ConsoleLabel serialNumber;
		private ConsoleLabel lampHoursLabel;
		private ConsoleLabel lampHours;
		private ConsoleLabel newSerialNumberLabel;
		private ConsoleTextBox newSerialNumber;
		private string newSerialNumberData;
		private string filename;
		private string keyword;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		public ELSDSystemInfo(IRemoteELSD remoteELSD)
		{
			InitializeComponent();
			iRemoteELSD = remoteELSD;

			XmlDocument status = new XmlDocument();
			status.LoadXml(iRemoteELSD.ELSDStatusXml);
			string name = iRemoteELSD.Name;
			moduleName.Text = Resources.GetString("ELSDName");
			moduleType.Text = iRemoteELSD.ElsdType;
			serialNumber.Text = name.Substring(name.IndexOf("#") + 1);
			lampHours.Text = status.DocumentElement["LampHours"].InnerText;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeLabel(ConsoleLabel label, string name, FontStyleType fontStyle, int x, int y, int width)
		{
			label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			label.ConsoleBackStyle = BackgroundStyleType.Panel;
			label.ConsoleFontStyle = fontStyle;
			label.DecimalPlaces = -1;
			label.Exclusive = false;
			label.ForeColor = System.Drawing.Color.Navy;
			label.Location = new System.Drawing.Point(x, y);
			label.Name = name;
			label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			label.Offline = false;
			label.Size = new System.Drawing.Size(width, 20);
			label.WordWrap = false;
		}

		private void InitializeComponent()
		{
			this.nameLabel = new ConsoleLabel();
			this.moduleName = new ConsoleLabel();
			this.typeLabel = new ConsoleLabel();
			this.moduleType = new ConsoleLabel();
			this.serialNumberLabel = new ConsoleLabel();
			this.serialNumber = new ConsoleLabel();
			this.lampHoursLabel = new ConsoleLabel();
			this.lampHours = new ConsoleLabel();
			this.newSerialNumberLabel = new ConsoleLabel();
			this.newSerialNumber = new ConsoleTextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.moduleName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.moduleType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumberLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHoursLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newSerialNumberLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newSerialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// labels
			//
			InitializeLabel(this.nameLabel, "nameLabel", FontStyleType.Label, 8, 8, 130);
			this.nameLabel.Text = Resources.GetString("ELSDSystemInfo_Name");
			InitializeLabel(this.moduleName, "moduleName", FontStyleType.Value, 144, 8, 130);
			InitializeLabel(this.typeLabel, "typeLabel", FontStyleType.Label, 8, 32, 130);
			this.typeLabel.Text = Resources.GetString("ELSDSystemInfo_Type");
			InitializeLabel(this.moduleType, "moduleType", FontStyleType.Value, 144, 32, 130);
			InitializeLabel(this.serialNumberLabel, "serialNumberLabel", FontStyleType.Label, 8, 56, 130);
			this.serialNumberLabel.Text = Resources.GetString("ELSDSystemInfo_SerialNumber");
			InitializeLabel(this.serialNumber, "serialNumber", FontStyleType.Value, 144, 56, 130);
			InitializeLabel(this.lampHoursLabel, "lampHoursLabel", FontStyleType.Label, 8, 80, 130);
			this.lampHoursLabel.Text = Resources.GetString("ELSDSystemInfo_LampHours");
			InitializeLabel(this.lampHours, "lampHours", FontStyleType.Value, 144, 80, 130);
			InitializeLabel(this.newSerialNumberLabel, "newSerialNumberLabel", FontStyleType.Label, 8, 114, 130);
			this.newSerialNumberLabel.Text = Resources.GetString("ELSDSystemInfo_NewSerialNumber");
			//
			// newSerialNumber
			//
			this.newSerialNumber.BackColor = System.Drawing.Color.White;
			this.newSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newSerialNumber.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.newSerialNumber.ConsoleFontStyle = FontStyleType.Value;
			this.newSerialNumber.Exclusive = false;
			this.newSerialNumber.ForeColor = System.Drawing.Color.Navy;
			this.newSerialNumber.HasError = false;
			this.newSerialNumber.IsSimpleText = true;
			this.newSerialNumber.Location = new System.Drawing.Point(144, 112);
			this.newSerialNumber.Name = "newSerialNumber";
			this.newSerialNumber.Offline = false;
			this.newSerialNumber.Size = new System.Drawing.Size(130, 20);
			this.newSerialNumber.TabIndex = 0;
			this.newSerialNumber.ToolTip = "";
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Location = new System.Drawing.Point(12, 216);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.cancelButton.Location = new System.Drawing.Point(93, 216);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// parameterToolbar1
			//
			this.parameterToolbar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.parameterToolbar1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Location = new System.Drawing.Point(0, 140);
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Size = new System.Drawing.Size(282, 36);
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDSystemInfo
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.newSerialNumber);
			this.Controls.Add(this.newSerialNumberLabel);
			this.Controls.Add(this.lampHours);
			this.Controls.Add(this.lampHoursLabel);
			this.Controls.Add(this.serialNumber);
			this.Controls.Add(this.serialNumberLabel);
			this.Controls.Add(this.moduleType);
			this.Controls.Add(this.typeLabel);
			this.Controls.Add(this.moduleName);
			this.Controls.Add(this.nameLabel);
			this.Text = Resources.GetString("ELSDSystemInfo_Caption");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(282, 176);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDSystemInfo";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Deactivate += new System.EventHandler(this.ELSDSystemInfo_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDSystemInfo_Activated);
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.moduleName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.moduleType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumberLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHoursLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newSerialNumberLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newSerialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Event handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// OK counts only with a new serial number; without one the dialog closes as Cancel.
			string text = this.newSerialNumber.Text.Trim();
			if (text.Length == 0)
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else
			{
				this.newSerialNumberData = text;
				this.DialogResult = DialogResult.OK;
			}
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar tb = sender as ParameterToolbar;
			if (tb != null)
			{
				switch(tb.Tag as string)
				{
					case "ok":
						okButton_Click(sender, e);
						return;
					case "cancel":
						cancelButton_Click(sender, e);
						return;
					case "help":
						F1HelpFilter.ShowContextHelp();
						return;
				}
			}
		}

		#endregion

		#region F1 help methods

		private void ELSDSystemInfo_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Maintaining_the_ELS_Detector/viewing_module_information.htm" );
			}
			else
			{
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Maintaining_the_ELS_Detector/viewing_module_information.htm", "elsd.chm" );
			}
		}

		private void ELSDSystemInfo_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetDefaultHelpID();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The serial number entered, set when the dialog closes with OK.
		/// </summary>
		public string NewSerialNumber
		{
			get { return newSerialNumberData; }
		}

		#endregion
	}
}
