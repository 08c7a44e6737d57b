/*
 * Edits one gas pressure value in a modal dialog. The caller sets GasPressure, which multiplies by
 * Globals.PressureConversionFactor into display units and stores the result, then calls
 * ShowDialog, which shows either that value or the localized off text. If OK is accepted, the
 * typed value goes back into the same field, and reading GasPressure afterwards divides by the
 * factor again. OK and Cancel can come from the buttons or from the toolbar. The Activated and
 * Deactivate handlers switch the F1 help target while the dialog has focus.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Talrelor.DALLENOR.PlotControl.PointFilters;

using Talrelor.DALLENOR.PlotControl;
using Talrelor.DALLENOR.LogWriter;
using Talrelor.DALLENOR.Remote;

#endregion

using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// encapsulates the ELSD Gas Pressure dialog
	/// </summary>
	public class ELSDGasFlowForm : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel gasPressureUnits;
		private ConsoleTextBox gasPressure;
		private ConsoleLabel gasPressureLabel;
		/// <summary>
		/// Pressure in display units, already multiplied by the conversion factor; zero means the
		/// gas is off.
		/// </summary>
		private float gasPressureData;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled by F1HelpFilter.GetHelpID each time the form is activated.
		/// </summary>
		private string filename;
		private string keyword;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;
		/// <summary>
		/// Stays null when the parameterless constructor is used, so the help handler then picks
		/// elsd.chm.
		/// </summary>
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public ELSDGasFlowForm()
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Replaces the designer's 3 to 60 range; with a factor of 1 the accepted range is
				// 20 to 60.
				gasPressure.Minimum = 20.0f * (float) Globals.PressureConversionFactor;
				gasPressure.Maximum = 60.0f * (float) Globals.PressureConversionFactor;
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Same as the default constructor, but keeps the detector so the help handler can check
		/// its InstrumentType.
		/// </summary>
		public ELSDGasFlowForm(IRemoteELSD remoteELSD)
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				iRemoteELSD = remoteELSD;

				gasPressure.Minimum = 20.0f * (float) Globals.PressureConversionFactor;
				gasPressure.Maximum = 60.0f * (float) Globals.PressureConversionFactor;
			}
			catch (System.Exception)
			{
			}
		}

		#endregion

		#region Operations

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDGasFlowForm));
			this.gasPressureUnits = new ConsoleLabel();
			this.gasPressure = new ConsoleTextBox();
			this.gasPressureLabel = new ConsoleLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// gasPressureUnits
			//
			this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.gasPressureUnits.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.gasPressureUnits.ConsoleFontStyle = FontStyleType.Value;
			this.gasPressureUnits.DecimalPlaces = -1;
			this.gasPressureUnits.Exclusive = false;
			resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
			this.gasPressureUnits.ForeColor = System.Drawing.Color.Navy;
			this.gasPressureUnits.Name = "gasPressureUnits";
			this.gasPressureUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.gasPressureUnits.Offline = false;
			this.gasPressureUnits.WordWrap = false;
			//
			// gasPressure
			//
			this.gasPressure.BackColor = System.Drawing.Color.White;
			this.gasPressure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gasPressure.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.gasPressure.ConsoleFontStyle = FontStyleType.Value;
			this.gasPressure.DecimalPlaces = 0;
			this.gasPressure.Exclusive = false;
			resources.ApplyResources(this.gasPressure, "gasPressure");
			this.gasPressure.ForeColor = System.Drawing.Color.Navy;
			this.gasPressure.HasError = false;
			this.gasPressure.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.gasPressure.InvariantText = "0";
			this.gasPressure.Maximum = 60f;
			this.gasPressure.Minimum = 3f;
			this.gasPressure.Name = "gasPressure";
			this.gasPressure.OffIsZero = true;
			this.gasPressure.Offline = false;
			this.gasPressure.ToolTip = "";
			this.gasPressure.ValidationElement = null;
			this.gasPressure.ValidationSchema = null;
			this.gasPressure.ValidationXPath = null;
			this.gasPressure.Value = 0f;
			//
			// gasPressureLabel
			//
			this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.gasPressureLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.gasPressureLabel.ConsoleFontStyle = FontStyleType.Label;
			this.gasPressureLabel.DecimalPlaces = -1;
			this.gasPressureLabel.Exclusive = false;
			resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
			this.gasPressureLabel.ForeColor = System.Drawing.Color.Navy;
			this.gasPressureLabel.Name = "gasPressureLabel";
			this.gasPressureLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.gasPressureLabel.Offline = false;
			this.gasPressureLabel.WordWrap = false;
			//
			// imageList1
			//
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// parameterToolbar1
			//
			this.parameterToolbar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.parameterToolbar1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			resources.ApplyResources(this.parameterToolbar1, "parameterToolbar1");
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDGasFlowForm
			//
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.gasPressure);
			this.Controls.Add(this.gasPressureLabel);
			this.Controls.Add(this.gasPressureUnits);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDGasFlowForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.ELSDGasPressureForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDGasPressureForm_Activated);
			this.Click += new System.EventHandler(this.toolBar1_Click);
			((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Methods

		#region Event handlers

		#region Form

		public DialogResult ShowDialog()
		{
			this.gasPressureUnits.Text = Globals.PressureUnits;
			// A stored zero shows the localized off text rather than the number 0.
			if (gasPressureData == 0.0f)
			{
				this.gasPressure.Text = Resources.GetString("ELSD_Off");
			}
			else
			{
				this.gasPressure.Value = gasPressureData;
			}

			return base.ShowDialog();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// While the text box reports an error, nothing happens and the dialog stays open;
			// blank input closes as Cancel without touching the stored value.
			if (!this.gasPressure.HasError)
			{
				if (this.gasPressure.IsBlank)
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				this.DialogResult = DialogResult.OK;
				// Zero or less turns the gas off, so the user must confirm first; answering No
				// closes with Cancel and leaves the stored pressure unchanged.
				if (this.gasPressure.Value <= 0.0f)
				{
					if( DallenorMessageBox.Show(Resources.GetString("GasPressureWarningMessage"),
											   Resources.GetString("GasPressureWarning"),
											   MessageBoxButtons.YesNo,
											   DallenorMessageBox.MessageType.Warning) == DialogResult.No)
					{
						this.DialogResult = DialogResult.Cancel;
						this.Close();
						return;
					}
				}
				// The value is stored only here, so the GasPressure getter changes only after an
				// accepted OK.
				this.gasPressureData = this.gasPressure.Value;
				this.Close();

			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The form's own Click is also wired here, but its sender is not a ParameterToolbar, so it
		/// does nothing; for the toolbar, the Tag string picks the action.
		/// </summary>
		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar tb = sender as ParameterToolbar;
			if (tb != null)
			{
				switch(tb.Tag as string)
				{
					case "ok":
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

		#endregion

		#region F1 help methods

		private void ELSDGasPressureForm_Activated(object sender, System.EventArgs e)
		{
			// ACQ-ELSD detectors get acqelsd.chm, and every other case, including no detector,
			// gets elsd.chm.
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			if (iRemoteELSD != null && iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm" );
			}
			else
			{
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm", "elsd.chm" );
			}
		}

		private void ELSDGasPressureForm_Deactivate(object sender, System.EventArgs e)
		{
			// Puts help back to the default target once the dialog loses focus.
			F1HelpFilter.SetDefaultHelpID();
		}

		#endregion
		#endregion

		#region Properties

		//Public properties
		public float GasPressure
		{
			// For example, with a factor of 2, a stored 40 reads back as 20.
			get { return gasPressureData/(float) Globals.PressureConversionFactor;}
			set
			{
				// With a factor of 2, setting 20 stores 40; any negative result is clamped to 0,
				// which ShowDialog then displays as off.
				gasPressureData = value * (float) Globals.PressureConversionFactor;
				if (gasPressureData < 0.0f)
				{
					gasPressureData = 0.0f;
				}
			}
		}

		#endregion
	}

}
