// Stand-in for the instrument server: holds the one simulated detector and serves, over .NET
// remoting until stopped, its control object ELSDCom and the system object that the console
// reaches through Connection.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  public static class InstrumentServer
  {
    public const int Port = 8584;

    public static SimulatedELSD Start(int port)
    {
      SimulatedELSD elsd = new SimulatedELSD();
      ChannelServices.RegisterChannel(new TcpChannel(port), false);
      RemotingServices.Marshal(new ELSDCom(elsd), "ELSDCom");
      RemotingServices.Marshal(new SimulatedSystem(elsd), "System");
      return elsd;
    }

    static void Main(string[] args)
    {
      int port = args.Length > 0 ? int.Parse(args[0]) : Port;
      SimulatedELSD elsd = Start(port);
      Console.WriteLine("Instrument server: " + elsd.Name + " on tcp://localhost:" + port);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
