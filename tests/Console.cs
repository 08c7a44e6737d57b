using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.Tests
{
  /// <summary>
  /// The console host joined to the served detector, as ./run console starts it, and the user's
  /// answers to the modal dialogs that it opens.
  /// </summary>
  static class Console
  {
    public static ConsoleHost Start()
    {
      Detector.Fresh();
      ConsoleHost host = new ConsoleHost("");
      host.Show();
      Application.DoEvents();
      return host;
    }

    /// <summary>
    /// Runs the answer on the next modal dialog, once it is open.
    /// </summary>
    public static void WhenDialogOpens(Action<Form> answer)
    {
      Timer timer = new Timer();
      timer.Interval = 50;
      timer.Tick += delegate
      {
        foreach (Form form in Application.OpenForms)
        {
          if (form.Modal && form.Visible)
          {
            timer.Dispose();
            answer(form);
            return;
          }
        }
      };
      timer.Start();
    }
  }
}
