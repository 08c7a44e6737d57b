// Stand-in for the console's connection to the instrument server: reaches the system object
// over .NET remoting at tcp://HOST:PORT/System, HOST[:PORT] being the console arguments'
// "-server" value, or this machine and port 8584.
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  public class Connection
  {
    public const int Port = 8584;

    public IRemote CreateRemoteSystem(string consoleArgs)
    {
      string host = "localhost:" + Port;
      string[] args = (consoleArgs ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      int at = Array.IndexOf(args, "-server");
      if (at >= 0 && at + 1 < args.Length)
        host = args[at + 1].Contains(":") ? args[at + 1] : args[at + 1] + ":" + Port;
      if (ChannelServices.GetChannel("tcp") == null)
        ChannelServices.RegisterChannel(new TcpChannel(), false);
      return (IRemote)Activator.GetObject(typeof(IRemote), "tcp://" + host + "/System");
    }
  }
}
