/*
 * Calls ELSDService for "System1" and checks the results against the served detector. Each test
 * starts with Detector.Fresh, so set points and errors left by other tests can't leak in. Values
 * set directly on the detector must appear in the status XML, and set points sent through the
 * service must appear there too.
 */
using System.Xml;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
  public class ELSDServiceTests
  {
    static XmlElement Status(ELSDService service)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(service.GetControlStatusXml("System1"));
      // The cast needs the root's first child to be an element, and the tests read each status
      // value from its child elements by name.
      return (XmlElement)doc.DocumentElement.FirstChild;
    }

    [Fact]
    public void StatusComesFromTheInstrumentServer()
    {
      SimulatedELSD elsd = Detector.Fresh();
      elsd.ColumnHeaterPresentState = false;
      XmlElement status = Status(new ELSDService());
      Assert.Equal("false", status["GeneralStatus"]["ColumnHeaterPresent"].InnerText);
      Assert.Equal("Idle", status["crl_State"].InnerText);
    }

    [Fact]
    public void SetPointsReachTheDetector()
    {
      Detector.Fresh();
      // Each call uses a new service, and the status is read through yet another one, so all five
      // values can appear only if the detector keeps them.
      new ELSDService().SetGain("System1", 42F);
      new ELSDService().SetGas("System1", 35.5F);
      new ELSDService().SetDriftTubeTemperature("System1", 60F, 0F);
      new ELSDService().SetNebulizerTemperature("System1", -2F, 0F);
      new ELSDService().SetColumnHeaterTemperature("System1", 40F, 0F);
      XmlElement status = Status(new ELSDService());
      Assert.Equal("42", status["cwl_Gain"].InnerText);
      Assert.Equal("35.5", status["crl_GasStatus"].InnerText);
      Assert.Equal("60.0", status["crl_DriftTubeStatus"].InnerText);
      Assert.Equal("-2.0", status["cwl_NebulizerSetPoint"].InnerText);
      Assert.Equal("40.0", status["cwl_ColumnHeaterSetPoint"].InnerText);
    }

    [Fact]
    public void LampAndAutoZeroReachTheDetector()
    {
      Detector.Fresh();
      ELSDService service = new ELSDService();
      service.LampOn("System1", true);
      service.SetGain("System1", 10F);
      Assert.Equal("8.000", Status(service)["crl_Signal"].InnerText);
      service.AutoZero("System1");
      Assert.Equal("0.000", Status(service)["crl_Signal"].InnerText);
      service.LampOn("System1", false);
      Assert.Equal("false", Status(service)["GeneralStatus"]["LampOn"].InnerText);
    }

    [Fact]
    public void ResetClearsTheDetectorError()
    {
      SimulatedELSD elsd = Detector.Fresh();
      // Puts the detector in error with the lamp in its error state, so the Idle check below shows
      // that ResetInstrument clears both.
      elsd.Lamp = SimulatedELSD.LampError;
      elsd.State = "Error";
      new ELSDService().ResetInstrument("System1");
      Assert.Equal("Idle", Status(new ELSDService())["crl_State"].InnerText);
    }
  }
}
