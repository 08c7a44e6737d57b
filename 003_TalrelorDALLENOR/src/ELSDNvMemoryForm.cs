/*
 * Asks which part of the NV memory to reset and exposes the choice as Selection. The form holds no
 * other state and sets no help page. Calibration only is checked at start, so accepting without a
 * change gives 1.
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
	/// encapsulates the dialog that chooses what part of the NV memory to reset
	/// </summary>
	public class ELSDNvMemoryForm : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel promptLabel;
		private System.Windows.Forms.RadioButton allMemory;
		private System.Windows.Forms.RadioButton calibrationOnly;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;

		#endregion

		#region Constructor

		public ELSDNvMemoryForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.promptLabel = new ConsoleLabel();
			this.allMemory = new System.Windows.Forms.RadioButton();
			this.calibrationOnly = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.promptLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// promptLabel
			//
			this.promptLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.promptLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.promptLabel.ConsoleFontStyle = FontStyleType.Label;
			this.promptLabel.DecimalPlaces = -1;
			this.promptLabel.Exclusive = false;
			this.promptLabel.ForeColor = System.Drawing.Color.Navy;
			this.promptLabel.Location = new System.Drawing.Point(8, 8);
			this.promptLabel.Name = "promptLabel";
			this.promptLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.promptLabel.Offline = false;
			this.promptLabel.Size = new System.Drawing.Size(240, 20);
			this.promptLabel.Text = Resources.GetString("ELSDNvMemory_Prompt");
			this.promptLabel.WordWrap = false;
			//
			// allMemory
			//
			this.allMemory.ForeColor = System.Drawing.Color.Navy;
			this.allMemory.Location = new System.Drawing.Point(16, 32);
			this.allMemory.Name = "allMemory";
			this.allMemory.Size = new System.Drawing.Size(232, 20);
			this.allMemory.TabIndex = 0;
			this.allMemory.Text = Resources.GetString("ELSDNvMemory_All");
			//
			// calibrationOnly
			//
			this.calibrationOnly.Checked = true;
			this.calibrationOnly.ForeColor = System.Drawing.Color.Navy;
			this.calibrationOnly.Location = new System.Drawing.Point(16, 56);
			this.calibrationOnly.Name = "calibrationOnly";
			this.calibrationOnly.Size = new System.Drawing.Size(232, 20);
			this.calibrationOnly.TabIndex = 1;
			this.calibrationOnly.TabStop = true;
			this.calibrationOnly.Text = Resources.GetString("ELSDNvMemory_Calibration");
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Location = new System.Drawing.Point(12, 160);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.cancelButton.Location = new System.Drawing.Point(93, 160);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// parameterToolbar1
			//
			this.parameterToolbar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.parameterToolbar1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Location = new System.Drawing.Point(0, 84);
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Size = new System.Drawing.Size(256, 36);
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDNvMemoryForm
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.calibrationOnly);
			this.Controls.Add(this.allMemory);
			this.Controls.Add(this.promptLabel);
			this.Text = Resources.GetString("ResetNVRam_Caption");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(256, 120);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDNvMemoryForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.promptLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Event handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Cancel does not clear the radio buttons, so Selection stays readable afterwards;
			// callers must check DialogResult before using it.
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

		#region Properties

		/// <summary>
		/// What ResetNvMemory clears: 0 the whole NV memory, 1 the calibration only.
		/// </summary>
		public int Selection
		{
			// Both radio buttons sit directly on the form, so only one can be checked. When
			// allMemory is not checked the result is 1; for example, the initial state gives 1.
			get { return this.allMemory.Checked ? 0 : 1; }
		}

		#endregion
	}
}
