/*
 * Edits seven calibration floats (A0 to A4, normalization and factor) in a dialog. Setting a
 * property stores the value and fills its box; after OK, the properties return what was typed. The
 * constructor collects the boxes into coefficients in the same order as values, so index i ties
 * together a property, its box and its stored float. okButton_Click commits all seven values only
 * when every box is valid and not blank; Cancel keeps the values the caller set. The boxes allow
 * the full float range.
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
	/// encapsulates the dialog that edits the PMT calibration coefficients A0 to A4, the
	/// normalization and the factor
	/// </summary>
	public class ELSDPmtCalibrationCoefficientsForm : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel a0Label;
		private ConsoleTextBox a0;
		private ConsoleLabel a1Label;
		private ConsoleTextBox a1;
		private ConsoleLabel a2Label;
		private ConsoleTextBox a2;
		private ConsoleLabel a3Label;
		private ConsoleTextBox a3;
		private ConsoleLabel a4Label;
		private ConsoleTextBox a4;
		private ConsoleLabel normalizationLabel;
		private ConsoleTextBox normalization;
		private ConsoleLabel factorLabel;
		private ConsoleTextBox factor;
		/// <summary>
		/// Order fixes each property's index: 0 to 4 for A0 to A4, 5 for normalization, 6 for
		/// factor.
		/// </summary>
		private ConsoleTextBox[] coefficients;
		/// <summary>
		/// Stored results, zero until set. Its length must match coefficients, since the OK loop
		/// and SetValue use the same row index in both arrays.
		/// </summary>
		private float[] values = new float[7];
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;

		#endregion

		#region Constructor

		public ELSDPmtCalibrationCoefficientsForm()
		{
			InitializeComponent();
			// Must run after InitializeComponent, since the boxes are null before it.
			coefficients = new ConsoleTextBox[] { a0, a1, a2, a3, a4, normalization, factor };
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.a0Label = new ConsoleLabel();
			this.a0 = new ConsoleTextBox();
			this.a1Label = new ConsoleLabel();
			this.a1 = new ConsoleTextBox();
			this.a2Label = new ConsoleLabel();
			this.a2 = new ConsoleTextBox();
			this.a3Label = new ConsoleLabel();
			this.a3 = new ConsoleTextBox();
			this.a4Label = new ConsoleLabel();
			this.a4 = new ConsoleTextBox();
			this.normalizationLabel = new ConsoleLabel();
			this.normalization = new ConsoleTextBox();
			this.factorLabel = new ConsoleLabel();
			this.factor = new ConsoleTextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.a0Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.normalizationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.normalization)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.factorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.factor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// a0Label
			//
			this.a0Label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.a0Label.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.a0Label.ConsoleFontStyle = FontStyleType.Label;
			this.a0Label.DecimalPlaces = -1;
			this.a0Label.Exclusive = false;
			this.a0Label.ForeColor = System.Drawing.Color.Navy;
			this.a0Label.Location = new System.Drawing.Point(8, 12);
			this.a0Label.Name = "a0Label";
			this.a0Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.a0Label.Offline = false;
			this.a0Label.Size = new System.Drawing.Size(100, 20);
			this.a0Label.Text = "A0:";
			this.a0Label.WordWrap = false;
			//
			// a0
			//
			this.a0.BackColor = System.Drawing.Color.White;
			this.a0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a0.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.a0.ConsoleFontStyle = FontStyleType.Value;
			this.a0.DecimalPlaces = -1;
			this.a0.Exclusive = false;
			this.a0.ForeColor = System.Drawing.Color.Navy;
			this.a0.HasError = false;
			this.a0.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.a0.InvariantText = "0";
			this.a0.IsSimpleText = false;
			this.a0.Location = new System.Drawing.Point(112, 10);
			this.a0.Maximum = float.MaxValue;
			this.a0.Minimum = float.MinValue;
			this.a0.Name = "a0";
			this.a0.OffIsZero = false;
			this.a0.Offline = false;
			this.a0.Size = new System.Drawing.Size(110, 20);
			this.a0.TabIndex = 0;
			this.a0.ToolTip = "";
			this.a0.Value = 0f;
			//
			// a1Label
			//
			this.a1Label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.a1Label.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.a1Label.ConsoleFontStyle = FontStyleType.Label;
			this.a1Label.DecimalPlaces = -1;
			this.a1Label.Exclusive = false;
			this.a1Label.ForeColor = System.Drawing.Color.Navy;
			this.a1Label.Location = new System.Drawing.Point(8, 38);
			this.a1Label.Name = "a1Label";
			this.a1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.a1Label.Offline = false;
			this.a1Label.Size = new System.Drawing.Size(100, 20);
			this.a1Label.Text = "A1:";
			this.a1Label.WordWrap = false;
			//
			// a1
			//
			this.a1.BackColor = System.Drawing.Color.White;
			this.a1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a1.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.a1.ConsoleFontStyle = FontStyleType.Value;
			this.a1.DecimalPlaces = -1;
			this.a1.Exclusive = false;
			this.a1.ForeColor = System.Drawing.Color.Navy;
			this.a1.HasError = false;
			this.a1.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.a1.InvariantText = "0";
			this.a1.IsSimpleText = false;
			this.a1.Location = new System.Drawing.Point(112, 36);
			this.a1.Maximum = float.MaxValue;
			this.a1.Minimum = float.MinValue;
			this.a1.Name = "a1";
			this.a1.OffIsZero = false;
			this.a1.Offline = false;
			this.a1.Size = new System.Drawing.Size(110, 20);
			this.a1.TabIndex = 1;
			this.a1.ToolTip = "";
			this.a1.Value = 0f;
			//
			// a2Label
			//
			this.a2Label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.a2Label.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.a2Label.ConsoleFontStyle = FontStyleType.Label;
			this.a2Label.DecimalPlaces = -1;
			this.a2Label.Exclusive = false;
			this.a2Label.ForeColor = System.Drawing.Color.Navy;
			this.a2Label.Location = new System.Drawing.Point(8, 64);
			this.a2Label.Name = "a2Label";
			this.a2Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.a2Label.Offline = false;
			this.a2Label.Size = new System.Drawing.Size(100, 20);
			this.a2Label.Text = "A2:";
			this.a2Label.WordWrap = false;
			//
			// a2
			//
			this.a2.BackColor = System.Drawing.Color.White;
			this.a2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a2.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.a2.ConsoleFontStyle = FontStyleType.Value;
			this.a2.DecimalPlaces = -1;
			this.a2.Exclusive = false;
			this.a2.ForeColor = System.Drawing.Color.Navy;
			this.a2.HasError = false;
			this.a2.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.a2.InvariantText = "0";
			this.a2.IsSimpleText = false;
			this.a2.Location = new System.Drawing.Point(112, 62);
			this.a2.Maximum = float.MaxValue;
			this.a2.Minimum = float.MinValue;
			this.a2.Name = "a2";
			this.a2.OffIsZero = false;
			this.a2.Offline = false;
			this.a2.Size = new System.Drawing.Size(110, 20);
			this.a2.TabIndex = 2;
			this.a2.ToolTip = "";
			this.a2.Value = 0f;
			//
			// a3Label
			//
			this.a3Label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.a3Label.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.a3Label.ConsoleFontStyle = FontStyleType.Label;
			this.a3Label.DecimalPlaces = -1;
			this.a3Label.Exclusive = false;
			this.a3Label.ForeColor = System.Drawing.Color.Navy;
			this.a3Label.Location = new System.Drawing.Point(8, 90);
			this.a3Label.Name = "a3Label";
			this.a3Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.a3Label.Offline = false;
			this.a3Label.Size = new System.Drawing.Size(100, 20);
			this.a3Label.Text = "A3:";
			this.a3Label.WordWrap = false;
			//
			// a3
			//
			this.a3.BackColor = System.Drawing.Color.White;
			this.a3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a3.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.a3.ConsoleFontStyle = FontStyleType.Value;
			this.a3.DecimalPlaces = -1;
			this.a3.Exclusive = false;
			this.a3.ForeColor = System.Drawing.Color.Navy;
			this.a3.HasError = false;
			this.a3.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.a3.InvariantText = "0";
			this.a3.IsSimpleText = false;
			this.a3.Location = new System.Drawing.Point(112, 88);
			this.a3.Maximum = float.MaxValue;
			this.a3.Minimum = float.MinValue;
			this.a3.Name = "a3";
			this.a3.OffIsZero = false;
			this.a3.Offline = false;
			this.a3.Size = new System.Drawing.Size(110, 20);
			this.a3.TabIndex = 3;
			this.a3.ToolTip = "";
			this.a3.Value = 0f;
			//
			// a4Label
			//
			this.a4Label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.a4Label.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.a4Label.ConsoleFontStyle = FontStyleType.Label;
			this.a4Label.DecimalPlaces = -1;
			this.a4Label.Exclusive = false;
			this.a4Label.ForeColor = System.Drawing.Color.Navy;
			this.a4Label.Location = new System.Drawing.Point(8, 116);
			this.a4Label.Name = "a4Label";
			this.a4Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.a4Label.Offline = false;
			this.a4Label.Size = new System.Drawing.Size(100, 20);
			this.a4Label.Text = "A4:";
			this.a4Label.WordWrap = false;
			//
			// a4
			//
			this.a4.BackColor = System.Drawing.Color.White;
			this.a4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a4.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.a4.ConsoleFontStyle = FontStyleType.Value;
			this.a4.DecimalPlaces = -1;
			this.a4.Exclusive = false;
			this.a4.ForeColor = System.Drawing.Color.Navy;
			this.a4.HasError = false;
			this.a4.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.a4.InvariantText = "0";
			this.a4.IsSimpleText = false;
			this.a4.Location = new System.Drawing.Point(112, 114);
			this.a4.Maximum = float.MaxValue;
			this.a4.Minimum = float.MinValue;
			this.a4.Name = "a4";
			this.a4.OffIsZero = false;
			this.a4.Offline = false;
			this.a4.Size = new System.Drawing.Size(110, 20);
			this.a4.TabIndex = 4;
			this.a4.ToolTip = "";
			this.a4.Value = 0f;
			//
			// normalizationLabel
			//
			this.normalizationLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.normalizationLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.normalizationLabel.ConsoleFontStyle = FontStyleType.Label;
			this.normalizationLabel.DecimalPlaces = -1;
			this.normalizationLabel.Exclusive = false;
			this.normalizationLabel.ForeColor = System.Drawing.Color.Navy;
			this.normalizationLabel.Location = new System.Drawing.Point(8, 142);
			this.normalizationLabel.Name = "normalizationLabel";
			this.normalizationLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.normalizationLabel.Offline = false;
			this.normalizationLabel.Size = new System.Drawing.Size(100, 20);
			this.normalizationLabel.Text = Resources.GetString("ELSDPmtCoefficients_Normalization");
			this.normalizationLabel.WordWrap = false;
			//
			// normalization
			//
			this.normalization.BackColor = System.Drawing.Color.White;
			this.normalization.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.normalization.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.normalization.ConsoleFontStyle = FontStyleType.Value;
			this.normalization.DecimalPlaces = -1;
			this.normalization.Exclusive = false;
			this.normalization.ForeColor = System.Drawing.Color.Navy;
			this.normalization.HasError = false;
			this.normalization.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.normalization.InvariantText = "0";
			this.normalization.IsSimpleText = false;
			this.normalization.Location = new System.Drawing.Point(112, 140);
			this.normalization.Maximum = float.MaxValue;
			this.normalization.Minimum = float.MinValue;
			this.normalization.Name = "normalization";
			this.normalization.OffIsZero = false;
			this.normalization.Offline = false;
			this.normalization.Size = new System.Drawing.Size(110, 20);
			this.normalization.TabIndex = 5;
			this.normalization.ToolTip = "";
			this.normalization.Value = 0f;
			//
			// factorLabel
			//
			this.factorLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.factorLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.factorLabel.ConsoleFontStyle = FontStyleType.Label;
			this.factorLabel.DecimalPlaces = -1;
			this.factorLabel.Exclusive = false;
			this.factorLabel.ForeColor = System.Drawing.Color.Navy;
			this.factorLabel.Location = new System.Drawing.Point(8, 168);
			this.factorLabel.Name = "factorLabel";
			this.factorLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.factorLabel.Offline = false;
			this.factorLabel.Size = new System.Drawing.Size(100, 20);
			this.factorLabel.Text = Resources.GetString("ELSDPmtCoefficients_Factor");
			this.factorLabel.WordWrap = false;
			//
			// factor
			//
			this.factor.BackColor = System.Drawing.Color.White;
			this.factor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.factor.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.factor.ConsoleFontStyle = FontStyleType.Value;
			this.factor.DecimalPlaces = -1;
			this.factor.Exclusive = false;
			this.factor.ForeColor = System.Drawing.Color.Navy;
			this.factor.HasError = false;
			this.factor.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
			this.factor.InvariantText = "0";
			this.factor.IsSimpleText = false;
			this.factor.Location = new System.Drawing.Point(112, 166);
			this.factor.Maximum = float.MaxValue;
			this.factor.Minimum = float.MinValue;
			this.factor.Name = "factor";
			this.factor.OffIsZero = false;
			this.factor.Offline = false;
			this.factor.Size = new System.Drawing.Size(110, 20);
			this.factor.TabIndex = 6;
			this.factor.ToolTip = "";
			this.factor.Value = 0f;
			//
			// okButton
			//
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.okButton.Location = new System.Drawing.Point(12, 270);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 7;
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(239, 239, 222);
			this.cancelButton.Location = new System.Drawing.Point(93, 270);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// parameterToolbar1
			//
			this.parameterToolbar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.parameterToolbar1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.parameterToolbar1.CausesValidation = false;
			this.parameterToolbar1.Location = new System.Drawing.Point(0, 196);
			this.parameterToolbar1.Name = "parameterToolbar1";
			this.parameterToolbar1.Size = new System.Drawing.Size(232, 36);
			this.parameterToolbar1.Click += new System.EventHandler(this.toolBar1_Click);
			//
			// ELSDPmtCalibrationCoefficientsForm
			//
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.parameterToolbar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.a0);
			this.Controls.Add(this.a1);
			this.Controls.Add(this.a2);
			this.Controls.Add(this.a3);
			this.Controls.Add(this.a4);
			this.Controls.Add(this.normalization);
			this.Controls.Add(this.factor);
			this.Controls.Add(this.a0Label);
			this.Controls.Add(this.a1Label);
			this.Controls.Add(this.a2Label);
			this.Controls.Add(this.a3Label);
			this.Controls.Add(this.a4Label);
			this.Controls.Add(this.normalizationLabel);
			this.Controls.Add(this.factorLabel);
			this.Text = Resources.GetString("ELSDPmtCoefficients_Caption");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(232, 232);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDPmtCalibrationCoefficientsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.a0Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.normalizationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.normalization)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.factorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.factor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Event handlers

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Every box must hold a valid number; otherwise the dialog stays open.
			foreach (ConsoleTextBox box in this.coefficients)
			{
				if (box.HasError || box.IsBlank)
				{
					return;
				}
			}
			// Copying starts only after the check loop has passed, so one bad box leaves all seven
			// stored values untouched rather than only some.
			for (int i = 0; i < 7; i++)
			{
				this.values[i] = this.coefficients[i].Value;
			}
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

		#region Properties

		/// <summary>
		/// row must be 0 to 6. For example, Factor = 2 stores values[6] = 2 and shows 2 in the
		/// factor box.
		/// </summary>
		private void SetValue(int row, float value)
		{
			this.values[row] = value;
			this.coefficients[row].Value = value;
		}

		public float A0
		{
			get { return this.values[0]; }
			set { SetValue(0, value); }
		}

		public float A1
		{
			get { return this.values[1]; }
			set { SetValue(1, value); }
		}

		public float A2
		{
			get { return this.values[2]; }
			set { SetValue(2, value); }
		}

		public float A3
		{
			get { return this.values[3]; }
			set { SetValue(3, value); }
		}

		public float A4
		{
			get { return this.values[4]; }
			set { SetValue(4, value); }
		}

		public float Normalization
		{
			get { return this.values[5]; }
			set { SetValue(5, value); }
		}

		public float Factor
		{
			get { return this.values[6]; }
			set { SetValue(6, value); }
		}

		#endregion
	}
}
