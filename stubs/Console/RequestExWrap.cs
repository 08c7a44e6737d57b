// Stand-in for the DALLENOR console's exclusive-access wrapper: runs a dialog while holding the
// instrument exclusively.
using System;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  public class RequestExWrap
  {
    readonly Form dialog;
    readonly IInstrumentBase instrument;

    public RequestExWrap(Form dialog, IInstrumentBase instrument)
    {
      this.dialog = dialog;
      this.instrument = instrument;
    }

    /// <summary>
    /// Shows the dialog modally if the instrument grants exclusive access (1), and releases it
    /// afterwards (a connection lost meanwhile is written to the trace log); otherwise tells the
    /// user the instrument is in use.
    /// </summary>
    public void Execute()
    {
      sbyte exclusive;
      instrument.RequestExclusive(out exclusive);
      if (exclusive != 1)
      {
        DallenorMessageBox.Show(instrument.Name + " is in use by another client.", dialog.Text, MessageBoxButtons.OK, DallenorMessageBox.MessageType.Information);
        return;
      }
      try
      {
        dialog.ShowDialog();
      }
      finally
      {
        try
        {
          instrument.ReleaseExclusive();
        }
        catch (Exception ex)
        {
          TraceLog.WriteException(ex);
        }
        dialog.Dispose();
      }
    }
  }
}
