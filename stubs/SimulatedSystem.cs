// Stand-in for the instrument server's system object: the chromatography system that the
// console connects to, here holding the one simulated detector and no pump.
using System;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  public class SimulatedSystem : MarshalByRefObject, IRemote, IRemoteSystem
  {
    readonly SimulatedELSD elsd;

    public SimulatedSystem(SimulatedELSD elsd)
    {
      this.elsd = elsd;
    }

    public override object InitializeLifetimeService()
    {
      return null;
    }

    public IRemoteSystem RemoteSystem
    {
      get { return this; }
    }

    public string SystemConfigXml
    {
      get { return "<SystemConfig><Instrument Type=\"" + elsd.InstrumentType + "\" Id=\"" + elsd.Name + "\" /></SystemConfig>"; }
    }

    public string InstrumentList
    {
      get { return SystemConfigXml; }
    }

    public IInstrumentBase Pump(int index)
    {
      return null;
    }

    public IInstrumentBase GetRemoteInterface(string id)
    {
      return id == elsd.Name || id == elsd.ELSDName ? elsd : null;
    }

    public IInstrumentBase GetControlPanelRemoteInterface(string type)
    {
      return type == elsd.InstrumentType ? elsd : null;
    }
  }
}
