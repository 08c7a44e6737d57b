/*
 * Drives the full console against the served detector: navigator, MDI forms, toolbar, menus,
 * control panel, status control and set point dialogs. Each test starts the host with
 * Console.Start, changes the detector directly and waits with Until for the console to show the
 * change. For the other direction, each test clicks and then checks the detector's properties. A
 * modal dialog's answer must be registered before the click that opens it, because the click does
 * not return until the dialog closes. Context menus are reached with real mouse events from
 * xdotool, so those tests need a display.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
  public class ConsoleJobTests
  {
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    static void Until(Func<bool> done)
    {
      // Pumps the message loop every 20 ms for up to 10 seconds. The final assert fails the test
      // on timeout instead of letting it hang.
      for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(20))
        Application.DoEvents();
      Assert.True(done());
    }

    static Control Find(Control owner, string name)
    {
      // The search is recursive through nested containers. Indexing [0] throws if no control has
      // that name.
      return owner.Controls.Find(name, true)[0];
    }

    static T Of<T>(Control owner)
    {
      return owner.Controls.OfType<T>().First();
    }

    static ToolStripItem Item(ToolStripItemCollection items, string text)
    {
      // An item is matched on its Tag when the Tag is a string, otherwise on its Text. Toolbar
      // buttons are matched by tags such as "ELSD_SetLamp", and menu items by their visible text.
      return items.Cast<ToolStripItem>().First(i => (i.Tag as string ?? i.Text) == text);
    }

    static void Menu(Form form, string menu, string command)
    {
      Item(((ToolStripMenuItem)Item(Of<MenuStrip>(form).Items, menu)).DropDownItems, command).PerformClick();
    }

    /// <summary>
    /// Clicks the label with the answer ready for the dialog that it opens.
    /// </summary>
    static void Click(Control control, Action<Form> answer)
    {
      // The timer is started before OnClick because the click blocks inside the dialog's modal
      // loop. The timer's ticks fire within that loop and run the answer.
      Console.WhenDialogOpens(answer);
      typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
    }

    static void Enter(Form dialog, string box, string text)
    {
      dialog.Controls[box].Text = text;
      ((Button)dialog.Controls["okButton"]).PerformClick();
    }

    static void XdoTool(string command)
    {
      // After xdotool exits, ten pumps spaced 30 ms apart let the window process the synthetic
      // mouse input before the test goes on.
      Process xdotool = Process.Start(new ProcessStartInfo("xdotool", command) { UseShellExecute = false });
      Until(() => xdotool.HasExited);
      for (int i = 0; i < 10; i++, Thread.Sleep(30))
        Application.DoEvents();
    }

    /// <summary>
    /// Right-clicks the control as the user does, on the display that the tests run on, and
    /// clicks the item of the menu that opens that far below the pointer.
    /// </summary>
    static void MenuItem(Control control, int below)
    {
      // The point sits 10 pixels inside the control's corner, in screen coordinates. The right
      // click opens the context menu there. The left click lands 20 px right of it and `below` px
      // down, which selects an item by its vertical offset.
      Point at = control.PointToScreen(new Point(10, 10));
      XdoTool("mousemove " + at.X + " " + at.Y + " click 3");
      XdoTool("mousemove " + (at.X + 20) + " " + (at.Y + below) + " click 1");
    }

    static Form Show(ConsoleHost host, string name)
    {
      // Whichever MDI child is active after ShowForm is taken to be the form that was just shown.
      host.FormManager.ShowForm(name);
      return host.ActiveMdiChild;
    }

    static Bitmap Led(LED.Mode mode)
    {
      // The checks below use Assert.Same, so LEDBitmap must return the same shared bitmap for a
      // mode on every call.
      return new ConsoleStatusLED().LEDBitmap(mode);
    }

    [Fact]
    public void PluginJoinsTheConsoleWithItsNodesAndForms()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      TreeNode top = host.Navigator.Nodes[0];
      Assert.Equal("Interactive Display", top.Nodes[0].Text);
      // Selecting a navigator node activates its form and puts the node's name into the host title
      // after "DALLENOR Console - ".
      host.Navigator.SelectedNode = top.Nodes[0];
      Assert.IsType<ELSDSchematicForm>(host.ActiveMdiChild);
      Assert.Equal("DALLENOR Console - ELS Detector Interactive Display", host.Text);
      host.Navigator.SelectedNode = top;
      Assert.IsType<ELSDDetectorTopForm>(host.ActiveMdiChild);
      Assert.Equal("DALLENOR Console - ELS Detector", host.Text);
      Form schematic = Show(host, "Interactive Display");
      elsd.Lamp = SimulatedELSD.LampOn;
      Until(() => Find(schematic, "lampValue").Text == "On");
      host.Close();
    }

    [Fact]
    public void SystemToolbarAndImageFollowTheLampErrorExclusiveAndOffline()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      ToolStripItem lamp = Item(host.SystemToolBar.Items, "ELSD_SetLamp"), zero = Item(host.SystemToolBar.Items, "ELSD_AutoZero");
      PictureBox power = (PictureBox)Find(host.FormManager.Image, "ledPictureBox1"), state = (PictureBox)Find(host.FormManager.Image, "ledPictureBox2");
      // Each step gives the lamp value, exclusive flag, online flag, expected toolbar lamp colour
      // and expected state LED. For example, LampError gives a Tomato lamp image and a red LED.
      // The lamp button is enabled only for LampOn, and AutoZero only when online and not
      // exclusive.
      foreach (var step in new[] { (SimulatedELSD.LampOn, false, true, Color.Gold, LED.Mode.GreenSteady), (SimulatedELSD.LampError, false, true, Color.Tomato, LED.Mode.RedSteady), (SimulatedELSD.LampOff, true, true, Color.Gold, LED.Mode.Off), (SimulatedELSD.LampOff, false, false, Color.Gold, LED.Mode.Off) })
      {
        elsd.Lamp = step.Item1;
        elsd.Exclusive = step.Item2;
        elsd.OnLine = step.Item3;
        host.FormManager.UpdateSystemGui();
        // Pixel (4, 4) samples the colour of the lamp button's image.
        Assert.Equal(step.Item4.ToArgb(), ((Bitmap)lamp.Image).GetPixel(4, 4).ToArgb());
        Assert.Equal(step.Item1 == SimulatedELSD.LampOn, lamp.Enabled);
        Assert.Equal(!step.Item2 && step.Item3, zero.Enabled);
        Assert.Same(Led(step.Item3 ? LED.Mode.GreenSteady : LED.Mode.Off), power.Image);
        Assert.Same(Led(step.Item5), state.Image);
      }
      host.Close();
    }

    [Fact]
    public void LampFromTheToolbarTopFormMenuAndControlPanelAfterConfirmationAutoZeroAndReset()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      // Answering Yes confirms the toggle. The No answer further down leaves the lamp on, which
      // shows that the toggle waits for the confirmation.
      Console.WhenDialogOpens(dialog => dialog.DialogResult = DialogResult.Yes);
      Item(host.SystemToolBar.Items, "ELSD_SetLamp").PerformClick();
      Assert.Equal(SimulatedELSD.LampOn, elsd.Lamp);
      Form top = Show(host, "ELS Detector");
      Console.WhenDialogOpens(dialog => dialog.DialogResult = DialogResult.No);
      Menu(top, "Control", "Lamp On/Off...");
      Assert.Equal(SimulatedELSD.LampOn, elsd.Lamp);
      Console.WhenDialogOpens(dialog => dialog.DialogResult = DialogResult.Yes);
      Menu(top, "Control", "Lamp On/Off...");
      Assert.Equal(SimulatedELSD.LampOff, elsd.Lamp);
      Button lampButton = (Button)Find(Of<ELSDControlPanel>(host.SystemPage), "lampButton2");
      // The control panel's lamp button is clicked only once it has become enabled.
      Until(() => lampButton.Enabled);
      Console.WhenDialogOpens(dialog => dialog.DialogResult = DialogResult.Yes);
      lampButton.PerformClick();
      Assert.Equal(SimulatedELSD.LampOn, elsd.Lamp);
      Item(host.SystemToolBar.Items, "ELSD_AutoZero").PerformClick();
      Assert.Equal(0F, elsd.CurrentSignal);
      elsd.State = "Error";
      Menu(top, "Control", "Reset ELS Detector");
      Assert.Equal("Ready", elsd.State);
      host.Close();
    }

    [Fact]
    public void TopFormShowsTheLiveStatusInTheChosenPressureUnits()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      // With a factor of 0.0689476, the 40 psi gas set point shows as 40 × 0.0689476 = 2.757904
      // bar.
      Globals.PressureUnits = "bar";
      Globals.PressureConversionFactor = 0.0689476;
      elsd.Lamp = SimulatedELSD.LampOn;
      elsd.GasPressureSetPoint = 40F;
      elsd.NebulizerSetPoint = -2F;
      elsd.ColumnHeaterSetPoint = 60F;
      elsd.LampHours = 2100F;
      elsd.State = "Error";
      elsd.AlarmText = "Gas pressure low";
      Form top = Show(host, "ELS Detector");
      Until(() => Find(top, "alarmText").Text == "Gas pressure low");
      string shown = string.Join(" ", new[] { "signal", "gain", "gasPressure", "gasPressureSetPoint", "gasPressureUnits", "driftTemp", "driftTempSetPoint", "nebulizerTemp", "nebulizerTempSetPoint", "columnTemp", "columnTempSetPoint" }.Select(name => Find(top, name).Text));
      // The psi defaults are restored before asserting, so a failing assertion cannot leave bar
      // units set for the tests that run after it.
      Globals.PressureUnits = "psi";
      Globals.PressureConversionFactor = 1.0;
      // The nebulizer set point of -2 reads "Cooling". The drift tube set point shows "Off"
      // because this test never sets it.
      Assert.Equal("0.800 1.000 2.757904 2.757904 bar 22.0 Off 12.0 Cooling 60.0 60.0", shown);
      Assert.Equal(LED.Mode.On, ((ConsoleStatusLED)Find(top, "lampLed")).Mode);
      Assert.Equal("2100 hours", Of<ConsoleCounter>(Find(top, "elsdLampCounterControl")).Text);
      elsd.State = "Ready";
      // Returning to Ready also clears the alarm text.
      Until(() => Find(top, "stateText").Text == "Ready" && Find(top, "alarmText").Text == "");
      host.Close();
    }

    [Fact]
    public void SchematicFormShowsTheLiveDetectorWithoutItsColumnHeater()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      elsd.ColumnHeaterPresentState = false;
      elsd.Lamp = SimulatedELSD.LampOn;
      elsd.GasPressureSetPoint = 40F;
      elsd.NebulizerSetPoint = 40F;
      Form schematic = Show(host, "Interactive Display");
      Until(() => Find(schematic, "lampValue").Text == "On");
      Assert.Equal("40.00 psi (set point 40.00)", Find(schematic, "gasValue").Text);
      // The nebulizer set point of 40 is shown as a percentage next to the measured temperature in
      // °C.
      Assert.Equal("42.0 °C (set point 40.0 %)", Find(schematic, "nebulizerValue").Text);
      Assert.Equal(LED.Mode.On, ((ConsoleStatusLED)Find(schematic, "lampLed")).Mode);
      Assert.False(Find(schematic, "columnLabel").Visible);
      host.Close();
    }

    [Fact]
    public void SetPointDialogsFromTheTopFormControlPanelAndStatusControlReachTheDetector()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      Form top = Show(host, "ELS Detector");
      Control panel = Of<ELSDControlPanel>(host.SystemPage), status = Of<ELSDStatusControl>(host.SystemPage);
      // Waiting until both controls show the gain confirms they are live before any dialog opens.
      Until(() => Find(top, "gain").Text == "1.000" && Find(status, "gain").Text == "1.000");
      Click(Find(top, "gain"), dialog => Enter(dialog, "gain", "500"));
      Click(Find(panel, "gasPressureSetPoint"), dialog => Enter(dialog, "gasPressure", "45"));
      // The first mode entry makes the nebulizer take a power level, so 30 becomes its set point.
      Click(Find(status, "nebulizerSetPoint"), dialog => { ((ComboBox)dialog.Controls["mode"]).SelectedIndex = 0; Enter(dialog, "powerLevel", "30"); });
      Click(Find(top, "driftTempSetPoint"), dialog => Enter(dialog, "temperature", "70"));
      Click(Find(panel, "columnHeaterSetPoint"), dialog => Enter(dialog, "temperature", "80"));
      // An empty gain entry leaves the 500 set earlier, as the assertion below shows.
      Click(Find(status, "gain"), dialog => Enter(dialog, "gain", ""));
      Assert.Equal(new[] { 500F, 45F, 30F, 70F, 80F }, new[] { elsd.Gain, elsd.GasPressureSetPoint, elsd.NebulizerSetPoint, elsd.DriftTubeSetPoint, elsd.ColumnHeaterSetPoint });
      host.Close();
    }

    [Fact]
    public void ControlPanelShowsTheLiveDetectorItsMenuAndNotConnected()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      elsd.Lamp = SimulatedELSD.LampOn;
      elsd.State = "Ready";
      ELSDControlPanel panel = Of<ELSDControlPanel>(host.SystemPage);
      Until(() => Find(panel, "stateText").Text == "Ready");
      Assert.Equal("0.800", Find(panel, "signal").Text);
      elsd.GasPressureSetPoint = 45.5F;
      // With a German default culture, the set point is formatted with a comma and six decimals.
      // Resetting to null in finally restores the system default even when the wait fails.
      CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
      try
      {
        Until(() => Find(panel, "gasPressureSetPoint").Text == "45,500000");
      }
      finally
      {
        CultureInfo.DefaultThreadCurrentCulture = null;
      }
      // By their observed effects, the menu item 13 px below the pointer zeroes the signal, the
      // one at 42 px resets the state, and the one at 64 px sets the help file.
      MenuItem(panel, 13);
      Until(() => Find(panel, "signal").Text == "0.000");
      elsd.State = "Error";
      MenuItem(panel, 42);
      Assert.Equal("Ready", elsd.State);
      MenuItem(panel, 64);
      string file = null, topic = null;
      F1HelpFilter.GetHelpID(ref file, ref topic);
      Assert.Equal("acqelsd.chm", file);
      Assert.True(Find(panel, "columnHeaterPanel").Visible);
      elsd.ColumnHeaterPresentState = false;
      // A panel taken from the FormManager after the heater is marked absent hides its column
      // heater panel.
      Control noHeater = host.FormManager.ControlPanel;
      host.SystemPage.Controls.Add(noHeater);
      Assert.False(Find(noHeater, "columnHeaterPanel").Visible);
      // A panel taken after the console arguments name the server at localhost:8599 is expected to
      // report "Not connected".
      host.FormManager.ConsoleArguments = "-server localhost:8599";
      Control down = host.FormManager.ControlPanel;
      host.SystemPage.Controls.Add(down);
      Until(() => Find(down, "stateText").Text == "Not connected");
      new ELSDControlPanel("ACQ-ELSD").UseLongName = true;
      host.Close();
    }

    [Fact]
    public void StatusControlShowsTheLiveDetectorTheLampHoursWarningAndTheSerialOnTheLongName()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      elsd.GasPressureSetPoint = 40F;
      elsd.LampHours = 2000.5F;
      ELSDStatusControl status = Of<ELSDStatusControl>(host.SystemPage);
      Until(() => Find(status, "gasPressureSetPoint").Text == "40.000000");
      // The warning appears at 2000.5 lamp hours and clears at 1999, so the threshold lies between
      // those values.
      Until(() => host.MaintenanceWarning.Text == "The lamp has passed its hours threshold.");
      elsd.LampHours = 1999F;
      Until(() => host.MaintenanceWarning.Text == "");
      host.FormManager.UseLongName = true;
      // With UseLongName set, the status label and the panel title both carry the serial after the
      // name.
      Assert.Equal("ELSD\n #E09001", Find(host.FormManager.StatusControl, "consoleLabel1").Text);
      Assert.Equal("ACQ-ELSD#E09001", Find(host.FormManager.ControlPanel, "consoleTitle").Text);
      // A proxy for the TCP endpoint on port 8599 gets one UpdateControl call, which must complete
      // without throwing. The using block then disposes the control.
      using (ELSDStatusControl down = new ELSDStatusControl((IRemoteELSD)Activator.GetObject(typeof(IRemoteELSD), "tcp://localhost:8599/ELSD"), false))
        down.UpdateControl();
      host.Close();
    }

    [Fact]
    public void LampHoursCounterTakesItsThresholdAndTheLeakDetectorResets()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      elsd.LampHours = 2100F;
      elsd.LeakDetected = true;
      ConsoleCounter counter = Of<ConsoleCounter>(Of<ELSDLampCounterControl>(host.SystemPage));
      // At 2100 hours the counter shows red. Raising the threshold to 2500 through its dialog
      // turns it navy.
      Until(() => counter.Text == "2100 hours" && counter.ForeColor == Color.Red);
      Click(counter, dialog => { ((NumericUpDown)dialog.Controls["setting"]).Value = 2500; ((Button)dialog.Controls["okButton"]).PerformClick(); });
      Assert.Equal(2500F, elsd.LampHoursThreshold);
      Until(() => counter.ForeColor == Color.Navy);
      LeakDetectorUserControl leak = Of<LeakDetectorUserControl>(host.SystemPage);
      Until(() => Of<ConsoleLabel>(leak).Text == "ELS Detector: Leak detected");
      // The reset button clears the detector's leak flag and updates the label at once, without
      // waiting.
      Of<Button>(leak).PerformClick();
      Assert.False(elsd.LeakDetected);
      Assert.Equal("ELS Detector: No leak", Of<ConsoleLabel>(leak).Text);
      host.Close();
    }
  }
}
