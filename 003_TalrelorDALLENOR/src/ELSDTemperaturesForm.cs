/*
 * Edits one temperature set point for the detector, with -1 meaning off. The caller sets Minimum,
 * Maximum, SetPoint, Limit and TemperatureChannel before showing the dialog, then reads SetPoint
 * after an OK result. The SetPoint setter shows the off text for any negative value, and OK turns
 * an entry of zero or less back into -1. Limit is only stored and returned. The toolbar repeats
 * the buttons, and the F1 help target follows activation as in the module information dialog.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

#endregion

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// encapsulates the ELSD temperature set point dialog of one channel (drift tube or column
	/// heater); a set point of -1 means off
	/// </summary>
	public class ELSDTemperaturesForm : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel temperatureLabel;
		private ConsoleTextBox temperature;
		private ConsoleLabel temperatureUnits;
		/// <summary>
		/// Starts at -1, so a caller that never sets SetPoint reads "off" back.
		/// </summary>
		private float setPointData = -1.0f;
		/// <summary>
		/// Not read or changed by the dialog itself; it only carries the caller's value through.
		/// </summary>
		private float limitData;
		private string filename;
		private string keyword;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		public ELSDTemperaturesForm(IRemoteELSD remoteELSD)
		{
			InitializeComponent();
			iRemoteELSD = remoteELSD;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.temperatureLabel = new ConsoleLabel();
			this.temperature = new ConsoleTextBox();
			this.temperatureUnits = new ConsoleLabel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperature)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// temperatureLabel
			//
			this.temperatureLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.temperatureLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.temperatureLabel.ConsoleFontStyle = FontStyleType.Label;
			this.temperatureLabel.DecimalPlaces = -1;
			this.temperatureLabel.Exclusive = false;
			this.temperatureLabel.ForeColor = System.Drawing.Color.Navy;
			this.temperatureLabel.Location = new System.Drawing.Point(8, 12);
			this.temperatureLabel.Name = "temperatureLabel";
			this.temperatureLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.temperatureLabel.Offline = false;
			this.temperatureLabel.Size = new System.Drawing.Size(110, 20);
			this.temperatureLabel.Text = "";
			this.temperatureLabel.WordWrap = false;
			//
			// temperature
			//
			this.temperature.BackColor = System.Drawing.Color.White;
			this.temperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.temperature.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.temperature.ConsoleFontStyle = FontStyleType.Value;
			this.temperature.DecimalPlaces = -1;
			this.temperature.Exclusive = false;
			this.temperature.ForeColor = System.Drawing.Color.Navy;
			this.temperature.HasError = false;
			this.temperature.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.temperature.InvariantText = "0";
			this.temperature.IsSimpleText = false;
			this.temperature.Location = new System.Drawing.Point(124, 10);
			this.temperature.Maximum = 100f;
			this.temperature.Minimum = 5f;
			this.temperature.Name = "temperature";
			this.temperature.OffIsZero = true;
			this.temperature.Offline = false;
			this.temperature.Size = new System.Drawing.Size(60, 20);
			this.temperature.TabIndex = 0;
			this.temperature.ToolTip = "";
			this.temperature.Value = 0f;
			//
			// temperatureUnits
			//
			this.temperatureUnits.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.temperatureUnits.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.temperatureUnits.ConsoleFontStyle = FontStyleType.Value;
			this.temperatureUnits.DecimalPlaces = -1;
			this.temperatureUnits.Exclusive = false;
			this.temperatureUnits.ForeColor = System.Drawing.Color.Navy;
			this.temperatureUnits.Location = new System.Drawing.Point(190, 12);
			this.temperatureUnits.Name = "temperatureUnits";
			this.temperatureUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.temperatureUnits.Offline = false;
			this.temperatureUnits.Size = new System.Drawing.Size(30, 20);
			this.temperatureUnits.Text = Resources.GetString("ELSDTemperatures_Units");
			this.temperatureUnits.WordWrap = false;
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Location = new System.Drawing.Point(12, 120);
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
			this.cancelButton.Location = new System.Drawing.Point(93, 120);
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
			this.parameterToolbar1.Location = new System.Drawing.Point(0, 44);
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Size = new System.Drawing.Size(232, 36);
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDTemperaturesForm
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.temperature);
			this.Controls.Add(this.temperatureLabel);
			this.Controls.Add(this.temperatureUnits);
			// A caption before the client size: a form without control box or caption has no title
			// bar, and a title bar that appears later takes its height from the client area.
			this.Text = Resources.GetString("ELSDName");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(232, 80);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDTemperaturesForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Deactivate += new System.EventHandler(this.ELSDTemperaturesForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDTemperaturesForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperature)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Event handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// While the entry box reports an error, OK does nothing and the dialog stays open.
			if (!this.temperature.HasError)
			{
				// A blank entry closes as Cancel and leaves the stored set point unchanged.
				if (this.temperature.IsBlank)
				{
					// There is no Close here; setting DialogResult is what ends a dialog shown
					// with ShowDialog.
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				// Zero (or the off text) turns the channel off, which the detector takes as -1.
				this.setPointData = this.temperature.Value <= 0.0f ? -1.0f : this.temperature.Value;
				// Example: an entry of 45 stores 45; an entry of 0 stores -1.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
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
						// Moves focus onto the OK button before the entry box is read, matching
						// what a real click on the button does.
						this.okButton.Focus();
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

		private void ELSDTemperaturesForm_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm" );
			}
			else
			{
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm", "elsd.chm" );
			}
		}

		private void ELSDTemperaturesForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetDefaultHelpID();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Passes straight through to the entry box's range, which defaults to 5 through 100.
		/// </summary>
		public float Minimum
		{
			get { return this.temperature.Minimum; }
			set { this.temperature.Minimum = value; }
		}

		public float Maximum
		{
			get { return this.temperature.Maximum; }
			set { this.temperature.Maximum = value; }
		}

		/// <summary>
		/// The set point; -1 (any value below zero) is off and shows the off text.
		/// </summary>
		public float SetPoint
		{
			get { return setPointData; }
			set
			{
				setPointData = value;
				// Any negative value shows the off text, but the raw value is kept, so -5 reads
				// back as -5 until OK stores -1.
				if (value < 0.0f)
				{
					this.temperature.Text = Resources.GetString("ELSD_Off");
				}
				else
				{
					this.temperature.Value = value;
				}
			}
		}

		/// <summary>
		/// The temperature limit, passed back to the detector unchanged.
		/// </summary>
		public float Limit
		{
			get { return limitData; }
			set { limitData = value; }
		}

		/// <summary>
		/// The channel name, shown in the caption and beside the entry box.
		/// </summary>
		public string TemperatureChannel
		{
			set
			{
				// The channel name is formatted into the caption resource and replaces the default
				// caption set in InitializeComponent.
				this.Text = String.Format(Resources.GetString("ELSDTemperatures_Caption"), value);
				// The label is the channel name followed by the COLUMN resource suffix.
				this.temperatureLabel.Text = value + Resources.GetString("COLUMN");
			}
		}

		#endregion
	}
}
