// Stand-in for the DALLENOR console's system parameters: yes/no facts about the whole system,
// asked of its pumps.
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.WCL
{
  public static class SystemParameters
  {
    /// <summary>
    /// True when a pump of the system answers true to the command &lt;name/&gt;.
    /// </summary>
    public static bool ToBool(string name)
    {
      IRemoteSystem system = Globals.Remote.RemoteSystem;
      for (int i = 0; system.Pump(i) != null; i++)
      {
        if (system.Pump(i).DoCommand("<" + name + "/>"))
        {
          return true;
        }
      }
      return false;
    }
  }
}
