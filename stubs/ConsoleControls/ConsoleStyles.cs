// Stand-in for the DALLENOR console's style library: console fonts and backgrounds, LED images, shapes.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	public enum FontStyleType
	{
		Plain, Banner, BoldBlackCentered, BoldBlueRight, BoldNavyCentered, BoldNavyLeft, CounterText, ErrorText,
		FormTitle, GeneralBold, GeneralBoldButton, GeneralBoldDisplay1, GeneralBoldLeft, GeneralBoldMobile,
		GeneralBoldtCenter, GeneralBolt, HeadingText, Label, LabelText, Menu, Parameter, ParameterInSpace,
		StateText, StatusData, StatusDataTrendingAcquiring, Title, Value, ValueText
	}

	public enum BackgroundStyleType
	{
		Plain, Standard, Fog, Light, RaisedBox, Toolbar, Panel, Dark, Display, Edit, Parameter
	}

	/// <summary>
	/// A console control that greys out while its instrument is offline and refuses edits while
	/// another client holds the instrument exclusively.
	/// </summary>
	public interface IConsoleControl
	{
		bool Offline { get; set; }
		bool Exclusive { get; set; }
	}

	public static class ConsoleStyles
	{
		internal static readonly ToolTip Tips = new ToolTip();
		private static readonly Dictionary<FontStyleType, Font> fonts = new Dictionary<FontStyleType, Font>();

		public static void ChangeBackground(Control control, BackgroundStyleType style)
		{
			switch (style)
			{
				case BackgroundStyleType.Plain:
					return;
				case BackgroundStyleType.Toolbar:
				case BackgroundStyleType.Panel:
				case BackgroundStyleType.Dark:
				case BackgroundStyleType.Display:
					control.BackColor = Color.FromArgb(213, 223, 238);
					return;
				case BackgroundStyleType.Edit:
				case BackgroundStyleType.Parameter:
					control.BackColor = Color.White;
					return;
				default:
					control.BackColor = Color.FromArgb(226, 234, 243);
					return;
			}
		}

		public static void ChangeFont(Control control, FontStyleType style)
		{
			Font font;
			if (!fonts.TryGetValue(style, out font))
			{
				float size = 8.25f;
				FontStyle weight = FontStyle.Bold;
				switch (style)
				{
					case FontStyleType.Plain:
					case FontStyleType.Label:
					case FontStyleType.LabelText:
					case FontStyleType.Parameter:
					case FontStyleType.ParameterInSpace:
					case FontStyleType.CounterText:
					case FontStyleType.Value:
						weight = FontStyle.Regular;
						break;
					case FontStyleType.Banner:
					case FontStyleType.FormTitle:
					case FontStyleType.HeadingText:
					case FontStyleType.Menu:
					case FontStyleType.Title:
						size = 9f;
						break;
					case FontStyleType.GeneralBoldDisplay1:
						size = 12f;
						break;
					case FontStyleType.GeneralBoldButton:
						weight = FontStyle.Bold | FontStyle.Underline;
						break;
				}
				font = new Font(Control.DefaultFont.FontFamily, size, weight);
				fonts[style] = font;
			}
			control.Font = font;
		}

		/// <summary>
		/// The text alignment that a font style names.
		/// </summary>
		internal static ContentAlignment Alignment(FontStyleType style)
		{
			switch (style)
			{
				case FontStyleType.Plain:
					return ContentAlignment.TopLeft;
				case FontStyleType.BoldBlackCentered:
				case FontStyleType.BoldNavyCentered:
				case FontStyleType.GeneralBoldtCenter:
				case FontStyleType.CounterText:
					return ContentAlignment.MiddleCenter;
				case FontStyleType.BoldBlueRight:
				case FontStyleType.GeneralBolt:
				case FontStyleType.GeneralBoldButton:
				case FontStyleType.StatusData:
				case FontStyleType.StatusDataTrendingAcquiring:
				case FontStyleType.Value:
					return ContentAlignment.MiddleRight;
				default:
					return ContentAlignment.MiddleLeft;
			}
		}

		/// <summary>
		/// The text colour that a font style names, or Color.Empty where the control's ForeColor applies.
		/// </summary>
		internal static Color TextColor(FontStyleType style)
		{
			switch (style)
			{
				case FontStyleType.BoldBlackCentered:
					return Color.Black;
				case FontStyleType.BoldNavyCentered:
				case FontStyleType.BoldNavyLeft:
					return Color.Navy;
				case FontStyleType.BoldBlueRight:
				case FontStyleType.GeneralBoldButton:
					return Color.Blue;
				case FontStyleType.ErrorText:
					return Color.Red;
				default:
					return Color.Empty;
			}
		}

		/// <summary>
		/// The region of the bitmap's pixels that have the key colour (keyInside true) or that do not.
		/// </summary>
		public static Region GetRegion(Bitmap bitmap, Color key, bool keyInside)
		{
			Region region = new Region();
			region.MakeEmpty();
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					if ((bitmap.GetPixel(x, y).ToArgb() == key.ToArgb()) == keyInside)
					{
						region.Union(new Rectangle(x, y, 1, 1));
					}
				}
			}
			return region;
		}

		public static void MakeRoundedCorners(Control control)
		{
			int d = 12, w = control.Width, h = control.Height;
			GraphicsPath path = new GraphicsPath();
			path.AddArc(0, 0, d, d, 180, 90);
			path.AddArc(w - d, 0, d, d, 270, 90);
			path.AddArc(w - d, h - d, d, d, 0, 90);
			path.AddArc(0, h - d, d, d, 90, 90);
			path.CloseFigure();
			control.Region = new Region(path);
		}

		/// <summary>
		/// Hands the offline and exclusive state down to the console controls inside a container.
		/// </summary>
		internal static void Spread(Control parent, bool offline, bool exclusive)
		{
			foreach (Control child in parent.Controls)
			{
				IConsoleControl console = child as IConsoleControl;
				if (console != null)
				{
					console.Offline = offline;
					console.Exclusive = exclusive;
				}
				else
				{
					Spread(child, offline, exclusive);
				}
			}
		}
	}

	public static class LED
	{
		public enum Mode
		{
			Off, On, GreenSteady, GreenFlashing, RedSteady, RedFlashing, VisualIdentify, Mask
		}

		private static readonly Dictionary<Color, Bitmap> images = new Dictionary<Color, Bitmap>();

		internal static bool Flashes(Mode mode)
		{
			return mode == Mode.GreenFlashing || mode == Mode.RedFlashing || mode == Mode.VisualIdentify;
		}

		/// <summary>
		/// The LED picture of a mode; lit is the phase of a flashing mode. Mask is the LED's shape,
		/// black on white.
		/// </summary>
		internal static Bitmap Image(Mode mode, bool lit)
		{
			Color off = Color.FromArgb(80, 80, 80);
			Color color;
			switch (mode)
			{
				case Mode.Mask: color = Color.Black; break;
				case Mode.On:
				case Mode.GreenSteady: color = Color.Lime; break;
				case Mode.GreenFlashing: color = lit ? Color.Lime : off; break;
				case Mode.RedSteady: color = Color.Red; break;
				case Mode.RedFlashing: color = lit ? Color.Red : off; break;
				case Mode.VisualIdentify: color = lit ? Color.Lime : Color.Red; break;
				default: color = off; break;
			}
			Bitmap bitmap;
			if (!images.TryGetValue(color, out bitmap))
			{
				bitmap = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(bitmap))
				using (Brush brush = new SolidBrush(color))
				{
					if (mode == Mode.Mask)
					{
						g.Clear(Color.White);
						g.FillEllipse(brush, 1, 1, 14, 14);
					}
					else
					{
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.FillEllipse(brush, 1, 1, 14, 14);
						using (Brush shine = new SolidBrush(Color.FromArgb(110, Color.White)))
						{
							g.FillEllipse(shine, 4, 3, 6, 5);
						}
						g.DrawEllipse(Pens.DimGray, 1, 1, 14, 14);
					}
				}
				images[color] = bitmap;
			}
			return bitmap;
		}

		/// <summary>
		/// Clips a control to the LED's round shape.
		/// </summary>
		internal static void MakeRound(Control control)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(control.ClientRectangle);
			control.Region = new Region(path);
		}
	}
}
