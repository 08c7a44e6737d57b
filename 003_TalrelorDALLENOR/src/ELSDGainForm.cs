/*
 * Edits one ELSD gain value in a dialog. The caller sets Gain, which fills the entry box, and
 * reads Gain back after OK. OK, Enter and the toolbar's ok button all end in okButton_Click, which
 * copies the box into the stored gain only when the entry is valid and not blank. While the form
 * is active, F1 help points at a page chosen by the remote ELSD's instrument type; on deactivation
 * the default help is restored.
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
	/// encapsulates the ELSD gain dialog
	/// </summary>
	public class ELSDGainForm : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel gainLabel;
		private ConsoleTextBox gain;
		/// <summary>
		/// Accepted gain. It changes only through the Gain setter or a valid OK, so Cancel leaves
		/// the caller's value as it was.
		/// </summary>
		private float gainData;
		/// <summary>
		/// Filled through ref by F1HelpFilter.GetHelpID on activation; no other code in the form
		/// reads it.
		/// </summary>
		private string filename;
		private string keyword;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;
		/// <summary>
		/// Read only on activation, to pick the help file from InstrumentType.
		/// </summary>
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		public ELSDGainForm(IRemoteELSD remoteELSD)
		{
			InitializeComponent();
			iRemoteELSD = remoteELSD;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.gainLabel = new ConsoleLabel();
			this.gain = new ConsoleTextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// gainLabel
			//
			this.gainLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.gainLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.gainLabel.ConsoleFontStyle = FontStyleType.Label;
			this.gainLabel.DecimalPlaces = -1;
			this.gainLabel.Exclusive = false;
			this.gainLabel.ForeColor = System.Drawing.Color.Navy;
			this.gainLabel.Location = new System.Drawing.Point(8, 12);
			this.gainLabel.Name = "gainLabel";
			this.gainLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.gainLabel.Offline = false;
			this.gainLabel.Size = new System.Drawing.Size(90, 20);
			this.gainLabel.Text = Resources.GetString("ELSDGain_Label");
			this.gainLabel.WordWrap = false;
			//
			// gain
			//
			this.gain.BackColor = System.Drawing.Color.White;
			this.gain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gain.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.gain.ConsoleFontStyle = FontStyleType.Value;
			this.gain.DecimalPlaces = -1;
			this.gain.Exclusive = false;
			this.gain.ForeColor = System.Drawing.Color.Navy;
			this.gain.HasError = false;
			this.gain.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.gain.InvariantText = "0";
			this.gain.IsSimpleText = false;
			this.gain.Location = new System.Drawing.Point(104, 10);
			this.gain.Maximum = 1000f;
			this.gain.Minimum = 0f;
			this.gain.Name = "gain";
			this.gain.OffIsZero = false;
			this.gain.Offline = false;
			this.gain.Size = new System.Drawing.Size(80, 20);
			this.gain.TabIndex = 0;
			this.gain.ToolTip = "";
			this.gain.Value = 0f;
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
			this.parameterToolbar1.Size = new System.Drawing.Size(224, 36);
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDGainForm
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.gain);
			this.Controls.Add(this.gainLabel);
			this.Text = Resources.GetString("ELSDGain_Caption");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(224, 80);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDGainForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Deactivate += new System.EventHandler(this.ELSDGainForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDGainForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Event handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// An entry with an error returns without setting a result, so the dialog stays open.
			if (!this.gain.HasError)
			{
				// A blank entry closes as Cancel and leaves the stored gain unchanged.
				if (this.gain.IsBlank)
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				this.gainData = this.gain.Value;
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
						// Focus moves to the OK button before the shared handler runs, as a real
						// click on it would do.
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

		private void ELSDGainForm_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			// Any type other than this exact string, null included, gets the elsd.chm page.
			if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm" );
			}
			else
			{
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm", "elsd.chm" );
			}
		}

		private void ELSDGainForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetDefaultHelpID();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The gain, 0 to 1000; setting it also fills the entry box.
		/// </summary>
		public float Gain
		{
			get { return gainData; }
			set
			{
				gainData = value;
				// Keeps the box and the stored value in step, so the dialog opens showing the
				// current gain.
				this.gain.Value = value;
			}
		}

		#endregion
	}
}
