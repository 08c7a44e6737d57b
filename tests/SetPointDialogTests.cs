/*
 * Builds each set-point dialog around a new SimulatedELSD, types into its named controls and
 * clicks OK. An accepted value sets the dialog's property with result OK. Out-of-range or
 * unparsable text leaves the dialog open and the property unchanged, and blank text cancels.
 * Temperature "Off" and the nebulizer modes map to -1 and -2.
 */
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
  public class SetPointDialogTests
  {
    /// <summary>
    /// Types the text into the named box and clicks OK, as the user does.
    /// </summary>
    static void Enter(Form dialog, string box, string text)
    {
      // Button.PerformClick does nothing unless the button can be selected, which needs a visible
      // form, so a hidden dialog is shown modelessly first.
      if (!dialog.Visible)
        dialog.Show();
      // Controls looks up direct children by Name only, so each box must sit directly on the form.
      dialog.Controls[box].Text = text;
      ((Button)dialog.Controls["okButton"]).PerformClick();
    }

    static ELSDTemperaturesForm Temperatures(float minimum, float maximum, float setPoint)
    {
      ELSDTemperaturesForm dialog = new ELSDTemperaturesForm(new SimulatedELSD());
      dialog.Minimum = minimum;
      dialog.Maximum = maximum;
      dialog.SetPoint = setPoint;
      // Limit is set to 7 so the tests can check that taking a new set point leaves it unchanged.
      dialog.Limit = 7F;
      return dialog;
    }

    [Fact]
    public void GainOutsideZeroToThousandOrBlankIsRefused()
    {
      // Too high, negative and non-numeric text are all refused the same way: still visible, not
      // OK, gain still 10.
      foreach (string text in new[] { "1001", "-1", "abc" })
      {
        using (ELSDGainForm dialog = new ELSDGainForm(new SimulatedELSD()))
        {
          dialog.Gain = 10F;
          Enter(dialog, "gain", text);
          Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
          Assert.True(dialog.Visible);
          Assert.Equal(10F, dialog.Gain);
        }
      }
      using (ELSDGainForm dialog = new ELSDGainForm(new SimulatedELSD()))
      {
        dialog.Gain = 10F;
        // Empty text cancels instead of being refused, and the old gain stays.
        Enter(dialog, "gain", "");
        Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
        Assert.Equal(10F, dialog.Gain);
      }
    }

    [Fact]
    public void GainInRangeIsTaken()
    {
      using (ELSDGainForm dialog = new ELSDGainForm(new SimulatedELSD()))
      {
        dialog.Gain = 10F;
        Enter(dialog, "gain", "250.5");
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(250.5F, dialog.Gain);
      }
    }

    [Fact]
    public void TemperatureInRangeIsTakenAndBlankCancels()
    {
      using (ELSDTemperaturesForm dialog = Temperatures(5F, 150F, 40F))
      {
        // 150 equals the maximum and is taken, so the upper bound is inclusive.
        Enter(dialog, "temperature", "150");
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(150F, dialog.SetPoint);
        Assert.Equal(7F, dialog.Limit);
      }
      using (ELSDTemperaturesForm dialog = Temperatures(5F, 100F, 40F))
      {
        // Text of only whitespace counts as blank and cancels.
        Enter(dialog, "temperature", " ");
        Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
        Assert.Equal(40F, dialog.SetPoint);
      }
    }

    [Fact]
    public void TemperatureOffTurnsTheChannelOff()
    {
      using (ELSDTemperaturesForm dialog = Temperatures(5F, 100F, 60F))
      {
        Enter(dialog, "temperature", "Off");
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(-1F, dialog.SetPoint);
      }
    }

    /// <summary>
    /// Picks the mode by index and types a level only when one is given; each call must end with
    /// OK, and the resulting power level is returned.
    /// </summary>
    static float NebulizerOk(float powerLevel, int mode, string level)
    {
      using (ELSDNebulizerForm dialog = new ELSDNebulizerForm(new SimulatedELSD()))
      {
        dialog.PowerLevel = powerLevel;
        dialog.Show();
        ((ComboBox)dialog.Controls["mode"]).SelectedIndex = mode;
        if (level != null)
          dialog.Controls["powerLevel"].Text = level;
        ((Button)dialog.Controls["okButton"]).PerformClick();
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        return dialog.PowerLevel;
      }
    }

    [Fact]
    public void NebulizerModesGivePowerLevelOffOrCooling()
    {
      Assert.Equal(40F, NebulizerOk(25F, 0, "40"));
      Assert.Equal(-1F, NebulizerOk(25F, 1, null));
      Assert.Equal(-2F, NebulizerOk(25F, 2, null));
      // Starting from an off setting (-1), mode 0 with "55" still sets the power level.
      Assert.Equal(55F, NebulizerOk(-1F, 0, "55"));
      using (ELSDNebulizerForm dialog = new ELSDNebulizerForm(new SimulatedELSD()))
      {
        dialog.PowerLevel = 25F;
        dialog.Show();
        ((ComboBox)dialog.Controls["mode"]).SelectedIndex = 0;
        // The dialog is already visible, so Enter only types and clicks; 150 is refused and 25
        // stays.
        Enter(dialog, "powerLevel", "150");
        Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(25F, dialog.PowerLevel);
      }
    }

    [Fact]
    public void GasPressureOutsideItsRangeIsRefused()
    {
      using (ELSDGasFlowForm dialog = new ELSDGasFlowForm(new SimulatedELSD()))
      {
        dialog.GasPressure = 40F;
        // 70 is refused and the old pressure of 40 stays.
        Enter(dialog, "gasPressure", "70");
        Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(40F, dialog.GasPressure);
      }
    }
  }
}
