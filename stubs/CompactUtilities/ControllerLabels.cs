// Stand-in for the labels of the compact page framework (CompactUtilities): plain labels, readback labels that show a status value, and writable labels that also take a set point from the user.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
	public enum BackgroundStyleType
	{
		/// <summary>
		/// The label paints its BackColor.
		/// </summary>
		Opaque
	}

	public class ControllerLabel : Label
	{
		public enum FontStyleType
		{
			ParameterNameSmall,
			ParameterUnitsSmall,
			ParameterValueSmall,
			ParameterValueSmallBlue,
			ParameterValueLarge
		}

		private FontStyleType fontStyle;

		protected ControllerLabel()
		{
		}

		public ControllerLabel(IContainer container)
		{
			container.Add(this);
		}

		public BackgroundStyleType BackStyle { get; set; }

		/// <summary>
		/// Names are plain, units grey, values bold; the values the user can set are blue.
		/// </summary>
		public FontStyleType FontStyle
		{
			get { return fontStyle; }
			set
			{
				fontStyle = value;
				bool large = value == FontStyleType.ParameterValueLarge;
				bool bold = large || value == FontStyleType.ParameterValueSmall || value == FontStyleType.ParameterValueSmallBlue;
				Font = new Font(FontFamily.GenericSansSerif, large ? 12F : 8.25F, bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
				ForeColor = value == FontStyleType.ParameterValueSmallBlue ? Color.Blue : value == FontStyleType.ParameterUnitsSmall ? Color.DimGray : Color.Black;
			}
		}
	}

	public class ControllerReadbackLabel : ControllerLabel
	{
		protected ControllerReadbackLabel()
		{
		}

		public ControllerReadbackLabel(IContainer container) : base(container)
		{
		}

		/// <summary>
		/// Whether the page's status updates the text.
		/// </summary>
		public bool UpdateText { get; set; }

		internal virtual void ShowStatus(string text)
		{
			if (UpdateText)
				Text = text;
		}
	}

	/// <summary>
	/// A click opens an editor over the label; Enter (or Tab, which goes on to the next writable
	/// label in ControlTabIndex order) takes the value if it is in range, shows it and raises
	/// ValueChanged; a value out of range is refused and the editor stays; Escape or leaving it
	/// closes it.
	/// </summary>
	public class ControllerWritableLabel : ControllerReadbackLabel
	{
		public class ValueEventArgs : EventArgs
		{
			public ValueEventArgs(double value)
			{
				Value = value;
			}

			public double Value { get; private set; }
		}

		public delegate void ValueChangedEventHandler(object sender, ValueEventArgs e);

		public event ValueChangedEventHandler ValueChanged;

		private double value;
		private Control editor;

		public ControllerWritableLabel()
		{
			Cursor = Cursors.Hand;
		}

		public double Minimum { get; set; }

		public double Maximum { get; set; }

		/// <summary>
		/// A value outside Minimum..Maximum that is taken all the same (NaN: none).
		/// </summary>
		public double RangeExceptionValue { get; set; }

		/// <summary>
		/// Decimals shown.
		/// </summary>
		public int Precision { get; set; }

		/// <summary>
		/// Shows 0 as "Off".
		/// </summary>
		public bool ZeroIsOff { get; set; }

		/// <summary>
		/// Column (X) and row (Y) of the label in the order that Tab follows, row by row.
		/// </summary>
		public Point ControlTabIndex { get; set; }

		/// <summary>
		/// The value as a number in the current culture, with Precision decimals.
		/// </summary>
		public string Value
		{
			get { return value.ToString("F" + Precision, CultureInfo.CurrentCulture); }
		}

		internal override void ShowStatus(string text)
		{
			if (!UpdateText)
				return;
			value = double.Parse(text, CultureInfo.InvariantCulture);
			Text = FormatValue(value);
		}

		protected virtual string FormatValue(double value)
		{
			return ZeroIsOff && value == 0 ? "Off" : value.ToString("F" + Precision, CultureInfo.CurrentCulture);
		}

		protected virtual bool ParseValue(string text, out double value)
		{
			value = 0;
			if (ZeroIsOff && text == "Off")
				return true;
			return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
		}

		protected virtual bool Accepts(double value)
		{
			return value >= Minimum && value <= Maximum || value == RangeExceptionValue;
		}

		protected virtual Control CreateEditor()
		{
			return new TextBox();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			BeginEdit();
		}

		private void BeginEdit()
		{
			if (editor != null || Parent == null)
				return;
			editor = CreateEditor();
			editor.Name = Name + "Editor";
			editor.Font = Font;
			editor.Text = Text;
			editor.Bounds = new Rectangle(Left, Top - 3, Width, editor.Height);
			editor.PreviewKeyDown += delegate (object sender, PreviewKeyDownEventArgs e)
			{
				if (e.KeyCode == Keys.Tab)
					e.IsInputKey = true;
			};
			editor.KeyDown += editor_KeyDown;
			editor.Leave += delegate { EndEdit(); };
			Parent.Controls.Add(editor);
			editor.BringToFront();
			editor.Focus();
		}

		private void EndEdit()
		{
			Control closing = editor;
			editor = null;
			if (closing != null)
			{
				closing.Parent.Controls.Remove(closing);
				closing.Dispose();
			}
		}

		private void editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				EndEdit();
				return;
			}
			if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Tab)
				return;
			e.Handled = e.SuppressKeyPress = true;
			double entered;
			if (!ParseValue(editor.Text.Trim(), out entered) || !Accepts(entered))
			{
				editor.BackColor = Color.MistyRose;
				return;
			}
			EndEdit();
			value = entered;
			Text = FormatValue(value);
			if (ValueChanged != null)
				ValueChanged(this, new ValueEventArgs(value));
			if (e.KeyCode == Keys.Tab)
			{
				ControllerWritableLabel next = Parent.Controls.OfType<ControllerWritableLabel>()
					.Where(l => l.Visible && TabOrder(l) > TabOrder(this)).OrderBy(TabOrder).FirstOrDefault();
				if (next != null)
					next.BeginEdit();
			}
		}

		private static int TabOrder(ControllerWritableLabel label)
		{
			return label.ControlTabIndex.Y * 1000 + label.ControlTabIndex.X;
		}
	}
}
