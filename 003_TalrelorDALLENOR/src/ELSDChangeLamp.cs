/*
 * Shows the lamp's current hours, read from the instrument status XML when the form loads,
 * together with the replacement steps. Confirming through the OK button, Enter or the toolbar's
 * "ok" tag tells the remote detector to reset its lamp hours before closing. Cancel closes without
 * touching the instrument. While the form is active, F1 help points at the lamp maintenance page,
 * and the help ID saved on activation is restored on deactivation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// The change lamp dialog: shows the lamp hours and the steps; OK confirms that the lamp was
	/// replaced and resets the lamp hours.
	/// </summary>
	public class ELSDChangeLamp : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel lampHoursLabel;
		private ConsoleLabel lampHours;
		private ConsoleLabel steps;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;
		private string filename;
		private string keyword;
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		public ELSDChangeLamp(IRemoteELSD remoteELSD)
		{
			// Exceptions from either statement are caught and discarded; if InitializeComponent
			// throws, iRemoteELSD stays null.
			try
			{
				InitializeComponent();
				iRemoteELSD = remoteELSD;
			}
			catch (System.Exception)
			{
			}
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lampHoursLabel = new ConsoleLabel();
			this.lampHours = new ConsoleLabel();
			this.steps = new ConsoleLabel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.lampHoursLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.steps)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// lampHoursLabel
			//
			this.lampHoursLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.lampHoursLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.lampHoursLabel.ConsoleFontStyle = FontStyleType.Label;
			this.lampHoursLabel.DecimalPlaces = -1;
			this.lampHoursLabel.Exclusive = false;
			this.lampHoursLabel.ForeColor = System.Drawing.Color.Navy;
			this.lampHoursLabel.Location = new System.Drawing.Point(12, 12);
			this.lampHoursLabel.Name = "lampHoursLabel";
			this.lampHoursLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.lampHoursLabel.Offline = false;
			this.lampHoursLabel.Size = new System.Drawing.Size(120, 20);
			this.lampHoursLabel.TabIndex = 0;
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
			this.lampHours.Location = new System.Drawing.Point(136, 12);
			this.lampHours.Name = "lampHours";
			this.lampHours.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.lampHours.Offline = false;
			this.lampHours.Size = new System.Drawing.Size(170, 20);
			this.lampHours.TabIndex = 1;
			this.lampHours.WordWrap = false;
			//
			// steps
			//
			this.steps.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.steps.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.steps.ConsoleFontStyle = FontStyleType.Label;
			this.steps.DecimalPlaces = -1;
			this.steps.Exclusive = false;
			this.steps.ForeColor = System.Drawing.Color.Navy;
			this.steps.Location = new System.Drawing.Point(12, 40);
			this.steps.Name = "steps";
			this.steps.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.steps.Offline = false;
			this.steps.Size = new System.Drawing.Size(294, 104);
			this.steps.TabIndex = 2;
			this.steps.Text = Resources.GetString("ELSDChangeLamp_Steps");
			this.steps.WordWrap = true;
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Location = new System.Drawing.Point(12, 220);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.cancelButton.Location = new System.Drawing.Point(93, 220);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// parameterToolbar1
			//
			this.parameterToolbar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.parameterToolbar1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Location = new System.Drawing.Point(0, 150);
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Size = new System.Drawing.Size(318, 36);
			this.parameterToolbar1.TabIndex = 5;
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDChangeLamp
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(318, 186);
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.steps);
			this.Controls.Add(this.lampHours);
			this.Controls.Add(this.lampHoursLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDChangeLamp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Resources.GetString("ELSDChangeLamp_Caption");
			this.Load += new System.EventHandler(this.ELSDChangeLamp_Load);
			this.Deactivate += new System.EventHandler(this.ELSDChangeLamp_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDChangeLamp_Activated);
			((System.ComponentModel.ISupportInitialize)(this.lampHoursLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.steps)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Event handlers

		private void ELSDChangeLamp_Load(object sender, System.EventArgs e)
		{
			XmlDocument status = new XmlDocument();
			status.LoadXml(iRemoteELSD.ELSDStatusXml);
			// Reads the LampHours child of the status root and appends a space and the units text,
			// so "1200" becomes "1200 " followed by the units. If the element is missing, the
			// indexer returns null and this line throws.
			this.lampHours.Text = status.DocumentElement["LampHours"].InnerText + " " + Resources.GetString("ELSDLampCounter_Units");
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			iRemoteELSD.ResetLampHours();
			this.DialogResult = DialogResult.OK;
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
				switch (tb.Tag as string)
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

		private void ELSDChangeLamp_Activated(object sender, System.EventArgs e)
		{
			// Saves the help ID in effect before this dialog so that Deactivate can restore it.
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Preparing_the_ELS_Detector/configuring_the_lamp_life_maintenance_threshold.htm");
			}
			else
			{
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Preparing_the_ELS_Detector/configuring_the_lamp_life_maintenance_threshold.htm", "elsd.chm");
			}
		}

		private void ELSDChangeLamp_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
		}

		#endregion
	}
}
