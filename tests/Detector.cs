using System;
using System.Reflection;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.Tests
{
  /// <summary>
  /// The instrument server, served once per test run on loopback, and its simulated detector.
  /// </summary>
  static class Detector
  {
    static readonly Lazy<SimulatedELSD> served = new Lazy<SimulatedELSD>(() => InstrumentServer.Start(InstrumentServer.Port));

    /// <summary>
    /// The served detector, put back to its first state.
    /// </summary>
    public static SimulatedELSD Fresh()
    {
      SimulatedELSD elsd = served.Value;
      SimulatedELSD first = new SimulatedELSD();
      foreach (var field in typeof(SimulatedELSD).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        if (!field.IsLiteral && !field.IsInitOnly)
          field.SetValue(elsd, field.GetValue(first));
      return elsd;
    }
  }
}
