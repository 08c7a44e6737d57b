// Stand-in for the ELSD instrument itself: one simulated detector with plain state. The
// instrument server serves it; every value it reports comes from that state and every command
// changes it.
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Talrelor.DALLENOR.Remote
{
  public class SimulatedELSD : MarshalByRefObject
  {
    public const int LampOff = 0;
    public const int LampOn = 1;
    public const int LampError = 2;
    static readonly string[] lampTexts = { "Off", "On", "Error" };

    readonly object sync = new object();

    public string InstrumentType = "ACQ-ELSD";
    public string SerialNumber = "E09001";
    public int Lamp = LampOff;
    public float Gain = 1.0F;
    public float GasPressureSetPoint = -1.0F;
    public float DriftTubeSetPoint = -1.0F;
    public float DriftTubeLimit = 0F;
    public float NebulizerSetPoint = -1.0F;
    public float NebulizerLimit = 0F;
    public float ColumnHeaterSetPoint = -1.0F;
    public float ColumnHeaterLimit = 0F;
    public bool ColumnHeaterPresent = true;
    public float AmbientTemperature = 22.0F;
    public float LampHours = 0F;
    public float LampHoursThreshold = 2000F;
    public float LampEnergy = 1500F;
    public float SignalPerGain = 0.8F;
    public float SignalOffset = 0F;
    public float SignalFilterDelay = 0F;
    public string State = "Idle";
    public string Function = "No Function";
    public string FunctionTextID = "";
    public string AlarmText = "";
    public string AlarmType = "";
    public int AlarmCount = 0;
    public string ExclusiveOwner = null;
    public bool OnLine = true;

    public override object InitializeLifetimeService()
    {
      return null;
    }

    public object Sync
    {
      get { return sync; }
    }

    public string Name
    {
      get { lock (sync) return InstrumentType + "#" + SerialNumber; }
    }

    public float RawSignal
    {
      get { lock (sync) return Lamp == LampOn ? Gain * SignalPerGain : 0F; }
    }

    public float CurrentSignal
    {
      get { lock (sync) return Lamp == LampOn ? RawSignal - SignalOffset : 0F; }
    }

    public float GasPressure
    {
      get { lock (sync) return GasPressureSetPoint < 0 ? 0F : GasPressureSetPoint; }
    }

    public float SampleEnergy
    {
      get { lock (sync) return Lamp == LampOn ? LampEnergy * Gain / 1000F : 0F; }
    }

    public float DriftTubeTemperature
    {
      get { lock (sync) return DriftTubeSetPoint < 0 ? AmbientTemperature : DriftTubeSetPoint; }
    }

    public float ColumnHeaterTemperature
    {
      get { lock (sync) return ColumnHeaterSetPoint < 0 ? AmbientTemperature : ColumnHeaterSetPoint; }
    }

    /// <summary>
    /// The nebulizer set point is a power level in percent; -1 is off and -2 cooling.
    /// </summary>
    public float NebulizerTemperature
    {
      get
      {
        lock (sync)
        {
          if (NebulizerSetPoint == -2F)
            return AmbientTemperature - 10F;
          return NebulizerSetPoint < 0 ? AmbientTemperature : AmbientTemperature + NebulizerSetPoint * 0.5F;
        }
      }
    }

    public string LampText
    {
      get { lock (sync) return lampTexts[Lamp]; }
    }

    public string LedState
    {
      get
      {
        lock (sync)
        {
          if (State == "Error" || Lamp == LampError)
            return "Red";
          if (Lamp == LampOff)
            return "Off";
          return State == "Running" ? "Green Flashing" : "Green";
        }
      }
    }

    public void SetLamp(bool on)
    {
      lock (sync)
      {
        Lamp = on ? LampOn : LampOff;
        State = on ? "Ready" : "Idle";
      }
    }

    public void Autozero()
    {
      lock (sync) SignalOffset = RawSignal;
    }

    public void ResetELSD()
    {
      lock (sync)
      {
        if (Lamp == LampError)
          Lamp = LampOff;
        State = Lamp == LampOn ? "Ready" : "Idle";
        Function = "No Function";
        FunctionTextID = "";
        AlarmText = "";
        AlarmType = "";
        AlarmCount = 0;
        SignalOffset = 0F;
      }
    }

    static string F(float value, string format)
    {
      return value.ToString(format, CultureInfo.InvariantCulture);
    }

    public string ELSDStatusXml
    {
      get
      {
        lock (sync)
        {
          StringBuilder sb = new StringBuilder();
          XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true });
          w.WriteStartElement("ELSDStatus");
          w.WriteElementString("IsExclusive", ExclusiveOwner != null ? "true" : "false");
          w.WriteElementString("Lamp", LampText);
          w.WriteElementString("LedState", LedState);
          w.WriteElementString("LampHours", F(LampHours, "0.0"));
          w.WriteElementString("LampHoursThreshold", F(LampHoursThreshold, "0.0"));
          w.WriteElementString("CurrentSignal", F(CurrentSignal, "0.000"));
          w.WriteElementString("Gain", F(Gain, "0.000"));
          w.WriteElementString("GasPressure", F(GasPressure, "0.000"));
          w.WriteElementString("GasPressureSetPoint", F(GasPressureSetPoint, "0.000"));
          w.WriteElementString("DriftTubeActualTemperature", F(DriftTubeTemperature, "0.0"));
          w.WriteElementString("DriftTubeSetPointTemperature", F(DriftTubeSetPoint, "0.0"));
          w.WriteElementString("NebulizerActualTemperature", F(NebulizerTemperature, "0.0"));
          w.WriteElementString("NebulizerSetPointTemperature", F(NebulizerSetPoint, "0.0"));
          w.WriteElementString("ColumnHeaterActualTemperature", F(ColumnHeaterTemperature, "0.0"));
          w.WriteElementString("ColumnHeaterSetPointTemperature", F(ColumnHeaterSetPoint, "0.0"));
          w.WriteElementString("State", State);
          w.WriteElementString("Function", Function);
          w.WriteElementString("FunctionTextID", FunctionTextID);
          w.WriteElementString("SignalFilterDelay", F(SignalFilterDelay, "0.0"));
          w.WriteElementString("AlarmCount", AlarmCount.ToString(CultureInfo.InvariantCulture));
          w.WriteStartElement("LedAlarm");
          w.WriteElementString("Text", AlarmText);
          w.WriteElementString("Type", AlarmType);
          w.WriteEndElement();
          w.WriteElementString("SampleEnergy", F(SampleEnergy, "0.0"));
          w.WriteEndElement();
          w.Flush();
          return sb.ToString();
        }
      }
    }
  }
}
