using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
  public class ConsoleJobTests
  {
    [Fact]
    public void LampSwitchedFromTheSystemToolbarAfterConfirmation()
    {
      ConsoleHost host = Console.Start();
      SimulatedELSD elsd = Detector.Fresh();
      Console.WhenDialogOpens(dialog => dialog.DialogResult = DialogResult.Yes);
      foreach (ToolStripItem item in host.SystemToolBar.Items)
        if ((string)item.Tag == "ELSD_SetLamp")
          item.PerformClick();
      Assert.Equal(SimulatedELSD.LampOn, elsd.Lamp);
      host.Close();
    }
  }
}
