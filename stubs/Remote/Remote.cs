// Stand-in for the instrument server's remote interfaces (Talrelor.DALLENOR.Remote), which the
// console and its plug-ins reach over .NET remoting. The simulated system and detector
// implement them.
namespace Talrelor.DALLENOR.Remote
{
  public interface IRemote
  {
    IRemoteSystem RemoteSystem { get; }

    /// <summary>
    /// The instrument with this id or name, or null.
    /// </summary>
    IInstrumentBase GetRemoteInterface(string id);

    /// <summary>
    /// The first instrument of this type, or null.
    /// </summary>
    IInstrumentBase GetControlPanelRemoteInterface(string type);
  }

  public interface IRemoteSystem
  {
    /// <summary>
    /// A SystemConfig root with an Instrument element (Type, Id) for each instrument.
    /// </summary>
    string SystemConfigXml { get; }

    string InstrumentList { get; }

    IInstrumentBase Pump(int index);
  }

  public interface IInstrumentBase
  {
    string Name { get; }
    string InstrumentType { get; }
    string ProductName { get; set; }
    bool IsOnLine { get; }
    bool IsAvailable { get; }
    bool IsExclusive { get; }
    string StatusXml { get; }
    bool DoCommand(string commandXml);
    void RequestExclusive(out sbyte exclusive);
    void ReleaseExclusive();
  }

  public interface IRemoteELSD : IInstrumentBase
  {
    string ELSDName { get; }
    string ElsdType { get; }
    string ELSDStatusXml { get; }
    bool ColumnHeaterPresent { get; }
    float Gain { get; set; }
    float GasPressure { get; set; }
    void SetLamp(bool on);
    void Autozero();
    void ResetELSD();
    void GetDriftTubeTemperature(out float setPoint, out float limit);
    void SetDriftTubeTemperature(float setPoint, float limit);
    void GetNebulizerTemperature(out float setPoint, out float limit);
    void SetNebulizerTemperature(float setPoint, float limit);
    void GetColumnHeaterTemperature(out float setPoint, out float limit);
    void SetColumnHeaterTemperature(float setPoint, float limit);
    void SetLampHoursThreshold(float hours);
    void SetSerialNumber(string serialNumber);
    void GetPmtCalibration(out float a0, out float a1, out float a2, out float a3, out float a4, out float normalization, out float factor);
    void SetPmtCalibration(float a0, float a1, float a2, float a3, float a4, float normalization, float factor);
    void CalibratePmt();
    void NormalizeLamp();
    void GetLampNormalizationResults(out string resultsXml);
    void ResetNvMemory(int selection);
    void GetPmtCalibrationResults(out string resultsXml);
    void ResetLampHours();
    void GetRearPanel(out string rearPanelXml);
    void GetAutoZeroOffsets(out float offset, out float sampleEnergy, out float referenceEnergy);
    void StartNoiseAndDrift();
    void GetNoiseAndDriftResults(out string resultsXml);
  }

  public interface ILeakDetector
  {
    bool IsLeakDetected(int index);
    void ResetLeakDetector(int index);
  }
}
