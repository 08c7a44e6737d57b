/*
 * Draws the detector's parts as a schematic on a borderless form and fills each part's value label
 * from the status XML the instrument reports. A RealtimeThread calls GetStatusThread to read
 * ELSDStatusXml and DisplayStatusData to parse it. The Activated and Deactivate handlers turn
 * those updates on and off, and Dispose turns them off and unhooks both handlers. The menu and
 * toolbar come from the top form, and the LEDs and lamp control are set through shared helpers.
 * The panel's Paint handler works out every box and line from the label bounds, so moving a label
 * in the designer moves its drawing too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// The interactive display: a schematic of the detector with the live value of each part.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ELSDSchematicForm : ConsoleForm
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private IRemoteELSD iRemoteELSD;
		private ELSDDetectorTopForm topForm;
		/// <summary>
		/// Set on the first activation so the column heater check runs once; later activations only
		/// re-enable updates and the help ID.
		/// </summary>
		private bool initialized;
		public ConsoleToolBar toolbar;
		private Crownwood.DotNetMagic.Menus.MenuControl menu;
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Passed by reference to F1HelpFilter.GetHelpID on each activation.
		/// </summary>
		private string filename;
		private string keyword;
		private ConsolePanel schematicPanel;
		private ConsolePanel ledPanel;
		private ConsoleLabel power;
		private ConsoleStatusLED powerLed;
		private ConsoleLabel lampState;
		private ConsoleStatusLED lampLed;
		private ConsoleLabel gasLabel;
		private ConsoleLabel gasValue;
		private ConsoleLabel columnLabel;
		private ConsoleLabel columnValue;
		private ConsoleLabel nebulizerLabel;
		private ConsoleLabel nebulizerValue;
		private ConsoleLabel driftTubeLabel;
		private ConsoleLabel driftTubeValue;
		private ConsoleLabel lampLabel;
		private ConsoleLabel lampValue;

		#endregion

		#region Constructor

		public ELSDSchematicForm(IRemoteELSD iRemote, ELSDDetectorTopForm elsdTopForm)
		{
			iRemoteELSD = iRemote;
			topForm = elsdTopForm;

			InitializeComponent();

			realtimeThread = new RealtimeThread(this);
			realtimeThread.RealTimeThreadEvent += this.GetStatusThread;
			realtimeThread.DisplayStatusDataEvent += this.DisplayStatusData;

			// The top form builds the menu and toolbar; its handlers act on the same detector.
			menu = topForm.AddMenu(this);
			toolbar = topForm.AddToolbar(this);
			// The plot buttons belong to the top form's plot, which this form does not show.
			toolbar.EnableButton(ConsoleToolBar.ToolButton.Plot, false);
			toolbar.EnableButton(ConsoleToolBar.ToolButton.Normal, false);
			toolbar.EnableButton(ConsoleToolBar.ToolButton.ZoomUp, false);

			ConsoleStyles.ChangeBackground(menu, BackgroundStyleType.Toolbar);
			ConsoleStyles.ChangeFont(menu, FontStyleType.Title);
		}

		#endregion

		#region Operations

		protected override void Dispose(bool disposing)
		{
			if (realtimeThread != null)
			{
				// This runs whether or not disposing is true, so the thread stops calling into
				// this form before the base class tears down its controls.
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= this.DisplayStatusData;
				realtimeThread.RealTimeThreadEvent -= this.GetStatusThread;
			}
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.schematicPanel = new ConsolePanel();
			this.ledPanel = new ConsolePanel();
			this.power = new ConsoleLabel();
			this.powerLed = new ConsoleStatusLED();
			this.lampState = new ConsoleLabel();
			this.lampLed = new ConsoleStatusLED();
			this.gasLabel = new ConsoleLabel();
			this.gasValue = new ConsoleLabel();
			this.columnLabel = new ConsoleLabel();
			this.columnValue = new ConsoleLabel();
			this.nebulizerLabel = new ConsoleLabel();
			this.nebulizerValue = new ConsoleLabel();
			this.driftTubeLabel = new ConsoleLabel();
			this.driftTubeValue = new ConsoleLabel();
			this.lampLabel = new ConsoleLabel();
			this.lampValue = new ConsoleLabel();
			this.schematicPanel.SuspendLayout();
			this.ledPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// schematicPanel
			//
			this.schematicPanel.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.schematicPanel.Controls.Add(this.ledPanel);
			this.schematicPanel.Controls.Add(this.gasLabel);
			this.schematicPanel.Controls.Add(this.gasValue);
			this.schematicPanel.Controls.Add(this.columnLabel);
			this.schematicPanel.Controls.Add(this.columnValue);
			this.schematicPanel.Controls.Add(this.nebulizerLabel);
			this.schematicPanel.Controls.Add(this.nebulizerValue);
			this.schematicPanel.Controls.Add(this.driftTubeLabel);
			this.schematicPanel.Controls.Add(this.driftTubeValue);
			this.schematicPanel.Controls.Add(this.lampLabel);
			this.schematicPanel.Controls.Add(this.lampValue);
			this.schematicPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.schematicPanel.Name = "schematicPanel";
			this.schematicPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.schematicPanel_Paint);
			//
			// ledPanel
			//
			this.ledPanel.ConsoleBackStyle = BackgroundStyleType.Toolbar;
			this.ledPanel.Controls.Add(this.power);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.lampState);
			this.ledPanel.Controls.Add(this.lampLed);
			this.ledPanel.Location = new System.Drawing.Point(20, 16);
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.RoundedCorners = true;
			this.ledPanel.Size = new System.Drawing.Size(170, 34);
			//
			// power
			//
			this.power.ConsoleBackStyle = BackgroundStyleType.Toolbar;
			this.power.ConsoleFontStyle = FontStyleType.GeneralBoldLeft;
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.Location = new System.Drawing.Point(30, 7);
			this.power.Name = "power";
			this.power.Size = new System.Drawing.Size(50, 20);
			this.power.Text = Resources.GetString("ELSDSchematic_Power");
			//
			// powerLed
			//
			this.powerLed.Location = new System.Drawing.Point(10, 9);
			this.powerLed.Name = "powerLed";
			this.powerLed.Size = new System.Drawing.Size(16, 16);
			//
			// lampState
			//
			this.lampState.ConsoleBackStyle = BackgroundStyleType.Toolbar;
			this.lampState.ConsoleFontStyle = FontStyleType.GeneralBoldLeft;
			this.lampState.ForeColor = System.Drawing.Color.Navy;
			this.lampState.Location = new System.Drawing.Point(110, 7);
			this.lampState.Name = "lampState";
			this.lampState.Size = new System.Drawing.Size(50, 20);
			this.lampState.Text = Resources.GetString("ELSDSchematic_Lamp");
			//
			// lampLed
			//
			this.lampLed.Location = new System.Drawing.Point(90, 9);
			this.lampLed.Name = "lampLed";
			this.lampLed.Size = new System.Drawing.Size(16, 16);
			//
			// gasLabel
			//
			this.gasLabel.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.gasLabel.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.gasLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.gasLabel.Location = new System.Drawing.Point(234, 84);
			this.gasLabel.Name = "gasLabel";
			this.gasLabel.Size = new System.Drawing.Size(170, 20);
			this.gasLabel.Text = Resources.GetString("GasPressureWarning");
			//
			// gasValue
			//
			this.gasValue.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.gasValue.ConsoleFontStyle = FontStyleType.GeneralBoldLeft;
			this.gasValue.ForeColor = System.Drawing.Color.Navy;
			this.gasValue.Location = new System.Drawing.Point(414, 84);
			this.gasValue.Name = "gasValue";
			this.gasValue.Size = new System.Drawing.Size(250, 20);
			//
			// columnLabel
			//
			this.columnLabel.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.columnLabel.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.columnLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.columnLabel.Location = new System.Drawing.Point(24, 164);
			this.columnLabel.Name = "columnLabel";
			this.columnLabel.Size = new System.Drawing.Size(170, 20);
			this.columnLabel.Text = Resources.GetString("ColumnHeaterTemperatureChannel");
			//
			// columnValue
			//
			this.columnValue.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.columnValue.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.columnValue.ForeColor = System.Drawing.Color.Navy;
			this.columnValue.Location = new System.Drawing.Point(24, 192);
			this.columnValue.Name = "columnValue";
			this.columnValue.Size = new System.Drawing.Size(170, 20);
			//
			// nebulizerLabel
			//
			this.nebulizerLabel.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.nebulizerLabel.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.nebulizerLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.nebulizerLabel.Location = new System.Drawing.Point(234, 164);
			this.nebulizerLabel.Name = "nebulizerLabel";
			this.nebulizerLabel.Size = new System.Drawing.Size(170, 20);
			this.nebulizerLabel.Text = Resources.GetString("ELSDSchematic_Nebulizer");
			//
			// nebulizerValue
			//
			this.nebulizerValue.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.nebulizerValue.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.nebulizerValue.ForeColor = System.Drawing.Color.Navy;
			this.nebulizerValue.Location = new System.Drawing.Point(234, 192);
			this.nebulizerValue.Name = "nebulizerValue";
			this.nebulizerValue.Size = new System.Drawing.Size(170, 20);
			//
			// driftTubeLabel
			//
			this.driftTubeLabel.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.driftTubeLabel.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.driftTubeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.driftTubeLabel.Location = new System.Drawing.Point(444, 164);
			this.driftTubeLabel.Name = "driftTubeLabel";
			this.driftTubeLabel.Size = new System.Drawing.Size(220, 20);
			this.driftTubeLabel.Text = Resources.GetString("DriftTubeTemperatureChannel");
			//
			// driftTubeValue
			//
			this.driftTubeValue.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.driftTubeValue.ConsoleFontStyle = FontStyleType.GeneralBoldLeft;
			this.driftTubeValue.ForeColor = System.Drawing.Color.Navy;
			this.driftTubeValue.Location = new System.Drawing.Point(444, 192);
			this.driftTubeValue.Name = "driftTubeValue";
			this.driftTubeValue.Size = new System.Drawing.Size(170, 20);
			//
			// lampLabel
			//
			this.lampLabel.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.lampLabel.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.lampLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.lampLabel.Location = new System.Drawing.Point(624, 264);
			this.lampLabel.Name = "lampLabel";
			this.lampLabel.Size = new System.Drawing.Size(80, 20);
			this.lampLabel.Text = Resources.GetString("ELSDSchematic_Lamp");
			//
			// lampValue
			//
			this.lampValue.ConsoleBackStyle = BackgroundStyleType.Fog;
			this.lampValue.ConsoleFontStyle = FontStyleType.GeneralBoldtCenter;
			this.lampValue.ForeColor = System.Drawing.Color.Navy;
			this.lampValue.Location = new System.Drawing.Point(624, 292);
			this.lampValue.Name = "lampValue";
			this.lampValue.Size = new System.Drawing.Size(80, 20);
			//
			// ELSDSchematicForm
			//
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.ClientSize = new System.Drawing.Size(760, 400);
			this.Controls.Add(this.schematicPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDSchematicForm";
			this.Tag = "ELSD";
			this.Text = Resources.GetString("InteractiveDisplayName");
			this.Deactivate += new System.EventHandler(this.ELSDSchematicForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDSchematicForm_Activated);
			this.ledPanel.ResumeLayout(false);
			this.schematicPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Event handlers

		private void ELSDSchematicForm_Activated(object sender, EventArgs e)
		{
			if (!initialized)
			{
				initialized = true;
				// Instruments without a column heater leave it out of the schematic.
				columnLabel.Visible = iRemoteELSD.ColumnHeaterPresent;
				// The value label follows the name label, and schematicPanel_Paint draws the
				// column box and its line only while columnLabel is visible, so all of them appear
				// or disappear together.
				columnValue.Visible = columnLabel.Visible;
			}

			// Only the active window polls the instrument.
			realtimeThread.EnableUpdates = true;
			// The help ID in effect before activation is read before this form sets its own.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			// ACQ-ELSD instruments use a different help file, but the topic path is the same for
			// both.
			if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
				F1HelpFilter.SetHelpID(this, "acqelsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm");
			else
				F1HelpFilter.SetHelpID(this, "elsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm", "elsd.chm");
		}

		private void ELSDSchematicForm_Deactivate(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
			// This undoes what Activated sets: polling stops and the default help ID returns.
			F1HelpFilter.SetDefaultHelpID();
		}

		/// <summary>
		/// Draws a box around each part's name and the paths between them: the column effluent and
		/// the gas into the nebulizer, the nebulizer into the drift tube, the lamp's light across it.
		/// </summary>
		private void schematicPanel_Paint(object sender, PaintEventArgs e)
		{
			Rectangle gas = Box(gasLabel);
			Rectangle column = Box(columnLabel);
			Rectangle nebulizer = Box(nebulizerLabel);
			Rectangle driftTube = Box(driftTubeLabel);
			Rectangle lamp = Box(lampLabel);
			// Horizontal lines run at the nebulizer box's vertical centre: its label at y 164,
			// height 20, inflates to top 158, height 32, so y = 158 + 16 = 174, which also passes
			// through the column and drift tube boxes because their labels share y 164.
			int y = nebulizer.Top + nebulizer.Height / 2;
			using (Pen pen = new Pen(Color.SlateGray, 2))
			{
				e.Graphics.DrawRectangle(pen, gas);
				e.Graphics.DrawRectangle(pen, nebulizer);
				e.Graphics.DrawRectangle(pen, driftTube);
				e.Graphics.DrawEllipse(pen, lamp);
				if (columnLabel.Visible)
				{
					e.Graphics.DrawRectangle(pen, column);
					e.Graphics.DrawLine(pen, column.Right, y, nebulizer.Left, y);
				}
				// The gas line drops from the middle of the gas box to the nebulizer top: the gas
				// box is x 228, width 182, so x = 319, running from y 110 down to 158.
				e.Graphics.DrawLine(pen, gas.Left + gas.Width / 2, gas.Bottom, gas.Left + gas.Width / 2, nebulizer.Top);
				e.Graphics.DrawLine(pen, nebulizer.Right, y, driftTube.Left, y);
				// The pen is changed in place, so anything drawn after this point would also be
				// dashed goldenrod.
				pen.Color = Color.Goldenrod;
				pen.DashStyle = DashStyle.Dash;
				// The lamp box is x 618, width 92, so the beam rises at x = 664 from y 258 to the
				// drift tube bottom at 190, which lies inside the drift tube's span of 438 to 670.
				e.Graphics.DrawLine(pen, lamp.Left + lamp.Width / 2, lamp.Top, lamp.Left + lamp.Width / 2, driftTube.Bottom);
			}
		}

		private static Rectangle Box(Control c)
		{
			// Six pixels on every side leave room around the label text; for example, a 170 by 20
			// label becomes a 182 by 32 box.
			return Rectangle.Inflate(c.Bounds, 6, 6);
		}

		#endregion

		#region DataRetrieval

		private void GetStatusThread(out object statusObject)
		{
			statusObject = null;
			try
			{
				// A failed read leaves null, which DisplayStatusData turns into an LED update with
				// no document and an early return, so the value labels keep their last text.
				statusObject = iRemoteELSD.ELSDStatusXml;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void DisplayStatusData(object oStatusXml)
		{
			try
			{
				// Offline is set before the LEDs because SetELSDLeds reads it for the power LED.
				bool remoteIsNowOffline = !iRemoteELSD.IsOnLine;
				Offline = remoteIsNowOffline;
				// Exclusive keeps its last value while offline, and the Lit button is enabled only
				// when the detector is online and not exclusive.
				if (!remoteIsNowOffline)
					Exclusive = iRemoteELSD.IsExclusive;

				toolbar.SetOffline("ELSD", remoteIsNowOffline);
				toolbar.EnableButton(ConsoleToolBar.ToolButton.Lit, !remoteIsNowOffline && !Exclusive);

				if (oStatusXml == null)
				{
					ELSDDetectorTopForm.SetELSDLeds(this, null, powerLed, lampLed);
					return;
				}

				XmlDocument doc = new XmlDocument();
				// With no resolver, the parser does not fetch any external resources named in the
				// status document.
				doc.XmlResolver = null;
				doc.LoadXml((string)oStatusXml);
				XmlNode root = doc.DocumentElement;

				ELSDDetectorTopForm.SetELSDLeds(this, doc, powerLed, lampLed);
				ELSDGlobals.SetLampControl(toolbar, remoteIsNowOffline, root);

				// The pressure comes in psi; "-1.000" as the set point means the gas is off.
				string setPoint = root["GasPressureSetPoint"].InnerText;
				// Off is recognised only by this exact text; any other text is parsed and
				// converted as a pressure.
				if (setPoint == "-1.000")
					setPoint = Resources.GetString("ELSD_Off");
				else
					setPoint = Pressure(setPoint);
				// The format receives the converted actual pressure, then the set point text, then
				// the unit name.
				gasValue.Text = String.Format(Resources.GetString("ELSDSchematic_Pressure"), Pressure(root["GasPressure"].InnerText), setPoint, Globals.PressureUnits);

				nebulizerValue.Text = Temperature(root, "Nebulizer");
				driftTubeValue.Text = Temperature(root, "DriftTube");
				// The column text is filled even while its labels are hidden.
				columnValue.Text = Temperature(root, "ColumnHeater");
				lampValue.Text = root["Lamp"].InnerText;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private static string Pressure(string psi)
		{
			// The invariant culture reads a dot decimal the same way under any user locale; the
			// result is then scaled and rounded, so with a factor of 2, "14.5" shows as 29.00.
			return (double.Parse(psi, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor).ToString("0.00");
		}

		/// <summary>
		/// The actual and set point temperature of a channel; a set point of "-1.0" means off and
		/// (nebulizer) "-2.0" cooling, while any other nebulizer set point is a power level.
		/// </summary>
		private static string Temperature(XmlNode root, string channel)
		{
			// Element names are built from the channel, so "DriftTube" reads
			// DriftTubeSetPointTemperature and DriftTubeActualTemperature, and the markers match
			// only this exact text.
			string setPoint = root[channel + "SetPointTemperature"].InnerText;
			if (setPoint == "-1.0")
				setPoint = Resources.GetString("ELSD_Off");
			else if (setPoint == "-2.0")
				setPoint = Resources.GetString("ELSD_Cooling");
			else if (channel == "Nebulizer")
				setPoint = String.Format(Resources.GetString("ELSDSchematic_PowerLevel"), setPoint);
			return String.Format(Resources.GetString("ELSDSchematic_Temperature"), root[channel + "ActualTemperature"].InnerText, setPoint);
		}

		#endregion
	}
}
