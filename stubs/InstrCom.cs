// Stand-in for the instrument server's control objects: InstrCom, the base of every
// instrument's remoted control object, and ELSDCom, the detector's, which ELSDService reaches
// over .NET remoting. ELSDCom works on the simulated detector that the server holds.
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  public abstract class InstrCom : MarshalByRefObject
  {
    public override object InitializeLifetimeService()
    {
      return null;
    }

    /// <summary>
    /// The defaults of a page's controls: a PageControlDefaults root with one Control element
    /// for each control, whose children name its properties and their invariant values.
    /// </summary>
    public string GetPageControlDefaultsXml(string systemname, string pageName)
    {
      StringBuilder sb = new StringBuilder();
      XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true });
      w.WriteStartElement("PageControlDefaults");
      w.WriteAttributeString("Page", pageName);
      WritePageControlDefaults(w, pageName);
      w.WriteEndElement();
      w.Flush();
      return sb.ToString();
    }

    protected abstract void WritePageControlDefaults(XmlWriter w, string pageName);

    protected static void WriteControlRange(XmlWriter w, string controlName, float minimum, float maximum)
    {
      w.WriteStartElement("Control");
      w.WriteAttributeString("Name", controlName);
      w.WriteElementString("Minimum", minimum.ToString(CultureInfo.InvariantCulture));
      w.WriteElementString("Maximum", maximum.ToString(CultureInfo.InvariantCulture));
      w.WriteEndElement();
    }
  }

  public class ELSDCom : InstrCom
  {
    readonly SimulatedELSD elsd;

    public ELSDCom(SimulatedELSD elsd)
    {
      this.elsd = elsd;
    }

    static string F(float value, string format)
    {
      return value.ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Set points are reported with 0 for off, as the page's writable labels show them.
    /// </summary>
    public string GetControlStatusXml(string systemname)
    {
      lock (elsd.Sync)
      {
        StringBuilder sb = new StringBuilder();
        XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true });
        w.WriteStartElement("ControlStatus");
        w.WriteStartElement("ELSD");
        w.WriteAttributeString("System", systemname);
        w.WriteAttributeString("Name", elsd.Name);
        w.WriteStartElement("GeneralStatus");
        w.WriteElementString("ColumnHeaterPresent", elsd.ColumnHeaterPresentState ? "true" : "false");
        w.WriteElementString("LampOn", elsd.Lamp == SimulatedELSD.LampOn ? "true" : "false");
        w.WriteEndElement();
        w.WriteElementString("lsc_Lamp", elsd.LedState);
        w.WriteElementString("crl_State", elsd.State);
        w.WriteElementString("crl_Signal", F(elsd.CurrentSignal, "0.000"));
        w.WriteElementString("crl_DriftTubeStatus", F(elsd.DriftTubeTemperature, "0.0"));
        w.WriteElementString("cwl_DriftTubeSetPoint", F(Math.Max(elsd.DriftTubeSetPoint, 0F), "0.0"));
        w.WriteElementString("crl_NebulizerStatus", F(elsd.NebulizerTemperature, "0.0"));
        w.WriteElementString("cwl_NebulizerSetPoint", F(elsd.NebulizerSetPoint, "0.0"));
        w.WriteElementString("crl_ColumnHeaterStatus", F(elsd.ColumnHeaterTemperature, "0.0"));
        w.WriteElementString("cwl_ColumnHeaterSetPoint", F(Math.Max(elsd.ColumnHeaterSetPoint, 0F), "0.0"));
        w.WriteElementString("cwl_Gain", F(elsd.Gain, "0"));
        w.WriteElementString("crl_GasStatus", F(elsd.GasPressure, "0.0"));
        w.WriteElementString("cwl_GasSetPoint", F(Math.Max(elsd.GasPressureSetPoint, 0F), "0.0"));
        w.WriteEndElement();
        w.WriteEndElement();
        w.Flush();
        return sb.ToString();
      }
    }

    protected override void WritePageControlDefaults(XmlWriter w, string pageName)
    {
      if (pageName != "ELSDControl")
        return;
      WriteControlRange(w, "cwl_Gain", 0F, 1000F);
      WriteControlRange(w, "cwl_GasSetPoint", 20F, 60F);
      WriteControlRange(w, "cwl_DriftTubeSetPoint", 5F, 100F);
      WriteControlRange(w, "cwl_NebulizerSetPoint", 0F, 100F);
      if (elsd.ColumnHeaterPresentState)
        WriteControlRange(w, "cwl_ColumnHeaterSetPoint", 5F, 150F);
    }

    public void ResetInstrument(string systemname)
    {
      elsd.ResetELSD();
    }

    public void SetGain(string systemname, float gain)
    {
      lock (elsd.Sync) elsd.Gain = gain;
    }

    /// <summary>
    /// A pressure of 0 or less turns the gas off.
    /// </summary>
    public void SetGas(string systemname, float gas)
    {
      lock (elsd.Sync) elsd.GasPressureSetPoint = gas > 0 ? gas : -1F;
    }

    public void SetDriftTubeTemperature(string systemname, float temperature, float limit)
    {
      lock (elsd.Sync)
      {
        elsd.DriftTubeSetPoint = temperature > 0 ? temperature : -1F;
        elsd.DriftTubeLimit = limit;
      }
    }

    public void SetNebulizerTemperature(string systemname, float temperature, float limit)
    {
      lock (elsd.Sync)
      {
        elsd.NebulizerSetPoint = temperature;
        elsd.NebulizerLimit = limit;
      }
    }

    public void SetColumnHeaterTemperature(string systemname, float temperature, float limit)
    {
      lock (elsd.Sync)
      {
        elsd.ColumnHeaterSetPoint = temperature > 0 ? temperature : -1F;
        elsd.ColumnHeaterLimit = limit;
      }
    }

    public void LampOn(string systemname, bool on)
    {
      elsd.SetLamp(on);
    }

    public void AutoZero(string systemname)
    {
      elsd.Autozero();
    }
  }
}
