// Stand-in for the DALLENOR console's instrument pictures: InstrumentImage and LeakDetectorUserControl.
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// The picture of an instrument on the console's system page, highlighted under the mouse, with
	/// its status LEDs. A subclass sets pictureBox, bitmap, bitmapHighLighted, leds and ledLocations
	/// and calls InitializeBase; the LEDs keep their places on the picture when it is resized.
	/// </summary>
	public class InstrumentImage : UserControl
	{
		private static readonly string[] stateNames = { "Off", "Green", "Green Flashing", "Red", "Red Flashing", "Visual Identify" };
		private static readonly LED.Mode[] stateModes = { LED.Mode.Off, LED.Mode.GreenSteady, LED.Mode.GreenFlashing, LED.Mode.RedSteady, LED.Mode.RedFlashing, LED.Mode.VisualIdentify };

		protected PictureBox pictureBox;
		protected Bitmap bitmap;
		protected Bitmap bitmapHighLighted;
		protected PictureBox[] leds;
		protected Point[] ledLocations;

		private string toolTipText = "";
		private LED.Mode[] modes;
		private bool lit = true;
		private Timer blink;
		private Rectangle pictureBounds;

		public InstrumentImage()
		{
		}

		public InstrumentImage(string moduleName)
		{
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set
			{
				toolTipText = value;
				if (pictureBox != null)
				{
					ConsoleStyles.Tips.SetToolTip(pictureBox, value);
				}
			}
		}

		protected void InitializeBase(int ledCount)
		{
			modes = new LED.Mode[ledCount];
			pictureBounds = pictureBox.Bounds;
			pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox.Image = bitmap;
			pictureBox.MouseEnter += delegate { pictureBox.Image = bitmapHighLighted; };
			pictureBox.MouseLeave += delegate { pictureBox.Image = bitmap; };
			pictureBox.Click += delegate(object sender, EventArgs e) { OnClick(e); };
			pictureBox.Resize += delegate { PlaceLeds(); };
			ConsoleStyles.Tips.SetToolTip(pictureBox, toolTipText);
			foreach (PictureBox led in leds)
			{
				led.SizeMode = PictureBoxSizeMode.StretchImage;
				LED.MakeRound(led);
			}
			ShowLeds();
			blink = new Timer();
			blink.Interval = 500;
			blink.Tick += delegate
			{
				lit = !lit;
				ShowLeds();
			};
			blink.Start();
		}

		/// <summary>
		/// Sets each LED from its state: "Off", "Green", "Green Flashing", "Red", "Red Flashing" or
		/// "Visual Identify"; any other text leaves that LED as it was.
		/// </summary>
		public void UpdateLedStates(string[] states)
		{
			for (int i = 0; i < states.Length && i < modes.Length; i++)
			{
				int k = Array.IndexOf(stateNames, states[i]);
				if (k >= 0)
				{
					modes[i] = stateModes[k];
				}
			}
			ShowLeds();
		}

		private void ShowLeds()
		{
			for (int i = 0; i < modes.Length; i++)
			{
				Bitmap image = LED.Image(modes[i], lit);
				if (leds[i].Image != image)
				{
					leds[i].Image = image;
				}
			}
		}

		private void PlaceLeds()
		{
			if (pictureBounds.Width == 0 || pictureBounds.Height == 0)
			{
				return;
			}
			float sx = (float)pictureBox.Width / pictureBounds.Width;
			float sy = (float)pictureBox.Height / pictureBounds.Height;
			for (int i = 0; i < leds.Length; i++)
			{
				leds[i].Location = new Point(
					pictureBox.Left + (int)((ledLocations[i].X - pictureBounds.X) * sx),
					pictureBox.Top + (int)((ledLocations[i].Y - pictureBounds.Y) * sy));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && blink != null)
			{
				blink.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// One leak detector of an instrument: whether it sees a leak, polled every second while
	/// visible, and a button that resets it.
	/// </summary>
	public class LeakDetectorUserControl : UserControl
	{
		private readonly ConsoleLabel state = new ConsoleLabel();
		private readonly Button reset = new Button();
		private readonly Timer poll = new Timer();

		public LeakDetectorUserControl()
		{
			state.Dock = DockStyle.Fill;
			state.ConsoleFontStyle = FontStyleType.GeneralBoldLeft;
			reset.Dock = DockStyle.Right;
			reset.Text = "Reset";
			reset.Enabled = false;
			reset.Click += new EventHandler(Reset_Click);
			Controls.Add(state);
			Controls.Add(reset);
			Size = new Size(300, 26);
			poll.Interval = 1000;
			poll.Tick += delegate { ShowLeak(); };
		}

		public int Index { get; set; }

		public string InstrumentId { get; set; }

		public ILeakDetector LeakDetector { get; set; }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			poll.Enabled = Visible;
			if (Visible)
			{
				ShowLeak();
			}
		}

		private void ShowLeak()
		{
			try
			{
				bool leak = LeakDetector != null && LeakDetector.IsLeakDetected(Index);
				state.Text = Name + ": " + (leak ? "Leak detected" : "No leak");
				state.ForeColor = leak ? Color.Red : Color.Green;
				state.Offline = false;
				reset.Enabled = leak;
			}
			catch (Exception)
			{
				state.Offline = true;
				reset.Enabled = false;
			}
		}

		private void Reset_Click(object sender, EventArgs e)
		{
			LeakDetector.ResetLeakDetector(Index);
			ShowLeak();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				poll.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
