// Stand-in for the DALLENOR console's input controls: ConsoleTextBox, ConsoleDropdown and the ParameterToolbar of set-point dialogs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// A number entry box: text that is not a number in Minimum..Maximum (an integer for
	/// InitializationType Integer) marks it HasError, shown in a red tint. With OffIsZero the text
	/// "Off" or 0 is the value 0 whatever the range. IsSimpleText takes any text.
	/// </summary>
	public class ConsoleTextBox : TextBox, ISupportInitialize, IConsoleControl
	{
		public enum InitializationTypeEnum
		{
			Default, Integer
		}

		private BackgroundStyleType backStyle;
		private FontStyleType fontStyle;
		private bool initializing;
		private bool hasError;
		private bool simpleText;
		private bool offline;
		private bool exclusive;
		private float minimum = float.MinValue;
		private float maximum = float.MaxValue;
		private string toolTip = "";
		private Color normalBackColor;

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
				int align = (int)ConsoleStyles.Alignment(value);
				TextAlign = (align & 0x111) != 0 ? HorizontalAlignment.Left : (align & 0x222) != 0 ? HorizontalAlignment.Center : HorizontalAlignment.Right;
			}
		}

		/// <summary>
		/// Decimals shown when Value is set; below zero, as many as the number needs.
		/// </summary>
		public int DecimalPlaces { get; set; }

		public InitializationTypeEnum InitializationType { get; set; }

		public bool OffIsZero { get; set; }

		public bool IsSimpleText
		{
			get { return simpleText; }
			set
			{
				simpleText = value;
				CheckText();
			}
		}

		public float Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				CheckText();
			}
		}

		public float Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				CheckText();
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				ConsoleStyles.Tips.SetToolTip(this, value);
			}
		}

		public string ValidationElement { get; set; }

		public string ValidationSchema { get; set; }

		public string ValidationXPath { get; set; }

		public bool IsBlank
		{
			get { return Text.Trim().Length == 0; }
		}

		public float Value
		{
			get
			{
				float value;
				return TryGetValue(out value) ? value : 0f;
			}
			set { Text = DecimalPlaces >= 0 ? value.ToString("F" + DecimalPlaces) : value.ToString(); }
		}

		/// <summary>
		/// The value as invariant-culture text; empty for a blank box.
		/// </summary>
		public string InvariantText
		{
			get { return IsBlank ? "" : Value.ToString(CultureInfo.InvariantCulture); }
			set
			{
				if (value.Length == 0)
				{
					Text = "";
				}
				else
				{
					Value = float.Parse(value, CultureInfo.InvariantCulture);
				}
			}
		}

		public bool HasError
		{
			get { return hasError; }
			set
			{
				if (value != hasError)
				{
					if (value)
					{
						normalBackColor = BackColor;
					}
					BackColor = value ? Color.MistyRose : normalBackColor;
					hasError = value;
				}
			}
		}

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				Enabled = !offline;
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				ReadOnly = exclusive;
			}
		}

		private bool TryGetValue(out float value)
		{
			if (OffIsZero && string.Equals(Text.Trim(), "Off", StringComparison.OrdinalIgnoreCase))
			{
				value = 0f;
				return true;
			}
			return float.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
		}

		private void CheckText()
		{
			if (initializing)
			{
				return;
			}
			float value;
			bool good = simpleText || IsBlank ||
				(TryGetValue(out value) &&
				((OffIsZero && value == 0f) || (value >= minimum && value <= maximum)) &&
				(InitializationType != InitializationTypeEnum.Integer || value == Math.Floor(value)));
			HasError = !good;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			CheckText();
		}

		void ISupportInitialize.BeginInit()
		{
			initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			initializing = false;
			CheckText();
		}
	}

	/// <summary>
	/// A drop-down list in the console styles; disabled while offline or exclusive, red-tinted on error.
	/// </summary>
	public class ConsoleDropdown : ComboBox, ISupportInitialize, IConsoleControl
	{
		private BackgroundStyleType backStyle;
		private FontStyleType fontStyle;
		private bool hasError;
		private bool offline;
		private bool exclusive;
		private string toolTip = "";
		private Color normalBackColor;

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
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				ConsoleStyles.Tips.SetToolTip(this, value);
			}
		}

		public bool HasError
		{
			get { return hasError; }
			set
			{
				if (value != hasError)
				{
					if (value)
					{
						normalBackColor = BackColor;
					}
					BackColor = value ? Color.MistyRose : normalBackColor;
					hasError = value;
				}
			}
		}

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				Enabled = !offline && !exclusive;
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				Enabled = !offline && !exclusive;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// The OK / Cancel / Help bar of a set-point dialog. A button press sets the bar's Tag to "ok",
	/// "cancel" or "help" and raises the bar's Click.
	/// </summary>
	public class ParameterToolbar : UserControl, ISupportInitialize
	{
		public ParameterToolbar()
		{
			string[] tags = { "ok", "cancel", "help" };
			string[] texts = { "OK", "Cancel", "Help" };
			for (int i = 0; i < tags.Length; i++)
			{
				Button button = new Button();
				button.Text = texts[i];
				button.Tag = tags[i];
				button.Dock = DockStyle.Right;
				button.Width = 70;
				button.CausesValidation = false;
				button.Click += new EventHandler(Button_Click);
				Controls.Add(button);
			}
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Tag = ((Button)sender).Tag;
			OnClick(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
