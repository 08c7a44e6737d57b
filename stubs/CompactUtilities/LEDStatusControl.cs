// Stand-in for the status LED of the compact page framework (CompactUtilities): a round LED, off, green or red, steady or flashing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
	public enum LEDState
	{
		Off,
		Green,
		GreenFlashing,
		Red,
		RedFlashing
	}

	public class LEDStatusControl : Control
	{
		private readonly Timer flash = new Timer();
		private LEDState state;
		private bool dark;

		public LEDStatusControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			flash.Interval = 500;
			flash.Tick += delegate
			{
				dark = !dark;
				Invalidate();
			};
		}

		public LEDState CurrentLEDState
		{
			get { return state; }
			set
			{
				if (state == value)
					return;
				state = value;
				dark = false;
				flash.Enabled = value == LEDState.GreenFlashing || value == LEDState.RedFlashing;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Color lit = state == LEDState.Off || dark ? Color.DimGray : state <= LEDState.GreenFlashing ? Color.LimeGreen : Color.Red;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Brush brush = new SolidBrush(lit))
				e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
			e.Graphics.DrawEllipse(Pens.Black, 1, 1, Width - 3, Height - 3);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				flash.Dispose();
			base.Dispose(disposing);
		}
	}
}
