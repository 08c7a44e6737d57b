// Stand-in for Talrelor.Controls.CounterControl, the bar counter of the DALLENOR console (the run time of a diagnostic test).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR;

namespace Talrelor.Controls
{
	/// <summary>
	/// A bar from Minimum to Maximum, CounterHeight high at CounterY, filled up to Value in
	/// BelowSetFillColor, in AboveWarningPointFillColor from the warning point (when enabled) and
	/// in AboveSetPointFillColor from the set point, the rest in BackFillColor, with Value (to
	/// DecimalPlaces) written on it. Grey while offline; dragging sets Value when enabled.
	/// </summary>
	public class CounterControl : Control, ISupportInitialize, IConsoleControl
	{
		private double value;
		private double minimum;
		private double maximum = 100;
		private double setPoint = 100;
		private double warningPoint = 90;
		private BackgroundStyleType backStyle;
		private FontStyleType fontStyle;
		private bool offline;

		public CounterControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public Color AboveSetPointFillColor { get; set; } = Color.Green;
		public Color AboveWarningPointFillColor { get; set; } = Color.Yellow;
		public Color BackFillColor { get; set; } = Color.White;
		public Color BelowSetFillColor { get; set; } = Color.Green;

		public BackgroundStyleType ConsoleBackStyle
		{
			get { return backStyle; }
			set { backStyle = value; ConsoleStyles.ChangeBackground(this, value); }
		}

		public FontStyleType ConsoleFontStyle
		{
			get { return fontStyle; }
			set { fontStyle = value; ConsoleStyles.ChangeFont(this, value); }
		}

		public int CounterHeight { get; set; } = 20;
		public int CounterY { get; set; }
		public int DecimalPlaces { get; set; }
		public bool EnableThumbDragging { get; set; }
		public bool EnableWarningPoint { get; set; }

		/// <summary>
		/// While exclusive or offline, dragging does not change the value.
		/// </summary>
		public bool Exclusive { get; set; }

		public double Maximum
		{
			get { return maximum; }
			set { maximum = value; Invalidate(); }
		}

		public double Minimum
		{
			get { return minimum; }
			set { minimum = value; Invalidate(); }
		}

		public bool Offline
		{
			get { return offline; }
			set { offline = value; Invalidate(); }
		}

		public double SetPoint
		{
			get { return setPoint; }
			set { setPoint = value; Invalidate(); }
		}

		/// <summary>
		/// Outlines the whole bar.
		/// </summary>
		public bool ShowExtents { get; set; }

		/// <summary>
		/// Writes "value / maximum" instead of the value alone.
		/// </summary>
		public bool ShowMaximum { get; set; }

		public bool ShowSetPointLine { get; set; }

		/// <summary>
		/// A tick at every tenth of the range.
		/// </summary>
		public bool ShowTickMarks { get; set; }

		public bool ShowWarningPointLine { get; set; }

		/// <summary>
		/// An unbounded value may leave the range (the bar stops at its ends); a bounded one is
		/// held to it.
		/// </summary>
		public bool Unbounded { get; set; }

		public double Value
		{
			get { return value; }
			set
			{
				this.value = Unbounded ? value : Math.Max(minimum, Math.Min(maximum, value));
				Invalidate();
			}
		}

		public double WarningPoint
		{
			get { return warningPoint; }
			set { warningPoint = value; Invalidate(); }
		}

		private int X(double point)
		{
			double fraction = maximum > minimum ? (point - minimum) / (maximum - minimum) : 1;
			return (int)((Width - 1) * Math.Max(0, Math.Min(1, fraction)));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle bar = new Rectangle(0, CounterY, Width - 1, CounterHeight);
			Color fill = value >= setPoint ? AboveSetPointFillColor : EnableWarningPoint && value >= warningPoint ? AboveWarningPointFillColor : BelowSetFillColor;
			using (Brush back = new SolidBrush(BackFillColor))
			using (Brush front = new SolidBrush(offline ? Color.Gray : fill))
			{
				g.FillRectangle(back, bar);
				g.FillRectangle(front, 0, CounterY, X(value), CounterHeight);
			}
			if (ShowTickMarks)
			{
				for (int i = 1; i < 10; i++)
					g.DrawLine(Pens.Gray, (Width - 1) * i / 10, bar.Bottom - 4, (Width - 1) * i / 10, bar.Bottom);
			}
			if (ShowWarningPointLine && EnableWarningPoint)
				g.DrawLine(Pens.Orange, X(warningPoint), bar.Top, X(warningPoint), bar.Bottom);
			if (ShowSetPointLine)
				g.DrawLine(Pens.Red, X(setPoint), bar.Top, X(setPoint), bar.Bottom);
			if (ShowExtents)
				g.DrawRectangle(Pens.Gray, bar);
			string format = "F" + Math.Max(0, DecimalPlaces);
			string text = value.ToString(format) + (ShowMaximum ? " / " + maximum.ToString(format) : "");
			TextRenderer.DrawText(g, text, Font, bar, offline ? Color.DarkGray : ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Drag(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Drag(e);
		}

		private void Drag(MouseEventArgs e)
		{
			if (EnableThumbDragging && !offline && !Exclusive && e.Button == MouseButtons.Left && Width > 1)
				Value = minimum + (maximum - minimum) * Math.Max(0, Math.Min(1, e.X / (double)(Width - 1)));
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
