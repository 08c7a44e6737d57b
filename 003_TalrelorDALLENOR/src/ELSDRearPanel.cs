/*
 * Polls the detector for its rear-panel XML and shows two values from it in a small tool window.
 * The constructor hooks GetStatusThread and DisplayStatusData to a RealtimeThread, and the Load
 * handler switches its updates on. GetStatusThread passes the raw XML string along as an object,
 * or null if the read fails. DisplayStatusData parses that string and fills the labels from the
 * AnalogOutput and Lamp elements.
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
	/// Shows the outputs of the detector's rear panel, the analog output and the lamp output,
	/// refreshed every second while open.
	/// </summary>
	public class ELSDRearPanel : System.Windows.Forms.Form
	{
		#region Fields

		private ConsoleLabel analogOutputLabel;
		private ConsoleLabel analogOutput;
		private ConsoleLabel lampOutputLabel;
		private ConsoleLabel lampOutput;
		private System.Windows.Forms.Button closeButton;
		private RealtimeThread realtimeThread;
		private IRemoteELSD iRemoteELSD;

		#endregion

		#region Constructor

		public ELSDRearPanel(IRemoteELSD remoteELSD)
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
			// Null is set first so that a failed read hands on null, which DisplayStatusData takes
			// as nothing to show, leaving both labels as they were.
			statusObject = null;
			try
			{
				string rearPanelXml;
				iRemoteELSD.GetRearPanel(out rearPanelXml);
				statusObject = rearPanelXml;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void DisplayStatusData(object statusObject)
		{
			if (statusObject == null)
			{
				return;
			}
			XmlDocument rearPanel = new XmlDocument();
			rearPanel.LoadXml((string)statusObject);
			// The analog value gets the localized millivolt suffix appended, while the lamp value
			// is shown exactly as the detector sends it.
			this.analogOutput.Text = rearPanel.DocumentElement["AnalogOutput"].InnerText + Resources.GetString("Millivolts");
			this.lampOutput.Text = rearPanel.DocumentElement["Lamp"].InnerText;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.analogOutputLabel = new ConsoleLabel();
			this.analogOutput = new ConsoleLabel();
			this.lampOutputLabel = new ConsoleLabel();
			this.lampOutput = new ConsoleLabel();
			this.closeButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.analogOutputLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analogOutput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampOutputLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampOutput)).BeginInit();
			this.SuspendLayout();
			//
			// analogOutputLabel
			//
			this.analogOutputLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.analogOutputLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.analogOutputLabel.ConsoleFontStyle = FontStyleType.Label;
			this.analogOutputLabel.DecimalPlaces = -1;
			this.analogOutputLabel.Exclusive = false;
			this.analogOutputLabel.ForeColor = System.Drawing.Color.Navy;
			this.analogOutputLabel.Location = new System.Drawing.Point(12, 12);
			this.analogOutputLabel.Name = "analogOutputLabel";
			this.analogOutputLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.analogOutputLabel.Offline = false;
			this.analogOutputLabel.Size = new System.Drawing.Size(140, 20);
			this.analogOutputLabel.TabIndex = 0;
			this.analogOutputLabel.Text = Resources.GetString("ELSDRearPanel_AnalogOutput");
			this.analogOutputLabel.WordWrap = false;
			//
			// analogOutput
			//
			this.analogOutput.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.analogOutput.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.analogOutput.ConsoleFontStyle = FontStyleType.Value;
			this.analogOutput.DecimalPlaces = -1;
			this.analogOutput.Exclusive = false;
			this.analogOutput.ForeColor = System.Drawing.Color.Navy;
			this.analogOutput.Location = new System.Drawing.Point(156, 12);
			this.analogOutput.Name = "analogOutput";
			this.analogOutput.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.analogOutput.Offline = false;
			this.analogOutput.Size = new System.Drawing.Size(100, 20);
			this.analogOutput.TabIndex = 1;
			this.analogOutput.WordWrap = false;
			//
			// lampOutputLabel
			//
			this.lampOutputLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.lampOutputLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.lampOutputLabel.ConsoleFontStyle = FontStyleType.Label;
			this.lampOutputLabel.DecimalPlaces = -1;
			this.lampOutputLabel.Exclusive = false;
			this.lampOutputLabel.ForeColor = System.Drawing.Color.Navy;
			this.lampOutputLabel.Location = new System.Drawing.Point(12, 38);
			this.lampOutputLabel.Name = "lampOutputLabel";
			this.lampOutputLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.lampOutputLabel.Offline = false;
			this.lampOutputLabel.Size = new System.Drawing.Size(140, 20);
			this.lampOutputLabel.TabIndex = 2;
			this.lampOutputLabel.Text = Resources.GetString("ELSDRearPanel_LampOutput");
			this.lampOutputLabel.WordWrap = false;
			//
			// lampOutput
			//
			this.lampOutput.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.lampOutput.ConsoleBackStyle = BackgroundStyleType.Panel;
			this.lampOutput.ConsoleFontStyle = FontStyleType.Value;
			this.lampOutput.DecimalPlaces = -1;
			this.lampOutput.Exclusive = false;
			this.lampOutput.ForeColor = System.Drawing.Color.Navy;
			this.lampOutput.Location = new System.Drawing.Point(156, 38);
			this.lampOutput.Name = "lampOutput";
			this.lampOutput.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.lampOutput.Offline = false;
			this.lampOutput.Size = new System.Drawing.Size(100, 20);
			this.lampOutput.TabIndex = 3;
			this.lampOutput.WordWrap = false;
			//
			// closeButton
			//
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(181, 70);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 4;
			this.closeButton.Text = Resources.GetString("Close");
			//
			// ELSDRearPanel
			//
			this.AcceptButton = this.closeButton;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(268, 105);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.lampOutput);
			this.Controls.Add(this.lampOutputLabel);
			this.Controls.Add(this.analogOutput);
			this.Controls.Add(this.analogOutputLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDRearPanel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Resources.GetString("ELSDRearPanel_Caption");
			this.Load += new System.EventHandler(this.ELSDRearPanel_Load);
			((System.ComponentModel.ISupportInitialize)(this.analogOutputLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analogOutput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampOutputLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampOutput)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Event handlers

		private void ELSDRearPanel_Load(object sender, System.EventArgs e)
		{
			// Updates are switched on here, not in the constructor, so they start only once the
			// form is loading.
			realtimeThread.EnableUpdates = true;
		}

		#endregion
	}
}
