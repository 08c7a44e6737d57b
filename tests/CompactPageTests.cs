/*
 * Exercises the detector's compact page through a shown CompactHost. Each test takes the detector
 * from Detector.Fresh, sets or types values, and then compares the page's labels or the detector's
 * properties. User input goes through Control's protected OnClick and OnKeyDown by reflection. Any
 * change made on the detector side shows on the page only after an UpdatePage call.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Talrelor.DALLENOR.CompactUtilities;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
  public class CompactPageTests
  {
    /// <summary>
    /// The compact host as ./run compact starts it, shown, after one update cycle of its page.
    /// </summary>
    static CompactHost Host()
    {
      CompactHost host = new CompactHost("System1");
      host.Show();
      // Labels are read as soon as Host() returns, so this first cycle has to copy the detector's
      // values onto the page before any test reads them.
      host.Page.UpdatePage();
      return host;
    }

    static Control Find(CompactHost host, string name)
    {
      return host.Page.Controls[name];
    }

    /// <summary>
    /// What the user does: clicks the writable label, types into its editor and presses Enter.
    /// </summary>
    static void Enter(CompactHost host, string name, string text)
    {
      // The editor is looked up only after the click, under the label's name plus "Editor".
      // Pressing Enter in it commits the typed text to the detector.
      Call(Find(host, name), "OnClick", EventArgs.Empty);
      Control editor = Find(host, name + "Editor");
      editor.Text = text;
      Call(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
    }

    static void Call(Control control, string method, EventArgs e)
    {
      // OnClick and OnKeyDown are protected on Control, hence the NonPublic flag. Invoking the
      // base MethodInfo still runs any override the control has.
      typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    [Fact]
    public void LivePageShowsTheDetectorAndMovesTheDriftTubeWhenNoColumnHeater()
    {
      SimulatedELSD elsd = Detector.Fresh();
      elsd.SetLamp(true);
      elsd.Gain = 10F;
      elsd.GasPressureSetPoint = 35.5F;
      elsd.DriftTubeSetPoint = 60F;
      elsd.NebulizerSetPoint = -2F;
      elsd.ColumnHeaterSetPoint = 40F;
      using (CompactHost host = Host())
      {
        // Names and expected texts pair up by position. For example, the nebulizer set point of -2
        // shows as "Cooling" while its status reads "12.0".
        string[] shown = { "crl_State", "crl_Signal", "crl_DriftTubeStatus", "cwl_DriftTubeSetPoint", "crl_NebulizerStatus", "cwl_NebulizerSetPoint", "crl_ColumnHeaterStatus", "cwl_ColumnHeaterSetPoint", "cwl_Gain", "crl_GasStatus", "cwl_GasSetPoint" };
        Assert.Equal(new[] { "Ready", "8.000", "60.0", "60.0", "12.0", "Cooling", "40.0", "40.0", "10", "35.5", "35.5" }, Array.ConvertAll(shown, name => Find(host, name).Text));
        Control heater = Find(host, "cl_ColumnHeater"), driftTube = Find(host, "cl_DriftTube");
        Point designed = driftTube.Location;
        // With the heater marked absent, the drift tube takes over the heater's location. Marking
        // it present again puts the drift tube back at its designed location.
        elsd.ColumnHeaterPresentState = false;
        host.Page.UpdatePage();
        Assert.False(heater.Visible);
        Assert.Equal(heater.Location, driftTube.Location);
        elsd.ColumnHeaterPresentState = true;
        host.Page.UpdatePage();
        Assert.True(heater.Visible);
        Assert.Equal(designed, driftTube.Location);
      }
    }

    [Fact]
    public void SetPointsEnteredOnThePageReachTheDetectorAndOutOfRangeIsRefused()
    {
      SimulatedELSD elsd = Detector.Fresh();
      using (CompactHost host = Host())
      {
        Enter(host, "cwl_Gain", "42");
        Enter(host, "cwl_GasSetPoint", "35.5");
        Enter(host, "cwl_DriftTubeSetPoint", "60");
        Enter(host, "cwl_NebulizerSetPoint", "Cooling");
        Enter(host, "cwl_ColumnHeaterSetPoint", "40");
        Assert.Equal(new[] { 42F, 35.5F, 60F, -2F, 40F }, new[] { elsd.Gain, elsd.GasPressureSetPoint, elsd.DriftTubeSetPoint, elsd.NebulizerSetPoint, elsd.ColumnHeaterSetPoint });
        // The set point stays at the 60 entered above, because the page refuses 150 for the drift
        // tube.
        Enter(host, "cwl_DriftTubeSetPoint", "150");
        Assert.Equal(60F, elsd.DriftTubeSetPoint);
      }
    }

    [Fact]
    public void LampButtonSwitchesTheLamp()
    {
      SimulatedELSD elsd = Detector.Fresh();
      using (CompactHost host = Host())
      {
        Call(host.LampButton, "OnClick", EventArgs.Empty);
        // The click alone changes the detector. The button's Checked state and the lamp LED follow
        // only after this update.
        host.Page.UpdatePage();
        Assert.Equal(SimulatedELSD.LampOn, elsd.Lamp);
        Assert.True(host.LampButton.Checked);
        Assert.Equal(LEDState.Green, ((LEDStatusControl)Find(host, "lsc_Lamp")).CurrentLEDState);
      }
    }

    [Fact]
    public void PageDefaultsWidenTheGainRange()
    {
      SimulatedELSD elsd = Detector.Fresh();
      using (CompactHost host = Host())
      {
        // The page's defaults raise the gain maximum to 1000, so 500 is accepted.
        Assert.Equal(1000, ((ControllerWritableLabel)Find(host, "cwl_Gain")).Maximum);
        Enter(host, "cwl_Gain", "500");
        Assert.Equal(500F, elsd.Gain);
      }
    }
  }
}
