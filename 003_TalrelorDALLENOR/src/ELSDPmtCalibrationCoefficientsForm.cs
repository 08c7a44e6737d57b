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

		private ConsoleLabel[] coefficientLabels = new ConsoleLabel[7];
		private ConsoleTextBox[] coefficients = new ConsoleTextBox[7];
		private float[] values = new float[7];
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar parameterToolbar1;

		#endregion

		#region Constructor

		public ELSDPmtCalibrationCoefficientsForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			string[] names = { "A0", "A1", "A2", "A3", "A4",
				Resources.GetString("ELSDPmtCoefficients_Normalization"), Resources.GetString("ELSDPmtCoefficients_Factor") };
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.parameterToolbar1 = new ParameterToolbar();
			for (int i = 0; i < 7; i++)
			{
				this.coefficientLabels[i] = new ConsoleLabel();
				this.coefficients[i] = new ConsoleTextBox();
				((System.ComponentModel.ISupportInitialize)(this.coefficientLabels[i])).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.coefficients[i])).BeginInit();
			}
			((System.ComponentModel.ISupportInitialize)(this.parameterToolbar1)).BeginInit();
			this.SuspendLayout();
			//
			// coefficientLabels, coefficients
			//
			for (int i = 0; i < 7; i++)
			{
				ConsoleLabel label = this.coefficientLabels[i];
				label.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
				label.ConsoleBackStyle = BackgroundStyleType.Panel;
				label.ConsoleFontStyle = FontStyleType.Label;
				label.DecimalPlaces = -1;
				label.Exclusive = false;
				label.ForeColor = System.Drawing.Color.Navy;
				label.Location = new System.Drawing.Point(8, 12 + 26 * i);
				label.Name = "coefficientLabel" + i;
				label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
				label.Offline = false;
				label.Size = new System.Drawing.Size(100, 20);
				label.Text = names[i] + Resources.GetString("COLUMN");
				label.WordWrap = false;

				ConsoleTextBox box = this.coefficients[i];
				box.BackColor = System.Drawing.Color.White;
				box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				box.ConsoleBackStyle = BackgroundStyleType.Edit;
				box.ConsoleFontStyle = FontStyleType.Value;
				box.DecimalPlaces = -1;
				box.Exclusive = false;
				box.ForeColor = System.Drawing.Color.Navy;
				box.HasError = false;
				box.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
				box.InvariantText = "0";
				box.IsSimpleText = false;
				box.Location = new System.Drawing.Point(112, 10 + 26 * i);
				box.Maximum = float.MaxValue;
				box.Minimum = float.MinValue;
				box.Name = "coefficient" + i;
				box.OffIsZero = false;
				box.Offline = false;
				box.Size = new System.Drawing.Size(110, 20);
				box.TabIndex = i;
				box.ToolTip = "";
				box.Value = 0f;
			}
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
			this.Controls.AddRange(this.coefficients);
			this.Controls.AddRange(this.coefficientLabels);
			this.Text = Resources.GetString("ELSDPmtCoefficients_Caption");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(232, 232);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDPmtCalibrationCoefficientsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			for (int i = 0; i < 7; i++)
			{
				((System.ComponentModel.ISupportInitialize)(this.coefficientLabels[i])).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.coefficients[i])).EndInit();
			}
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
