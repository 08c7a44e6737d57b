/*
 * Shows the detector's auto zero offset and its sample and reference energies in a small tool
 * window. A realtime thread helper is wired up in the constructor and enabled when the form loads.
 * Each cycle reads the three values from the remote detector as one float array and then writes
 * them into the labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Shows the detector's auto zero offset and its sample and reference energies, refreshed
	/// every second while open.
	/// </summary>
	public class ELSDAutoZeroOffsets : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel offsetLabel;
		private ConsoleLabel offset;
		private ConsoleLabel sampleEnergyLabel;
		private ConsoleLabel sampleEnergy;
		private ConsoleLabel referenceEnergyLabel;
		private ConsoleLabel referenceEnergy;
		private System.Windows.Forms.Button closeButton;
		private RealtimeThread realtimeThread;
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		public ELSDAutoZeroOffsets(IRemoteELSD remoteELSD)
		{
			try
			{
				InitializeComponent();
				iRemoteELSD = remoteELSD;

				// GetStatusThread reads the detector on the worker side and DisplayStatusData shows
				// it on this form's thread.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += this.GetStatusThread;
				realtimeThread.DisplayStatusDataEvent += this.DisplayStatusData;
			}
			catch (System.Exception)
			{
			}
		}

		#endregion

		#region Operations

		private void GetStatusThread(out object statusObject)
		{
			// Stays null when the read throws, so DisplayStatusData skips that cycle and the
			// labels keep their last values.
			statusObject = null;
			try
			{
				float offsetValue;
				float sampleEnergyValue;
				float referenceEnergyValue;
				iRemoteELSD.GetAutoZeroOffsets(out offsetValue, out sampleEnergyValue, out referenceEnergyValue);
				statusObject = new float[] { offsetValue, sampleEnergyValue, referenceEnergyValue };
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void DisplayStatusData(object statusObject)
		{
			float[] values = statusObject as float[];
			if (values != null)
			{
				// The offset gets three decimals and the energies one, formatted in the current
				// culture. For example, 0.12345 gives "0.123" and 1234.56 gives "1234.6".
				this.offset.Text = values[0].ToString("0.000");
				this.sampleEnergy.Text = values[1].ToString("0.0");
				this.referenceEnergy.Text = values[2].ToString("0.0");
			}
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.offsetLabel = new ConsoleLabel();
			this.offset = new ConsoleLabel();
			this.sampleEnergyLabel = new ConsoleLabel();
			this.sampleEnergy = new ConsoleLabel();
			this.referenceEnergyLabel = new ConsoleLabel();
			this.referenceEnergy = new ConsoleLabel();
			this.closeButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleEnergyLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleEnergy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.referenceEnergyLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.referenceEnergy)).BeginInit();
			this.SuspendLayout();
			//
			// offsetLabel
			//
			this.offsetLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.offsetLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.offsetLabel.ConsoleFontStyle = FontStyleType.Label;
			this.offsetLabel.DecimalPlaces = -1;
			this.offsetLabel.Exclusive = false;
			this.offsetLabel.ForeColor = System.Drawing.Color.Navy;
			this.offsetLabel.Location = new System.Drawing.Point(12, 12);
			this.offsetLabel.Name = "offsetLabel";
			this.offsetLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.offsetLabel.Offline = false;
			this.offsetLabel.Size = new System.Drawing.Size(140, 20);
			this.offsetLabel.TabIndex = 0;
			this.offsetLabel.Text = Resources.GetString("ELSDAutoZeroOffsets_Offset");
			this.offsetLabel.WordWrap = false;
			//
			// offset
			//
			this.offset.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.offset.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.offset.ConsoleFontStyle = FontStyleType.Value;
			this.offset.DecimalPlaces = -1;
			this.offset.Exclusive = false;
			this.offset.ForeColor = System.Drawing.Color.Navy;
			this.offset.Location = new System.Drawing.Point(156, 12);
			this.offset.Name = "offset";
			this.offset.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.offset.Offline = false;
			this.offset.Size = new System.Drawing.Size(100, 20);
			this.offset.TabIndex = 1;
			this.offset.WordWrap = false;
			//
			// sampleEnergyLabel
			//
			this.sampleEnergyLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.sampleEnergyLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.sampleEnergyLabel.ConsoleFontStyle = FontStyleType.Label;
			this.sampleEnergyLabel.DecimalPlaces = -1;
			this.sampleEnergyLabel.Exclusive = false;
			this.sampleEnergyLabel.ForeColor = System.Drawing.Color.Navy;
			this.sampleEnergyLabel.Location = new System.Drawing.Point(12, 38);
			this.sampleEnergyLabel.Name = "sampleEnergyLabel";
			this.sampleEnergyLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.sampleEnergyLabel.Offline = false;
			this.sampleEnergyLabel.Size = new System.Drawing.Size(140, 20);
			this.sampleEnergyLabel.TabIndex = 2;
			this.sampleEnergyLabel.Text = Resources.GetString("ELSDCalibratePmtSetup_SampleEnergy");
			this.sampleEnergyLabel.WordWrap = false;
			//
			// sampleEnergy
			//
			this.sampleEnergy.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.sampleEnergy.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.sampleEnergy.ConsoleFontStyle = FontStyleType.Value;
			this.sampleEnergy.DecimalPlaces = -1;
			this.sampleEnergy.Exclusive = false;
			this.sampleEnergy.ForeColor = System.Drawing.Color.Navy;
			this.sampleEnergy.Location = new System.Drawing.Point(156, 38);
			this.sampleEnergy.Name = "sampleEnergy";
			this.sampleEnergy.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.sampleEnergy.Offline = false;
			this.sampleEnergy.Size = new System.Drawing.Size(100, 20);
			this.sampleEnergy.TabIndex = 3;
			this.sampleEnergy.WordWrap = false;
			//
			// referenceEnergyLabel
			//
			this.referenceEnergyLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.referenceEnergyLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.referenceEnergyLabel.ConsoleFontStyle = FontStyleType.Label;
			this.referenceEnergyLabel.DecimalPlaces = -1;
			this.referenceEnergyLabel.Exclusive = false;
			this.referenceEnergyLabel.ForeColor = System.Drawing.Color.Navy;
			this.referenceEnergyLabel.Location = new System.Drawing.Point(12, 64);
			this.referenceEnergyLabel.Name = "referenceEnergyLabel";
			this.referenceEnergyLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.referenceEnergyLabel.Offline = false;
			this.referenceEnergyLabel.Size = new System.Drawing.Size(140, 20);
			this.referenceEnergyLabel.TabIndex = 4;
			this.referenceEnergyLabel.Text = Resources.GetString("ELSDAutoZeroOffsets_ReferenceEnergy");
			this.referenceEnergyLabel.WordWrap = false;
			//
			// referenceEnergy
			//
			this.referenceEnergy.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.referenceEnergy.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.referenceEnergy.ConsoleFontStyle = FontStyleType.Value;
			this.referenceEnergy.DecimalPlaces = -1;
			this.referenceEnergy.Exclusive = false;
			this.referenceEnergy.ForeColor = System.Drawing.Color.Navy;
			this.referenceEnergy.Location = new System.Drawing.Point(156, 64);
			this.referenceEnergy.Name = "referenceEnergy";
			this.referenceEnergy.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.referenceEnergy.Offline = false;
			this.referenceEnergy.Size = new System.Drawing.Size(100, 20);
			this.referenceEnergy.TabIndex = 5;
			this.referenceEnergy.WordWrap = false;
			//
			// closeButton
			//
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(181, 96);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 6;
			this.closeButton.Text = Resources.GetString("Close");
			//
			// ELSDAutoZeroOffsets
			//
			this.AcceptButton = this.closeButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(268, 131);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.referenceEnergy);
			this.Controls.Add(this.referenceEnergyLabel);
			this.Controls.Add(this.sampleEnergy);
			this.Controls.Add(this.sampleEnergyLabel);
			this.Controls.Add(this.offset);
			this.Controls.Add(this.offsetLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDAutoZeroOffsets";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Resources.GetString("Menu_AutoZeroOffsets");
			this.Load += new System.EventHandler(this.ELSDAutoZeroOffsets_Load);
			((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleEnergyLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleEnergy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.referenceEnergyLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.referenceEnergy)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Event handlers

		private void ELSDAutoZeroOffsets_Load(object sender, System.EventArgs e)
		{
			// Updates start only once the form has loaded, after the handlers have been attached
			// in the constructor.
			realtimeThread.EnableUpdates = true;
		}

		#endregion
	}
}
