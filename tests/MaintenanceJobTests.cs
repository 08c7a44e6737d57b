/*
 * Drives the top form's menus, dialogs and toolbar as a user would, against the served detector,
 * then checks the detector's fields. PerformClick on a menu item blocks while that item's modal
 * dialog is open. So each test first registers answers with When, which polls the open forms on a
 * Windows Forms timer. That timer still ticks inside the dialog's own message loop. Texts flattens
 * a control tree into "|"-joined text, which is used both to recognise a dialog and to assert what
 * it shows. Many tests end by checking that the detector's exclusive control was given back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrelor.DALLENOR.LogWriter;
using Talrelor.DALLENOR.Remote;
using Xunit;
using ZedGraph;

namespace Talrelor.DALLENOR.Tests
{
  /// <summary>
  /// The top form's Configure, Maintain, Troubleshoot and plot jobs, run by the user on the
  /// served detector.
  /// </summary>
  public class MaintenanceJobTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own host and a freshly
    /// reset detector, and Dispose closes that host afterwards.
    /// </summary>
    readonly ConsoleHost host = Console.Start();
    readonly SimulatedELSD elsd = Detector.Fresh();
    readonly ELSDDetectorTopForm top;

    public MaintenanceJobTests()
    {
      // The mode flag is static and outlives a test, so it is cleared here; the tests check that
      // service-only items stay unavailable until "Enter Service Mode" is clicked.
      Globals.isServiceMode = false;
      // Zeroed on the shared detector after the reset, as ResultsReportTests also does before
      // running detector functions.
      elsd.FunctionSeconds = 0;
      host.FormManager.ShowForm(host.FormManager.TopFormNodeName);
      // First throws if no ELSDDetectorTopForm child was opened, which fails the test at
      // construction.
      top = host.MdiChildren.OfType<ELSDDetectorTopForm>().First();
    }

    public void Dispose()
    {
      host.Close();
    }

    /// <summary>
    /// Depth-first, parent before children: a form "Rear Panel" holding a button "Close" gives
    /// "Rear Panel|Close|...". Controls with empty text still add a separator, so the expected
    /// strings depend on child order.
    /// </summary>
    static string Texts(Control control)
    {
      string texts = control.Text;
      foreach (Control child in control.Controls)
        texts += "|" + Texts(child);
      return texts;
    }

    /// <summary>
    /// Pre-order search that can return the root itself; it yields null when nothing matches.
    /// </summary>
    static Control Find(Control control, Func<Control, bool> match)
    {
      if (match(control))
        return control;
      foreach (Control child in control.Controls)
      {
        Control found = Find(child, match);
        if (found != null)
          return found;
      }
      return null;
    }

    /// <summary>
    /// Only a visible button with exactly this text is clicked; if none matches, the null cast
    /// makes PerformClick throw and fail the test.
    /// </summary>
    static void Press(Control dialog, string text)
    {
      ((Button)Find(dialog, c => c is Button && c.Visible && c.Text == text)).PerformClick();
    }

    /// <summary>
    /// Answers the modal dialog once it shows the text; one that never does is closed after 20 s.
    /// </summary>
    static void When(string shown, Action<Form> answer)
    {
      // The deadline counts from registration, not from when the dialog appears, so a When
      // registered long before its dialog shows gets less than 20 s.
      DateTime end = DateTime.Now.AddSeconds(20);
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
      timer.Interval = 50;
      timer.Tick += delegate
      {
        // Each tick takes the first visible modal form whose text contains the wanted text, or any
        // visible modal form once the deadline has passed.
        foreach (Form form in Application.OpenForms)
          if (form.Modal && form.Visible && (Texts(form).Contains(shown) || DateTime.Now > end))
          {
            // Disposing the timer first makes the answer run once, even if the answer opens
            // another modal dialog whose loop keeps pumping messages.
            timer.Dispose();
            // After the deadline the dialog is closed rather than answered, so the blocked
            // PerformClick returns and the assertions fail instead of hanging the run.
            if (DateTime.Now > end)
              form.Close();
            else
              answer(form);
            // Returning at once also keeps the loop from going on over OpenForms after the answer
            // may have closed or opened forms.
            return;
          }
      };
      timer.Start();
    }

    ToolStripItem Menu(string menu, string item)
    {
      MenuStrip strip = (MenuStrip)Find(top, c => c is MenuStrip);
      ToolStripMenuItem opened = strip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == menu);
      // The drop-down is opened as a user would open it, then the item is found by exact text;
      // First throws if the item is missing.
      opened.ShowDropDown();
      return opened.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item);
    }

    [Fact]
    public void ModuleInformationShowsTheDetectorAndANewSerialNumberReachesIt()
    {
      elsd.LampHours = 12.5F;
      string shown = null;
      When("New serial number", dialog =>
      {
        shown = Texts(dialog);
        Find(dialog, c => c is TextBox).Text = "E09123";
        Press(dialog, "OK");
      });
      Menu("Configure", "View Module Information...").PerformClick();
      // Values come before their labels because of child order; E09001 is the serial number the
      // freshly reset detector reports.
      Assert.Contains("|12.5|Lamp hours:|E09001|Serial number:|ACQ-ELSD|", shown);
      Assert.Equal("E09123", elsd.SerialNumber);
    }

    [Fact]
    public void ChangeLampUnderExclusiveControlResetsTheLampHours()
    {
      elsd.LampHours = 1234.5F;
      bool exclusive = false;
      // The dialog is recognised by the lamp hours it shows, and Exclusive is read while it is
      // open: exclusive control is held during the dialog and released after OK.
      When("1234.5 hours", dialog =>
      {
        exclusive = elsd.Exclusive;
        Press(dialog, "OK");
      });
      Menu("Maintain", "Change Lamp...").PerformClick();
      Assert.True(exclusive);
      Assert.Equal(0F, elsd.LampHours);
      Assert.False(elsd.Exclusive);
    }

    /// <summary>
    /// Runs the PMT calibration from its setup, once the setup shows the sample energy, and
    /// returns what the calibration dialog shows with the factor.
    /// </summary>
    string Calibrate(string sampleEnergy, string factor)
    {
      string results = null;
      // Both answers are registered before the click; the first answers the setup dialog once it
      // shows the energy, and the second captures the calibration dialog once the factor appears.
      When("|" + sampleEnergy + "|Sample energy", setup => Press(setup, "OK"));
      When("|" + factor, run =>
      {
        results = Texts(run);
        Press(run, "Close");
      });
      Menu("Maintain", "Calibrate PMT...").PerformClick();
      // Stays null if the calibration dialog never shows the factor, because that dialog is then
      // closed at the deadline without being read.
      return results;
    }

    [Fact]
    public void PmtCalibrationRunsAtGain1000FailsWithTooLittleEnergyAndPutsTheGainBackAlsoOnCancel()
    {
      elsd.SetLamp(true);
      elsd.Gain = 2.5F;
      elsd.LampEnergy = 1400F;
      // Outside service mode the item is unavailable, so service mode must be entered before the
      // job can run.
      Assert.False(Menu("Maintain", "Calibrate PMT...").Available);
      Menu("Troubleshoot", "Enter Service Mode").PerformClick();
      string during = null;
      When("Sample energy", setup =>
      {
        // Captured while the setup dialog is open: the expected "1000 True" means the job has
        // already set gain 1000 under exclusive control, and the checks below need gain 2.5 back
        // even though Cancel was pressed.
        during = elsd.Gain + " " + elsd.Exclusive;
        Press(setup, "Cancel");
      });
      Menu("Maintain", "Calibrate PMT...").PerformClick();
      Assert.Equal("1000 True", during);
      Assert.Equal(2.5F, elsd.Gain);
      Assert.False(elsd.Exclusive);

      Assert.Contains("|Passed:|Yes|Sample energy:|1400.0|Factor:|0.933", Calibrate("1400.0", "0.933"));
      Assert.Equal(2.5F, elsd.Gain);
      Assert.False(elsd.Exclusive);
      elsd.LampEnergy = 600F;
      // With 600 instead of 1400 energy, the same run reports a fail with factor 0.400.
      Assert.Contains("|Passed:|No|Sample energy:|600.0|Factor:|0.400", Calibrate("600.0", "0.400"));
    }

    [Fact]
    public void PmtCalibrationCoefficientsAreReadEditedAndWrittenBack()
    {
      elsd.A0 = 0.5F;
      Menu("Troubleshoot", "Enter Service Mode").PerformClick();
      // The dialog is recognised by A0 showing 0.5 ahead of the other shown values. Only the box
      // named "a3" is edited, so A0 must come back unchanged.
      When("|0.5|1|0|0|0|1|1|A0", dialog =>
      {
        Find(dialog, c => c.Name == "a3").Text = "0.002";
        Press(dialog, "OK");
      });
      Menu("Maintain", "Set PMT Calibration...").PerformClick();
      Assert.Equal(0.5F, elsd.A0);
      Assert.Equal(0.002F, elsd.A3);
      Assert.False(elsd.Exclusive);
    }

    [Fact]
    public void LampNormalizationShowsPassAndRayleighFactorAndOffersPrinting()
    {
      elsd.SetLamp(true);
      elsd.LampEnergy = 1400F;
      Menu("Troubleshoot", "Enter Service Mode").PerformClick();
      string results = null, printer = null;
      When("start the normalization", setup => Press(setup, "OK"));
      // Print is pressed inside this answer, and the print dialog it opens is answered by the
      // third handler from that dialog's own loop. Close is pressed only after Print returns.
      When("|0.933", run =>
      {
        results = Texts(run);
        Press(run, "Print");
        Press(run, "Close");
      });
      When("Print range", print =>
      {
        printer = Texts(print);
        Press(print, "Cancel");
      });
      Menu("Maintain", "Normalize Lamp...").PerformClick();
      Assert.Contains("|Passed|Yes|Rayleigh factor|0.933", results);
      Assert.StartsWith("Print|Printer|&Name:", printer);
      Assert.False(elsd.Exclusive);
    }

    [Fact]
    public void LogEntryIsWrittenUnderTheDetectorsName()
    {
      When("|ACQ-ELSD#E09001", dialog =>
      {
        Find(dialog, c => c is TextBox).Text = "Lamp replaced";
        Press(dialog, "OK");
      });
      Menu("Maintain", "Create Log Entry...").PerformClick();
      // The entry is taken to be the last line of the instrument log file.
      string entry = File.ReadAllLines(InstrumentLog.FileName).Last();
      Assert.Contains("ACQ-ELSD#E09001", entry);
      Assert.Contains("Lamp replaced", entry);
    }

    [Fact]
    public void RearPanelShowsTheOutputsLiveUnderExclusiveControl()
    {
      elsd.SetLamp(true);
      elsd.Gain = 500F;
      string first = null, later = null;
      // The first answer changes the gain and registers a second answer without closing the panel.
      // The open panel must then refresh to 200.000 mV for the second answer to find it and close
      // it.
      When("|400.000 mV", panel =>
      {
        first = Texts(panel) + elsd.Exclusive;
        elsd.Gain = 250F;
        When("|200.000 mV", again =>
        {
          later = Texts(again);
          Press(again, "Close");
        });
      });
      Menu("Troubleshoot", "Rear Panel...").PerformClick();
      // Exclusive is appended to the panel's text, so the trailing "True" shows that exclusive
      // control was held while the panel was live.
      Assert.Equal("Rear Panel|Close|On|Lamp output:|400.000 mV|Analog output:True", first);
      Assert.Contains("|200.000 mV", later);
      Assert.False(elsd.Exclusive);
    }

    [Fact]
    public void AutoZeroOffsetsShowTheOffsetAndTheEnergies()
    {
      elsd.SetLamp(true);
      elsd.Gain = 500F;
      elsd.SignalOffset = 100F;
      string shown = null;
      When("|100.000", dialog =>
      {
        shown = Texts(dialog);
        Press(dialog, "Close");
      });
      Menu("Troubleshoot", "Auto Zero Offsets").PerformClick();
      // At gain 500 with a signal offset of 100, the panel must show these reference and sample
      // energies and the offset, in this child order.
      Assert.Equal("Auto Zero Offsets|Close|1500.0|Reference energy:|750.0|Sample energy:|100.000|Auto zero offset:", shown);
    }

    [Fact]
    public void NoiseAndDriftTestRunsAndShowsItsResults()
    {
      elsd.DriftTubeSetPoint = 60F;
      string results = null;
      When("|0.3800", dialog =>
      {
        results = Texts(dialog);
        Press(dialog, "Close");
      });
      Menu("Troubleshoot", "Noise and Drift Test...").PerformClick();
      Assert.Contains("|Passed:|Yes|Noise:|0.0020|Drift:|0.3800", results);
      Assert.False(elsd.Exclusive);
    }

    [Fact]
    public void NvMemoryIsResetAfterTheWarningAndTheSelectionThenPowerCycleIsAsked()
    {
      elsd.LampHours = 77F;
      elsd.A0 = 0.5F;
      Assert.False(Menu("Troubleshoot", "Reset NV Memory...").Available);
      Menu("Troubleshoot", "Enter Service Mode").PerformClick();
      // Starts at -1 so the assertion fails unless the final message actually appeared. At that
      // moment the lamp hours must already be zero, so the reset is done before the last message.
      float hoursBeforeLastMessage = -1F;
      // Three dialogs answered in order: the warning, the choice of what to reset, and the closing
      // message.
      When("Reset NV Memory|Yes|No", warning => Press(warning, "Yes"));
      When("|Calibration only|All NV memory", selection =>
      {
        ((RadioButton)Find(selection, c => c.Text == "All NV memory")).Checked = true;
        Press(selection, "OK");
      });
      When("Reset NV Memory|OK", message =>
      {
        hoursBeforeLastMessage = elsd.LampHours;
        Press(message, "OK");
      });
      Menu("Troubleshoot", "Reset NV Memory...").PerformClick();
      Assert.Equal(0F, hoursBeforeLastMessage);
      Assert.Equal(0F, elsd.A0);
    }

    /// <summary>
    /// Pumps messages ten times with 50 ms sleeps, about half a second, so timer-driven plot
    /// updates can add points before they are counted.
    /// </summary>
    static int Pump(IPointList points)
    {
      for (int i = 0; i < 10; i++)
      {
        Application.DoEvents();
        Thread.Sleep(50);
      }
      return points.Count;
    }

    /// <summary>
    /// Control's mouse handlers are protected and are invoked through reflection. For a
    /// 300-pixel-wide graph, x goes 100, 175, 250: down, move, then up, giving a drag box to zoom
    /// on.
    /// </summary>
    static void Drag(Control graph)
    {
      int x = graph.Width / 3, y = graph.Height / 3;
      foreach (string step in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
      {
        typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graph, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        x += graph.Width / 4;
        y += graph.Height / 4;
      }
    }

    [Fact]
    public void PlotUpdatesGoOffAndOnAndZoomingEnablesFullViewAndZoomOut()
    {
      ZedGraphControl graph = (ZedGraphControl)Find(top, c => c is ZedGraphControl);
      IPointList points = graph.GraphPane.CurveList[0].Points;
      // The collection's string indexer finds toolbar buttons by Name, not by text.
      ToolStripItemCollection buttons = top.toolbar.Items;
      Assert.NotEqual(0, Pump(points));
      buttons["Plot"].PerformClick();
      int off = Pump(points);
      // While plotting is off, two pumps in a row must give the same point count; turning it back
      // on must grow the count again.
      Assert.Equal(off, Pump(points));
      buttons["Plot"].PerformClick();
      Assert.True(Pump(points) > off);

      Assert.False(buttons["Normal"].Enabled || buttons["ZoomUp"].Enabled);
      Drag(graph);
      Drag(graph);
      // After two drags, ZoomUp is clicked and both Normal and ZoomUp must be enabled; Normal then
      // returns to the full view and disables both.
      buttons["ZoomUp"].PerformClick();
      Assert.True(buttons["Normal"].Enabled && buttons["ZoomUp"].Enabled);
      buttons["Normal"].PerformClick();
      Assert.False(buttons["Normal"].Enabled || buttons["ZoomUp"].Enabled);
    }

    [Fact]
    public void PlotPropertiesSaveAndPrintFromTheMenus()
    {
      StatusPlot plot = (StatusPlot)Find(top, c => c is StatusPlot);
      string opened = "";
      When("Plot Properties", dialog =>
      {
        // The properties dialog has no button pressed; it is closed directly. The appended words
        // show the three dialogs opened in menu order.
        opened += "properties, ";
        dialog.Close();
      });
      Menu("Configure", "Plot Properties...").PerformClick();
      When("Save as type:", save =>
      {
        opened += "save, ";
        Press(save, "Cancel");
      });
      Menu("Troubleshoot", "Save Plot File...").PerformClick();
      When("Print range", print =>
      {
        // The plot label is read while the print dialog is open and must be "ELS Detector Plot".
        opened += plot.PlotLabel;
        Press(print, "Cancel");
      });
      Menu("Troubleshoot", "Print Plot...").PerformClick();
      Assert.Equal("properties, save, ELS Detector Plot", opened);
    }
  }
}
