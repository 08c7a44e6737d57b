/*
 * Shows read-only details of one detector, fetched once from the remote interface when the dialog
 * is built, and collects a replacement serial number. The constructor reads lamp hours from the
 * status XML and takes the serial number from the detector name. The OK button and the toolbar's
 * "ok" tag both go through okButton_Click, which fills NewSerialNumber only when the trimmed entry
 * is not empty. Activated and Deactivate switch the F1 help target while the dialog has focus.
 */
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
		/// <summary>
		/// Null until OK closes the dialog with a non-empty entry, so callers should read
		/// NewSerialNumber only after an OK result.
		/// </summary>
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
			// LoadXml throws on a malformed status string, so a bad status stops the dialog from
			// being built.
			status.LoadXml(iRemoteELSD.ELSDStatusXml);
			string name = iRemoteELSD.Name;
			// The name row shows a resource string, not a value read from the detector.
			moduleName.Text = Resources.GetString("ELSDName");
			moduleType.Text = iRemoteELSD.ElsdType;
			// The serial number is everything after the first "#": "ELSD#1234" gives "1234". With
			// no "#", IndexOf returns -1, so Substring(0) shows the whole name.
			serialNumber.Text = name.Substring(name.IndexOf("#") + 1);
			// The indexer returns null when no LampHours child exists, and the InnerText read then
			// throws.
			lampHours.Text = status.DocumentElement["LampHours"].InnerText;
		}

		#endregion

		#region Windows Form Designer generated code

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
			// nameLabel
			//
			this.nameLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.nameLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.nameLabel.ConsoleFontStyle = FontStyleType.Label;
			this.nameLabel.DecimalPlaces = -1;
			this.nameLabel.Exclusive = false;
			this.nameLabel.ForeColor = System.Drawing.Color.Navy;
			this.nameLabel.Location = new System.Drawing.Point(8, 8);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.nameLabel.Offline = false;
			this.nameLabel.Size = new System.Drawing.Size(130, 20);
			this.nameLabel.Text = Resources.GetString("ELSDSystemInfo_Name");
			this.nameLabel.WordWrap = false;
			//
			// moduleName
			//
			this.moduleName.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.moduleName.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.moduleName.ConsoleFontStyle = FontStyleType.Value;
			this.moduleName.DecimalPlaces = -1;
			this.moduleName.Exclusive = false;
			this.moduleName.ForeColor = System.Drawing.Color.Navy;
			this.moduleName.Location = new System.Drawing.Point(144, 8);
			this.moduleName.Name = "moduleName";
			this.moduleName.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.moduleName.Offline = false;
			this.moduleName.Size = new System.Drawing.Size(130, 20);
			this.moduleName.WordWrap = false;
			//
			// typeLabel
			//
			this.typeLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.typeLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.typeLabel.ConsoleFontStyle = FontStyleType.Label;
			this.typeLabel.DecimalPlaces = -1;
			this.typeLabel.Exclusive = false;
			this.typeLabel.ForeColor = System.Drawing.Color.Navy;
			this.typeLabel.Location = new System.Drawing.Point(8, 32);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.typeLabel.Offline = false;
			this.typeLabel.Size = new System.Drawing.Size(130, 20);
			this.typeLabel.Text = Resources.GetString("ELSDSystemInfo_Type");
			this.typeLabel.WordWrap = false;
			//
			// moduleType
			//
			this.moduleType.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.moduleType.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.moduleType.ConsoleFontStyle = FontStyleType.Value;
			this.moduleType.DecimalPlaces = -1;
			this.moduleType.Exclusive = false;
			this.moduleType.ForeColor = System.Drawing.Color.Navy;
			this.moduleType.Location = new System.Drawing.Point(144, 32);
			this.moduleType.Name = "moduleType";
			this.moduleType.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.moduleType.Offline = false;
			this.moduleType.Size = new System.Drawing.Size(130, 20);
			this.moduleType.WordWrap = false;
			//
			// serialNumberLabel
			//
			this.serialNumberLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.serialNumberLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.serialNumberLabel.ConsoleFontStyle = FontStyleType.Label;
			this.serialNumberLabel.DecimalPlaces = -1;
			this.serialNumberLabel.Exclusive = false;
			this.serialNumberLabel.ForeColor = System.Drawing.Color.Navy;
			this.serialNumberLabel.Location = new System.Drawing.Point(8, 56);
			this.serialNumberLabel.Name = "serialNumberLabel";
			this.serialNumberLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.serialNumberLabel.Offline = false;
			this.serialNumberLabel.Size = new System.Drawing.Size(130, 20);
			this.serialNumberLabel.Text = Resources.GetString("ELSDSystemInfo_SerialNumber");
			this.serialNumberLabel.WordWrap = false;
			//
			// serialNumber
			//
			this.serialNumber.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.serialNumber.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.serialNumber.ConsoleFontStyle = FontStyleType.Value;
			this.serialNumber.DecimalPlaces = -1;
			this.serialNumber.Exclusive = false;
			this.serialNumber.ForeColor = System.Drawing.Color.Navy;
			this.serialNumber.Location = new System.Drawing.Point(144, 56);
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.serialNumber.Offline = false;
			this.serialNumber.Size = new System.Drawing.Size(130, 20);
			this.serialNumber.WordWrap = false;
			//
			// lampHoursLabel
			//
			this.lampHoursLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.lampHoursLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.lampHoursLabel.ConsoleFontStyle = FontStyleType.Label;
			this.lampHoursLabel.DecimalPlaces = -1;
			this.lampHoursLabel.Exclusive = false;
			this.lampHoursLabel.ForeColor = System.Drawing.Color.Navy;
			this.lampHoursLabel.Location = new System.Drawing.Point(8, 80);
			this.lampHoursLabel.Name = "lampHoursLabel";
			this.lampHoursLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.lampHoursLabel.Offline = false;
			this.lampHoursLabel.Size = new System.Drawing.Size(130, 20);
			this.lampHoursLabel.Text = Resources.GetString("ELSDSystemInfo_LampHours");
			this.lampHoursLabel.WordWrap = false;
			//
			// lampHours
			//
			this.lampHours.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.lampHours.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.lampHours.ConsoleFontStyle = FontStyleType.Value;
			this.lampHours.DecimalPlaces = -1;
			this.lampHours.Exclusive = false;
			this.lampHours.ForeColor = System.Drawing.Color.Navy;
			this.lampHours.Location = new System.Drawing.Point(144, 80);
			this.lampHours.Name = "lampHours";
			this.lampHours.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.lampHours.Offline = false;
			this.lampHours.Size = new System.Drawing.Size(130, 20);
			this.lampHours.WordWrap = false;
			//
			// newSerialNumberLabel
			//
			this.newSerialNumberLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.newSerialNumberLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.newSerialNumberLabel.ConsoleFontStyle = FontStyleType.Label;
			this.newSerialNumberLabel.DecimalPlaces = -1;
			this.newSerialNumberLabel.Exclusive = false;
			this.newSerialNumberLabel.ForeColor = System.Drawing.Color.Navy;
			this.newSerialNumberLabel.Location = new System.Drawing.Point(8, 114);
			this.newSerialNumberLabel.Name = "newSerialNumberLabel";
			this.newSerialNumberLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.newSerialNumberLabel.Offline = false;
			this.newSerialNumberLabel.Size = new System.Drawing.Size(130, 20);
			this.newSerialNumberLabel.Text = Resources.GetString("ELSDSystemInfo_NewSerialNumber");
			this.newSerialNumberLabel.WordWrap = false;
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
				// A blank or whitespace-only entry leaves newSerialNumberData unchanged.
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
				// A null or unrecognised Tag matches no case, so the click does nothing.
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
			// The fields are passed by reference so the call can fill them; nothing else in this
			// class reads them.
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			// The check is an exact, case-sensitive string match, and every other instrument type
			// gets the second help file.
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
			// Resets the help target so that F1 pressed elsewhere no longer opens this dialog's
			// page.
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
