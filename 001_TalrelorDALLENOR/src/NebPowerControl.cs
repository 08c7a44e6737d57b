using System.Windows.Forms;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// The nebulizer set point: a power level in percent, or Off (-1) or Cooling (-2), which its
	/// editor offers to choose.
	/// </summary>
	public class NebPowerControl : ControllerWritableLabel
	{
		private const double Off = -1;
		private const double Cooling = -2;

		protected override string FormatValue(double value)
		{
			return value == Off ? "Off" : value == Cooling ? "Cooling" : base.FormatValue(value);
		}

		protected override bool ParseValue(string text, out double value)
		{
			value = text == "Off" ? Off : Cooling;
			return text == "Off" || text == "Cooling" || base.ParseValue(text, out value);
		}

		protected override bool Accepts(double value)
		{
			return value == Off || value == Cooling || base.Accepts(value);
		}

		protected override Control CreateEditor()
		{
			ComboBox editor = new ComboBox();
			editor.Items.AddRange(new object[] { "Off", "Cooling" });
			return editor;
		}
	}
}
