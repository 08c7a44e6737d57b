// The console host's part: an MDI parent with a navigator tree, a system toolbar and a system
// page, which loads the ELSD plug-in as the DALLENOR console does.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The main console window and the MDI parent of the instrument forms: a navigator tree on the
  /// left, a toolbar on top and a system page at the bottom that a one-second timer refreshes.
  /// </summary>
  public class ConsoleHost : Form, IParentForm
  {
    public readonly ELSDFormManager FormManager = new ELSDFormManager();
    public readonly ConsoleTreeView Navigator = new ConsoleTreeView();
    public readonly ConsoleToolBar SystemToolBar = new ConsoleToolBar(new Size(1200, 32), new ConsoleToolBar.ToolButton[] { ConsoleToolBar.ToolButton.Home });
    public readonly FlowLayoutPanel SystemPage = new FlowLayoutPanel();
    public readonly Label MaintenanceWarning = new Label();
    readonly Timer timer = new Timer();

    public ConsoleHost(string consoleArgs)
    {
      Text = "DALLENOR Console";
      Size = new Size(1200, 860);
      IsMdiContainer = true;
      SystemToolBar.Dock = DockStyle.Top;
      SystemToolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      Navigator.Dock = DockStyle.Left;
      Navigator.Width = 200;
      SystemPage.Dock = DockStyle.Bottom;
      SystemPage.Height = 240;
      SystemPage.AutoScroll = true;
      // Windows Forms docks controls from the last in the collection to the first, so the toolbar
      // spans the full width, the navigator fills the left below it, and the system page sits at
      // the bottom to the right of the navigator.
      Controls.AddRange(new Control[] { SystemPage, Navigator, SystemToolBar });

      // The connection has to come first, because the instrument id is read from the remote
      // system's config XML.
      Globals.s_IRemote = new Connection().CreateRemoteSystem(consoleArgs);
      XmlDocument config = new XmlDocument();
      config.LoadXml(Globals.s_IRemote.RemoteSystem.SystemConfigXml);
      // The id is the Id attribute of the root's first child, which must be an element or the cast
      // throws.
      string instrumentId = ((XmlElement)config.DocumentElement.FirstChild).GetAttribute("Id");

      // ShowSystem serves as both handlers; it acts only when the sender is the Home toolbar item,
      // so calls from other senders do nothing.
      FormManager.Initialize(instrumentId, this, new EventHandler(ShowSystem), new EventHandler(ShowSystem));
      FormManager.ConsoleArguments = consoleArgs;
      Navigator.Nodes.Add(FormManager.GetSubSystemNavigatorNode(instrumentId));
      Navigator.ExpandAll();
      FormManager.RegisterCallbacks(Navigator);
      FormManager.SetSystemToolBar(SystemToolBar);
      SystemToolBar.ToolButtonClick += new EventHandler(ShowSystem);
      Globals.Home += new EventHandler(ShowSystem);

      SystemPage.Controls.Add(FormManager.Image);
      SystemPage.Controls.Add(FormManager.ControlPanel);
      // Kept in locals so the timer's handler reuses the same status and counter objects that the
      // page shows.
      IStatusControl status = (IStatusControl)FormManager.StatusControl;
      SystemPage.Controls.Add((Control)status);
      ICounterControl[] counters = FormManager.CounterControls;
      foreach (ICounterControl counter in counters)
        SystemPage.Controls.Add((Control)counter);
      foreach (LeakDetectorUserControl leakDetector in FormManager.LeakDetControls)
        SystemPage.Controls.Add(leakDetector);
      MaintenanceWarning.AutoSize = true;
      MaintenanceWarning.ForeColor = Color.Red;
      SystemPage.Controls.Add(MaintenanceWarning);

      // Only the warning text and the counter updates are inside the try, so an exception in one
      // counter skips the counters after it for that tick.
      timer.Interval = 1000;
      timer.Tick += delegate
      {
        FormManager.UpdateSystemGui();
        status.UpdateControl();
        try
        {
          MaintenanceWarning.Text = status.MaintenanceThresholdExceededText;
          foreach (ICounterControl counter in counters)
            counter.UpdateControl();
        }
        catch (Exception ex)
        {
          TraceLog.WriteException(ex);
        }
      };
      timer.Start();
    }

    /// <summary>
    /// The Home button puts the instrument forms away, so the system page shows.
    /// </summary>
    void ShowSystem(object sender, EventArgs e)
    {
      ToolStripItem button = sender as ToolStripItem;
      // The Home button is matched by name, which is the enum member's text "Home".
      if (button != null && button.Name == ConsoleToolBar.ToolButton.Home.ToString())
      {
        // The child forms are hidden, not closed, so they keep their state and can be shown again.
        foreach (Form child in MdiChildren)
          child.Hide();
        SetFormCaption(null);
      }
    }

    /// <summary>
    /// Set-only; SuspendLayout calls nest, so every true needs a matching false before layout runs
    /// again.
    /// </summary>
    public bool FreezePainting
    {
      set
      {
        if (value)
          SuspendLayout();
        else
          ResumeLayout();
      }
    }

    public void SetFormCaption(string caption)
    {
      // For example, "Pump" gives "DALLENOR Console - Pump", and null gives the plain title.
      Text = caption == null ? "DALLENOR Console" : "DALLENOR Console - " + caption;
    }

    public void SetSchematicSize()
    {
      // Only grows a normal window to at least 1100 x 800 and never shrinks it; for example, 900 x
      // 850 becomes 1100 x 850.
      if (WindowState == FormWindowState.Normal)
        ClientSize = new Size(Math.Max(ClientSize.Width, 1100), Math.Max(ClientSize.Height, 800));
    }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment for dialogs, the clipboard and
    /// drag-and-drop.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      // The arguments are rejoined with single spaces into the one string that the connection and
      // the form manager take.
      Application.Run(new ConsoleHost(string.Join(" ", args)));
    }
  }
}
