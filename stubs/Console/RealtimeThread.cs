// Stand-in for the DALLENOR console's realtime thread: polls status on a worker thread and shows
// it on the UI thread of its control, until the control is disposed.
using System;
using System.Threading;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  public class RealtimeThread
  {
    public delegate void RealTimeThreadHandler(out object statusObject);
    public delegate void DisplayStatusDataHandler(object statusObject);

    /// <summary>
    /// Raised on the worker thread at each poll; its handler gets the status.
    /// </summary>
    public event RealTimeThreadHandler RealTimeThreadEvent;

    /// <summary>
    /// Raised on the control's UI thread with the status of the poll.
    /// </summary>
    public event DisplayStatusDataHandler DisplayStatusDataEvent;

    const int PollMilliseconds = 1000;

    readonly Control control;
    readonly AutoResetEvent wake = new AutoResetEvent(false);
    volatile bool enableUpdates;
    volatile bool oneShot;
    volatile bool stopped;

    public RealtimeThread(Control control)
    {
      this.control = control;
      control.Disposed += delegate
      {
        stopped = true;
        wake.Set();
      };
      Thread thread = new Thread(Run);
      thread.IsBackground = true;
      thread.Start();
    }

    public bool EnableUpdates
    {
      get { return enableUpdates; }
      set
      {
        enableUpdates = value;
        wake.Set();
      }
    }

    public void OneShotUpdate()
    {
      oneShot = true;
      wake.Set();
    }

    void Run()
    {
      while (!stopped)
      {
        if (enableUpdates || oneShot)
        {
          oneShot = false;
          Poll();
        }
        wake.WaitOne(enableUpdates ? PollMilliseconds : Timeout.Infinite);
      }
    }

    void Poll()
    {
      object status = null;
      RealTimeThreadHandler poll = RealTimeThreadEvent;
      if (poll != null)
      {
        poll(out status);
      }
      DisplayStatusDataHandler display = DisplayStatusDataEvent;
      if (display != null && !stopped && control.IsHandleCreated)
      {
        try
        {
          control.BeginInvoke(display, status);
        }
        catch (InvalidOperationException)
        {
        }
      }
    }
  }
}
