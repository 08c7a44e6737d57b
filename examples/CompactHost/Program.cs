// The compact page host's part: a form holding the detector's status page for one system name,
// with the lamp button that the page framework gives an ILamp page.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	public class CompactHost : Form
	{
		public ELSDControl Page;
		public CheckBox LampButton;

		public CompactHost(string systemName)
		{
			InitializeComponent();
			Text = "ELSD - " + systemName;
			Page.SystemName = systemName;
		}

		/// <summary>
		/// Keeps the button's checked state in step with the page's lamp state each time the page
		/// updates.
		/// </summary>
		private void Page_Updated(object sender, EventArgs e)
		{
			LampButton.Checked = Page.LampOn;
		}

		/// <summary>
		/// AutoCheck is off, so a click only asks the page to toggle the lamp, and the button's
		/// check changes on the next Updated event.
		/// </summary>
		private void LampButton_Click(object sender, EventArgs e)
		{
			Page.SetLamp(!Page.LampOn);
		}

		private void InitializeComponent()
		{
			this.Page = new ELSDControl();
			this.LampButton = new CheckBox();
			this.SuspendLayout();
			// 
			// Page
			// 
			this.Page.Location = new Point(0, 0);
			this.Page.Name = "Page";
			this.Page.Updated += new EventHandler(this.Page_Updated);
			// 
			// LampButton
			// 
			this.LampButton.Appearance = Appearance.Button;
			this.LampButton.AutoCheck = false;
			this.LampButton.Location = new Point(6, this.Page.Bottom + 4);
			this.LampButton.Name = "LampButton";
			this.LampButton.Size = new Size(80, 24);
			this.LampButton.Text = "Lamp";
			this.LampButton.TextAlign = ContentAlignment.MiddleCenter;
			this.LampButton.Click += new EventHandler(this.LampButton_Click);
			// 
			// CompactHost
			// 
			this.BackColor = Color.FromArgb(213, 223, 238);
			this.ClientSize = new Size(this.Page.Width, this.LampButton.Bottom + 6);
			this.Controls.Add(this.LampButton);
			this.Controls.Add(this.Page);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "CompactHost";
			this.ResumeLayout(false);
		}

		[STAThread]
		static void Main(string[] args)
		{
			// The first argument names the system; "System1" is used when none is given.
			Application.Run(new CompactHost(args.Length > 0 ? args[0] : "System1"));
		}
	}
}
