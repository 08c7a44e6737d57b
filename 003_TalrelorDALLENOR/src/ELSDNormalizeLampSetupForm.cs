/*
 * Shows setup instructions before the ELSD lamp normalization and reports only OK or Cancel; the
 * caller decides what follows. The elsdType string passed in is used for one thing: choosing which
 * help file F1 opens while the form is active. OK, Cancel and the toolbar's ok and cancel buttons
 * close the form with the matching DialogResult. The form has no input, so there is nothing to
 * check.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// encapsulates the setup step before the lamp normalization: it tells the user how to
	/// prepare the detector; OK starts the normalization
	/// </summary>
	public class ELSDNormalizeLampSetupForm : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel instructions;
		/// <summary>
		/// Compared with the ACQ-ELSD string on activation. Any other value, null included, selects
		/// elsd.chm.
		/// </summary>
		private string elsdType;
		private string filename;
		private string keyword;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;

		#endregion

		#region Constructor

		public ELSDNormalizeLampSetupForm(string elsdType)
		{
			InitializeComponent();
			this.elsdType = elsdType;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.instructions = new ConsoleLabel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.instructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// instructions
			//
			this.instructions.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.instructions.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.instructions.ConsoleFontStyle = FontStyleType.Label;
			this.instructions.DecimalPlaces = -1;
			this.instructions.Exclusive = false;
			this.instructions.ForeColor = System.Drawing.Color.Navy;
			this.instructions.Location = new System.Drawing.Point(8, 8);
			this.instructions.Name = "instructions";
			this.instructions.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.instructions.Offline = false;
			this.instructions.Size = new System.Drawing.Size(304, 120);
			this.instructions.Text = Resources.GetString("ELSDNormalizeLampSetup_Instructions");
			this.instructions.WordWrap = true;
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Location = new System.Drawing.Point(12, 212);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.cancelButton.Location = new System.Drawing.Point(93, 212);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// parameterToolbar1
			//
			this.parameterToolbar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.parameterToolbar1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Location = new System.Drawing.Point(0, 136);
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Size = new System.Drawing.Size(320, 36);
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDNormalizeLampSetupForm
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.instructions);
			this.Text = Resources.GetString("ELSDLampNormalization");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(320, 172);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDNormalizeLampSetupForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Deactivate += new System.EventHandler(this.ELSDNormalizeLampSetupForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDNormalizeLampSetupForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.instructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Event handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// No check comes first, since the dialog has no entry to validate.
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

		private void ELSDNormalizeLampSetupForm_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
			if (elsdType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Maintaining_the_ELS_Detector/normalizing_the_lamp.htm" );
			}
			else
			{
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Maintaining_the_ELS_Detector/normalizing_the_lamp.htm", "elsd.chm" );
			}
		}

		private void ELSDNormalizeLampSetupForm_Deactivate(object sender, System.EventArgs e)
		{
			// Resets help to the default so that F1 in other windows no longer opens the
			// normalization page.
			F1HelpFilter.SetDefaultHelpID();
		}

		#endregion
	}
}
