/*
 * Checks that ELSDFormManager.XmlToText turns the detector's result XML into a readable report. It
 * must also report false with empty text for XML it doesn't know or can't parse. The detector here
 * is a private SimulatedELSD, not the served one.
 */
using System.Xml;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
  public class ResultsReportTests
  {
    static string Report(string xml, bool known)
    {
      string text;
      // The returned flag must equal the expected one for every case.
      Assert.Equal(known, new ELSDFormManager().XmlToText(xml, out text));
      return text;
    }

    static void AssertReportShows(string xml, string passed)
    {
      string text = Report(xml, true);
      Assert.NotEqual(xml, text);
      Assert.Contains("Passed: " + passed, text);
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      // Only the root's direct children are checked. Result is skipped because it is shown as
      // "Passed: Yes" or "Passed: No" instead.
      foreach (XmlNode child in doc.DocumentElement.ChildNodes)
        if (child.Name != "Result")
          Assert.Contains(child.InnerText, text);
    }

    [Fact]
    public void TheDetectorsResultsBecomeReports()
    {
      SimulatedELSD elsd = new SimulatedELSD();
      elsd.FunctionSeconds = 0;
      elsd.SetLamp(true);
      string xml;
      elsd.StartNoiseAndDrift();
      elsd.GetNoiseAndDriftResults(out xml);
      AssertReportShows(xml, "Yes");
      elsd.CalibratePmt();
      elsd.GetPmtCalibrationResults(out xml);
      AssertReportShows(xml, "No");
      // At 300 energy the normalization fails; the PMT calibration above also fails at the default
      // energy.
      elsd.LampEnergy = 300F;
      elsd.NormalizeLamp();
      elsd.GetLampNormalizationResults(out xml);
      AssertReportShows(xml, "No");
    }

    [Fact]
    public void OtherOrMalformedXmlIsNoReport()
    {
      Assert.Equal("", Report("<DallenorPumpTest><Result>true</Result></DallenorPumpTest>", false));
      Assert.Equal("", Report("<DallenorELSDNoiseDriftTest><Result>", false));
    }

    [Fact]
    public void IncompleteResultsAreReportedAsTheirXml()
    {
      string xml = "<DallenorELSDPmtCalibration><Result>true</Result></DallenorELSDPmtCalibration>";
      // A known root with only Result is accepted but reported as its XML unchanged.
      Assert.Equal(xml, Report(xml, true));
    }
  }
}
