// Stand-in for the DALLENOR console's label controls: ConsoleLabel and the counter of PMIUserControl.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// A label in the console's font and background styles. It greys out while offline, does not
	/// pass clicks on while offline or exclusive, and can shorten its text to fit with an ellipsis.
	/// </summary>
	public class ConsoleLabel : Label, ISupportInitialize, IConsoleControl
	{
		public enum NumericFormatEnum
		{
			UseWindowsLocale, General, Fixed, G
		}

		private BackgroundStyleType backStyle;
		private FontStyleType fontStyle;
		private bool wordWrap = true;
		private bool offline;
		private string fullText;
		private string shownText;

		public BackgroundStyleType ConsoleBackStyle
		{
			get { return backStyle; }
			set
			{
				backStyle = value;
				ConsoleStyles.ChangeBackground(this, value);
			}
		}

		public FontStyleType ConsoleFontStyle
		{
			get { return fontStyle; }
			set
			{
				fontStyle = value;
				ConsoleStyles.ChangeFont(this, value);
				TextAlign = ConsoleStyles.Alignment(value);
				Invalidate();
			}
		}

		public int DecimalPlaces { get; set; }

		public NumericFormatEnum NumericFormat { get; set; }

		public bool WordWrap
		{
			get { return wordWrap; }
			set
			{
				wordWrap = value;
				Invalidate();
			}
		}

		public bool Offline
		{
			get { return offline; }
			set
			{
				if (offline != value)
				{
					offline = value;
					Invalidate();
				}
			}
		}

		public bool Exclusive { get; set; }

		/// <summary>
		/// The full text; the label shows as much of it as fits, ending in "...", and the whole
		/// text in its tooltip when shortened.
		/// </summary>
		public string TruncatedText
		{
			get { return fullText; }
			set
			{
				fullText = value;
				FitText();
			}
		}

		private void FitText()
		{
			string text = fullText ?? "";
			if (TextRenderer.MeasureText(text, Font).Width > Width)
			{
				while (text.Length > 0 && TextRenderer.MeasureText(text + "...", Font).Width > Width)
				{
					text = text.Substring(0, text.Length - 1);
				}
				text += "...";
			}
			shownText = text;
			Text = text;
			ConsoleStyles.Tips.SetToolTip(this, text == fullText ? "" : fullText);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (fullText != null && Text == shownText)
			{
				FitText();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			if (!offline && !Exclusive)
			{
				base.OnClick(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Color color = ConsoleStyles.TextColor(fontStyle);
			if (offline)
			{
				color = Color.Gray;
			}
			else if (color.IsEmpty)
			{
				color = ForeColor;
			}
			int align = (int)TextAlign;
			TextFormatFlags flags = (align & 0x111) != 0 ? TextFormatFlags.Left : (align & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
			flags |= align < 0x10 ? TextFormatFlags.Top : align < 0x100 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom;
			flags |= wordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, color, flags);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// The count of a maintenance counter with its units, red once it is above a threshold above zero.
	/// </summary>
	public class ConsoleCounter : ConsoleLabel
	{
		private double value;
		private double threshold;
		private string units = "";

		public double Value
		{
			get { return value; }
			set
			{
				this.value = value;
				ShowCount();
			}
		}

		public double Threshold
		{
			get { return threshold; }
			set
			{
				threshold = value;
				ShowCount();
			}
		}

		public string Units
		{
			get { return units; }
			set
			{
				units = value;
				ShowCount();
			}
		}

		private void ShowCount()
		{
			Text = value.ToString("0") + " " + units;
			ForeColor = (threshold > 0 && value > threshold) ? Color.Red : Color.Navy;
		}
	}
}
