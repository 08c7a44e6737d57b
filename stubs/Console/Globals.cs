// Stand-in for the DALLENOR console's globals: the system remote, pressure units, service mode,
// the system style and the console's shared menu and toolbar handlers.
using System;
using System.Diagnostics;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  public enum SystemTypes
  {
    UPLC,
    NanoDallenor
  }

  public class SystemStyle
  {
    public SystemTypes Type;

    /// <summary>
    /// A SystemType attribute on the root of the system configuration names the style; without
    /// one the style stays as it is.
    /// </summary>
    public void SetType(string systemConfigXml)
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.LoadXml(systemConfigXml);
      string type = doc.DocumentElement.GetAttribute("SystemType");
      if (type != "")
      {
        Type = (SystemTypes)Enum.Parse(typeof(SystemTypes), type);
      }
    }
  }

  public static class Globals
  {
    public static IRemote s_IRemote;
    public static string PressureUnits = "psi";
    public static double PressureConversionFactor = 1.0;
    public static bool isServiceMode;
    public static bool Simulation;
    public static SystemStyle systemStyle = new SystemStyle();

    /// <summary>
    /// Raised by the toolbar's Home button; the console shows its system page.
    /// </summary>
    public static event EventHandler Home;

    public static IRemote Remote
    {
      get { return s_IRemote; }
      set { s_IRemote = value; }
    }

    public static bool MassLynxIsRunning()
    {
      return Process.GetProcessesByName("MassLynx").Length > 0;
    }

    /// <summary>
    /// Stops the flow of every pump of the system.
    /// </summary>
    public static void StopFlow_click(object sender, EventArgs e)
    {
      IRemoteSystem system = s_IRemote.RemoteSystem;
      for (int i = 0; system.Pump(i) != null; i++)
      {
        system.Pump(i).DoCommand("<StopFlow/>");
      }
    }

    public static void ReturnHome_Click(object sender, EventArgs e)
    {
      if (Home != null)
      {
        Home(sender, e);
      }
    }

    public static MenuControl CreateMenu()
    {
      return new MenuControl();
    }

    /// <summary>
    /// Adds the item that switches service mode on and off.
    /// </summary>
    public static void AddServiceMenuItems(MenuCommand menu)
    {
      MenuCommand service = new MenuCommand("Enter Service Mode", delegate { isServiceMode = !isServiceMode; });
      service.Update += delegate { service.Text = isServiceMode ? "Leave Service Mode" : "Enter Service Mode"; };
      menu.MenuCommands.Add(service);
    }

    public static void AddHelpMenu(MenuControl menu)
    {
      MenuCommand help = new MenuCommand("Help");
      help.MenuCommands.Add(new MenuCommand("About...", delegate
      {
        using (AboutForm about = new AboutForm())
        {
          about.ShowDialog();
        }
      }));
      menu.MenuCommands.Add(help);
    }
  }
}
