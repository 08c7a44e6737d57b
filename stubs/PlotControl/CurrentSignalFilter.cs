// Stand-in for the point filters of Talrelor.DALLENOR.PlotControl: the point an instrument adds to its curve.
using System;
using System.Globalization;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.PlotControl.PointFilters
{
	/// <summary>
	/// Reads the CurrentSignal child of an instrument's status root.
	/// </summary>
	internal static class CurrentSignalFilter
	{
		public static bool TryRead(IInstrumentBase instrument, out double signal)
		{
			signal = 0;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.LoadXml(instrument.StatusXml);
			}
			catch (Exception)
			{
				// An instrument that cannot be read this time adds no point.
				return false;
			}
			XmlElement element = doc.DocumentElement["CurrentSignal"];
			return element != null && double.TryParse(element.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out signal);
		}
	}
}
