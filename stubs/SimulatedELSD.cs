// Stand-in for the ELSD instrument itself: one simulated detector with plain state. The
// instrument server serves it; every value it reports comes from that state and every command
// changes it. A function (lamp normalization, PMT calibration) runs for FunctionSeconds, then
// leaves its results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Talrelor.DALLENOR.Remote
{
  public class SimulatedELSD : MarshalByRefObject, IRemoteELSD, ILeakDetector
  {
    public const int LampOff = 0;
    public const int LampOn = 1;
    public const int LampError = 2;
    static readonly string[] lampTexts = { "Off", "On", "Error" };

    readonly object sync = new object();

    public string InstrumentType { get; set; } = "ACQ-ELSD";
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
    public bool ColumnHeaterPresentState = true;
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
    public bool Exclusive;
    public bool OnLine = true;
    public bool LeakDetected;
    public string ProductName { get; set; }
    public float A0 = 0F, A1 = 1F, A2 = 0F, A3 = 0F, A4 = 0F, Normalization = 1F, Factor = 1F;
    public float NominalLampEnergy = 1500F;
    public double FunctionSeconds = 3;
    public DateTime FunctionEnd;
    public Dictionary<string, string> Results = new Dictionary<string, string>();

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
          EndFunction();
          StringBuilder sb = new StringBuilder();
          XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true });
          w.WriteStartElement("ELSDStatus");
          w.WriteElementString("IsExclusive", Exclusive ? "true" : "false");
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

    public string ELSDName
    {
      get { return Name; }
    }

    public string ElsdType
    {
      get { return InstrumentType; }
    }

    public bool ColumnHeaterPresent
    {
      get { return ColumnHeaterPresentState; }
    }

    public bool IsOnLine
    {
      get { return OnLine; }
    }

    public bool IsAvailable
    {
      get { lock (sync) return OnLine && !Exclusive && State != "Running"; }
    }

    public bool IsExclusive
    {
      get { return Exclusive; }
    }

    public string StatusXml
    {
      get { return ELSDStatusXml; }
    }

    float IRemoteELSD.Gain
    {
      get { return Gain; }
      set { lock (sync) Gain = value; }
    }

    float IRemoteELSD.GasPressure
    {
      get { return GasPressureSetPoint; }
      set { lock (sync) GasPressureSetPoint = value; }
    }

    public bool DoCommand(string commandXml)
    {
      return false;
    }

    public void RequestExclusive(out sbyte exclusive)
    {
      lock (sync)
      {
        exclusive = (sbyte)(Exclusive ? 0 : 1);
        Exclusive = true;
      }
    }

    public void ReleaseExclusive()
    {
      lock (sync) Exclusive = false;
    }

    public void GetDriftTubeTemperature(out float setPoint, out float limit)
    {
      lock (sync)
      {
        setPoint = DriftTubeSetPoint;
        limit = DriftTubeLimit;
      }
    }

    public void SetDriftTubeTemperature(float setPoint, float limit)
    {
      lock (sync)
      {
        DriftTubeSetPoint = setPoint;
        DriftTubeLimit = limit;
      }
    }

    public void GetNebulizerTemperature(out float setPoint, out float limit)
    {
      lock (sync)
      {
        setPoint = NebulizerSetPoint;
        limit = NebulizerLimit;
      }
    }

    public void SetNebulizerTemperature(float setPoint, float limit)
    {
      lock (sync)
      {
        NebulizerSetPoint = setPoint;
        NebulizerLimit = limit;
      }
    }

    public void GetColumnHeaterTemperature(out float setPoint, out float limit)
    {
      lock (sync)
      {
        setPoint = ColumnHeaterSetPoint;
        limit = ColumnHeaterLimit;
      }
    }

    public void SetColumnHeaterTemperature(float setPoint, float limit)
    {
      lock (sync)
      {
        ColumnHeaterSetPoint = setPoint;
        ColumnHeaterLimit = limit;
      }
    }

    public void SetLampHoursThreshold(float hours)
    {
      lock (sync) LampHoursThreshold = hours;
    }

    public void SetSerialNumber(string serialNumber)
    {
      lock (sync) SerialNumber = serialNumber;
    }

    public void GetPmtCalibration(out float a0, out float a1, out float a2, out float a3, out float a4, out float normalization, out float factor)
    {
      lock (sync)
      {
        a0 = A0; a1 = A1; a2 = A2; a3 = A3; a4 = A4;
        normalization = Normalization;
        factor = Factor;
      }
    }

    public void SetPmtCalibration(float a0, float a1, float a2, float a3, float a4, float normalization, float factor)
    {
      lock (sync)
      {
        A0 = a0; A1 = a1; A2 = a2; A3 = a3; A4 = a4;
        Normalization = normalization;
        Factor = factor;
      }
    }

    /// <summary>
    /// Starts a function; it ends, and leaves its results, FunctionSeconds later.
    /// </summary>
    void StartFunction(string function)
    {
      lock (sync)
      {
        State = "Running";
        Function = function;
        FunctionTextID = function;
        FunctionEnd = DateTime.Now.AddSeconds(FunctionSeconds);
      }
    }

    void EndFunction()
    {
      lock (sync)
      {
        if (State != "Running" || DateTime.Now < FunctionEnd)
          return;
        float ratio = LampEnergy / NominalLampEnergy;
        if (Function == "Normalize Lamp")
        {
          Normalization = ratio;
          Results[Function] = "<DallenorELSDLampNormalize><Result>" + (ratio >= 0.5F ? "true" : "false") + "</Result><RaylieghFactor>" + F(ratio, "0.000") + "</RaylieghFactor></DallenorELSDLampNormalize>";
        }
        else if (Function == "Noise and Drift")
        {
          float noise = Gain * 0.002F * (1F + LampHours / Math.Max(LampHoursThreshold, 1F));
          float drift = Math.Abs(DriftTubeTemperature - AmbientTemperature) * 0.01F;
          Results[Function] = "<DallenorELSDNoiseDriftTest><Result>" + (noise <= 1F && drift <= 1F ? "true" : "false") + "</Result><Noise>" + F(noise, "0.0000") + "</Noise><Drift>" + F(drift, "0.0000") + "</Drift></DallenorELSDNoiseDriftTest>";
        }
        else if (Function == "Calibrate PMT")
        {
          Factor = SampleEnergy / NominalLampEnergy;
          Results[Function] = "<DallenorELSDPmtCalibration><Result>" + (Factor >= 0.5F ? "true" : "false") + "</Result><SampleEnergy>" + F(SampleEnergy, "0.0") + "</SampleEnergy><Factor>" + F(Factor, "0.000") + "</Factor></DallenorELSDPmtCalibration>";
        }
        State = Lamp == LampOn ? "Ready" : "Idle";
        Function = "No Function";
        FunctionTextID = "";
      }
    }

    public void CalibratePmt()
    {
      StartFunction("Calibrate PMT");
    }

    public void NormalizeLamp()
    {
      StartFunction("Normalize Lamp");
    }

    public void GetLampNormalizationResults(out string resultsXml)
    {
      lock (sync)
      {
        EndFunction();
        Results.TryGetValue("Normalize Lamp", out resultsXml);
      }
    }

    /// <summary>
    /// Selection 0 clears the whole memory: calibration, thresholds and lamp hours; 1 only the
    /// calibration.
    /// </summary>
    public void ResetNvMemory(int selection)
    {
      lock (sync)
      {
        SimulatedELSD first = new SimulatedELSD();
        A0 = first.A0; A1 = first.A1; A2 = first.A2; A3 = first.A3; A4 = first.A4;
        Normalization = first.Normalization;
        Factor = first.Factor;
        if (selection == 0)
        {
          LampHours = first.LampHours;
          LampHoursThreshold = first.LampHoursThreshold;
        }
      }
    }

    public bool IsLeakDetected(int index)
    {
      return LeakDetected;
    }

    public void ResetLeakDetector(int index)
    {
      lock (sync) LeakDetected = false;
    }

    public void GetPmtCalibrationResults(out string resultsXml)
    {
      lock (sync)
      {
        EndFunction();
        Results.TryGetValue("Calibrate PMT", out resultsXml);
      }
    }

    public void ResetLampHours()
    {
      lock (sync) LampHours = 0F;
    }

    /// <summary>
    /// The rear panel's analog output (signal in mV, 1 V full scale) and lamp output.
    /// </summary>
    public void GetRearPanel(out string rearPanelXml)
    {
      lock (sync)
        rearPanelXml = "<RearPanel><AnalogOutput>" + F(Math.Max(-1000F, Math.Min(1000F, CurrentSignal)), "0.000") + "</AnalogOutput><Lamp>" + LampText + "</Lamp></RearPanel>";
    }

    public void GetAutoZeroOffsets(out float offset, out float sampleEnergy, out float referenceEnergy)
    {
      lock (sync)
      {
        offset = SignalOffset;
        sampleEnergy = SampleEnergy;
        referenceEnergy = Lamp == LampOn ? LampEnergy : 0F;
      }
    }

    public void StartNoiseAndDrift()
    {
      StartFunction("Noise and Drift");
    }

    public void GetNoiseAndDriftResults(out string resultsXml)
    {
      lock (sync)
      {
        EndFunction();
        Results.TryGetValue("Noise and Drift", out resultsXml);
      }
    }
  }
}
