/*
 * Shows the live status of an ELSD instrument in a Windows Forms user control and sends the user's
 * changes back through Remote.IRemoteELSD. ConnectToServer, or SetConfig, sets iRemoteELSD. The
 * RealtimeThread created in the constructor raises two events: RealTimeThreadEvent, whose handler
 * reads the status XML, and DisplayStatusDataEvent, whose handler parses that status into the
 * labels, the status LED, the lamp button and the shared Exclusive flag. Clicking a setpoint label
 * opens a modal dialog that reads the current value from the instrument and writes it back on OK.
 * A right-click popup offers autozero, reset and help, and it enables these commands from the
 * connection and Exclusive.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Xml;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Forms;
using Remote = Talrelor.DALLENOR.Remote;
using System.Security.Permissions;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// The fixed GUID and the AutoDispatch class interface let COM clients create this control and
	/// call its public members by late binding.
	/// </summary>
	[Guid("F22627AC-45D6-4288-827C-FDDD0B60BF1C")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class ELSDControlPanel : UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Lamp button images are loaded once in the constructor, and SetLampControl picks one of
		/// them on each status update.
		/// </summary>
		private Bitmap lampError                        = null;
		private Bitmap lampOff                          = null;
		private Bitmap lampOn                           = null;

		/// <summary>
		/// Clip region built from the LED mask bitmap and assigned to statusLed2.
		/// </summary>
		private Region maskLEDRegion                    = null;
		private Bitmap maskBmp                          = null;
		/// <summary>
		/// Set from IsExclusive in the status, but only while the instrument is online, so it keeps
		/// its last value when the instrument goes offline. When it is true, the lamp button is
		/// disabled, the popup commands are disabled and every console label is flagged.
		/// </summary>
		bool Exclusive;
		private ConsoleLabel stateText;

		/// <summary>
		/// SetConfig uses this id to look up the remote interface.
		/// </summary>
		private string			configID;												// Added for config support.

		/// <summary>
		/// Stays null until ConnectToServer or SetConfig finds an interface. The display handler
		/// treats null as not connected.
		/// </summary>
		private Remote.IRemoteELSD	iRemoteELSD				= null;
		private RealtimeThread	realtimeThread				= null;
		/// <summary>
		/// Recomputed from every status document. The lamp button is drawn from these three flags.
		/// </summary>
		private bool			bLampOn						= false;
		private bool			bLampAvailable				= false;		
		private bool			bLampError					= false;

		private bool			useLongName					= false;
		private bool			roundedCorners				= false;

		/// <summary>
		/// Kept from the last ConnectToServer call so that ReconnectToServer can repeat it.
		/// </summary>
		private string			theConsoleArgs;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip toolTip1;
		private ConsoleLabel signal;
		private ConsoleLabel gain;
		private ConsoleLabel consoleTitle;
		private ConsoleLabel signalUnits;
		private ConsoleLabel gainLabel;
		private ConsoleLabel nebulizerUnits;
		private ConsoleLabel nebulizerLabel;
		private ConsoleLabel nebulizer;
		private ConsoleLabel driftTubeUnits;
		private ConsoleLabel driftTubeLabel;
		private ConsoleLabel driftTube;
		private ButtonWithStyle lampButton2;
		private Label lampLabel;
		private PictureBox statusLed2;
		/// <summary>
		/// Filled by reference from F1HelpFilter.GetHelpID in helpMenu_Click.
		/// </summary>
		private string filename;
		private string keyword;
		private ConsoleStatusLED statusLEDResource;
		private ConsoleLabel gasPressure;
		private ConsoleLabel gasPressureLabel;
		private ConsoleLabel gasPressureUnits;
		private PictureBox pictureBox1;
		private ConsoleLabel driftTubeSetPoint;
		private ConsoleLabel nebulizerSetPoint;
		private ConsoleLabel gasPressureSetPoint;
		private ConsoleLabel nebulizerSetPointUnits;
		private Panel iconPanel;
		private Panel mainPanel;
		private Panel columnHeaterPanel;
		private ConsoleLabel columnHeaterLabel;
		private ConsoleLabel columnHeaterUnits;
		private ConsoleLabel columnHeater;
		private ConsoleLabel columnHeaterSetPoint;
		private PopupMenu popup;

		/// <summary>
		/// Registers this class as suitable for scripting and scriptable from Internet browsers
		/// </summary>
		/// <param name="t">Input : The type for registration.</param>
		[ComRegisterFunction()]
		public static void RegisterFunction(Type t)
		{
			ComHelper.RegisterSafeForScripting(t);
		}

		/// <summary>
		/// Unregisters this class from as suitable for scripting and scriptable from Internet browsers
		/// </summary>
		/// <param name="t">Input : The type for unregistration.</param>
		[ComUnregisterFunction()]
		public static void UnregisterFunction(Type t)
		{
			ComHelper.UnregisterSafeForScripting(t);
		}

		/// <summary>
		/// Shared body of both constructors, and the order of its steps matters.
		/// Resources.Initialize must run before the menu texts are looked up. InitializeComponent
		/// must run before pictureBox1 and statusLed2 are touched. Any exception is logged and
		/// construction goes on, so fields assigned after the failing step stay null.
		/// </summary>
		private void ConstructELSDControlPanel()
		{
			try
			{
				this.SetStyle(ControlStyles.UserPaint |
					ControlStyles.AllPaintingInWmPaint |
					ControlStyles.DoubleBuffer, true);
				
				statusLEDResource = new ConsoleStatusLED();                  
				Utilities.DemandLoad();
			
				Resources.Initialize(this.GetType().Assembly);
				InitializeComponent();

				MenuCommand autozeroMenu		= new MenuCommand(Resources.GetString("ELSDControlPanel_AutoZero"), new System.EventHandler(autozeroMenu_Click));
				MenuCommand resetMenu			= new MenuCommand(Resources.GetString("Menu_ResetELSD"),			new System.EventHandler(resetMenu_Click));							
				MenuCommand helpMenu			= new MenuCommand(Resources.GetString("ELSDControlPanel_Help"),		new System.EventHandler(helpMenu_Click));
			
				popup = new PopupMenu();
				popup.MenuCommands.AddRange(new MenuCommand[] {
					autozeroMenu,
					new MenuCommand("-"),
					resetMenu,
					helpMenu});
				// These Update handlers recompute Enabled from the connection and the Exclusive
				// flag.
				autozeroMenu.Update += new EventHandler(this.MenuItemOnlineOffline);
				resetMenu.Update += new EventHandler(this.MenuItemNotExclusive);

				lampError = ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms", "Talrelor.DALLENOR.Images.LampErrorTool_small.gif", new Point(0, 0));
				lampOff = ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms",   "Talrelor.DALLENOR.Images.LampOffTool_small.gif", new Point(0, 0));
				lampOn = ResourceHelper.LoadBitmap("Talrelor.DALLENOR.CommonForms",    "Talrelor.DALLENOR.Images.LampOnTool_small.gif", new Point(0, 0));

				string logFileName = @"DallenorConsoleLog.txt";
				TraceLog.Initialize(logFileName, true);

				// Takes the pixel at (1,1) as the background colour of the warning icon and makes
				// that colour transparent.
				Bitmap bitmap = (Bitmap)this.pictureBox1.Image;
				Color clr = bitmap.GetPixel(1, 1); 
				bitmap.MakeTransparent(clr);
				this.pictureBox1.Image = bitmap;

				maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Mask);
				// Clips statusLed2 to the region derived from the mask bitmap with black as the
				// key colour.
				maskLEDRegion = ConsoleStyles.GetRegion(maskBmp,Color.Black,true);
				statusLed2.Region = maskLEDRegion;

				// ConnectToServer later sets EnableUpdates on this thread object.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
	
		}

		public ELSDControlPanel()
		{
			ConstructELSDControlPanel();
		}

		/// <summary>
		/// Constructor used to specify the Configuration for the control panel
		/// </summary>
		public ELSDControlPanel(string id)
		{
			configID = id;
			ConstructELSDControlPanel();
		}


		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Needs Globals.Remote to be set already, as ConnectToServer does. Unlike ConnectToServer,
		/// it neither shows nor hides the column heater panel and does not touch EnableUpdates.
		/// </summary>
		public void SetConfig(string id) {
		  configID = id;
		  bool bStatus = false;

		  iRemoteELSD = (Talrelor.DALLENOR.Remote.IRemoteELSD)Globals.Remote.GetControlPanelRemoteInterface(configID);
		  bStatus = (iRemoteELSD != null);

		  TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + bStatus.ToString(), "ELSD Control Panel");
		}


		#region Public Properties 
		public bool UseLongName
		{
			get
			{
				return useLongName;
			}
			// Setting the property to true puts iRemoteELSD.Name in the title, but only when
			// connected. Setting it to false leaves the title as it is.
			set
			{
				useLongName = value;
				if (useLongName && iRemoteELSD != null) 
					consoleTitle.Text = iRemoteELSD.Name;
			}
		}

		public bool RoundedCorners
		{
			get
			{
				return roundedCorners;
			}
			set
			{
				roundedCorners = value;
			}
		}
		#endregion

		/// <summary>
		/// Rounded corners are reapplied on every layout pass, so they are rebuilt after each size
		/// change.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (RoundedCorners)
			{
				ConsoleStyles.MakeRoundedCorners(this); 
			}

			base.OnLayout (levent);
		}

		/// <summary>
		/// Gives ELSDStatusXml when connected and null otherwise. A read that throws is logged and
		/// also gives null.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject) {
			statusObject = null;

			try {
				if (iRemoteELSD != null) 
				{ 
					statusObject = iRemoteELSD.ELSDStatusXml;
				}
			}
			catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Parses one status XML document and refreshes every display element. If the status or the
		/// interface is null, it shows a steady red LED and the not-connected text. If an element
		/// is missing, reading its InnerText throws; the exception is caught and logged, and the
		/// fields after that point keep their previous values.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml) {
			try {
				// parse status info
				if ((iRemoteELSD != null) && (oStatusXml != null)) {
					// The localised lamp state names that the Lamp element is compared with.
					string lampOnName    = Resources.GetICSEnumeration("tLampState", "LampOn_1");
					string lampOffName   = Resources.GetICSEnumeration("tLampState", "LampOff_0");

					string remoteStatus = (string)oStatusXml;

					XmlDocument remotedoc = new XmlDocument();
					remotedoc.LoadXml(remoteStatus);
					XmlNode nodeStat = remotedoc.DocumentElement;

					if (iRemoteELSD.IsOnLine) {
						Exclusive = (nodeStat["IsExclusive"].InnerText == "true");
					}
					// Lamp text equal to the LampOn name means the lamp is on with no error. The
					// LampOff name means off with no error. Any other text counts as an error and
					// also makes the lamp unavailable.
					string lampState = nodeStat["Lamp"].InnerText;
					bLampOn = (lampState == lampOnName);
					bLampError = ((!bLampOn) && (lampState != lampOffName));				
					bLampAvailable = ((iRemoteELSD.IsOnLine) && (!Exclusive) && (!bLampError));
					
					SetLampControl(bLampOn, bLampAvailable, bLampError);

					string ledState = nodeStat["LedState"].InnerText;
					// LED text that matches no case leaves the previous image in place.
					switch (ledState)
					{
						case "Off":
							statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.Off);
							break;
						case "Green":
							statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.GreenSteady);
							break;
						case "Green Flashing":
							statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.GreenFlashing);
							break;
						case "Red":
							statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.RedSteady);
							break;
						case "Red Flashing":
							statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.RedFlashing);
							break;
						case "Visual Identify":
							statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.VisualIdentify);
							break;
						default:
							break;
					}

					// Both values are parsed with the invariant culture, so the decimal point is
					// read the same way under any Windows locale.
					float lampHoursThreshold = Convert.ToSingle(nodeStat["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
					float lampHours = Convert.ToSingle(nodeStat["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);

					// Set an warning if more than threshold hours
					int count = 0;
					string toolTipText = string.Empty;

					// Example: 1200 hours against a threshold of 1000 shows the warning icon with
					// its tooltip. A threshold of 0 or less turns the warning off at any hour
					// count.
					if ((lampHours > lampHoursThreshold) && (lampHoursThreshold > 0)) {
						count++;
						toolTipText += Resources.GetString("ELSDLampHoursWarning");
					}
                    
					if (count > 0) {
						pictureBox1.Visible = true;
						toolTip1.SetToolTip(pictureBox1, toolTipText);
					} else {
						pictureBox1.Visible = false;
					}

					signal.Text = nodeStat["CurrentSignal"].InnerText;
					var setPointText = nodeStat["Gain"].InnerText;
					// Only the exact text 0.000 is replaced by the off text. Any other gain is
					// shown as received.
					if (setPointText == "0.000")
				    {
						setPointText = Resources.GetString("ELSD_Off");
				    }
					gain.Text = setPointText;

					// Example: a GasPressure of 2.5 with a conversion factor of 1 is shown as
					// 2.500000.
					double pressure = double.Parse(nodeStat["GasPressure"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
					gasPressure.Text = string.Format("{0:0.000000}", pressure);

					setPointText = nodeStat["GasPressureSetPoint"].InnerText;
					// The exact text -1.000 shows the off text. Any other setpoint is converted
					// and formatted the same way as the reading.
					if (setPointText == "-1.000")
					{
						setPointText = Resources.GetString("ELSD_Off");
					}
					else
					{
                        pressure = double.Parse(nodeStat["GasPressureSetPoint"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
						setPointText = string.Format("{0:0.000000}", pressure);
					}
					gasPressureSetPoint.Text = setPointText;
					gasPressureUnits.Text = Globals.PressureUnits;

					driftTube.Text = nodeStat["DriftTubeActualTemperature"].InnerText;
					setPointText = nodeStat["DriftTubeSetPointTemperature"].InnerText;
					// Only the exact text -1.0 is shown as off. This check is string equality, so
					// -1.00 would be shown as a number.
					if (setPointText == "-1.0")
					{
						setPointText = Resources.GetString("ELSD_Off");
					}
					driftTubeSetPoint.Text = setPointText;

					nebulizer.Text = nodeStat["NebulizerActualTemperature"].InnerText;
					setPointText = nodeStat["NebulizerSetPointTemperature"].InnerText;
					// The setpoint -1.0 shows the off text and -2.0 shows the cooling text. In
					// both cases the units label is hidden because no number is displayed.
					if (setPointText == "-1.0")
				    {
						setPointText = Resources.GetString("ELSD_Off");
						nebulizerSetPointUnits.Visible = false;
				    }
					else if(setPointText == "-2.0")
					{
						setPointText = Resources.GetString("ELSD_Cooling");
						nebulizerSetPointUnits.Visible = false;
					}
					else
					{
						nebulizerSetPointUnits.Visible = true;
					}
					nebulizerSetPoint.Text = setPointText;

					columnHeater.Text = nodeStat["ColumnHeaterActualTemperature"].InnerText;
					setPointText = nodeStat["ColumnHeaterSetPointTemperature"].InnerText;
					if (setPointText == "-1.0")
					{
						setPointText = Resources.GetString("ELSD_Off");
					}
					columnHeaterSetPoint.Text = setPointText;

					string state = nodeStat["State"].InnerText;

					string consoleFunction = nodeStat["Function"].InnerText;
					string consoleFunctionTextID = nodeStat["FunctionTextID"].InnerText;

					// The error state is drawn in bold black and every other state in bold navy.
					if (state == Resources.GetString("State_Error")) {
						stateText.ConsoleFontStyle = FontStyleType.BoldBlackCentered;
					} else {
						stateText.ConsoleFontStyle = FontStyleType.BoldNavyCentered;
					}

					// Display Error state
					if (state == Resources.GetString("State_Error")) {
						XmlNode alarms = nodeStat["LedAlarm"];
						// An empty alarm text falls back to the generic ELSD error message.
						if (alarms["Text"].InnerText != "") {
							stateText.TruncatedText = alarms["Text"].InnerText;
						} else {
							stateText.TruncatedText = Resources.GetString("Error_ELSDError");
						}
					}

					// Display Running state
					else if (state == Resources.GetString("State_Running")) {
						string currentFunctionNoFunction = Resources.GetICSEnumeration("tFunction", "ComRmtStatus_NoFunction_0");
						string stateDelimiter = Resources.GetString("State_Delimiter");
						// A FunctionTextID equal to the MBF delay enumeration shows the state
						// followed by the filter delay in minutes. Otherwise, an active function
						// shows its text, and no function shows the bare state.
						if (consoleFunctionTextID == DallenorResources.GetICSEnumeration("DallenorELSD","tFunctionTextID","FidState_RunningDelayMBFFunctionTextID_5")) {
							string signalFilterDelay = nodeStat["SignalFilterDelay"].InnerText;
							stateText.TruncatedText = state + Resources.GetString("Function_MbfDelay") + " (" + signalFilterDelay + Resources.GetString("Minutes") + ")";
						} else if (consoleFunction != currentFunctionNoFunction) {
							stateText.TruncatedText = consoleFunctionTextID;
						} else {
							stateText.TruncatedText = state;
						}
					}

					// Display Not Ready state
					else if (state == Resources.GetString("State_Initializing")) {
						stateText.TruncatedText = state;
					}

					// Display Getting Ready state
					else if (state == Resources.GetString("State_GettingReady")) {
						stateText.TruncatedText = state;
					}

					// Show Ready state
					else if (state == Resources.GetString("State_Ready")) {
						stateText.TruncatedText = state;
					}
					else if (state == Resources.GetString("State_Idle")) {
						// When the alarm count is above zero, the text of the first LedAlarm
						// element is shown. Otherwise the state line is blank.
						int alarmCount = int.Parse(nodeStat["AlarmCount"].InnerText);
						if (alarmCount > 0) {
							XmlNode alarms = nodeStat["LedAlarm"];
							stateText.TruncatedText = alarms["Text"].InnerText;
						} else {
							stateText.TruncatedText = "";
						}
					} else {
						stateText.TruncatedText = state;
					}
				}
				else
				{
					statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.RedSteady);
					stateText.TruncatedText = Resources.GetString("ELSDControlPanel_NotConnected");
				}
				
				//Update all child Console controls
				this.Invalidate(true);
				// The loop walks exactly two levels, the panels and then their children, which
				// matches how InitializeComponent nests the labels. A console control nested one
				// level deeper would get no Offline or Exclusive update.
				foreach (Control c in this.Controls)
				{
					foreach (Control control in c.Controls)
					{
						if (control is IConsoleControl)
						{
							IConsoleControl consoleControl = (IConsoleControl)control;
							if(iRemoteELSD == null)
								consoleControl.Offline = true;
							else   							
								consoleControl.Offline = (!iRemoteELSD.IsOnLine);
							consoleControl.Exclusive = Exclusive;
						}
					}
				}
			} 
			catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Builds three panels. iconPanel holds the LED, the lamp button and the warning icon.
		/// mainPanel holds the readings and setpoints. columnHeaterPanel holds the column heater
		/// labels. Sizes, positions and texts come from the resource file through ApplyResources.
		/// The right-click handler is attached to the control and to several of its children.
		/// </summary>
		private void InitializeComponent()
		{
          	this.components = new System.ComponentModel.Container();
          	System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(ELSDControlPanel));
          	this.signal = new Talrelor.DALLENOR.ConsoleLabel();
          	this.consoleTitle = new Talrelor.DALLENOR.ConsoleLabel();
          	this.statusLed2 = new System.Windows.Forms.PictureBox();
          	this.stateText = new Talrelor.DALLENOR.ConsoleLabel();
          	this.imageList1 = new System.Windows.Forms.ImageList(this.components);
          	this.lampButton2 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
          	this.lampLabel = new System.Windows.Forms.Label();
          	this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
          	this.gain = new Talrelor.DALLENOR.ConsoleLabel();
            this.gasPressure = new Talrelor.DALLENOR.ConsoleLabel();
          	this.signalUnits = new Talrelor.DALLENOR.ConsoleLabel();
          	this.gainLabel = new Talrelor.DALLENOR.ConsoleLabel();
          	this.gasPressureLabel = new Talrelor.DALLENOR.ConsoleLabel();
          	this.gasPressureUnits = new Talrelor.DALLENOR.ConsoleLabel();
          	this.nebulizerUnits = new Talrelor.DALLENOR.ConsoleLabel();
          	this.nebulizerLabel = new Talrelor.DALLENOR.ConsoleLabel();
          	this.nebulizer = new Talrelor.DALLENOR.ConsoleLabel();
          	this.driftTubeUnits = new Talrelor.DALLENOR.ConsoleLabel();
          	this.driftTubeLabel = new Talrelor.DALLENOR.ConsoleLabel();
          	this.driftTube = new Talrelor.DALLENOR.ConsoleLabel();
          	this.pictureBox1 = new System.Windows.Forms.PictureBox();
          	this.driftTubeSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
          	this.nebulizerSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
          	this.gasPressureSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
          	this.nebulizerSetPointUnits = new Talrelor.DALLENOR.ConsoleLabel();
          	this.iconPanel = new System.Windows.Forms.Panel();
          	this.mainPanel = new System.Windows.Forms.Panel();
          	this.columnHeaterPanel = new System.Windows.Forms.Panel();
          	this.columnHeaterSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
          	this.columnHeaterUnits = new Talrelor.DALLENOR.ConsoleLabel();
          	this.columnHeater = new Talrelor.DALLENOR.ConsoleLabel();
          	this.columnHeaterLabel = new Talrelor.DALLENOR.ConsoleLabel();
          	((System.ComponentModel.ISupportInitialize)(this.signal)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.consoleTitle)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.statusLed2)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.signalUnits)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizer)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTube)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).BeginInit();
          	this.iconPanel.SuspendLayout();
          	this.mainPanel.SuspendLayout();
          	this.columnHeaterPanel.SuspendLayout();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeater)).BeginInit();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).BeginInit();
          	this.SuspendLayout();
          	// 
          	// signal
          	// 
          	this.signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.signal.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.signal.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldNavyLeft;
          	this.signal.DecimalPlaces = 1;
          	this.signal.Exclusive = false;
          	res.ApplyResources(this.signal, "signal");
          	this.signal.ForeColor = System.Drawing.Color.Navy;
          	this.signal.Name = "signal";
          	this.signal.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.signal.Offline = false;
          	this.signal.WordWrap = false;
          	this.signal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
          	// 
          	// consoleTitle
          	// 
          	this.consoleTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.consoleTitle.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.consoleTitle.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.consoleTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.consoleTitle.DecimalPlaces = -1;
          	this.consoleTitle.Exclusive = false;
          	res.ApplyResources(this.consoleTitle, "consoleTitle");
          	this.consoleTitle.ForeColor = System.Drawing.Color.SlateGray;
          	this.consoleTitle.Name = "consoleTitle";
          	this.consoleTitle.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.consoleTitle.Offline = false;
          	this.consoleTitle.WordWrap = false;
          	this.consoleTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
          	// 
          	// statusLed2
          	// 
          	res.ApplyResources(this.statusLed2, "statusLed2");
          	this.statusLed2.Name = "statusLed2";
          	this.statusLed2.TabStop = false;
          	this.statusLed2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
          	// 
          	// stateText
          	// 
          	this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.stateText.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.stateText.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldNavyCentered;
          	this.stateText.DecimalPlaces = -1;
          	this.stateText.Exclusive = false;
          	res.ApplyResources(this.stateText, "stateText");
          	this.stateText.ForeColor = System.Drawing.Color.Navy;
          	this.stateText.Name = "stateText";
          	this.stateText.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.stateText.Offline = false;
          	this.stateText.WordWrap = false;
          	this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
          	// 
          	// imageList1
          	// 
          	this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("imageList1.ImageStream")));
          	this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
          	this.imageList1.Images.SetKeyName(0, "");
          	this.imageList1.Images.SetKeyName(1, "");
          	this.imageList1.Images.SetKeyName(2, "");
          	// 
          	// lampButton2
          	// 
          	this.lampButton2.Image = ((System.Drawing.Image)(res.GetObject("lampButton2.Image")));
          	res.ApplyResources(this.lampButton2, "lampButton2");
          	this.lampButton2.Name = "lampButton2";
          	this.toolTip1.SetToolTip(this.lampButton2, res.GetString("lampButton2.ToolTip"));
          	this.lampButton2.Click += new System.EventHandler(this.lampButton_Click);
          	this.lampButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
          	// 
          	// lampLabel
          	// 
          	res.ApplyResources(this.lampLabel, "lampLabel");
          	this.lampLabel.ForeColor = System.Drawing.Color.Navy;
          	this.lampLabel.Name = "lampLabel";
          	// 
          	// toolTip1
          	// 
          	this.toolTip1.ShowAlways = true;
          	// 
          	// gain
          	// 
          	this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldBlueRight;
          	this.gain.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.gain.DecimalPlaces = 0;
          	this.gain.Exclusive = false;
          	res.ApplyResources(this.gain, "gain");
          	this.gain.ForeColor = System.Drawing.Color.Blue;
          	this.gain.Name = "gain";
          	this.gain.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.gain.Offline = false;
          	this.gain.WordWrap = false;
          	this.gain.Click += new System.EventHandler(this.gain_Click);
          	// 
          	// gasPressure
          	// 
          	this.gasPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.gasPressure.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.gasPressure.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldNavyLeft;
          	this.gasPressure.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.gasPressure.DecimalPlaces = 0;
          	this.gasPressure.Exclusive = false;
          	res.ApplyResources(this.gasPressure, "gasPressure");
          	this.gasPressure.ForeColor = System.Drawing.Color.Navy;
          	this.gasPressure.Name = "gasPressure";
          	this.gasPressure.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.gasPressure.Offline = false;
          	this.gasPressure.WordWrap = false;
          	// 
          	// signalUnits
          	// 
          	this.signalUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.signalUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.signalUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.signalUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.signalUnits.DecimalPlaces = -1;
          	this.signalUnits.Exclusive = false;
          	res.ApplyResources(this.signalUnits, "signalUnits");
          	this.signalUnits.ForeColor = System.Drawing.Color.SlateGray;
          	this.signalUnits.Name = "signalUnits";
          	this.signalUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.signalUnits.Offline = false;
          	this.signalUnits.WordWrap = false;
          	// 
          	// gainLabel
          	// 
          	this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.gainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.gainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.gainLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.gainLabel.DecimalPlaces = -1;
          	this.gainLabel.Exclusive = false;
          	res.ApplyResources(this.gainLabel, "gainLabel");
          	this.gainLabel.ForeColor = System.Drawing.Color.SlateGray;
          	this.gainLabel.Name = "gainLabel";
          	this.gainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.gainLabel.Offline = false;
          	this.gainLabel.WordWrap = false;
          	// 
          	// gasPressureLabel
          	// 
          	this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.gasPressureLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.gasPressureLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.gasPressureLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.gasPressureLabel.DecimalPlaces = -1;
          	this.gasPressureLabel.Exclusive = false;
          	res.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
          	this.gasPressureLabel.ForeColor = System.Drawing.Color.SlateGray;
          	this.gasPressureLabel.Name = "gasPressureLabel";
          	this.gasPressureLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.gasPressureLabel.Offline = false;
          	this.gasPressureLabel.WordWrap = false;
          	// 
          	// gasPressureUnits
          	// 
          	this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.gasPressureUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.gasPressureUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.gasPressureUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.gasPressureUnits.DecimalPlaces = -1;
          	this.gasPressureUnits.Exclusive = false;
          	res.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
          	this.gasPressureUnits.ForeColor = System.Drawing.Color.SlateGray;
          	this.gasPressureUnits.Name = "gasPressureUnits";
          	this.gasPressureUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.gasPressureUnits.Offline = false;
          	this.gasPressureUnits.WordWrap = false;
          	// 
          	// nebulizerUnits
          	// 
          	this.nebulizerUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.nebulizerUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.nebulizerUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.nebulizerUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.nebulizerUnits.DecimalPlaces = -1;
          	this.nebulizerUnits.Exclusive = false;
          	res.ApplyResources(this.nebulizerUnits, "nebulizerUnits");
          	this.nebulizerUnits.ForeColor = System.Drawing.Color.SlateGray;
          	this.nebulizerUnits.Name = "nebulizerUnits";
          	this.nebulizerUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.nebulizerUnits.Offline = false;
          	this.nebulizerUnits.WordWrap = false;
          	// 
          	// nebulizerLabel
          	// 
          	this.nebulizerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.nebulizerLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.nebulizerLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.nebulizerLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.nebulizerLabel.DecimalPlaces = -1;
          	this.nebulizerLabel.Exclusive = false;
          	res.ApplyResources(this.nebulizerLabel, "nebulizerLabel");
          	this.nebulizerLabel.ForeColor = System.Drawing.Color.SlateGray;
          	this.nebulizerLabel.Name = "nebulizerLabel";
          	this.nebulizerLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.nebulizerLabel.Offline = false;
          	this.nebulizerLabel.WordWrap = false;
          	// 
          	// nebulizer
          	// 
          	this.nebulizer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.nebulizer.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.nebulizer.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldNavyLeft;
          	this.nebulizer.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.nebulizer.DecimalPlaces = 1;
          	this.nebulizer.Exclusive = false;
          	res.ApplyResources(this.nebulizer, "nebulizer");
          	this.nebulizer.ForeColor = System.Drawing.Color.Navy;
          	this.nebulizer.Name = "nebulizer";
          	this.nebulizer.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.nebulizer.Offline = false;
          	this.nebulizer.WordWrap = false;
          	// 
          	// driftTubeUnits
          	// 
          	this.driftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.driftTubeUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.driftTubeUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.driftTubeUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.driftTubeUnits.DecimalPlaces = -1;
          	this.driftTubeUnits.Exclusive = false;
          	res.ApplyResources(this.driftTubeUnits, "driftTubeUnits");
          	this.driftTubeUnits.ForeColor = System.Drawing.Color.SlateGray;
          	this.driftTubeUnits.Name = "driftTubeUnits";
          	this.driftTubeUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.driftTubeUnits.Offline = false;
          	this.driftTubeUnits.WordWrap = false;
          	// 
          	// driftTubeLabel
          	// 
          	this.driftTubeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.driftTubeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.driftTubeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.driftTubeLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.driftTubeLabel.DecimalPlaces = -1;
          	this.driftTubeLabel.Exclusive = false;
          	res.ApplyResources(this.driftTubeLabel, "driftTubeLabel");
          	this.driftTubeLabel.ForeColor = System.Drawing.Color.SlateGray;
          	this.driftTubeLabel.Name = "driftTubeLabel";
          	this.driftTubeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.driftTubeLabel.Offline = false;
          	this.driftTubeLabel.WordWrap = false;
          	// 
          	// driftTube
          	// 
          	this.driftTube.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.driftTube.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.driftTube.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldNavyLeft;
          	this.driftTube.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.driftTube.DecimalPlaces = 1;
          	this.driftTube.Exclusive = false;
          	res.ApplyResources(this.driftTube, "driftTube");
          	this.driftTube.ForeColor = System.Drawing.Color.Navy;
          	this.driftTube.Name = "driftTube";
          	this.driftTube.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.driftTube.Offline = false;
          	this.driftTube.WordWrap = false;
          	// 
          	// pictureBox1
          	// 
          	res.ApplyResources(this.pictureBox1, "pictureBox1");
          	this.pictureBox1.Name = "pictureBox1";
          	this.pictureBox1.TabStop = false;
          	// 
          	// driftTubeSetPoint
          	// 
          	this.driftTubeSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.driftTubeSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.driftTubeSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldBlueRight;
          	this.driftTubeSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.driftTubeSetPoint.DecimalPlaces = 1;
          	this.driftTubeSetPoint.Exclusive = false;
          	res.ApplyResources(this.driftTubeSetPoint, "driftTubeSetPoint");
          	this.driftTubeSetPoint.ForeColor = System.Drawing.Color.Blue;
          	this.driftTubeSetPoint.Name = "driftTubeSetPoint";
          	this.driftTubeSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.driftTubeSetPoint.Offline = false;
          	this.driftTubeSetPoint.WordWrap = false;
          	this.driftTubeSetPoint.Click += new System.EventHandler(this.driftTubeSetPoint_Click);
          	// 
          	// nebulizerSetPoint
          	// 
          	this.nebulizerSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.nebulizerSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.nebulizerSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldBlueRight;
          	this.nebulizerSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.nebulizerSetPoint.DecimalPlaces = 1;
          	this.nebulizerSetPoint.Exclusive = false;
          	res.ApplyResources(this.nebulizerSetPoint, "nebulizerSetPoint");
          	this.nebulizerSetPoint.ForeColor = System.Drawing.Color.Blue;
          	this.nebulizerSetPoint.Name = "nebulizerSetPoint";
          	this.nebulizerSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.nebulizerSetPoint.Offline = false;
          	this.nebulizerSetPoint.WordWrap = false;
          	this.nebulizerSetPoint.Click += new System.EventHandler(this.nebulizerSetPoint_Click);
          	// 
          	// gasPressureSetPoint
          	// 
          	this.gasPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.gasPressureSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.gasPressureSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldBlueRight;
          	this.gasPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.gasPressureSetPoint.DecimalPlaces = 1;
          	this.gasPressureSetPoint.Exclusive = false;
          	res.ApplyResources(this.gasPressureSetPoint, "gasPressureSetPoint");
          	this.gasPressureSetPoint.ForeColor = System.Drawing.Color.Blue;
          	this.gasPressureSetPoint.Name = "gasPressureSetPoint";
          	this.gasPressureSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.gasPressureSetPoint.Offline = false;
          	this.gasPressureSetPoint.WordWrap = false;
          	this.gasPressureSetPoint.Click += new System.EventHandler(this.gasPressureSetPoint_Click);
          	// 
          	// nebulizerSetPointUnits
          	// 
          	this.nebulizerSetPointUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.nebulizerSetPointUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.nebulizerSetPointUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.nebulizerSetPointUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.nebulizerSetPointUnits.DecimalPlaces = -1;
          	this.nebulizerSetPointUnits.Exclusive = false;
          	res.ApplyResources(this.nebulizerSetPointUnits, "nebulizerSetPointUnits");
          	this.nebulizerSetPointUnits.ForeColor = System.Drawing.Color.SlateGray;
          	this.nebulizerSetPointUnits.Name = "nebulizerSetPointUnits";
          	this.nebulizerSetPointUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.nebulizerSetPointUnits.Offline = false;
          	this.nebulizerSetPointUnits.WordWrap = false;
          	// 
          	// iconPanel
          	// 
          	this.iconPanel.Controls.Add(this.statusLed2);
          	this.iconPanel.Controls.Add(this.lampLabel);
          	this.iconPanel.Controls.Add(this.pictureBox1);
          	this.iconPanel.Controls.Add(this.lampButton2);
          	res.ApplyResources(this.iconPanel, "iconPanel");
          	this.iconPanel.Name = "iconPanel";
          	// 
          	// mainPanel
          	// 
          	this.mainPanel.Controls.Add(this.nebulizerSetPointUnits);
          	this.mainPanel.Controls.Add(this.gasPressureSetPoint);
          	this.mainPanel.Controls.Add(this.nebulizerSetPoint);
          	this.mainPanel.Controls.Add(this.driftTubeSetPoint);
          	this.mainPanel.Controls.Add(this.driftTubeUnits);
          	this.mainPanel.Controls.Add(this.driftTubeLabel);
          	this.mainPanel.Controls.Add(this.driftTube);
          	this.mainPanel.Controls.Add(this.nebulizerUnits);
          	this.mainPanel.Controls.Add(this.nebulizerLabel);
          	this.mainPanel.Controls.Add(this.nebulizer);
          	this.mainPanel.Controls.Add(this.gasPressureUnits);
          	this.mainPanel.Controls.Add(this.gasPressureLabel);
          	this.mainPanel.Controls.Add(this.gainLabel);
          	this.mainPanel.Controls.Add(this.signalUnits);
          	this.mainPanel.Controls.Add(this.gasPressure);
          	this.mainPanel.Controls.Add(this.gain);
          	this.mainPanel.Controls.Add(this.signal);
          	this.mainPanel.Controls.Add(this.consoleTitle);
          	this.mainPanel.Controls.Add(this.stateText);
          	res.ApplyResources(this.mainPanel, "mainPanel");
          	this.mainPanel.Name = "mainPanel";
          	// 
          	// columnHeaterPanel
          	// 
          	this.columnHeaterPanel.Controls.Add(this.columnHeaterSetPoint);
          	this.columnHeaterPanel.Controls.Add(this.columnHeaterUnits);
          	this.columnHeaterPanel.Controls.Add(this.columnHeater);
          	this.columnHeaterPanel.Controls.Add(this.columnHeaterLabel);
          	res.ApplyResources(this.columnHeaterPanel, "columnHeaterPanel");
          	this.columnHeaterPanel.Name = "columnHeaterPanel";
          	// 
          	// columnHeaterSetPoint
          	// 
          	this.columnHeaterSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.columnHeaterSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.columnHeaterSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldBlueRight;
          	this.columnHeaterSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.columnHeaterSetPoint.DecimalPlaces = 1;
          	this.columnHeaterSetPoint.Exclusive = false;
          	res.ApplyResources(this.columnHeaterSetPoint, "columnHeaterSetPoint");
          	this.columnHeaterSetPoint.ForeColor = System.Drawing.Color.Blue;
          	this.columnHeaterSetPoint.Name = "columnHeaterSetPoint";
          	this.columnHeaterSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.columnHeaterSetPoint.Offline = false;
          	this.columnHeaterSetPoint.WordWrap = false;
          	this.columnHeaterSetPoint.Click += new System.EventHandler(this.columnHeaterSetPoint_Click);
          	// 
          	// columnHeaterUnits
          	// 
          	this.columnHeaterUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.columnHeaterUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.columnHeaterUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.columnHeaterUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.columnHeaterUnits.DecimalPlaces = -1;
          	this.columnHeaterUnits.Exclusive = false;
          	res.ApplyResources(this.columnHeaterUnits, "columnHeaterUnits");
          	this.columnHeaterUnits.ForeColor = System.Drawing.Color.SlateGray;
          	this.columnHeaterUnits.Name = "columnHeaterUnits";
          	this.columnHeaterUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.columnHeaterUnits.Offline = false;
          	this.columnHeaterUnits.WordWrap = false;
          	// 
          	// columnHeater
          	// 
          	this.columnHeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.columnHeater.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.columnHeater.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldNavyLeft;
          	this.columnHeater.Cursor = System.Windows.Forms.Cursors.Hand;
          	this.columnHeater.DecimalPlaces = 1;
          	this.columnHeater.Exclusive = false;
          	res.ApplyResources(this.columnHeater, "columnHeater");
          	this.columnHeater.ForeColor = System.Drawing.Color.Navy;
          	this.columnHeater.Name = "columnHeater";
          	this.columnHeater.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.columnHeater.Offline = false;
          	this.columnHeater.WordWrap = false;
          	// 
          	// columnHeaterLabel
          	// 
          	this.columnHeaterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.columnHeaterLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.RaisedBox;
          	this.columnHeaterLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Banner;
          	this.columnHeaterLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
          	this.columnHeaterLabel.DecimalPlaces = -1;
          	this.columnHeaterLabel.Exclusive = false;
          	res.ApplyResources(this.columnHeaterLabel, "columnHeaterLabel");
          	this.columnHeaterLabel.ForeColor = System.Drawing.Color.SlateGray;
          	this.columnHeaterLabel.Name = "columnHeaterLabel";
          	this.columnHeaterLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.UseWindowsLocale;
          	this.columnHeaterLabel.Offline = false;
          	this.columnHeaterLabel.WordWrap = true;
          	// 
          	// ELSDControlPanel
          	// 
          	this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
          	this.Controls.Add(this.columnHeaterPanel);
          	this.Controls.Add(this.mainPanel);
          	this.Controls.Add(this.iconPanel);
          	this.Name = "ELSDControlPanel";
          	res.ApplyResources(this, "$this");
          	this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
          	((System.ComponentModel.ISupportInitialize)(this.signal)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.consoleTitle)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.statusLed2)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.signalUnits)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizer)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTube)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).EndInit();
          	this.iconPanel.ResumeLayout(false);
          	this.mainPanel.ResumeLayout(false);
          	this.columnHeaterPanel.ResumeLayout(false);
          	((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeater)).EndInit();
          	((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).EndInit();
          	this.ResumeLayout(false);
          
		}
		
		/// <summary>
		/// Repeats ConnectToServer with the arguments saved from the last call.
		/// </summary>
		private bool ReconnectToServer( )
		{
			return ConnectToServer(theConsoleArgs);
		}

		/// <summary>
		/// Creates the remote system, stores it in Globals.Remote, sets the system style and then
		/// looks for an ELSD interface. It returns true only when an interface was found and
		/// nothing threw. EnableUpdates is turned on whether the connection succeeded or not.
		/// </summary>
		public bool ConnectToServer(string consoleArgs) 
		{ 
			bool bStatus = false;

			theConsoleArgs = consoleArgs;

			Connection connection = new Connection();

			try
			{
				Remote.IRemote remote = connection.CreateRemoteSystem(consoleArgs);
				Globals.Remote = remote;
				
				string systemConfigXml = remote.RemoteSystem.SystemConfigXml;

				// use system config first (if not, fall back to instrument list)
				Globals.systemStyle.Type = SystemTypes.UPLC;
				Remote.IInstrumentBase pump = remote.RemoteSystem.Pump(0);
				if (pump != null && pump.DoCommand("<IsNanoPump/>")) 
				{
					Globals.systemStyle.Type = SystemTypes.NanoDallenor;
				}

				// While MassLynx is running, the instrument list replaces the system config as the
				// input for the style.
				if (Globals.MassLynxIsRunning())
				{
					systemConfigXml = remote.RemoteSystem.InstrumentList; 
				}

				Globals.systemStyle.SetType(systemConfigXml);

				// Tries ACQ-ELSD, then W2424, then W2420, and the first non-null interface wins.
				iRemoteELSD   = (Remote.IRemoteELSD)remote.GetControlPanelRemoteInterface("ACQ-ELSD");
				if (iRemoteELSD == null)
				{
					iRemoteELSD = (Remote.IRemoteELSD)remote.GetControlPanelRemoteInterface("W2424");
				}
				if (iRemoteELSD == null)
				{
					iRemoteELSD   = (Remote.IRemoteELSD)remote.GetControlPanelRemoteInterface("W2420");
				}
				bStatus    = (iRemoteELSD != null);

				TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + bStatus.ToString(), "ELSD Control Panel");

				bool colHeatBool = false;
				if(bStatus)
				{
					colHeatBool = iRemoteELSD.ColumnHeaterPresent;
				}
				if (colHeatBool)
				{
					this.columnHeaterPanel.Visible = true;
				}
				else
				{
					// Without a column heater, the icon panel moves into the heater panel's place
					// and the width shrinks to fit. Example: a main panel 300 wide and an icon
					// panel 60 wide give 360.
					this.columnHeaterPanel.Visible = false;
					this.iconPanel.Location = this.columnHeaterPanel.Location;
					this.Width = this.mainPanel.Width + this.iconPanel.Width;
				}

			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				bStatus = false;
			}

			realtimeThread.EnableUpdates = true;
	
			return bStatus;
		}

		/// <summary>
		/// Turns the SetLamp On/Off
		/// </summary>
		public bool SetLamp()
		{
			bool bStatus = false;

			try
			{
				if(iRemoteELSD != null)
				{
					// Reads the lamp state fresh from the instrument rather than using the cached
					// bLampOn, so the prompt matches the instrument's current state.
					string remoteStatus = iRemoteELSD.ELSDStatusXml;
					XmlDocument remotedoc = new XmlDocument();
					remotedoc.LoadXml(remoteStatus);
					XmlNode nodeStat = remotedoc.DocumentElement;

					string lampState    = nodeStat["Lamp"].InnerText;
					string lampOnName   = Resources.GetICSEnumeration("tLampState","LampOn_1");

					bool lampIsOn = ( lampState == lampOnName );

					if(DallenorMessageBox.Show(String.Format(Resources.GetString("ELSDControlPanel_SetLampCaption"),
						                       (lampIsOn ? Resources.GetString("ELSDControlPanel_SetLampOn") :
						                       Resources.GetString("ELSDControlPanel_SetLampOff"))),
												Resources.GetString("ELSDControlPanel_SetLampPrompt"),
						                        MessageBoxButtons.YesNo,
												DallenorMessageBox.MessageType.Information) == DialogResult.Yes)
					{                                                                                         
						iRemoteELSD.SetLamp(!lampIsOn);
					}
					// True whenever the interface exists and nothing threw, whether or not the
					// user chose Yes.
					bStatus = true;
				}
			}
			catch(Exception ex)
			{      
				TraceLog.WriteException(ex);
				bStatus = false;
			}

			return bStatus;
		}

		public bool ResetInstrument()
		{
			bool bStatus = false;

			try
			{
				// Returns true only when connected and the reset call did not throw.
				if(iRemoteELSD != null)
				{
					iRemoteELSD.ResetELSD();
					bStatus = true;
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
				bStatus = false;
			}

			return bStatus;
		}

		public bool Autozero()
		{
			bool bStatus = false;

			try
			{
				// Returns true only when connected and the autozero call did not throw.
				if(iRemoteELSD != null)
				{
					iRemoteELSD.Autozero();
					bStatus = true;
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
				bStatus = false;
			}

			return bStatus;
		}

		#region Private Event Handlers
		private void resetMenu_Click(object sender, System.EventArgs e)
		{
			ResetInstrument();
		}

		private void autozeroMenu_Click(object sender, System.EventArgs e)
		{
			Autozero();
		}

		/// <summary>
		/// The error image takes priority over on and off. The button is enabled only when the
		/// display handler found the lamp available.
		/// </summary>
		private void SetLampControl(bool isLampOn, bool isLampAvailable, bool isLampError)
		{
			if(isLampError)
			{
				lampButton2.Image = lampError;
			}
			else
			{
				lampButton2.Image = (isLampOn ? lampOn : lampOff);
			}
			lampButton2.Enabled = isLampAvailable;
		}
		#endregion

		#region View Event Handlers
		private void consoleLabel1_MouseUp(object sender, MouseEventArgs e)
		{
			// Only the right button opens the popup, at the mouse point converted to screen
			// coordinates.
			if (e.Button == MouseButtons.Right) 
			{
				this.popup.TrackPopup(PointToScreen(new System.Drawing.Point(e.X, e.Y)));
			}
		}

		private void lampButton_Click(object sender, System.EventArgs e)
		{
			SetLamp();
		}

		/// <summary>
		/// The command is enabled only when connected and not in exclusive use.
		/// </summary>
		private void MenuItemOnlineOffline(object sender, EventArgs e)
		{
			if (iRemoteELSD != null)
			{
				((MenuCommand)sender).Enabled  = !Exclusive;
			}
			else
			{
				((MenuCommand)sender).Enabled = false;
			}
		}

		/// <summary>
		/// Uses the same rule as MenuItemOnlineOffline and is attached to the reset command.
		/// </summary>
		private void MenuItemNotExclusive(object sender, EventArgs e)
		{
			if (iRemoteELSD != null)
			{
				((MenuCommand)sender).Enabled  = !Exclusive;
			}
			else
			{
				((MenuCommand)sender).Enabled = false;
			}
		}

		private void helpMenu_Click(object sender, EventArgs e)
		{
			// Stores the current help id in filename and keyword before a new one is set.
			F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);

			// ACQ-ELSD instruments get their own help file. Every other type uses the general ELSD
			// help file.
			if (iRemoteELSD != null && iRemoteELSD.InstrumentType == "ACQ-ELSD")
			{
				F1HelpFilter.SetHelpID(this,@"acqelsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm");
			}
			else
			{
				F1HelpFilter.SetHelpID(this,@"elsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm", "elsd.chm"); 
			}

			F1HelpFilter.ShowContextHelp();
		}
		
		private void gain_Click(object sender, EventArgs e)
		{
			// The dialog starts at the instrument's current gain and writes it back only on OK. It
			// calls iRemoteELSD directly, so it needs a connection.
			ELSDGainForm gainDialog = new ELSDGainForm(iRemoteELSD);

			gainDialog.Gain = iRemoteELSD.Gain;

			if(gainDialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.Gain = gainDialog.Gain;
			}
			gainDialog.Dispose();
		}

		private void gasPressureSetPoint_Click(object sender, EventArgs e)
		{
			// The dialog starts at the current gas pressure and writes it back only on OK.
			ELSDGasFlowForm gasDialog = new ELSDGasFlowForm(iRemoteELSD);

			gasDialog.GasPressure = iRemoteELSD.GasPressure;

			if (gasDialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.GasPressure = gasDialog.GasPressure;
			}
			gasDialog.Dispose();
		}

		private void nebulizerSetPoint_Click(object sender, EventArgs e)
		{
			ELSDNebulizerForm nebulizerDialog = new ELSDNebulizerForm(iRemoteELSD);

			// The cooler option is offered for every ElsdType except W2420.
			nebulizerDialog.HasCooler = (iRemoteELSD.ElsdType != "W2420");
			float powerLevel;
			float tempLimit;
			iRemoteELSD.GetNebulizerTemperature( out powerLevel, out tempLimit );
			nebulizerDialog.PowerLevel = powerLevel;

			if(nebulizerDialog.ShowDialog() == DialogResult.OK)
			{
				// Only the power level is edited. The limit read from the instrument is passed
				// back unchanged.
				iRemoteELSD.SetNebulizerTemperature(nebulizerDialog.PowerLevel, tempLimit );
			}
			nebulizerDialog.Dispose();
		}

		private void driftTubeSetPoint_Click(object sender, EventArgs e)
		{
			ELSDTemperaturesForm temperatureDialog = new ELSDTemperaturesForm(iRemoteELSD);

			// The dialog bounds for the drift tube are 5 to 100. The column heater uses 5 to 150.
			temperatureDialog.Minimum = 5;
			temperatureDialog.Maximum = 100;
			float setPoint;
			float tempLimit;
			iRemoteELSD.GetDriftTubeTemperature(out setPoint, out tempLimit);
			temperatureDialog.SetPoint = setPoint;
			temperatureDialog.Limit = tempLimit;
			temperatureDialog.TemperatureChannel = Resources.GetString("DriftTubeTemperatureChannel");

			if(temperatureDialog.ShowDialog() == DialogResult.OK)
			{
				// Both the setpoint and the limit come back from the dialog and are sent only on
				// OK.
				iRemoteELSD.SetDriftTubeTemperature (temperatureDialog.SetPoint, temperatureDialog.Limit);
			}
			temperatureDialog.Dispose();

		}

		private void columnHeaterSetPoint_Click(object sender, EventArgs e)
		{
			ELSDTemperaturesForm temperatureDialog = new ELSDTemperaturesForm(iRemoteELSD);

			temperatureDialog.Minimum = 5;
			// The column heater allows a higher maximum, 150, than the drift tube's 100.
			temperatureDialog.Maximum = 150;
			float setPoint;
			float tempLimit;
			iRemoteELSD.GetColumnHeaterTemperature(out setPoint, out tempLimit);
			temperatureDialog.SetPoint = setPoint;
			temperatureDialog.Limit = tempLimit;
			temperatureDialog.TemperatureChannel = Resources.GetString("ColumnHeaterTemperatureChannel");

			if(temperatureDialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.SetColumnHeaterTemperature(temperatureDialog.SetPoint, temperatureDialog.Limit);
			}
			temperatureDialog.Dispose();

		}
		#endregion
	}
}
