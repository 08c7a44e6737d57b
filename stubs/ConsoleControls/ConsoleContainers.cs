// Stand-in for the DALLENOR console's containers and form bases: ConsolePanel, ConsoleForm, StatusControl, PMIUserControl with ICounterControl, and ConsoleStatusLED.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// A panel in the console styles, optionally with rounded corners, that hands its offline and
	/// exclusive state to the console controls in it.
	/// </summary>
	public class ConsolePanel : Panel, ISupportInitialize, IConsoleControl
	{
		private BackgroundStyleType backStyle;
		private FontStyleType fontStyle;
		private bool offline;
		private bool exclusive;
		private bool roundedCorners;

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

		public bool RoundedCorners
		{
			get { return roundedCorners; }
			set
			{
				roundedCorners = value;
				Region = null;
				if (value)
				{
					ConsoleStyles.MakeRoundedCorners(this);
				}
			}
		}

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (roundedCorners)
			{
				ConsoleStyles.MakeRoundedCorners(this);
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
	/// The base of the console's instrument forms: Offline greys out the console controls on the
	/// form and Exclusive stops them taking clicks and edits.
	/// </summary>
	public class ConsoleForm : Form, ISupportInitialize
	{
		private bool offline;
		private bool exclusive;

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		/// <summary>
		/// A form brought to the front becomes the active form of its MDI parent, as on Windows.
		/// </summary>
		public new void BringToFront()
		{
			Activate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// The base of an instrument's status control on the console's system page.
	/// </summary>
	public class StatusControl : UserControl, ISupportInitialize, IConsoleControl
	{
		private bool offline;
		private bool exclusive;

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				ConsoleStyles.Spread(this, offline, exclusive);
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
	/// A maintenance counter of an instrument, shown by the console host.
	/// </summary>
	public interface ICounterControl
	{
		void UpdateControl();
	}

	/// <summary>
	/// The base of a maintenance counter control: a caption beside the count.
	/// </summary>
	public class PMIUserControl : UserControl, ISupportInitialize, IConsoleControl, ICounterControl
	{
		protected ConsoleLabel caption = new ConsoleLabel();
		protected ConsoleCounter counter = new ConsoleCounter();
		private BackgroundStyleType backStyle;
		private FontStyleType fontStyle;
		private bool offline;
		private bool exclusive;

		public PMIUserControl()
		{
			caption.Dock = DockStyle.Fill;
			caption.TextAlign = ContentAlignment.MiddleLeft;
			counter.ConsoleFontStyle = FontStyleType.GeneralBolt;
			counter.Cursor = Cursors.Hand;
			counter.Dock = DockStyle.Right;
			counter.Width = 90;
			Controls.Add(caption);
			Controls.Add(counter);
		}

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

		public double CounterValue
		{
			get { return counter.Value; }
			set { counter.Value = value; }
		}

		public double Threshold
		{
			get { return counter.Threshold; }
			set { counter.Threshold = value; }
		}

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				ConsoleStyles.Spread(this, offline, exclusive);
			}
		}

		/// <summary>
		/// Reads the counter from the instrument.
		/// </summary>
		public virtual void UpdateControl()
		{
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// A round status LED showing a LED.Mode; the flashing modes blink twice a second.
	/// </summary>
	public class ConsoleStatusLED : PictureBox
	{
		private LED.Mode mode;
		private bool lit = true;
		private readonly Timer blink = new Timer();

		public ConsoleStatusLED()
		{
			SizeMode = PictureBoxSizeMode.StretchImage;
			Image = LED.Image(mode, true);
			blink.Interval = 500;
			blink.Tick += new EventHandler(Blink_Tick);
		}

		public LED.Mode Mode
		{
			get { return mode; }
			set
			{
				if (value != mode)
				{
					mode = value;
					lit = true;
					Image = LED.Image(mode, lit);
					blink.Enabled = LED.Flashes(mode);
				}
			}
		}

		/// <summary>
		/// The LED's picture in a mode (a flashing mode in its lit phase); Mask is its shape, black on white.
		/// </summary>
		public Bitmap LEDBitmap(LED.Mode ledMode)
		{
			return LED.Image(ledMode, true);
		}

		private void Blink_Tick(object sender, EventArgs e)
		{
			lit = !lit;
			Image = LED.Image(mode, lit);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LED.MakeRound(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				blink.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
