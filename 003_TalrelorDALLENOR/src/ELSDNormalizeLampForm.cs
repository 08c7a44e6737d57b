/*
 * Runs the ELSD lamp normalization diagnostic against a remote detector interface and shows,
 * prints and explains its outcome. The constructor that takes the remote interface hands this
 * form's state label, runtime counter, close and results buttons and results panel to
 * DiagDialogBaseClass. The overrides then supply the detector status XML, the result XML and the
 * abort action. DisplayResults keeps the raw result XML so the print button can turn it into text
 * through XmlToText. Activation swaps in this dialog's F1 help topic, and deactivation restores
 * the topic saved at activation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Dialog class for ELSD detector TestLampNormalize function.
	///
	/// Overrides a few methods in DiagDialogBaseClass to provide the functionality
	/// needed to display status information, run a test, display test results,
	/// and display the function state/runtime.
	/// </summary>
	public class ELSDNormalizeLampForm :  DiagDialogBaseClass
	{
		/// <summary>
		/// Outer XML of the last results root shown by DisplayResults; it stays null until then,
		/// and printButton_Click reads it.
		/// </summary>
		private string xmlResult;
		private Talrelor.DALLENOR.Remote.IRemoteELSD iRemoteELSD = null;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel consoleLabel9;
		private ConsoleLabel consoleLabel10;
		private ConsoleLabel consoleLabel12;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button resultsButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ConsoleLabel resultPassed;
		private ConsoleLabel resultValue;
		private ConsoleLabel functionState;
		private ConsoleLabel runtimeLabel;
		/// <summary>
		/// Together with keyword, receives the help topic that was active before this dialog was
		/// activated, so the Deactivate handler can restore it.
		/// </summary>
		private string filename;
		private string keyword;
		private ConsoleLabel errorMessage;
		private string LAMPNORMALIZATION = Resources.GetString("ELSDLampNormalization");


	#region  Windows Form Designer generated code

		/// <summary>
		/// Only builds the controls: iRemoteELSD stays null and no controls are handed to the base
		/// class, unlike the constructor that takes the remote interface.
		/// </summary>
		public ELSDNormalizeLampForm():base()
		{
			//This call is required by the Windows Form Designer.
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public ELSDNormalizeLampForm(Talrelor.DALLENOR.Remote.IRemoteELSD iRemote):base()
		{
			// Must call InitializeComponent() first:
			try
			{
				// Must run first because the base-class properties below are assigned the control
				// fields it creates, which are null before it runs.
				InitializeComponent();

				// Asign local variable to incoming argument:
				iRemoteELSD = iRemote;

				// Initialize the base class references to the GUI buttons and labels on
				// this dialog:
				FunctionStateLabel = functionState;
				RuntimeCounter = runtimeCounter;
				CloseButton = closeButton;
				BottomControl = resultsPanel;
				ResultsButton = resultsButton;

				FunctionName = LAMPNORMALIZATION;
				FunctionNameToLog = LAMPNORMALIZATION;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!(components==null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Repetitive call to get status and data for dialog.  Overrides one in base-class
		/// </summary>
		protected override Queue GetStatusAndData()
		{
			// Each call reads the current status XML from the remote interface and returns it as
			// the queue's only entry.
			Queue statuses = new Queue();
			statuses.Enqueue(iRemoteELSD.ELSDStatusXml);
			return statuses;
		}

		/// <summary>
		/// Call remote interface to get the last run results.
		/// </summary>
		/// <param name="resultsXml">Results XML string</param>
		/// <param name="xmlResults">True if results xml</param>
		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			iRemoteELSD.GetLampNormalizationResults(out resultsXml);
			xmlResults = true;
		}

		protected override void DisplayResults(XmlNode resultsRoot)
		{
			xmlResult = resultsRoot.OuterXml;
			// Only the exact, case-sensitive text "true" shows YES, so "True" or "1" shows NO; a
			// missing Result element makes the indexer return null and the InnerText read throw.
			if (resultsRoot["Result"].InnerText == "true")
				resultPassed.Text = YES;
			else
				resultPassed.Text = NO;
			// The element name must match the result XML exactly as spelled here.
			resultValue.Text = resultsRoot["RaylieghFactor"].InnerText;
			printButton.Enabled = true;
		}

		protected override void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
		{
			// In the error state, a non-empty LedAlarm Type text is shown, for example an alarm
			// type string. An empty one falls back to the generic ELSD error text. Any other state
			// clears the label.
			string xtagState = asRoot["State"].InnerText;
			if (xtagState == Resources.GetString("State_Error"))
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

		/// <summary>
		/// Instrument abort overriding base class.
		/// </summary>
		protected override void InstrumentAbort()
		{
			iRemoteELSD.ResetELSD();
		}

		/// <summary>
		/// Converts the results contained in the XML passed in to a string
		/// suitable for prining.
		/// </summary>
		/// <param name="xmlIn">Results in an XML string.</param>
		/// <returns>String suitable for printing</returns>
		public static string XmlToText(string xmlIn)
		{
			// On any parse or lookup failure, the exception is logged and the input string is
			// returned unchanged, so printing still gets some text.
			try
			{
				XmlDocument xmlDocResults = new XmlDocument();
				xmlDocResults.LoadXml(xmlIn);
				XmlNode root = xmlDocResults.DocumentElement;

				System.Text.StringBuilder resultString = new System.Text.StringBuilder();

				resultString.Append(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsTitle"));
				// The same exact "true" test as DisplayResults; each format resource fills its {0}
				// with YES, NO or the factor text.
				if (root["Result"].InnerText == "true")
					resultString.AppendFormat(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsResult"), YES);
				else
					resultString.AppendFormat(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsResult"), NO);
				resultString.AppendFormat(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsRaylieghFactor"),
					root["RaylieghFactor"].InnerText);

				return resultString.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
			return xmlIn;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDNormalizeLampForm));
			resultsButton = new System.Windows.Forms.Button();
			runtimeCounter = new Talrelor.Controls.CounterControl();
			runtimeLabel = new ConsoleLabel();
			resultsPanel = new System.Windows.Forms.Panel();
			consoleLabel9 = new ConsoleLabel();
			consoleLabel10 = new ConsoleLabel();
			resultPassed = new ConsoleLabel();
			consoleLabel12 = new ConsoleLabel();
			resultValue = new ConsoleLabel();
			printButton = new System.Windows.Forms.Button();
			closeButton = new System.Windows.Forms.Button();
			functionState = new ConsoleLabel();
			errorMessage = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(runtimeCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(runtimeLabel)).BeginInit();
			resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(consoleLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(resultPassed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(consoleLabel12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(resultValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(errorMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			SuspendLayout();
			//
			// resultsButton
			//
			resources.ApplyResources(resultsButton, "resultsButton");
			resultsButton.Name = "resultsButton";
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
			resources.ApplyResources(runtimeCounter, "runtimeCounter");
			runtimeCounter.ForeColor = Color.Navy;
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
			runtimeCounter.Text = null;
			runtimeCounter.Unbounded = true;
			runtimeCounter.Value = 0;
			runtimeCounter.WarningPoint = 90;
			//
			// runtimeLabel
			//
			runtimeLabel.BackColor = Color.FromArgb(213, 223, 238);
			runtimeLabel.ConsoleBackStyle = BackgroundStyleType.Dark;
			runtimeLabel.ConsoleFontStyle = FontStyleType.LabelText;
			runtimeLabel.DecimalPlaces = -1;
			runtimeLabel.Exclusive = false;
			resources.ApplyResources(runtimeLabel, "runtimeLabel");
			runtimeLabel.ForeColor = Color.SlateGray;
			runtimeLabel.Name = "runtimeLabel";
			runtimeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			runtimeLabel.Offline = false;
			runtimeLabel.WordWrap = false;
			//
			// resultsPanel
			//
			resultsPanel.BackColor = Color.FromArgb(226, 234, 243);
			resultsPanel.Controls.Add(consoleLabel9);
			resultsPanel.Controls.Add(consoleLabel10);
			resultsPanel.Controls.Add(resultPassed);
			resultsPanel.Controls.Add(consoleLabel12);
			resultsPanel.Controls.Add(resultValue);
			resultsPanel.Controls.Add(printButton);
			resources.ApplyResources(resultsPanel, "resultsPanel");
			resultsPanel.ForeColor = Color.Red;
			resultsPanel.Name = "resultsPanel";
			//
			// consoleLabel9
			//
			consoleLabel9.BackColor = Color.FromArgb(226, 234, 243);
			consoleLabel9.ConsoleBackStyle = BackgroundStyleType.Light;
			consoleLabel9.ConsoleFontStyle = FontStyleType.HeadingText;
			consoleLabel9.DecimalPlaces = -1;
			consoleLabel9.Exclusive = false;
			resources.ApplyResources(consoleLabel9, "consoleLabel9");
			consoleLabel9.ForeColor = Color.SlateGray;
			consoleLabel9.Name = "consoleLabel9";
			consoleLabel9.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			consoleLabel9.Offline = false;
			consoleLabel9.WordWrap = false;
			//
			// consoleLabel10
			//
			consoleLabel10.BackColor = Color.FromArgb(226, 234, 243);
			consoleLabel10.ConsoleBackStyle = BackgroundStyleType.Light;
			consoleLabel10.ConsoleFontStyle = FontStyleType.LabelText;
			consoleLabel10.DecimalPlaces = -1;
			consoleLabel10.Exclusive = false;
			resources.ApplyResources(consoleLabel10, "consoleLabel10");
			consoleLabel10.ForeColor = Color.SlateGray;
			consoleLabel10.Name = "consoleLabel10";
			consoleLabel10.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			consoleLabel10.Offline = false;
			consoleLabel10.WordWrap = false;
			//
			// resultPassed
			//
			resultPassed.BackColor = Color.FromArgb(226, 234, 243);
			resultPassed.ConsoleBackStyle = BackgroundStyleType.Light;
			resultPassed.ConsoleFontStyle = FontStyleType.ValueText;
			resultPassed.DecimalPlaces = -1;
			resultPassed.Exclusive = false;
			resources.ApplyResources(resultPassed, "resultPassed");
			resultPassed.ForeColor = Color.Navy;
			resultPassed.Name = "resultPassed";
			resultPassed.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			resultPassed.Offline = false;
			resultPassed.WordWrap = false;
			//
			// consoleLabel12
			//
			consoleLabel12.BackColor = Color.FromArgb(226, 234, 243);
			consoleLabel12.ConsoleBackStyle = BackgroundStyleType.Light;
			consoleLabel12.ConsoleFontStyle = FontStyleType.LabelText;
			consoleLabel12.DecimalPlaces = -1;
			consoleLabel12.Exclusive = false;
			resources.ApplyResources(consoleLabel12, "consoleLabel12");
			consoleLabel12.ForeColor = Color.SlateGray;
			consoleLabel12.Name = "consoleLabel12";
			consoleLabel12.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			consoleLabel12.Offline = false;
			consoleLabel12.WordWrap = false;
			//
			// resultValue
			//
			resultValue.BackColor = Color.FromArgb(226, 234, 243);
			resultValue.ConsoleBackStyle = BackgroundStyleType.Light;
			resultValue.ConsoleFontStyle = FontStyleType.ValueText;
			resultValue.DecimalPlaces = -1;
			resultValue.Exclusive = false;
			resources.ApplyResources(resultValue, "resultValue");
			resultValue.ForeColor = Color.Navy;
			resultValue.Name = "resultValue";
			resultValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			resultValue.Offline = false;
			resultValue.WordWrap = false;
			//
			// printButton
			//
			resources.ApplyResources(printButton, "printButton");
			printButton.Name = "printButton";
			printButton.Click += new System.EventHandler(printButton_Click);
			//
			// closeButton
			//
			resources.ApplyResources(closeButton, "closeButton");
			closeButton.Name = "closeButton";
			//
			// functionState
			//
			functionState.BackColor = Color.FromArgb(213, 223, 238);
			functionState.ConsoleBackStyle = BackgroundStyleType.Dark;
			functionState.ConsoleFontStyle = FontStyleType.StateText;
			functionState.DecimalPlaces = -1;
			functionState.Exclusive = false;
			resources.ApplyResources(functionState, "functionState");
			functionState.ForeColor = Color.Navy;
			functionState.Name = "functionState";
			functionState.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			functionState.Offline = false;
			functionState.WordWrap = false;
			//
			// errorMessage
			//
			errorMessage.BackColor = Color.FromArgb(213, 223, 238);
			errorMessage.ConsoleBackStyle = BackgroundStyleType.Dark;
			errorMessage.ConsoleFontStyle = FontStyleType.ErrorText;
			errorMessage.DecimalPlaces = -1;
			errorMessage.Exclusive = false;
			resources.ApplyResources(errorMessage, "errorMessage");
			errorMessage.ForeColor = Color.Red;
			errorMessage.Name = "errorMessage";
			errorMessage.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			errorMessage.Offline = false;
			errorMessage.WordWrap = false;
			//
			// ELSDNormalizeLampForm
			//
			resources.ApplyResources(this, "$this");
			Controls.Add(errorMessage);
			Controls.Add(functionState);
			Controls.Add(closeButton);
			Controls.Add(resultsPanel);
			Controls.Add(resultsButton);
			Controls.Add(runtimeCounter);
			Controls.Add(runtimeLabel);
			Name = "ELSDNormalizeLampForm";
			Deactivate += new System.EventHandler(ELSDNormalizeLampForm_Deactivate);
			Activated += new System.EventHandler(ELSDNormalizeLampForm_Activated);
			Load += new System.EventHandler(ELSDNormalizeLampForm_Load);
			((System.ComponentModel.ISupportInitialize)(runtimeCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(runtimeLabel)).EndInit();
			resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(consoleLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(resultPassed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(consoleLabel12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(resultValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(errorMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private void printButton_Click(object sender, System.EventArgs e)
		{
			string testName = Resources.GetString("ELSDDetectorNormalizeLamp_TestName");
			// If no results were displayed yet, xmlResult is null, and XmlToText catches the
			// failure and returns that null.
			string resultsText = XmlToText(xmlResult);
			Print(testName, resultsText);
		}

		private void ELSDNormalizeLampForm_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			// An ACQ-ELSD instrument gets the same topic from a different help file; all other
			// instrument types use elsd.chm.
			if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", "Maintaining_the_ELS_Detector/calibrating_the_els_detectors_pmt_and_lamp.htm");
				return;
			}
			F1HelpFilter.SetHelpID(this, "elsd.chm::", "Maintaining_the_ELS_Detector/calibrating_the_els_detectors_pmt_and_lamp.htm", "elsd.chm");
		}

		private void ELSDNormalizeLampForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		private void ELSDNormalizeLampForm_Load(object sender, System.EventArgs e)
		{
		}

		//---------------------------------------------------------------------
		private static string YES = Resources.GetString("Yes");
		/// <summary>
		/// Both are static and loaded once from resources, because the static XmlToText uses them
		/// as well as DisplayResults.
		/// </summary>
		private static string NO =Resources.GetString("No");
	}
}
