/*
 * Runs the detector's analog noise and drift test in a diagnostic dialog. Loading the form asks
 * the remote detector to start the test, then the base dialog takes over. The overrides supply
 * that dialog with the detector's status XML, fetch the results XML, and fill the results panel
 * from its Result, Noise and Drift elements. The results' outer XML is kept so the print button
 * can turn it into text through XmlToText. Aborting resets the detector.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Dialog class for the ELSD detector analog noise and drift test.
	///
	/// Starts the test when it is loaded, follows its state and runtime, then shows and prints
	/// its results.
	/// </summary>
	public class ELSDAnalogNoiseAndDrift : DiagDialogBaseClass
	{
		/// <summary>
		/// Outer XML of the last results shown. DisplayResults sets it just before it enables the
		/// print button, so a print click always finds it set.
		/// </summary>
		private string xmlResult;
		private IRemoteELSD iRemoteELSD = null;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel resultsHeading;
		private ConsoleLabel resultLabel;
		private ConsoleLabel noiseLabel;
		private ConsoleLabel driftLabel;
		private ConsoleLabel resultPassed;
		private ConsoleLabel noiseValue;
		private ConsoleLabel driftValue;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button resultsButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ConsoleLabel functionState;
		private ConsoleLabel runtimeLabel;
		private ConsoleLabel errorMessage;
		private string NOISEANDDRIFT = Resources.GetString("ELSDNoiseAndDrift");

		#region Windows Form Designer generated code

		public ELSDAnalogNoiseAndDrift(IRemoteELSD iRemote) : base()
		{
			try
			{
				InitializeComponent();

				iRemoteELSD = iRemote;

				// These assignments must follow InitializeComponent, because it creates the
				// controls handed to the base dialog here.
				FunctionStateLabel = functionState;
				RuntimeCounter = runtimeCounter;
				CloseButton = closeButton;
				BottomControl = resultsPanel;
				ResultsButton = resultsButton;

				FunctionName = NOISEANDDRIFT;
				FunctionNameToLog = NOISEANDDRIFT;
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Starts the test before the base class begins to follow it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			iRemoteELSD.StartNoiseAndDrift();
			base.OnLoad(e);
		}

		protected override Queue GetStatusAndData()
		{
			Queue statuses = new Queue();
			statuses.Enqueue(iRemoteELSD.ELSDStatusXml);
			return statuses;
		}

		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			iRemoteELSD.GetNoiseAndDriftResults(out resultsXml);
			xmlResults = true;
		}

		protected override void DisplayResults(XmlNode resultsRoot)
		{
			xmlResult = resultsRoot.OuterXml;
			// Only the exact lowercase text "true" counts as passed, so "True", "1" or an empty
			// Result all show NO.
			if (resultsRoot["Result"].InnerText == "true")
				resultPassed.Text = YES;
			else
				resultPassed.Text = NO;
			noiseValue.Text = resultsRoot["Noise"].InnerText;
			driftValue.Text = resultsRoot["Drift"].InnerText;
			printButton.Enabled = true;
		}

		protected override void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
		{
			// The error state is found by comparing with the localized State_Error text, so both
			// strings must come from the same resources. In that state a non-empty LedAlarm Type
			// is shown as it is, and an empty one falls back to the generic detector error text.
			// Any other state clears the line.
			if (asRoot["State"].InnerText == Resources.GetString("State_Error"))
			{
				XmlNode xtagLedAlarm = asRoot["LedAlarm"];
				if (xtagLedAlarm["Type"].InnerText != String.Empty)
				{
					errorMessage.TruncatedText = xtagLedAlarm["Type"].InnerText;
					return;
				}
				errorMessage.TruncatedText = Resources.GetString("Error_ELSDError");
			}
			else
			{
				errorMessage.TruncatedText = String.Empty;
			}
		}

		protected override void InstrumentAbort()
		{
			iRemoteELSD.ResetELSD();
		}

		/// <summary>
		/// Converts the noise and drift results in the XML passed in to printable text; returns
		/// the XML itself when it cannot.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				XmlDocument xmlDocResults = new XmlDocument();
				xmlDocResults.LoadXml(xmlIn);
				XmlNode root = xmlDocResults.DocumentElement;

				System.Text.StringBuilder resultString = new System.Text.StringBuilder();

				resultString.Append(Resources.GetString("ELSDNoiseAndDrift_ResultsTitle"));
				resultString.AppendFormat(Resources.GetString("ELSDNoiseAndDrift_ResultsResult"), root["Result"].InnerText == "true" ? YES : NO);
				resultString.AppendFormat(Resources.GetString("ELSDNoiseAndDrift_ResultsNoise"), root["Noise"].InnerText);
				resultString.AppendFormat(Resources.GetString("ELSDNoiseAndDrift_ResultsDrift"), root["Drift"].InnerText);

				return resultString.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
			// Reached only after an exception has been logged, for example for unparsable XML or a
			// missing Result, Noise or Drift element, whose null node throws on InnerText.
			return xmlIn;
		}

		private void InitializeComponent()
		{
			resultsButton = new System.Windows.Forms.Button();
			runtimeCounter = new Talrelor.Controls.CounterControl();
			runtimeLabel = new ConsoleLabel();
			resultsPanel = new System.Windows.Forms.Panel();
			resultsHeading = new ConsoleLabel();
			resultLabel = new ConsoleLabel();
			resultPassed = new ConsoleLabel();
			noiseLabel = new ConsoleLabel();
			noiseValue = new ConsoleLabel();
			driftLabel = new ConsoleLabel();
			driftValue = new ConsoleLabel();
			printButton = new System.Windows.Forms.Button();
			closeButton = new System.Windows.Forms.Button();
			functionState = new ConsoleLabel();
			errorMessage = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(runtimeCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(runtimeLabel)).BeginInit();
			resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(resultsHeading)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(resultLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(resultPassed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(noiseLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(noiseValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(driftLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(driftValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(errorMessage)).BeginInit();
			SuspendLayout();
			//
			// functionState
			//
			functionState.BackColor = Color.FromArgb(213, 223, 238);
			functionState.ConsoleBackStyle = BackgroundStyleType.Dark;
			functionState.ConsoleFontStyle = FontStyleType.StateText;
			functionState.DecimalPlaces = -1;
			functionState.Exclusive = false;
			functionState.ForeColor = Color.Navy;
			functionState.Location = new Point(8, 8);
			functionState.Name = "functionState";
			functionState.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			functionState.Offline = false;
			functionState.Size = new Size(310, 20);
			functionState.TabIndex = 0;
			functionState.WordWrap = false;
			//
			// runtimeLabel
			//
			runtimeLabel.BackColor = Color.FromArgb(213, 223, 238);
			runtimeLabel.ConsoleBackStyle = BackgroundStyleType.Dark;
			runtimeLabel.ConsoleFontStyle = FontStyleType.LabelText;
			runtimeLabel.DecimalPlaces = -1;
			runtimeLabel.Exclusive = false;
			runtimeLabel.ForeColor = Color.SlateGray;
			runtimeLabel.Location = new Point(8, 36);
			runtimeLabel.Name = "runtimeLabel";
			runtimeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			runtimeLabel.Offline = false;
			runtimeLabel.Size = new Size(80, 20);
			runtimeLabel.TabIndex = 1;
			runtimeLabel.Text = Resources.GetString("RunTime");
			runtimeLabel.WordWrap = false;
			//
			// runtimeCounter
			//
			runtimeCounter.AboveSetPointFillColor = Color.Green;
			runtimeCounter.AboveWarningPointFillColor = Color.Green;
			runtimeCounter.BackColor = Color.FromArgb(226, 234, 243);
			runtimeCounter.BackFillColor = Color.FromArgb(213, 223, 238);
			runtimeCounter.BelowSetFillColor = Color.Green;
			runtimeCounter.ConsoleBackStyle = BackgroundStyleType.Light;
			runtimeCounter.ConsoleFontStyle = FontStyleType.CounterText;
			runtimeCounter.CounterHeight = 20;
			runtimeCounter.CounterY = 1;
			runtimeCounter.DecimalPlaces = 1;
			runtimeCounter.EnableThumbDragging = true;
			runtimeCounter.EnableWarningPoint = false;
			runtimeCounter.Exclusive = false;
			runtimeCounter.ForeColor = Color.Navy;
			runtimeCounter.Location = new Point(90, 34);
			runtimeCounter.Maximum = 100;
			runtimeCounter.Minimum = 0;
			runtimeCounter.Name = "runtimeCounter";
			runtimeCounter.Offline = false;
			runtimeCounter.SetPoint = 100;
			runtimeCounter.ShowExtents = true;
			runtimeCounter.ShowMaximum = true;
			runtimeCounter.ShowSetPointLine = true;
			runtimeCounter.ShowTickMarks = false;
			runtimeCounter.ShowWarningPointLine = false;
			runtimeCounter.Size = new Size(228, 24);
			runtimeCounter.TabIndex = 2;
			runtimeCounter.Text = null;
			runtimeCounter.Unbounded = true;
			runtimeCounter.Value = 0;
			runtimeCounter.WarningPoint = 90;
			//
			// errorMessage
			//
			errorMessage.BackColor = Color.FromArgb(213, 223, 238);
			errorMessage.ConsoleBackStyle = BackgroundStyleType.Dark;
			errorMessage.ConsoleFontStyle = FontStyleType.ErrorText;
			errorMessage.DecimalPlaces = -1;
			errorMessage.Exclusive = false;
			errorMessage.ForeColor = Color.Red;
			errorMessage.Location = new Point(8, 64);
			errorMessage.Name = "errorMessage";
			errorMessage.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			errorMessage.Offline = false;
			errorMessage.Size = new Size(310, 20);
			errorMessage.TabIndex = 3;
			errorMessage.WordWrap = false;
			//
			// resultsButton
			//
			resultsButton.Location = new Point(8, 92);
			resultsButton.Name = "resultsButton";
			resultsButton.Size = new Size(90, 24);
			resultsButton.TabIndex = 4;
			resultsButton.Text = Resources.GetString("ResultsButton");
			//
			// closeButton
			//
			closeButton.Location = new Point(228, 92);
			closeButton.Name = "closeButton";
			closeButton.Size = new Size(90, 24);
			closeButton.TabIndex = 5;
			closeButton.Text = Resources.GetString("Close");
			//
			// resultsPanel
			//
			resultsPanel.BackColor = Color.FromArgb(226, 234, 243);
			resultsPanel.Controls.Add(resultsHeading);
			resultsPanel.Controls.Add(resultLabel);
			resultsPanel.Controls.Add(resultPassed);
			resultsPanel.Controls.Add(noiseLabel);
			resultsPanel.Controls.Add(noiseValue);
			resultsPanel.Controls.Add(driftLabel);
			resultsPanel.Controls.Add(driftValue);
			resultsPanel.Controls.Add(printButton);
			resultsPanel.ForeColor = Color.Red;
			resultsPanel.Location = new Point(0, 124);
			resultsPanel.Name = "resultsPanel";
			resultsPanel.Size = new Size(326, 104);
			resultsPanel.TabIndex = 6;
			//
			// resultsHeading
			//
			resultsHeading.BackColor = Color.FromArgb(226, 234, 243);
			resultsHeading.ConsoleBackStyle = BackgroundStyleType.Light;
			resultsHeading.ConsoleFontStyle = FontStyleType.HeadingText;
			resultsHeading.DecimalPlaces = -1;
			resultsHeading.Exclusive = false;
			resultsHeading.ForeColor = Color.SlateGray;
			resultsHeading.Location = new Point(8, 6);
			resultsHeading.Name = "resultsHeading";
			resultsHeading.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			resultsHeading.Offline = false;
			resultsHeading.Size = new Size(200, 20);
			resultsHeading.TabIndex = 0;
			resultsHeading.Text = Resources.GetString("Results");
			resultsHeading.WordWrap = false;
			//
			// resultLabel
			//
			resultLabel.BackColor = Color.FromArgb(226, 234, 243);
			resultLabel.ConsoleBackStyle = BackgroundStyleType.Light;
			resultLabel.ConsoleFontStyle = FontStyleType.LabelText;
			resultLabel.DecimalPlaces = -1;
			resultLabel.Exclusive = false;
			resultLabel.ForeColor = Color.SlateGray;
			resultLabel.Location = new Point(8, 30);
			resultLabel.Name = "resultLabel";
			resultLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			resultLabel.Offline = false;
			resultLabel.Size = new Size(120, 20);
			resultLabel.TabIndex = 1;
			resultLabel.Text = Resources.GetString("Passed");
			resultLabel.WordWrap = false;
			//
			// resultPassed
			//
			resultPassed.BackColor = Color.FromArgb(226, 234, 243);
			resultPassed.ConsoleBackStyle = BackgroundStyleType.Light;
			resultPassed.ConsoleFontStyle = FontStyleType.ValueText;
			resultPassed.DecimalPlaces = -1;
			resultPassed.Exclusive = false;
			resultPassed.ForeColor = Color.Navy;
			resultPassed.Location = new Point(130, 30);
			resultPassed.Name = "resultPassed";
			resultPassed.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			resultPassed.Offline = false;
			resultPassed.Size = new Size(90, 20);
			resultPassed.TabIndex = 2;
			resultPassed.WordWrap = false;
			//
			// noiseLabel
			//
			noiseLabel.BackColor = Color.FromArgb(226, 234, 243);
			noiseLabel.ConsoleBackStyle = BackgroundStyleType.Light;
			noiseLabel.ConsoleFontStyle = FontStyleType.LabelText;
			noiseLabel.DecimalPlaces = -1;
			noiseLabel.Exclusive = false;
			noiseLabel.ForeColor = Color.SlateGray;
			noiseLabel.Location = new Point(8, 52);
			noiseLabel.Name = "noiseLabel";
			noiseLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			noiseLabel.Offline = false;
			noiseLabel.Size = new Size(120, 20);
			noiseLabel.TabIndex = 3;
			noiseLabel.Text = Resources.GetString("ELSDNoiseAndDrift_Noise");
			noiseLabel.WordWrap = false;
			//
			// noiseValue
			//
			noiseValue.BackColor = Color.FromArgb(226, 234, 243);
			noiseValue.ConsoleBackStyle = BackgroundStyleType.Light;
			noiseValue.ConsoleFontStyle = FontStyleType.ValueText;
			noiseValue.DecimalPlaces = -1;
			noiseValue.Exclusive = false;
			noiseValue.ForeColor = Color.Navy;
			noiseValue.Location = new Point(130, 52);
			noiseValue.Name = "noiseValue";
			noiseValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			noiseValue.Offline = false;
			noiseValue.Size = new Size(90, 20);
			noiseValue.TabIndex = 4;
			noiseValue.WordWrap = false;
			//
			// driftLabel
			//
			driftLabel.BackColor = Color.FromArgb(226, 234, 243);
			driftLabel.ConsoleBackStyle = BackgroundStyleType.Light;
			driftLabel.ConsoleFontStyle = FontStyleType.LabelText;
			driftLabel.DecimalPlaces = -1;
			driftLabel.Exclusive = false;
			driftLabel.ForeColor = Color.SlateGray;
			driftLabel.Location = new Point(8, 74);
			driftLabel.Name = "driftLabel";
			driftLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			driftLabel.Offline = false;
			driftLabel.Size = new Size(120, 20);
			driftLabel.TabIndex = 5;
			driftLabel.Text = Resources.GetString("ELSDNoiseAndDrift_Drift");
			driftLabel.WordWrap = false;
			//
			// driftValue
			//
			driftValue.BackColor = Color.FromArgb(226, 234, 243);
			driftValue.ConsoleBackStyle = BackgroundStyleType.Light;
			driftValue.ConsoleFontStyle = FontStyleType.ValueText;
			driftValue.DecimalPlaces = -1;
			driftValue.Exclusive = false;
			driftValue.ForeColor = Color.Navy;
			driftValue.Location = new Point(130, 74);
			driftValue.Name = "driftValue";
			driftValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			driftValue.Offline = false;
			driftValue.Size = new Size(90, 20);
			driftValue.TabIndex = 6;
			driftValue.WordWrap = false;
			//
			// printButton
			//
			printButton.Enabled = false;
			printButton.ForeColor = SystemColors.ControlText;
			printButton.Location = new Point(228, 72);
			printButton.Name = "printButton";
			printButton.Size = new Size(90, 24);
			printButton.TabIndex = 7;
			printButton.Text = Resources.GetString("Print");
			printButton.Click += new System.EventHandler(printButton_Click);
			//
			// ELSDAnalogNoiseAndDrift
			//
			BackColor = Color.FromArgb(213, 223, 238);
			ClientSize = new Size(326, 228);
			Controls.Add(errorMessage);
			Controls.Add(functionState);
			Controls.Add(closeButton);
			Controls.Add(resultsPanel);
			Controls.Add(resultsButton);
			Controls.Add(runtimeCounter);
			Controls.Add(runtimeLabel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ELSDAnalogNoiseAndDrift";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = Resources.GetString("ELSDNoiseAndDrift");
			((System.ComponentModel.ISupportInitialize)(runtimeCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(runtimeLabel)).EndInit();
			resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(resultsHeading)).EndInit();
			((System.ComponentModel.ISupportInitialize)(resultLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(resultPassed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(noiseLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(noiseValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(driftLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(driftValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(errorMessage)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private void printButton_Click(object sender, System.EventArgs e)
		{
			Print(NOISEANDDRIFT, XmlToText(xmlResult));
		}

		//---------------------------------------------------------------------
		private static string YES = Resources.GetString("Yes");
		/// <summary>
		/// YES and NO are static so the static XmlToText can use them. Their initializers run
		/// before the class is first used, even though they are declared last.
		/// </summary>
		private static string NO = Resources.GetString("No");
	}
}
