// Stand-in for the DALLENOR console's diagnostic test dialog base: polls the instrument function
// until it ends, shows its state and run time, then its results, and prints them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using Talrelor.Controls;
using Talrelor.DALLENOR.LogWriter;
using Talrelor.DALLENOR.WCL.Enumerations;

namespace Talrelor.DALLENOR.WCL.Enumerations
{
  /// <summary>
  /// A function's state, from the State of a status document: "Running", "Error", or anything
  /// else (Ready, Idle) when it is done.
  /// </summary>
  public enum FunctionState
  {
    Running,
    Done,
    Error
  }
}

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The subclass gives it its labels and buttons. While the function runs the close button
  /// stops it (InstrumentAbort); when it has ended, results come from GetResults, the results
  /// button shows and hides BottomControl, and the close button closes the dialog.
  /// </summary>
  public class DiagDialogBaseClass : Form, ISupportInitialize
  {
    private readonly RealtimeThread realtimeThread;
    private DateTime start;
    private bool running;
    private bool aborted;

    public DiagDialogBaseClass()
    {
      realtimeThread = new RealtimeThread(this);
      realtimeThread.RealTimeThreadEvent += delegate(out object statuses) { statuses = GetStatusAndData(); };
      realtimeThread.DisplayStatusDataEvent += ShowStatuses;
    }

    protected ConsoleLabel FunctionStateLabel { get; set; }
    protected CounterControl RuntimeCounter { get; set; }
    protected Button CloseButton { get; set; }
    protected Control BottomControl { get; set; }
    protected Button ResultsButton { get; set; }
    protected string FunctionName { get; set; }
    protected string FunctionNameToLog { get; set; }

    /// <summary>
    /// The status documents since the last poll; root children State, Function, FunctionTextID.
    /// </summary>
    protected virtual Queue GetStatusAndData()
    {
      return new Queue();
    }

    protected virtual void GetResults(out string resultsXml, out bool xmlResults)
    {
      resultsXml = null;
      xmlResults = false;
    }

    protected virtual void DisplayResults(XmlNode resultsRoot)
    {
    }

    protected virtual void AdditionalStatusUpdateRunningOrNot(XmlNode root)
    {
    }

    protected virtual void InstrumentAbort()
    {
    }

    protected override void OnLoad(EventArgs e)
    {
      Text = FunctionName;
      BottomControl.Visible = false;
      ResultsButton.Enabled = false;
      ResultsButton.Click += delegate { BottomControl.Visible = !BottomControl.Visible; };
      CloseButton.Text = "Stop";
      CloseButton.Click += CloseButton_Click;
      start = DateTime.Now;
      running = true;
      realtimeThread.EnableUpdates = true;
      base.OnLoad(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      realtimeThread.EnableUpdates = false;
      base.OnFormClosed(e);
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
      if (running)
      {
        aborted = true;
        InstrumentAbort();
      }
      else
      {
        Close();
      }
    }

    private void ShowStatuses(object statuses)
    {
      try
      {
        foreach (string statusXml in (Queue)statuses)
        {
          if (!running)
          {
            return;
          }
          XmlDocument doc = new XmlDocument();
          doc.XmlResolver = null;
          doc.LoadXml(statusXml);
          XmlNode root = doc.DocumentElement;
          AdditionalStatusUpdateRunningOrNot(root);
          string stateText = root["State"].InnerText;
          FunctionState state = stateText == "Running" ? FunctionState.Running : stateText == "Error" ? FunctionState.Error : FunctionState.Done;
          FunctionStateLabel.Text = FunctionName + ": " + (state == FunctionState.Running && root["FunctionTextID"].InnerText != "" ? root["FunctionTextID"].InnerText : stateText);
          RuntimeCounter.Value = (DateTime.Now - start).TotalSeconds;
          if (state != FunctionState.Running)
          {
            Ended(state, stateText);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    private void Ended(FunctionState state, string stateText)
    {
      running = false;
      realtimeThread.EnableUpdates = false;
      CloseButton.Text = "Close";
      string resultsXml = null;
      bool xmlResults = false;
      if (state == FunctionState.Done && !aborted)
      {
        GetResults(out resultsXml, out xmlResults);
      }
      InstrumentLog.Append(FunctionNameToLog, (aborted ? "Stopped, " : "") + stateText + " " + resultsXml);
      if (xmlResults && resultsXml != null)
      {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(resultsXml);
        DisplayResults(doc.DocumentElement);
        ResultsButton.Enabled = true;
        BottomControl.Visible = true;
      }
    }

    void ISupportInitialize.BeginInit()
    {
    }

    void ISupportInitialize.EndInit()
    {
    }

    /// <summary>
    /// Prints the title and text on one page, on the printer the user picks; without a printer it
    /// says so.
    /// </summary>
    protected void Print(string title, string text)
    {
      using (PrintDocument document = new PrintDocument())
      using (PrintDialog dialog = new PrintDialog())
      {
        document.DocumentName = title;
        document.PrintPage += delegate(object sender, PrintPageEventArgs e)
        {
          e.Graphics.DrawString(title + Environment.NewLine + Environment.NewLine + text, Font, Brushes.Black, e.MarginBounds);
        };
        dialog.Document = document;
        try
        {
          if (dialog.ShowDialog(this) == DialogResult.OK)
          {
            document.Print();
          }
        }
        catch (InvalidPrinterException ex)
        {
          DallenorMessageBox.Show(ex.Message, title, MessageBoxButtons.OK, DallenorMessageBox.MessageType.Warning);
        }
      }
    }
  }
}
