/*
 * A topmost, borderless console form that displays the status of an evaporative light-scattering
 * detector reached through a remote interface, and lets the user send commands to it. A
 * RealtimeThread calls GetStatusThread to fetch a status XML string from the remote object, then
 * hands that string to DisplayStatusData, which updates the LEDs, the condition and temperature
 * labels, the lamp counter and the state and alarm text. The plot and the thread only update while
 * the form is active: Activated turns updates on and Deactivate turns them off. The first
 * activation also binds the plot to the instrument's name. The menu and toolbar built in the
 * constructor send lamp, calibration, diagnostic and set-point requests to the remote object. Some
 * of these requests first ask for exclusive access and release it afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.MessageCentral;
using Talrelor.DALLENOR.WCL;
using Talrelor.DALLENOR.WCL.Enumerations;
using Resources = Talrelor.DALLENOR.MessageCentral.Resources;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for ELSDDetectorTopForm.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ELSDDetectorTopForm : ConsoleForm
  {
    private ConsoleLabel label1;
    private ConsoleLabel LeakDetectedLabel;

	  /// <summary>
	  /// Required designer variable.
	  /// </summary>
	  private System.ComponentModel.IContainer components;

    // Remoting objects
    private IRemoteELSD       iRemoteELSD;
		/// <summary>
		/// Set on the first Activated call, so the plot is initialized and its zoom handler
		/// attached only once. Later activations only refresh the pressure conversion.
		/// </summary>
		private Boolean           initialized;
		public  ConsoleToolBar    toolbar;
		private RealtimeThread    realtimeThread;
    private ConsolePanel ledPanel;
    private ConsoleLabel power;
    private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
    private string            lampStateText = String.Empty; 
    private bool              isLampOn;
    private ConsoleLabel alarmText;
    private ConsoleLabel stateText;
    private ConsoleLabel lampState;
    private StatusPlot ELSDPlot;
    internal ConsoleStatusLED powerLed;
    private ConsoleLabel signal;
    private ConsoleLabel driftTempSetPoint;
    private ConsoleLabel driftTemp;
    private ConsoleLabel nebulizerTempSetPoint;
    private ConsoleLabel nebulizerTemp;
    private ConsoleLabel signalLSU;
    private ConsoleLabel gain;
    private ConsoleLabel columnTempSetPoint;
    private ConsoleLabel columnTemp;
    private ConsolePanel conditionsPanel;
    private ConsoleLabel columnLabel;
    private ConsoleLabel gainLabel;
    private ConsoleLabel conditionsPanelLabel;
    private ConsoleLabel driftTubeLabel;
    private ConsoleLabel driftTubeUnits;
    private ConsoleLabel nebulizerLabel;
    private ConsoleLabel nebulizerTempLabel;
    private ConsoleLabel nebulizerSetPointLabel;
    private ConsoleLabel columnTempUnits;
    private ConsolePanel performancePanel;
    private ConsoleLabel performancePanelLabel;
    private ConsolePanel temperaturesPanel;
    private ConsoleLabel consoleLabel4;
    internal ConsoleStatusLED lampLed;
    private ELSDLampCounterControl elsdLampCounterControl;
    private string filename;
    private string keyword;
    /// <summary>
    /// Non-null only while OnCalibratePmt is running. While it is set, DisplayStatusData copies
    /// each poll's SampleEnergy value into it.
    /// </summary>
    private ELSDCalibratePmtSetupForm calibratePmtSetupDialog;
    private ConsoleLabel gasPressureUnits;
    private ConsoleLabel gasPressure;
    private ConsoleLabel gasPressureLabel;
    private ConsoleLabel gasPressureSetPoint;

    /// <summary>
    /// Parameterless constructor that only builds the designer layout. No remote object, thread,
    /// menu or toolbar is created, so the handlers that use them are not ready on a form built this
    /// way.
    /// </summary>
    public ELSDDetectorTopForm()
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
			catch( Exception ex )
			{
			  TraceLog.WriteException( ex );
			}
		}

	  /// <summary>
	  /// Builds the layout, then the polling thread, menu and toolbar. InitializeComponent must run
	  /// first: it creates ELSDPlot and sets the form's Name, and AddMenu depends on both when it
	  /// wires plot menu items and picks its branch.
	  /// </summary>
	  public ELSDDetectorTopForm( IRemoteELSD iRemote )
	  {
	    try
	    {
	      iRemoteELSD = iRemote;

	      //
	      // Required for Windows Form Designer support
	      //
	      InitializeComponent();
	      // Passes the remote object to the lamp counter control, which InitializeComponent left
	      // with a null RemoteELSD.
	      elsdLampCounterControl.ConsoleBackStyle = BackgroundStyleType.Fog;
	      elsdLampCounterControl.RemoteELSD = iRemoteELSD;

	      //
	      // Create the toolbar, the menu and the plots.
	      //
	      realtimeThread = new RealtimeThread(this);
	      // The thread raises RealTimeThreadEvent to fetch status and DisplayStatusDataEvent to
	      // show it. Both handlers are removed again in Dispose.
	      realtimeThread.RealTimeThreadEvent += this.GetStatusThread;
	      realtimeThread.DisplayStatusDataEvent += this.DisplayStatusData;

	      // The menu is created before the toolbar, so both are added to the form's Controls in
	      // that order.
	      topMenu = AddMenu(this);
	      toolbar = AddToolbar(this);

	      //
	      // Apply styles
	      //
	      ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Toolbar);
	      // Styles go on after the menu and toolbar exist, because ChangeBackground and ChangeFont
	      // are applied to the finished menu and to the whole form.
	      ConsoleStyles.ChangeFont(topMenu, FontStyleType.Title);

	      ConsoleStyles.ChangeBackground(this.ELSDPlot, BackgroundStyleType.Fog);

	      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Toolbar);
	      ConsoleStyles.ChangeFont(this, FontStyleType.Title);
	    }
	    catch (Exception)
	    {
	    }
	  }

	  /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      // Updates on the plot and the thread are stopped and the thread's events are detached before
      // the base dispose runs. This keeps a late poll from calling into controls that are being
      // disposed.
      try
      {
			  if( ELSDPlot != null )
			  {
				  ELSDPlot.EnableUpdates = false;
			  }

			  if( realtimeThread != null )
			  {
				  realtimeThread.EnableUpdates = false;
          realtimeThread.DisplayStatusDataEvent -= this.DisplayStatusData;
			    realtimeThread.RealTimeThreadEvent -= this.GetStatusThread;
      }

			// components is disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
      }
      catch ( Exception )
      {

      }
    }

    #region Windows Form Designer generated code
	  /// <summary>
    /// Required method for Designer support - do not modify this
    /// method's contents.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDDetectorTopForm));
      this.label1 = new Talrelor.DALLENOR.ConsoleLabel();
      this.LeakDetectedLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.ledPanel = new Talrelor.DALLENOR.ConsolePanel();
      this.lampState = new Talrelor.DALLENOR.ConsoleLabel();
      this.power = new Talrelor.DALLENOR.ConsoleLabel();
      this.powerLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.lampLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.conditionsPanel = new Talrelor.DALLENOR.ConsolePanel();
      this.gasPressureSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.gain = new Talrelor.DALLENOR.ConsoleLabel();
      this.gainLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.conditionsPanelLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressureUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.signalLSU = new Talrelor.DALLENOR.ConsoleLabel();
      this.signal = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressure = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressureLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTubeLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTempSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTemp = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTubeUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerTempLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerTempSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerTemp = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerSetPointLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnTempUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnTempSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnTemp = new Talrelor.DALLENOR.ConsoleLabel();
      this.performancePanel = new Talrelor.DALLENOR.ConsolePanel();
      this.elsdLampCounterControl = new Talrelor.DALLENOR.ELSDLampCounterControl();
      this.performancePanelLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.alarmText = new Talrelor.DALLENOR.ConsoleLabel();
      this.stateText = new Talrelor.DALLENOR.ConsoleLabel();
      this.ELSDPlot = new Talrelor.DALLENOR.StatusPlot();
      this.temperaturesPanel = new Talrelor.DALLENOR.ConsolePanel();
      this.consoleLabel4 = new Talrelor.DALLENOR.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
      this.ledPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lampState)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.conditionsPanel)).BeginInit();
      this.conditionsPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.conditionsPanelLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.signalLSU)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.signal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTempSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTemp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerTempLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerTempSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerTemp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnTempUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnTempSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnTemp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.performancePanel)).BeginInit();
      this.performancePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.elsdLampCounterControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.performancePanelLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.temperaturesPanel)).BeginInit();
      this.temperaturesPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.GreenYellow;
      this.label1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Plain;
      this.label1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.label1.DecimalPlaces = -1;
      this.label1.Exclusive = false;
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.Red;
      this.label1.Name = "label1";
      this.label1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.label1.Offline = false;
      this.label1.WordWrap = false;
      // 
      // LeakDetectedLabel
      // 
      this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
      this.LeakDetectedLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Plain;
      this.LeakDetectedLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.LeakDetectedLabel.DecimalPlaces = -1;
      this.LeakDetectedLabel.Exclusive = false;
      resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
      this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
      this.LeakDetectedLabel.Name = "LeakDetectedLabel";
      this.LeakDetectedLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.LeakDetectedLabel.Offline = false;
      this.LeakDetectedLabel.WordWrap = false;
      // 
      // ledPanel
      // 
      resources.ApplyResources(this.ledPanel, "ledPanel");
      this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.ledPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Toolbar;
      this.ledPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.ledPanel.Controls.Add(this.lampState);
      this.ledPanel.Controls.Add(this.power);
      this.ledPanel.Controls.Add(this.powerLed);
      this.ledPanel.Controls.Add(this.lampLed);
      this.ledPanel.Exclusive = false;
      this.ledPanel.ForeColor = System.Drawing.Color.Red;
      this.ledPanel.Name = "ledPanel";
      this.ledPanel.Offline = false;
      this.ledPanel.RoundedCorners = true;
      // 
      // lampState
      // 
      this.lampState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.lampState.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Toolbar;
      this.lampState.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldtCenter;
      this.lampState.DecimalPlaces = -1;
      this.lampState.Exclusive = false;
      resources.ApplyResources(this.lampState, "lampState");
      this.lampState.ForeColor = System.Drawing.Color.Navy;
      this.lampState.Name = "lampState";
      this.lampState.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.lampState.Offline = false;
      this.lampState.WordWrap = false;
      // 
      // power
      // 
      this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.power.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Toolbar;
      this.power.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldtCenter;
      this.power.DecimalPlaces = -1;
      this.power.Exclusive = false;
      resources.ApplyResources(this.power, "power");
      this.power.ForeColor = System.Drawing.Color.Navy;
      this.power.Name = "power";
      this.power.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.power.Offline = false;
      this.power.WordWrap = false;
      // 
      // powerLed
      // 
      resources.ApplyResources(this.powerLed, "powerLed");
      this.powerLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.powerLed.Name = "powerLed";
      // 
      // lampLed
      // 
      resources.ApplyResources(this.lampLed, "lampLed");
      this.lampLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.lampLed.Name = "lampLed";
      // 
      // conditionsPanel
      // 
      this.conditionsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.conditionsPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.conditionsPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.conditionsPanel.Controls.Add(this.gasPressureSetPoint);
      this.conditionsPanel.Controls.Add(this.gain);
      this.conditionsPanel.Controls.Add(this.gainLabel);
      this.conditionsPanel.Controls.Add(this.conditionsPanelLabel);
      this.conditionsPanel.Controls.Add(this.gasPressureUnits);
      this.conditionsPanel.Controls.Add(this.signalLSU);
      this.conditionsPanel.Controls.Add(this.signal);
      this.conditionsPanel.Controls.Add(this.gasPressure);
      this.conditionsPanel.Controls.Add(this.gasPressureLabel);
      this.conditionsPanel.Exclusive = false;
      resources.ApplyResources(this.conditionsPanel, "conditionsPanel");
      this.conditionsPanel.ForeColor = System.Drawing.Color.Red;
      this.conditionsPanel.Name = "conditionsPanel";
      this.conditionsPanel.Offline = false;
      this.conditionsPanel.RoundedCorners = true;
      // 
      // gasPressureSetPoint
      // 
      this.gasPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.gasPressureSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldButton;
      this.gasPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gasPressureSetPoint.DecimalPlaces = 0;
      this.gasPressureSetPoint.Exclusive = false;
      resources.ApplyResources(this.gasPressureSetPoint, "gasPressureSetPoint");
      this.gasPressureSetPoint.ForeColor = System.Drawing.Color.Silver;
      this.gasPressureSetPoint.Name = "gasPressureSetPoint";
      this.gasPressureSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.gasPressureSetPoint.Offline = true;
      this.gasPressureSetPoint.WordWrap = false;
      this.gasPressureSetPoint.Click += new System.EventHandler(this.gasPressureSetPoint_Click);
      // 
      // gain
      // 
      this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldButton;
      this.gain.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gain.DecimalPlaces = 0;
      this.gain.Exclusive = false;
      resources.ApplyResources(this.gain, "gain");
      this.gain.ForeColor = System.Drawing.Color.Silver;
      this.gain.Name = "gain";
      this.gain.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.gain.Offline = true;
      this.gain.WordWrap = false;
      this.gain.Click += new System.EventHandler(this.gain_Click);
      // 
      // gainLabel
      // 
      this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.gainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBold;
      this.gainLabel.DecimalPlaces = -1;
      this.gainLabel.Exclusive = false;
      resources.ApplyResources(this.gainLabel, "gainLabel");
      this.gainLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.gainLabel.Name = "gainLabel";
      this.gainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.gainLabel.Offline = false;
      this.gainLabel.WordWrap = false;
      // 
      // conditionsPanelLabel
      // 
      this.conditionsPanelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.conditionsPanelLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.conditionsPanelLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Menu;
      this.conditionsPanelLabel.DecimalPlaces = -1;
      this.conditionsPanelLabel.Exclusive = false;
      resources.ApplyResources(this.conditionsPanelLabel, "conditionsPanelLabel");
      this.conditionsPanelLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.conditionsPanelLabel.Name = "conditionsPanelLabel";
      this.conditionsPanelLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.conditionsPanelLabel.Offline = false;
      this.conditionsPanelLabel.WordWrap = false;
      // 
      // gasPressureUnits
      // 
      this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.gasPressureUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldLeft;
      this.gasPressureUnits.DecimalPlaces = -1;
      this.gasPressureUnits.Exclusive = false;
      resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
      this.gasPressureUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.gasPressureUnits.Name = "gasPressureUnits";
      this.gasPressureUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.gasPressureUnits.Offline = false;
      this.gasPressureUnits.WordWrap = false;
      // 
      // signalLSU
      // 
      this.signalLSU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.signalLSU.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.signalLSU.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldLeft;
      this.signalLSU.DecimalPlaces = -1;
      this.signalLSU.Exclusive = false;
      resources.ApplyResources(this.signalLSU, "signalLSU");
      this.signalLSU.ForeColor = System.Drawing.Color.SlateGray;
      this.signalLSU.Name = "signalLSU";
      this.signalLSU.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.signalLSU.Offline = false;
      this.signalLSU.WordWrap = false;
      // 
      // signal
      // 
      this.signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.signal.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.signal.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBolt;
      this.signal.DecimalPlaces = 4;
      this.signal.Exclusive = false;
      resources.ApplyResources(this.signal, "signal");
      this.signal.ForeColor = System.Drawing.Color.Silver;
      this.signal.Name = "signal";
      this.signal.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.signal.Offline = true;
      this.signal.WordWrap = false;
      // 
      // gasPressure
      // 
      this.gasPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressure.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.gasPressure.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBolt;
      this.gasPressure.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gasPressure.DecimalPlaces = 0;
      this.gasPressure.Exclusive = false;
      resources.ApplyResources(this.gasPressure, "gasPressure");
      this.gasPressure.ForeColor = System.Drawing.Color.Silver;
      this.gasPressure.Name = "gasPressure";
      this.gasPressure.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.gasPressure.Offline = true;
      this.gasPressure.WordWrap = false;
      // 
      // gasPressureLabel
      // 
      this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.gasPressureLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBold;
      this.gasPressureLabel.DecimalPlaces = -1;
      this.gasPressureLabel.Exclusive = false;
      resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
      this.gasPressureLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.gasPressureLabel.Name = "gasPressureLabel";
      this.gasPressureLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.gasPressureLabel.Offline = false;
      this.gasPressureLabel.WordWrap = false;
      // 
      // columnLabel
      // 
      this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.columnLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBold;
      this.columnLabel.DecimalPlaces = -1;
      this.columnLabel.Exclusive = false;
      resources.ApplyResources(this.columnLabel, "columnLabel");
      this.columnLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.columnLabel.Name = "columnLabel";
      this.columnLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.columnLabel.Offline = false;
      this.columnLabel.WordWrap = false;
      // 
      // driftTubeLabel
      // 
      this.driftTubeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.driftTubeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBold;
      this.driftTubeLabel.DecimalPlaces = -1;
      this.driftTubeLabel.Exclusive = false;
      resources.ApplyResources(this.driftTubeLabel, "driftTubeLabel");
      this.driftTubeLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.driftTubeLabel.Name = "driftTubeLabel";
      this.driftTubeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.driftTubeLabel.Offline = false;
      this.driftTubeLabel.WordWrap = false;
      // 
      // driftTempSetPoint
      // 
      this.driftTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTempSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.driftTempSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldButton;
      this.driftTempSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.driftTempSetPoint.DecimalPlaces = 1;
      this.driftTempSetPoint.Exclusive = false;
      resources.ApplyResources(this.driftTempSetPoint, "driftTempSetPoint");
      this.driftTempSetPoint.ForeColor = System.Drawing.Color.Silver;
      this.driftTempSetPoint.Name = "driftTempSetPoint";
      this.driftTempSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.driftTempSetPoint.Offline = true;
      this.driftTempSetPoint.WordWrap = false;
      this.driftTempSetPoint.Click += new System.EventHandler(this.driftTempSetPoint_Click);
      // 
      // driftTemp
      // 
      this.driftTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTemp.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.driftTemp.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBolt;
      this.driftTemp.DecimalPlaces = 1;
      this.driftTemp.Exclusive = false;
      resources.ApplyResources(this.driftTemp, "driftTemp");
      this.driftTemp.ForeColor = System.Drawing.Color.Silver;
      this.driftTemp.Name = "driftTemp";
      this.driftTemp.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.driftTemp.Offline = true;
      this.driftTemp.WordWrap = false;
      // 
      // driftTubeUnits
      // 
      this.driftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.driftTubeUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldLeft;
      this.driftTubeUnits.DecimalPlaces = -1;
      this.driftTubeUnits.Exclusive = false;
      resources.ApplyResources(this.driftTubeUnits, "driftTubeUnits");
      this.driftTubeUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.driftTubeUnits.Name = "driftTubeUnits";
      this.driftTubeUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.driftTubeUnits.Offline = false;
      this.driftTubeUnits.WordWrap = false;
      // 
      // nebulizerLabel
      // 
      this.nebulizerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.nebulizerLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBold;
      this.nebulizerLabel.DecimalPlaces = -1;
      this.nebulizerLabel.Exclusive = false;
      resources.ApplyResources(this.nebulizerLabel, "nebulizerLabel");
      this.nebulizerLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.nebulizerLabel.Name = "nebulizerLabel";
      this.nebulizerLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.nebulizerLabel.Offline = false;
      this.nebulizerLabel.WordWrap = false;
      // 
      // nebulizerTempLabel
      // 
      this.nebulizerTempLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerTempLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.nebulizerTempLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldLeft;
      this.nebulizerTempLabel.DecimalPlaces = -1;
      this.nebulizerTempLabel.Exclusive = false;
      resources.ApplyResources(this.nebulizerTempLabel, "nebulizerTempLabel");
      this.nebulizerTempLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.nebulizerTempLabel.Name = "nebulizerTempLabel";
      this.nebulizerTempLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.nebulizerTempLabel.Offline = false;
      this.nebulizerTempLabel.WordWrap = false;
      // 
      // nebulizerTempSetPoint
      // 
      this.nebulizerTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerTempSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.nebulizerTempSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldButton;
      this.nebulizerTempSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerTempSetPoint.DecimalPlaces = 0;
      this.nebulizerTempSetPoint.Exclusive = false;
      resources.ApplyResources(this.nebulizerTempSetPoint, "nebulizerTempSetPoint");
      this.nebulizerTempSetPoint.ForeColor = System.Drawing.Color.Silver;
      this.nebulizerTempSetPoint.Name = "nebulizerTempSetPoint";
      this.nebulizerTempSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.nebulizerTempSetPoint.Offline = true;
      this.nebulizerTempSetPoint.WordWrap = false;
      this.nebulizerTempSetPoint.Click += new System.EventHandler(this.nebulizerTempSetPoint_Click);
      // 
      // nebulizerTemp
      // 
      this.nebulizerTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerTemp.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.nebulizerTemp.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBolt;
      this.nebulizerTemp.DecimalPlaces = 1;
      this.nebulizerTemp.Exclusive = false;
      resources.ApplyResources(this.nebulizerTemp, "nebulizerTemp");
      this.nebulizerTemp.ForeColor = System.Drawing.Color.Silver;
      this.nebulizerTemp.Name = "nebulizerTemp";
      this.nebulizerTemp.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.nebulizerTemp.Offline = true;
      this.nebulizerTemp.WordWrap = false;
      // 
      // nebulizerSetPointLabel
      // 
      this.nebulizerSetPointLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerSetPointLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.nebulizerSetPointLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldLeft;
      this.nebulizerSetPointLabel.DecimalPlaces = -1;
      this.nebulizerSetPointLabel.Exclusive = false;
      resources.ApplyResources(this.nebulizerSetPointLabel, "nebulizerSetPointLabel");
      this.nebulizerSetPointLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.nebulizerSetPointLabel.Name = "nebulizerSetPointLabel";
      this.nebulizerSetPointLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.nebulizerSetPointLabel.Offline = false;
      this.nebulizerSetPointLabel.WordWrap = false;
      // 
      // columnTempUnits
      // 
      this.columnTempUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnTempUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.columnTempUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldLeft;
      this.columnTempUnits.DecimalPlaces = -1;
      this.columnTempUnits.Exclusive = false;
      resources.ApplyResources(this.columnTempUnits, "columnTempUnits");
      this.columnTempUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.columnTempUnits.Name = "columnTempUnits";
      this.columnTempUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.columnTempUnits.Offline = false;
      this.columnTempUnits.WordWrap = false;
      // 
      // columnTempSetPoint
      // 
      this.columnTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnTempSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.columnTempSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldButton;
      this.columnTempSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.columnTempSetPoint.DecimalPlaces = 1;
      this.columnTempSetPoint.Exclusive = false;
      resources.ApplyResources(this.columnTempSetPoint, "columnTempSetPoint");
      this.columnTempSetPoint.ForeColor = System.Drawing.Color.Silver;
      this.columnTempSetPoint.Name = "columnTempSetPoint";
      this.columnTempSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.columnTempSetPoint.Offline = true;
      this.columnTempSetPoint.WordWrap = false;
      this.columnTempSetPoint.Click += new System.EventHandler(this.columnTempSetPoint_Click);
      // 
      // columnTemp
      // 
      this.columnTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnTemp.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.columnTemp.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBolt;
      this.columnTemp.DecimalPlaces = 1;
      this.columnTemp.Exclusive = false;
      resources.ApplyResources(this.columnTemp, "columnTemp");
      this.columnTemp.ForeColor = System.Drawing.Color.Silver;
      this.columnTemp.Name = "columnTemp";
      this.columnTemp.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.columnTemp.Offline = true;
      this.columnTemp.WordWrap = false;
      // 
      // performancePanel
      // 
      this.performancePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.performancePanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.performancePanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.performancePanel.Controls.Add(this.elsdLampCounterControl);
      this.performancePanel.Controls.Add(this.performancePanelLabel);
      this.performancePanel.Exclusive = false;
      resources.ApplyResources(this.performancePanel, "performancePanel");
      this.performancePanel.ForeColor = System.Drawing.Color.Red;
      this.performancePanel.Name = "performancePanel";
      this.performancePanel.Offline = false;
      this.performancePanel.RoundedCorners = true;
      // 
      // elsdLampCounterControl
      // 
      this.elsdLampCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.elsdLampCounterControl.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.elsdLampCounterControl.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.elsdLampCounterControl.CounterValue = 11.0D;
      this.elsdLampCounterControl.Exclusive = false;
      resources.ApplyResources(this.elsdLampCounterControl, "elsdLampCounterControl");
      this.elsdLampCounterControl.Name = "elsdLampCounterControl";
      this.elsdLampCounterControl.Offline = false;
      this.elsdLampCounterControl.RemoteELSD = null;
      this.elsdLampCounterControl.Threshold = 0D;
      // 
      // performancePanelLabel
      // 
      this.performancePanelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.performancePanelLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.performancePanelLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Menu;
      this.performancePanelLabel.DecimalPlaces = -1;
      this.performancePanelLabel.Exclusive = false;
      resources.ApplyResources(this.performancePanelLabel, "performancePanelLabel");
      this.performancePanelLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.performancePanelLabel.Name = "performancePanelLabel";
      this.performancePanelLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.performancePanelLabel.Offline = false;
      this.performancePanelLabel.WordWrap = false;
      // 
      // alarmText
      // 
      this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.alarmText.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Toolbar;
      this.alarmText.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldMobile;
      this.alarmText.DecimalPlaces = -1;
      this.alarmText.Exclusive = false;
      resources.ApplyResources(this.alarmText, "alarmText");
      this.alarmText.ForeColor = System.Drawing.Color.Red;
      this.alarmText.Name = "alarmText";
      this.alarmText.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.alarmText.Offline = false;
      this.alarmText.WordWrap = false;
      // 
      // stateText
      // 
      this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.stateText.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Toolbar;
      this.stateText.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.GeneralBoldDisplay1;
      this.stateText.DecimalPlaces = -1;
      this.stateText.Exclusive = false;
      resources.ApplyResources(this.stateText, "stateText");
      this.stateText.ForeColor = System.Drawing.Color.Navy;
      this.stateText.Name = "stateText";
      this.stateText.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.stateText.Offline = false;
      this.stateText.WordWrap = false;
      // 
      // ELSDPlot
      // 
      resources.ApplyResources(this.ELSDPlot, "ELSDPlot");
      this.ELSDPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.ELSDPlot.EnableUpdates = false;
      this.ELSDPlot.FullMenu = true;
      this.ELSDPlot.GridLinesPerMinorTick = false;
      this.ELSDPlot.GridLineStyle = "NONE";
      this.ELSDPlot.HoverTimePause = 5000;
      this.ELSDPlot.HoverTimeStart = 1500;
      this.ELSDPlot.InitialXml = null;
      this.ELSDPlot.InWindowForm = true;
      this.ELSDPlot.MaxPoints = 2000;
      this.ELSDPlot.Name = "ELSDPlot";
      this.ELSDPlot.PenDataLine1 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine10 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine2 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine3 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine4 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine5 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine6 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine7 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine8 = System.Drawing.Color.Blue;
      this.ELSDPlot.PenDataLine9 = System.Drawing.Color.Blue;
      this.ELSDPlot.PlotId = null;
      this.ELSDPlot.PlotImagePath = null;
      this.ELSDPlot.PlotLabel = "";
      this.ELSDPlot.PropPage = null;
      this.ELSDPlot.SampleInterval = 0.001666667F;
      this.ELSDPlot.SampleIntervalMs = 100;
      this.ELSDPlot.SelectedGrobId = "";
      this.ELSDPlot.SessionId = null;
      this.ELSDPlot.StoreDrawDefInIso = true;
      this.ELSDPlot.SystemName = null;
      this.ELSDPlot.UseScrollBars = false;
      this.ELSDPlot.VisibleChromatogramsXml = "";
      this.ELSDPlot.WindowMinutes = 10;
      // 
      // temperaturesPanel
      // 
      this.temperaturesPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.temperaturesPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.temperaturesPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Plain;
      this.temperaturesPanel.Controls.Add(this.consoleLabel4);
      this.temperaturesPanel.Controls.Add(this.driftTubeLabel);
      this.temperaturesPanel.Controls.Add(this.columnLabel);
      this.temperaturesPanel.Controls.Add(this.columnTempUnits);
      this.temperaturesPanel.Controls.Add(this.columnTempSetPoint);
      this.temperaturesPanel.Controls.Add(this.columnTemp);
      this.temperaturesPanel.Controls.Add(this.driftTubeUnits);
      this.temperaturesPanel.Controls.Add(this.driftTemp);
      this.temperaturesPanel.Controls.Add(this.driftTempSetPoint);
      this.temperaturesPanel.Controls.Add(this.nebulizerTempLabel);
      this.temperaturesPanel.Controls.Add(this.nebulizerTempSetPoint);
      this.temperaturesPanel.Controls.Add(this.nebulizerTemp);
      this.temperaturesPanel.Controls.Add(this.nebulizerSetPointLabel);
      this.temperaturesPanel.Controls.Add(this.nebulizerLabel);
      this.temperaturesPanel.Exclusive = false;
      resources.ApplyResources(this.temperaturesPanel, "temperaturesPanel");
      this.temperaturesPanel.ForeColor = System.Drawing.Color.Red;
      this.temperaturesPanel.Name = "temperaturesPanel";
      this.temperaturesPanel.Offline = false;
      this.temperaturesPanel.RoundedCorners = true;
      // 
      // consoleLabel4
      // 
      this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleLabel4.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Fog;
      this.consoleLabel4.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Menu;
      this.consoleLabel4.DecimalPlaces = -1;
      this.consoleLabel4.Exclusive = false;
      resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
      this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
      this.consoleLabel4.Name = "consoleLabel4";
      this.consoleLabel4.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
      this.consoleLabel4.Offline = false;
      this.consoleLabel4.WordWrap = false;
      // 
      // ELSDDetectorTopForm
      // 
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.Controls.Add(this.ELSDPlot);
      this.Controls.Add(this.alarmText);
      this.Controls.Add(this.stateText);
      this.Controls.Add(this.conditionsPanel);
      this.Controls.Add(this.ledPanel);
      this.Controls.Add(this.performancePanel);
      this.Controls.Add(this.temperaturesPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ELSDDetectorTopForm";
      this.Tag = "ELSD";
      this.TopMost = true;
      this.Deactivate += new System.EventHandler(this.ELSDDetectorTopForm_Deactivate);
      this.Activated += new System.EventHandler(this.ELSDDetectorTopForm_Activated);
      this.Load += new System.EventHandler(this.ELSDDetectorTopForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
      this.ledPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.lampState)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.conditionsPanel)).EndInit();
      this.conditionsPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.conditionsPanelLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.signalLSU)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.signal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTempSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTemp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerTempLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerTempSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerTemp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnTempUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnTempSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnTemp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.performancePanel)).EndInit();
      this.performancePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.elsdLampCounterControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.performancePanelLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.temperaturesPanel)).EndInit();
      this.temperaturesPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private void SetLeakDetected( object sender, System.Windows.Forms.MouseEventArgs e )
		{
		}

		private void ELSDDetectorTopForm_Load( object sender, EventArgs e )
    {
    }

    /// <summary>
    /// Stops both the plot and the status thread while another window has focus, and hands the F1
    /// help context back to its default.
    /// </summary>
    private void ELSDDetectorTopForm_Deactivate( object sender, EventArgs e )
    {
      realtimeThread.EnableUpdates = false;
      this.ELSDPlot.EnableUpdates = false;

      F1HelpFilter.SetDefaultHelpID();
    }


    /// <summary>
    /// On first activation, the plot is tied to the instrument name reported by the remote object.
    /// If the global remote or the ELSD interface is missing, the name stays "ACQ-ELSD" and the
    /// plot is not initialized.
    /// </summary>
    private void ELSDDetectorTopForm_Activated( object sender, EventArgs e )
    {
      if ( !initialized )
      {
        initialized = true;
        string name = "ACQ-ELSD";

        if ( ( Globals.s_IRemote != null ) && ( iRemoteELSD != null ) )
        {
          name = iRemoteELSD.ELSDName;

          this.ELSDPlot.FullMenu = false;
          // The plot's full menu is turned off here, because its plot-properties and save commands
          // are already offered through this form's own menu.
          this.ELSDPlot.Initialize( Globals.s_IRemote, new string[] { name }, Globals.PressureUnits, Globals.PressureConversionFactor );
          this.ELSDPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler( this.ELSDPlot_ZoomChanged );
          // Calls the zoom handler once by hand so the zoom buttons match the starting zoom depth
          // of zero (disabled) before any ZoomChanged event fires.
          this.ELSDPlot_ZoomChanged( ELSDPlot, EventArgs.Empty );
          // Without a column heater, the four column temperature controls are hidden.
          // DisplayStatusData still writes their text on every poll.
          if ( !iRemoteELSD.ColumnHeaterPresent )
          {
            columnLabel.Visible = false;
            columnTemp.Visible = false;
            columnTempSetPoint.Visible = false;
            columnTempUnits.Visible = false;
          }
        }
      }
      else
      {
        // Later activations only refresh the pressure units and conversion factor, so a unit
        // change made while the form was inactive shows up in the plot.
        ELSDPlot.SetPressureConversion( Globals.PressureUnits, Globals.PressureConversionFactor );
      }

	    
      this.ELSDPlot.EnableUpdates = true;
	    realtimeThread.EnableUpdates = true;
	    // Saves the current help file and keyword in filename and keyword before this form
	    // installs its own help ID. The help file is chosen by InstrumentType.
	    F1HelpFilter.GetHelpID( ref filename, ref keyword );
	    if ( iRemoteELSD.InstrumentType == "ACQ-ELSD" )
	      F1HelpFilter.SetHelpID( this, "acqelsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm" );
	    else
	      F1HelpFilter.SetHelpID( this, "elsd.chm::", @"Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm", "elsd.chm" );
    }

    #region DataRetrieval
	  /// <summary>
    /// Acquire status information from ELSD
    /// </summary>
    /// <param name="statusObject"></param>
    private void GetStatusThread( out object statusObject )
    {
      // statusObject stays null when there is no remote object or the fetch throws.
      // DisplayStatusData treats a null status as "no data" and turns both LEDs off.
      statusObject = null;
	    try
	    {
		    if ( iRemoteELSD != null )
		    {
			    statusObject = iRemoteELSD.ELSDStatusXml;
		    }
	    }
	    catch ( Exception ex )
	    {
		    TraceLog.WriteException( ex );
	    }
    }

    /// <summary>
    /// Runs once per poll with the XML fetched by GetStatusThread. Toolbar and offline state are
    /// refreshed from live remote calls before the XML is read, so they update even when the status
    /// is null. Any exception, including a missing XML element, is logged and stops the rest of
    /// that update.
    /// </summary>
    private void DisplayStatusData(object oStatusXml)
    {
      try
      {
        // The form's Offline flag follows the remote's online state. Exclusive is only re-read
        // while online, so it keeps its last value while offline.
        bool remoteIsNowOffline = !iRemoteELSD.IsOnLine;
        Offline = remoteIsNowOffline;
        if (!remoteIsNowOffline)
          Exclusive = iRemoteELSD.IsExclusive;

        toolbar.SetOffline("ELSD", remoteIsNowOffline);

        // The Lit (auto-zero) button is enabled only when the instrument is online and this form
        // is not marked Exclusive.
        bool enableLampButton = ((!remoteIsNowOffline) && (!Exclusive));
        toolbar.EnableButton(ConsoleToolBar.ToolButton.Lit, enableLampButton);
        // Image index 1 or 0 shows whether plot updates are on, matching the toggle in
        // realtimeUpdate_Click.
        toolbar.SetButtonImage(ConsoleToolBar.ToolButton.Plot, ELSDPlot.EnableUpdates ? 1 : 0);
        toolbar.EnableButton(ConsoleToolBar.ToolButton.Plot, !this.Offline);

        try
        {
          // StopFlow is enabled only while the system reports the pump flowing. If that parameter
          // cannot be read, the exception is swallowed and the button keeps its current state.
          bool flow = SystemParameters.ToBool("IsPumpFlowing");
          this.toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, (flow));
        }
        catch
        { }

        if (oStatusXml != null)
        {
          string statusXml = (string)oStatusXml;
          XmlDocument Doc = new XmlDocument();
          Doc.LoadXml(statusXml);
          XmlNode root = Doc.DocumentElement;

          SetELSDLeds(this, Doc, this.powerLed, this.lampLed);
          ELSDGlobals.SetLampControl(this.toolbar, remoteIsNowOffline, root);

          // Lamp hours and their threshold are parsed with the invariant culture, so "1234.5"
          // reads the same under any regional setting.
          elsdLampCounterControl.CounterValue = Convert.ToDouble(root["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
          elsdLampCounterControl.Threshold = Convert.ToDouble(root["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);

          signal.Text = root["CurrentSignal"].InnerText;
          // Gas pressure is converted into the display unit and formatted to six decimals in the
          // current culture. For example, "2.5" with a factor of 2 is shown as 5.000000.
          double p = double.Parse(root["GasPressure"].InnerText, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
          gasPressure.Text = String.Format("{0:0.000000}", p);
          string s = root["GasPressureSetPoint"].InnerText;
          // The set point is compared as text before conversion. Only the exact string "-1.000" is
          // shown as the localized "off" text; any other value is scaled like the reading.
          if ( s == "-1.000" )
            s = Resources.GetString( "ELSD_Off" );
          else
          {
            p = double.Parse( root["GasPressureSetPoint"].InnerText, NumberFormatInfo.InvariantInfo ) * Globals.PressureConversionFactor;
            s = String.Format( "{0:0.000000}", p );
          }
          gasPressureSetPoint.Text = s;
          gasPressureUnits.Text = Globals.PressureUnits;
          s = root["Gain"].InnerText;
          // A gain reported exactly as "0.000" is shown as "off". Other gains are shown as
          // received.
          if ( s == "0.000" )
            s = Resources.GetString( "ELSD_Off" );
          gain.Text = s;
          driftTemp.Text = root["DriftTubeActualTemperature"].InnerText;
          s = root["DriftTubeSetPointTemperature"].InnerText;
          if ( s == "-1.0" )
            s = Resources.GetString( "ELSD_Off" );
          driftTempSetPoint.Text = s;
          nebulizerTemp.Text = root["NebulizerActualTemperature"].InnerText;
          s = root["NebulizerSetPointTemperature"].InnerText;
          // For the nebulizer set point, "-1.0" means off and "-2.0" means cooling. In both cases
          // the set-point label is hidden, because the field then holds a word rather than a
          // temperature.
          if ( s == "-1.0" )
          {
            s = Resources.GetString( "ELSD_Off" );
            nebulizerSetPointLabel.Visible = false;
          }
          else if ( s == "-2.0" )
          {
            s = Resources.GetString( "ELSD_Cooling" );
            nebulizerSetPointLabel.Visible = false;
          }
          else
          {
            nebulizerSetPointLabel.Visible = true;
          }
          nebulizerTempSetPoint.Text = s;
          columnTemp.Text = root["ColumnHeaterActualTemperature"].InnerText;
          s = root["ColumnHeaterSetPointTemperature"].InnerText;
          if ( s == "-1.0" )
            s = Resources.GetString( "ELSD_Off" );
          columnTempSetPoint.Text = s;
          // Feeds the live sample energy to the PMT calibration setup dialog, but only while
          // OnCalibratePmt has it open.
          if ( calibratePmtSetupDialog != null )
            calibratePmtSetupDialog.SampleEnergy = root["SampleEnergy"].InnerText;

          // State and alarm text are cleared first, so a state branch that sets nothing never
          // leaves stale text behind.
          stateText.TruncatedText = "";
          alarmText.TruncatedText = "";
          string state = root["State"].InnerText;
          string functionName = root["Function"].InnerText;
          string functionTextID = root["FunctionTextID"].InnerText;
          // States are matched against localized resource strings, so the remote must report State
          // in the same language as this console's resources.
          if (state == Resources.GetString("State_Error"))
          {
            // Error Alarms have precedence
            XmlNode n = root["LedAlarm"];
            // An error shows the LedAlarm text, or a generic ELSD error message when that text is
            // empty.
            if (n["Text"].InnerText != "")
              alarmText.TruncatedText = n["Text"].InnerText;
            else
              alarmText.TruncatedText = Resources.GetString("Error_ELSDError");
          }
          else if (state == Resources.GetString("State_Running"))
          {
            // A running detector in the filter-delay function shows the state, the delay and the
            // minutes label. For example, a delay of "3" appears as the state, the delay phrase,
            // then " (3" followed by the minutes text and ")". Other non-acquisition functions
            // show their function text ID instead.
            if (functionTextID == DallenorResources.GetICSEnumeration("DallenorELSD", "tFunctionTextID", "FidState_RunningDelayMBFFunctionTextID_5"))
            {
              string delay = root["SignalFilterDelay"].InnerText;
              stateText.TruncatedText = state + Resources.GetString("Function_MbfDelay") + " (" + delay + Resources.GetString("Minutes") + ")";
            }
            else if (functionName != Resources.GetString("Function_LCDataAcquisition"))
            {
              stateText.TruncatedText = functionTextID;
            }
            else
            {
              stateText.TruncatedText = state;
            }
            alarmText.TruncatedText = "";
          }
          else if (state == Resources.GetString("State_Initializing"))
          {
            stateText.TruncatedText = state;
            alarmText.TruncatedText = "";
          }
          else if (state == Resources.GetString("State_GettingReady"))
          {
            stateText.TruncatedText = state;
            alarmText.TruncatedText = "";
          }
          else if (state == Resources.GetString("State_Ready"))
          {
            stateText.TruncatedText = state;
            alarmText.TruncatedText = "";
          }
          else if (state == Resources.GetString("State_Idle"))
          {
            // When idle, an alarm count above zero shows the LedAlarm text, and the state line
            // stays blank either way. AlarmCount is parsed with the current culture.
            int alarmCount = int.Parse(root["AlarmCount"].InnerText);
            if (alarmCount > 0)
            {
              stateText.TruncatedText = "";
              XmlNode n = root["LedAlarm"];
              alarmText.TruncatedText = n["Text"].InnerText;
            }
            else
            {
              stateText.TruncatedText = "";
              alarmText.TruncatedText = "";
            }
          }
          else
          {
            // Any state not listed above is shown as-is, with no alarm text.
            stateText.TruncatedText = state;
            alarmText.TruncatedText = "";
          }
        }
        else
        {
          // With no status XML, SetELSDLeds is given a null document and turns both LEDs off.
          SetELSDLeds(this, null, this.powerLed, this.lampLed);
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    #endregion

    #region Menuing

    private void OnHelpAbout( object sender, EventArgs e )
    {
      AboutForm dlg = new AboutForm();
      dlg.ShowDialog();
    }

		private void statusLed_Click(object sender, System.EventArgs e)
		{
		}

    #endregion

    #region ToolBarEvents

	  /// <summary>
	  /// Shared handler for the Lamp toolbar button and the Set Lamp menu item. Both are wired in
	  /// AddToolbar and AddMenu.
	  /// </summary>
	  public void OnSetLamp( object sender, EventArgs e )
    {
      ELSDGlobals.SetLamp( iRemoteELSD );
    }

	  /// <summary>
	  /// Handler for the Lit toolbar button, whose tooltip reads as auto-zero.
	  /// </summary>
	  public void OnAutoZero( object sender, EventArgs e )
    {
      ELSDGlobals.AutoZero( iRemoteELSD );
    }

		/// <summary>
		/// Menu Update handler: the item is enabled only when the remote reports it is not held
		/// exclusively.
		/// </summary>
		private void MenuItemNotExclusive( object sender, System.EventArgs e )
    {
      bool enable = !iRemoteELSD.IsExclusive;
      ( ( Crownwood.DotNetMagic.Menus.MenuCommand )sender ).Enabled = enable;
    }

		/// <summary>
		/// Menu Update handler: in simulation the item is always enabled. Otherwise it follows the
		/// remote's IsAvailable.
		/// </summary>
		private void MenuItemAvailable( object sender, System.EventArgs e )
    {
      if (Globals.Simulation)
      {
        ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = true;
        return;
      }

      bool available = iRemoteELSD.IsAvailable;
			( ( Crownwood.DotNetMagic.Menus.MenuCommand )sender ).Enabled = available;
		}

    /// <summary>
    /// Same pattern as MenuItemAvailable, but enablement follows IsOnLine.
    /// </summary>
    private void MenuItemOnLine( object sender, System.EventArgs e )
    {
      if (Globals.Simulation)
      {
        ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = true;
        return;
      }

      bool onLine = iRemoteELSD.IsOnLine;
      ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = onLine;
    }

    #endregion

    #region ToolBar and Menus

		/// <summary>
		/// The toolbar is given the form's size and then resized to the form's full height, using
		/// this form's size even when another form f is passed in. The button order in the array is
		/// the order shown.
		/// </summary>
		public ConsoleToolBar AddToolbar( Form f )
		{
			// create the console toolbar control
			ConsoleToolBar t = new ConsoleToolBar( this.Size,
				new ConsoleToolBar.ToolButton[] {
																					 ConsoleToolBar.ToolButton.StopFlow,
																					 ConsoleToolBar.ToolButton.Spacer,
																					 ConsoleToolBar.ToolButton.Lamp,
																					 ConsoleToolBar.ToolButton.Lit,
																					 ConsoleToolBar.ToolButton.Spacer,
																					 ConsoleToolBar.ToolButton.Home,
																					 ConsoleToolBar.ToolButton.Spacer,
																					 ConsoleToolBar.ToolButton.Plot,
																					 ConsoleToolBar.ToolButton.Normal,
																					 ConsoleToolBar.ToolButton.ZoomUp } );
			// Keeps the original width but stretches the toolbar to the form's height.
			t.Size = new Size( t.Width, this.Height );
			f.Controls.Add( t );

      //
      // ToolBar Strings
      //
      t.SetButtonTag( ConsoleToolBar.ToolButton.Lamp, "ELSD_SetLamp" );
      t.SetButtonTooltip( ConsoleToolBar.ToolButton.Lamp, Resources.GetString( "ELSDSystemLampButton" ) );
      // The Lit button's tag is "ELSD", the same key DisplayStatusData passes to SetOffline.
      t.SetButtonTag( ConsoleToolBar.ToolButton.Lit, "ELSD" );
      t.SetButtonTooltip( ConsoleToolBar.ToolButton.Lit, Resources.GetString( "ELSDControlPanel_AutoZero" ) );      
      
      //
			// Assign toolbar delegates
			//
      t.SetButtonDelegate( ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate( Globals.StopFlow_click ) );
      t.SetButtonDelegate( ConsoleToolBar.ToolButton.Home, new ConsoleToolBar.ToolButtonDelegate( Globals.ReturnHome_Click ) );
			t.SetButtonDelegate( ConsoleToolBar.ToolButton.Plot, new ConsoleToolBar.ToolButtonDelegate( this.realtimeUpdate_Click ) );
			t.SetButtonDelegate( ConsoleToolBar.ToolButton.Normal, new ConsoleToolBar.ToolButtonDelegate( this.fullView_Click ) );
			t.SetButtonDelegate( ConsoleToolBar.ToolButton.ZoomUp, new ConsoleToolBar.ToolButtonDelegate( this.zoomOut_Click ) );
      t.SetButtonDelegate( ConsoleToolBar.ToolButton.Lamp, new ConsoleToolBar.ToolButtonDelegate( this.OnSetLamp ) );
      t.SetButtonDelegate( ConsoleToolBar.ToolButton.Lit, new ConsoleToolBar.ToolButtonDelegate( this.OnAutoZero ) );

			return t;
		}

    /// <summary>
    /// Builds the Control, Configure, Maintain and Troubleshoot menus plus service and help items,
    /// and adds the menu to f. Update handlers re-check availability, online state, exclusivity or
    /// service mode each time a menu refreshes.
    /// </summary>
    public Crownwood.DotNetMagic.Menus.MenuControl AddMenu( Form f )
    {
      Crownwood.DotNetMagic.Menus.MenuControl m = Globals.CreateMenu();
      m.BackColor = f.BackColor;
      //
      // select 'Control' page


      Crownwood.DotNetMagic.Menus.MenuCommand cMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Control"));
      m.MenuCommands.Add(cMenu);
      //
      // add 'Control' menu commands
      //
      Crownwood.DotNetMagic.Menus.MenuCommand mi;
      mi = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_SetLamp"), new EventHandler(OnSetLamp));
      mi.Update += new EventHandler(MenuItemAvailable);
      cMenu.MenuCommands.Add(mi);
      cMenu.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand("-") );
      mi = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ResetELSD"), new EventHandler(this.OnMenuResetELSD));
      mi.Update += new EventHandler(MenuItemNotExclusive);
      cMenu.MenuCommands.Add(mi);

      //
      // select 'Configure' page
      //
      Crownwood.DotNetMagic.Menus.MenuCommand cfMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Configure"));
      m.MenuCommands.Add(cfMenu);
      // When called from this form's constructor, f is this form and InitializeComponent has
      // already set its Name, so the first branch is taken. That branch adds the plot-properties
      // item.
      if (f.Name == "ELSDDetectorTopForm")
      {
        Crownwood.DotNetMagic.Menus.MenuCommand miCfg = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo));
        miCfg.Update += new EventHandler(MenuItemOnLine);
        cfMenu.MenuCommands.Add(miCfg);

        cfMenu.MenuCommands.Add(new Crownwood.DotNetMagic.Menus.MenuCommand("-"));

        cfMenu.MenuCommands.Add(new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_PlotProperties"), new EventHandler(this.ELSDPlot.MenuClickPlotProperties)));
      }
      else
      {
        Crownwood.DotNetMagic.Menus.MenuCommand miCfg = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo));
        miCfg.Update += new EventHandler(MenuItemOnLine);
        cfMenu.MenuCommands.Add(miCfg);
      }

      //
      // select 'Maintain' page
      //
      Crownwood.DotNetMagic.Menus.MenuCommand miMaintainLamp = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ChangeLamp"));
      Crownwood.DotNetMagic.Menus.MenuCommand miCalibratePmt = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_CalibratePmt"));
      Crownwood.DotNetMagic.Menus.MenuCommand miSetPmtCalibration = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_SetPmtCalibration"));
      Crownwood.DotNetMagic.Menus.MenuCommand miNormalizeLamp = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_NormalizeLamp"));
      miMaintainLamp.Click += new EventHandler(OnMaintainLamp);
      miCalibratePmt.Click += new EventHandler(OnCalibratePmt);
      miSetPmtCalibration.Click += new EventHandler(OnSetPmtCalibration);
      miNormalizeLamp.Click += new EventHandler(OnNormalizeLamp);

      // Calibrate, set-calibration and normalize items each get two Update handlers. One shows
      // them only in service mode; the other enables them only when the detector is available.
      miMaintainLamp.Update += new EventHandler(MenuItemAvailable);
      miCalibratePmt.Update += new EventHandler(this.serviceModeOnly_Visable);
      miCalibratePmt.Update += new EventHandler(MenuItemAvailable);
      miSetPmtCalibration.Update += new EventHandler(this.serviceModeOnly_Visable);
      miSetPmtCalibration.Update += new EventHandler(MenuItemAvailable);
      miNormalizeLamp.Update += new EventHandler(this.serviceModeOnly_Visable);
      miNormalizeLamp.Update += new EventHandler(MenuItemAvailable);
      Crownwood.DotNetMagic.Menus.MenuCommand mMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Maintain"));
      m.MenuCommands.Add(mMenu);
      mMenu.MenuCommands.Add(miMaintainLamp);
      mMenu.MenuCommands.Add(miCalibratePmt);
      mMenu.MenuCommands.Add(miSetPmtCalibration);
      mMenu.MenuCommands.Add(miNormalizeLamp);
      mMenu.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand("-") );
      mMenu.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(this.OnAddLogEntry)));

      Crownwood.DotNetMagic.Menus.MenuCommand mRearPanel = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_RearPanel"));
      Crownwood.DotNetMagic.Menus.MenuCommand miEnergiesAndOffsets = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_AutoZeroOffsets"));
      Crownwood.DotNetMagic.Menus.MenuCommand miNoiseAndDrift = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_NoiseAndDrift"));
      Crownwood.DotNetMagic.Menus.MenuCommand miNvMemory = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ResetNvMemory"));
      miEnergiesAndOffsets.Click += new EventHandler(this.OnEnergiesAndOffsets);
      // The Rear Panel command has its own Click handler. It is added below as a leaf item in the
      // Troubleshoot menu.
      mRearPanel.Click += new EventHandler(this.OnRearPanel);
      miNoiseAndDrift.Click += new EventHandler(this.OnNoiseAndDrift);
      miEnergiesAndOffsets.Update += new EventHandler(MenuItemAvailable);
      mRearPanel.Update += new EventHandler(MenuItemAvailable);
      miNoiseAndDrift.Update += new EventHandler(MenuItemAvailable);
			miNvMemory.Click += new EventHandler(this.OnNvMemory);
			miNvMemory.Update += new EventHandler(this.serviceModeOnly_Visable);
			miNvMemory.Update += new EventHandler(MenuItemAvailable);

      //
      // select 'Diagnose' page
      //
		Crownwood.DotNetMagic.Menus.MenuCommand mDiagnose = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Troubleshoot"));
      m.MenuCommands.Add(mDiagnose);
      
      // Both branches add the same diagnostic items. Only the branch for this form also adds the
      // plot save and print commands.
      if (f.Name == "ELSDDetectorTopForm")
      {
        mDiagnose.MenuCommands.Add(mRearPanel);
        mDiagnose.MenuCommands.Add(miEnergiesAndOffsets);
        mDiagnose.MenuCommands.Add(miNoiseAndDrift);
				mDiagnose.MenuCommands.Add(miNvMemory);
        mDiagnose.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand("-") );
        mDiagnose.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_SavePlotFile"), new EventHandler(this.ELSDPlot.MenuClickSaveAs)) );
        mDiagnose.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_PrintPlot"), new EventHandler(this.print_Click) ));
        mDiagnose.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand("-") );
      }
      else
      {
        mDiagnose.MenuCommands.Add(mRearPanel);
        mDiagnose.MenuCommands.Add(miEnergiesAndOffsets);
        mDiagnose.MenuCommands.Add(miNoiseAndDrift);
				mDiagnose.MenuCommands.Add(miNvMemory);
        mDiagnose.MenuCommands.Add( new Crownwood.DotNetMagic.Menus.MenuCommand("-") );
      }

      //
      // add service and 'Help' menu commands
      //
      Globals.AddServiceMenuItems( mDiagnose );
      Globals.AddHelpMenu( m );

      f.Controls.Add(m);
      return m;
    }

	  protected void OnMenuResetELSD( object sender, EventArgs e )
	  {
	    iRemoteELSD.ResetELSD();
	  }

	  /// <summary>
	  /// The serial number is sent to the instrument only when the info dialog closes with OK.
	  /// </summary>
	  protected void OnMenuShowInfo( object sender, System.EventArgs e )
      {
        ELSDSystemInfo sysinfo = new ELSDSystemInfo(iRemoteELSD);
        if (sysinfo.ShowDialog() == DialogResult.OK)
        {
            iRemoteELSD.SetSerialNumber(sysinfo.NewSerialNumber);
        }
      }

	  protected void serviceModeOnly_Visable( object sender, System.EventArgs e )
	  {
	    ( ( Crownwood.DotNetMagic.Menus.MenuCommand )sender ).Visible = Globals.isServiceMode;
	  }

	  /// <summary>
	  /// The change-lamp dialog is run through RequestExWrap together with the remote object, as
	  /// are the other diagnostic dialogs below.
	  /// </summary>
	  protected void OnMaintainLamp( object sender, System.EventArgs e )
	  {
	    RequestExWrap exWrap = new RequestExWrap( new ELSDChangeLamp( iRemoteELSD ), iRemoteELSD );
	    exWrap.Execute();
	  }

	  /// <summary>
	  /// The setup dialog is created before exclusivity is requested, so DisplayStatusData can
	  /// start feeding it sample energy. A result of 1 from RequestExclusive means access was
	  /// granted. Without it, the dialog is never shown.
	  /// </summary>
	  protected void OnCalibratePmt( object sender, System.EventArgs e )
	  {
	    if ( calibratePmtSetupDialog == null )
	    {
	      calibratePmtSetupDialog = new ELSDCalibratePmtSetupForm( iRemoteELSD );
	    }
	    sbyte exclusive = 0;
	    iRemoteELSD.RequestExclusive( out exclusive );
	    if ( exclusive == 1 )
	    {
	      // The current gain is saved and the gain is set to 1000 for the whole calibration. The
	      // finally block puts the saved gain back.
	      float oldGain = iRemoteELSD.Gain;
	      iRemoteELSD.Gain = 1000.0F;
	      try
	      {
	        if ( calibratePmtSetupDialog.ShowDialog() == DialogResult.OK )
	        {
	          iRemoteELSD.CalibratePmt();
	          ELSDCalibratePmtForm diagCal = new ELSDCalibratePmtForm( iRemoteELSD );
	          diagCal.ShowDialog();
	        }
	      }
	      finally
	      {
	        // Restore the gain before ReleaseExclusive so no other client sees the calibration gain
	        // left in place, also when the calibration or its dialog throws.
	        iRemoteELSD.Gain = oldGain;
	        iRemoteELSD.ReleaseExclusive();
	      }
	    }
	    // Disposing and clearing the field happens whether or not exclusivity was granted, which
	    // stops DisplayStatusData from writing to the dialog.
	    calibratePmtSetupDialog.Dispose();
	    calibratePmtSetupDialog = null;
	  }

	  /// <summary>
	  /// The current coefficients are read and loaded into the dialog before exclusivity is
	  /// requested. They are written back only on OK while exclusive access is held.
	  /// </summary>
	  protected void OnSetPmtCalibration( object sender, System.EventArgs e )
	  {
	    ELSDPmtCalibrationCoefficientsForm dlg = new ELSDPmtCalibrationCoefficientsForm();
	    float a0 = 0F;
	    float a1 = 0F;
	    float a2 = 0F;
	    float a3 = 0F;
	    float a4 = 0F;
	    float normalization = 0F;
	    float factor = 0F;

	    iRemoteELSD.GetPmtCalibration( out a0, out a1, out a2, out a3, out a4, out normalization, out factor );
	    dlg.A0 = a0;
	    dlg.A1 = a1;
	    dlg.A2 = a2;
	    dlg.A3 = a3;
	    dlg.A4 = a4;
	    dlg.Normalization = normalization;
	    dlg.Factor = factor;

	    sbyte exclusive = 0;
	    iRemoteELSD.RequestExclusive( out exclusive );
	    if ( exclusive == 1 )
	    {
	      try
	      {
	        if ( dlg.ShowDialog() == DialogResult.OK )
	        {
	          iRemoteELSD.SetPmtCalibration( dlg.A0, dlg.A1, dlg.A2, dlg.A3, dlg.A4, dlg.Normalization, dlg.Factor );
	        }
	      }
	      finally
	      {
	        iRemoteELSD.ReleaseExclusive();
	      }
	    }
	  }

	  /// <summary>
	  /// The setup dialog is built from the detector type. Normalization starts, and its progress
	  /// dialog appears, only after OK while exclusive access is held. Access is released in the
	  /// finally block.
	  /// </summary>
	  protected void OnNormalizeLamp( object sender, System.EventArgs e )
	  {
	    ELSDNormalizeLampSetupForm dlg = new ELSDNormalizeLampSetupForm( iRemoteELSD.ElsdType );
	    sbyte exclusive = 0;
	    iRemoteELSD.RequestExclusive( out exclusive );
	    if ( exclusive == 1 )
	    {
	      try
	      {
	        if ( dlg.ShowDialog() == DialogResult.OK )
	        {
	          iRemoteELSD.NormalizeLamp();
	          ELSDNormalizeLampForm diagNorm = new ELSDNormalizeLampForm( iRemoteELSD );
	          diagNorm.ShowDialog();
	        }
	      }
	      finally
	      {
	        iRemoteELSD.ReleaseExclusive();
	      }
	    }
	  }

	  protected void OnNvMemory( object sender, System.EventArgs e )
	  {
		  // A Yes/No warning comes first. The NV memory reset with the chosen selection runs only
		  // after Yes and then OK, and a message then tells the user to cycle power.
		  if ( DallenorMessageBox.Show( 2, Resources.GetString( "ResetNVRam_Warning" ), Resources.GetString( "ResetNVRam_Caption" ), MessageBoxButtons.YesNo, DallenorMessageBox.MessageType.Warning, null, @"Planning_System_Maintenance/generating_a_service_profile_report.htm" ) == DialogResult.Yes )
		  {
			  ELSDNvMemoryForm dlg = new ELSDNvMemoryForm();
			  if ( dlg.ShowDialog() == DialogResult.OK )
			  {
				  iRemoteELSD.ResetNvMemory( dlg.Selection );
				  DallenorMessageBox.Show( Resources.GetString( "ResetNVRam_CyclePower" ), Resources.GetString( "ResetNVRam_Caption" ), MessageBoxButtons.OK, DallenorMessageBox.MessageType.Information );
			  }
		  }
	  }

	  protected void OnAddLogEntry( object sender, System.EventArgs e )
      {
          AddLogEntry alEntryForm = new AddLogEntry();
          alEntryForm.SelectedInstrument = iRemoteELSD.Name;
          alEntryForm.ShowDialog();
      }

	  protected void OnEnergiesAndOffsets( object sender, System.EventArgs e )
	  {
	    RequestExWrap exWrap = new RequestExWrap( new ELSDAutoZeroOffsets( iRemoteELSD), iRemoteELSD);
	    exWrap.Execute();
	  }

	  protected void OnRearPanel( object sender, System.EventArgs e )
	  {
	    RequestExWrap exWrap = new RequestExWrap( new ELSDRearPanel( iRemoteELSD ), iRemoteELSD );
	    exWrap.Execute();
	  }

	  protected void OnNoiseAndDrift( object sender, System.EventArgs e )
	  {
	    RequestExWrap exWrap = new RequestExWrap( new ELSDAnalogNoiseAndDrift(iRemoteELSD), iRemoteELSD);
	    exWrap.Execute();
	  }

    /// <summary>
    /// Toggles plot updates. The Plot button image follows the new state on the next
    /// DisplayStatusData call.
    /// </summary>
    private void realtimeUpdate_Click(object sender, EventArgs e)
    {
      bool set = ELSDPlot.EnableUpdates;

      ELSDPlot.EnableUpdates = !set;
    }

    private void fullView_Click(object sender, EventArgs e)
    {
      ELSDPlot.ResetFullView();
    }

    private void zoomOut_Click(object sender, EventArgs e)
    {
      ELSDPlot.PopZoom();
    }

    /// <summary>
    /// In service mode, enablement is left to MenuItemAvailable. Otherwise the item is always
    /// disabled.
    /// </summary>
    private void troubleshootCalLeakDetector_Update( object sender, System.EventArgs e )
    {
      if ( Globals.isServiceMode )
        MenuItemAvailable( sender, e );
      else
        ( ( Crownwood.DotNetMagic.Menus.MenuCommand )sender ).Enabled = false;
    }

    private void print_Click( object sender, EventArgs e)
    {
      ELSDPlot.Print(Resources.GetString( "PrintPlot_Title" ));
    }

    /// <summary>
    /// Normal view and zoom out make sense only after at least one zoom, so both buttons are
    /// enabled only when ZoomDepth is greater than 0.
    /// </summary>
    private void ELSDPlot_ZoomChanged( object sender, EventArgs e )
    {
      toolbar.EnableButton( ConsoleToolBar.ToolButton.Normal, ELSDPlot.ZoomDepth > 0 );
      toolbar.EnableButton( ConsoleToolBar.ToolButton.ZoomUp, ELSDPlot.ZoomDepth > 0 );
    }

    #endregion

    #region LED Status

    /// <summary>
    /// Sets the power and lamp LEDs from a status document. A null document turns both off.
    /// Otherwise power follows the form's Offline flag. The lamp is on only when the Lamp element
    /// exactly matches the localized "on" string; any other value turns it off.
    /// </summary>
    internal static void SetELSDLeds( ConsoleForm f, XmlDocument elsdDoc, ConsoleStatusLED power, ConsoleStatusLED lamp )
    {
      if ( elsdDoc == null )
      {
        power.Mode = LED.Mode.Off;
        lamp.Mode = LED.Mode.Off;
        return;
      }

      XmlNode status = elsdDoc.DocumentElement;

      // Power LED
      power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.On;

      // Lamp Led
      string lampStatusText = status["Lamp"].InnerText;
      if ( lampStatusText == Resources.GetString("LampState_On") )
        lamp.Mode = LED.Mode.On;
      else
        lamp.Mode = LED.Mode.Off;
    }
    #endregion

    #region Panel Events

    /// <summary>
    /// The gain dialog opens with the current remote gain, which is written back only on OK. The
    /// dialog is disposed afterwards either way.
    /// </summary>
    private void gain_Click( object sender, EventArgs e )
    {
      ELSDGainForm dlg = new ELSDGainForm( iRemoteELSD );
      dlg.Gain = iRemoteELSD.Gain;
      if ( dlg.ShowDialog() == DialogResult.OK )
      {
        iRemoteELSD.Gain = dlg.Gain;
      }
      dlg.Dispose();
    }


    /// <summary>
    /// Same pattern for gas pressure. The value read and written is the remote's raw GasPressure,
    /// without the display conversion DisplayStatusData applies.
    /// </summary>
    private void gasPressureSetPoint_Click( object sender, EventArgs e )
    {
      ELSDGasFlowForm dlg = new ELSDGasFlowForm( iRemoteELSD );
      dlg.GasPressure = iRemoteELSD.GasPressure;
      if ( dlg.ShowDialog() == DialogResult.OK )
      {
        iRemoteELSD.GasPressure = dlg.GasPressure;
      }
      dlg.Dispose();
    }

    /// <summary>
    /// The cooler option is offered for every detector type except "W2420".
    /// </summary>
    private void nebulizerTempSetPoint_Click( object sender, EventArgs e )
    {
      ELSDNebulizerForm dlg = new ELSDNebulizerForm( iRemoteELSD );
      dlg.HasCooler = iRemoteELSD.ElsdType != "W2420";
      float setPoint = 0F;
      float limit = 0F;
      iRemoteELSD.GetNebulizerTemperature( out setPoint, out limit );
      // The dialog edits the set point; the limit is sent back unchanged.
      dlg.PowerLevel = setPoint;

      if ( dlg.ShowDialog() == DialogResult.OK )
      {
        iRemoteELSD.SetNebulizerTemperature( dlg.PowerLevel, limit );
      }
      dlg.Dispose();
    }

    /// <summary>
    /// The drift tube dialog is limited to 5–100 and opens with the remote's current set point and
    /// limit. Both are written back on OK.
    /// </summary>
    private void driftTempSetPoint_Click( object sender, EventArgs e )
    {
      ELSDTemperaturesForm dlg = new ELSDTemperaturesForm( iRemoteELSD );
      dlg.Minimum = 5.0F;
      dlg.Maximum = 100.0F;
      float setPoint = 0F;
      float limit = 0F;
      iRemoteELSD.GetDriftTubeTemperature( out setPoint, out limit );
      dlg.SetPoint = setPoint;
      dlg.Limit = limit;
      dlg.TemperatureChannel = Resources.GetString( "DriftTubeTemperatureChannel");
      if ( dlg.ShowDialog() == DialogResult.OK )
      {
        iRemoteELSD.SetDriftTubeTemperature( dlg.SetPoint, dlg.Limit );
      }
      dlg.Dispose();
    }

    /// <summary>
    /// Same flow for the column heater, with the upper bound raised to 150.
    /// </summary>
    private void columnTempSetPoint_Click( object sender, EventArgs e )
    {
      ELSDTemperaturesForm dlg = new ELSDTemperaturesForm( iRemoteELSD );
      dlg.Minimum = 5.0F;
      dlg.Maximum = 150.0F;
      float setPoint = 0F;
      float limit = 0F;
      iRemoteELSD.GetColumnHeaterTemperature( out setPoint, out limit );
      dlg.SetPoint = setPoint;
      dlg.Limit = limit;
      dlg.TemperatureChannel = Resources.GetString( "ColumnHeaterTemperatureChannel" );
      if ( dlg.ShowDialog() == DialogResult.OK )
      {
        iRemoteELSD.SetColumnHeaterTemperature( dlg.SetPoint, dlg.Limit );
      }
      dlg.Dispose();
    }

    #endregion

	}
}
