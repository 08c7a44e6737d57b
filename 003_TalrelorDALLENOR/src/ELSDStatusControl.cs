/*
 * Shows an ELSD detector's status in a WinForms panel and lets the user change its settings. A
 * RealtimeThread calls realtimeThread_RealTimeThreadEvent, which fetches the status XML string and
 * the online flag from iRemoteELSD. realtimeThread_DisplayStatusDataEvent then parses that string,
 * keeps its root in ELSDRoot and fills the labels. MaintenanceThresholdExceededText reads ELSDRoot
 * later, so it reflects whichever status was parsed last. The set-point and gain labels open modal
 * forms that load current values from iRemoteELSD and write them back only when the user presses
 * OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;


namespace Talrelor.DALLENOR
{
  public class ELSDStatusControl : Talrelor.DALLENOR.StatusControl, IStatusControl
  {
    /// <summary>
    /// Only the constructor taking iRemote and useLongName creates this; the other constructors
    /// leave it null.
    /// </summary>
    private RealtimeThread realtimeThread = null;
    /// <summary>
    /// Starts true, so the control reads as offline until the first fetch. The fetch callback
    /// writes it and the display callback reads it.
    /// </summary>
    private bool isOffline = true;

    //Label Controls
    private Talrelor.DALLENOR.ConsoleLabel title;
    private Talrelor.DALLENOR.ConsoleLabel gainLabel;
    private Talrelor.DALLENOR.ConsoleLabel signalUnits;
    private Talrelor.DALLENOR.ConsoleLabel gain;
    private Talrelor.DALLENOR.ConsoleLabel signal;
    private Talrelor.DALLENOR.ConsoleLabel driftTubeUnits;
    private Talrelor.DALLENOR.ConsoleLabel driftTubeLabel;
    private Talrelor.DALLENOR.ConsoleLabel driftTube;
    private Talrelor.DALLENOR.ConsoleLabel nebulizerUnits;
    private Talrelor.DALLENOR.ConsoleLabel nebulizerLabel;
    private Talrelor.DALLENOR.ConsoleLabel nebulizer;
    private Talrelor.DALLENOR.ConsoleLabel consoleLabel1;
    /// <summary>
    /// Root of the most recently parsed status XML; stays null until a display callback gets as far
    /// as loading a document.
    /// </summary>
    private System.Xml.XmlNode ELSDRoot;
    private Talrelor.DALLENOR.ConsoleLabel gasPressureUnits;
    private Talrelor.DALLENOR.ConsoleLabel gasPressureLabel;
    private Talrelor.DALLENOR.ConsoleLabel gasPressure;
    /// <summary>
    /// Remote instrument interface used both for polling and by the click handlers; only the
    /// constructor taking useLongName assigns it.
    /// </summary>
    private IRemoteELSD iRemoteELSD;
    private Talrelor.DALLENOR.ConsoleLabel gasPressureSetPoint;
    private Talrelor.DALLENOR.ConsoleLabel driftTubeSetPoint;
    private Talrelor.DALLENOR.ConsoleLabel nebulizerSetPoint;
    private Talrelor.DALLENOR.ConsoleLabel nebulizerSetPointUnits;
    private Talrelor.DALLENOR.ConsoleLabel columnHeaterSetPoint;
    private Talrelor.DALLENOR.ConsoleLabel columnHeaterUnits;
    private Talrelor.DALLENOR.ConsoleLabel columnHeaterLabel;
    private Talrelor.DALLENOR.ConsoleLabel columnHeater;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Designer constructor: builds the labels only, with no thread or remote interface, and logs
    /// instead of throwing if layout fails.
    /// </summary>
    public ELSDStatusControl()
    {
      try
      {
        InitializeComponent();
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    public ELSDStatusControl(IRemoteELSD iRemote)
    {
    }

    /// <summary>
    /// The thread is created before iRemote is first read, so the control still polls when the
    /// remote interface fails here.
    /// </summary>
    public ELSDStatusControl(IRemoteELSD iRemote, bool useLongName)
    {
      try
      {
        //Live remoting interface passed in used by Diagnostic program.
        iRemoteELSD = iRemote;

        //InitializeComponent() is the designer generated control initialization method
        InitializeComponent();

        //Create thread instance
        this.realtimeThread = new RealtimeThread(this);

        //Register the thread delegates
        this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
        this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);

        // if no column heater, remove column heater labels
        if(!iRemoteELSD.ColumnHeaterPresent)
        {
          // if column heater not present, hide labels.
          columnHeaterLabel.Visible = false;
          columnHeater.Visible = false;
          columnHeaterSetPoint.Visible = false;
          columnHeaterUnits.Visible = false;
        }

        //This displays the instrument name
        title.Text = Resources.GetString("ELSDName");

        //This forces the display to show the inventory serial # of the detector module. Currently, this method
        //is only used in the diag program and not by the softare service (CAS).
        if (useLongName)
        {
          // With useLongName, the part of the remote Name after '#' goes on a second line of
          // consoleLabel1, formatted through the ELSDSerialNumber resource; e.g. a name of
          // "X#4711" adds "4711".
          consoleLabel1.Text = consoleLabel1.Text +
            "\n" + String.Format(Resources.GetString("ELSDSerialNumber"), getSerialNumberFromID(this.iRemoteELSD.Name));
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// The empty catch lets disposal reach the base class even when realtimeThread is null or
    /// unhooking fails. Unsubscribing with a newly built delegate works because delegates compare
    /// equal by target and method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        // Stop the thread's updates
        this.realtimeThread.EnableUpdates = false;

        //Un-egister the delegates
        this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
        this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
      }
      catch (Exception)
      {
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

    /// <summary>
    /// Thread callback function goes here.
    /// </summary>
    private void realtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      // Cleared first, so the thread receives null whenever the remote interface is missing or one
      // of its properties throws.
      statusObject = null;

      try
      {
        if (this.iRemoteELSD == null)
        {
          this.isOffline = true;
        }
        else
        {
          //Ok for STATUS Diagnostics to use remoting interface directly
          this.isOffline = !this.iRemoteELSD.IsOnLine;

          //Bundle up exclusive user status with status data
          statusObject = this.iRemoteELSD.ELSDStatusXml;
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Works on whatever the fetch callback returned and the isOffline it left behind. A null
    /// status, a missing element or an unparsable number drops into the catch, where the exception
    /// is logged and any labels not yet reached keep their previous text.
    /// </summary>
    private void realtimeThread_DisplayStatusDataEvent(object statusObject)
    {
      try
      {
        string xml = (string)statusObject;
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.LoadXml(xml);
        ELSDRoot = xmlDoc.DocumentElement;

        // Only the exact lowercase text "true" counts as exclusive.
        bool isExclusive = (ELSDRoot["IsExclusive"].InnerText == "true");

        // Exclusive is updated only while online, so going offline keeps the last exclusive state
        // shown.
        base.Offline = this.isOffline;
        if (!this.isOffline)
        {
          base.Exclusive = isExclusive;
        }

        // Received Signal is in Signal volts
        this.signal.Text = ELSDRoot["CurrentSignal"].InnerText;

        this.gain.Text = ELSDRoot["Gain"].InnerText;

        // Gas Pressure is in psi
        double pressure = (System.Double.Parse(ELSDRoot["GasPressure"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor);

        // The reading is parsed with invariant culture, multiplied by
        // Globals.PressureConversionFactor and shown with six decimals; e.g. 2.5 with a factor of
        // 2 shows 5.000000.
        this.gasPressure.Text = string.Format("{0:0.000000}", pressure);
        string setPointText = ELSDRoot["GasPressureSetPoint"].InnerText;
        // Only the exact text -1.000 means off; any other text, including -1 or -1.0, is parsed
        // and converted like a normal reading.
        if (setPointText == "-1.000")
        {
          setPointText = Resources.GetString("ELSD_Off");
        }
        else
        {
          // Gas Flow Set point is in psi
          pressure = (System.Double.Parse(ELSDRoot["GasPressureSetPoint"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor);
          setPointText = string.Format("{0:0.000000}", pressure);
        }
        this.gasPressureSetPoint.Text = setPointText;

        // add units
        this.gasPressureUnits.Text = Globals.PressureUnits;

        // Drift Tube Temperature is in C
        this.driftTube.Text = ELSDRoot["DriftTubeActualTemperature"].InnerText;
        setPointText = ELSDRoot["DriftTubeSetPointTemperature"].InnerText;
        // Temperature set points are shown exactly as received; only the exact text -1.0 is
        // replaced by the off string.
        if (setPointText == "-1.0")
        {
          setPointText = Resources.GetString("ELSD_Off");
        }
        this.driftTubeSetPoint.Text = setPointText;

        // Nebulizer Temperature is in C
        this.nebulizer.Text = ELSDRoot["NebulizerActualTemperature"].InnerText;
        setPointText = ELSDRoot["NebulizerSetPointTemperature"].InnerText;
        // The nebulizer has two sentinels, -1.0 for off and -2.0 for cooling, and both hide the
        // units label. Any other value makes the units label visible again once a numeric set
        // point returns.
        if (setPointText == "-1.0")
        {
          setPointText = Resources.GetString("ELSD_Off");
          this.nebulizerSetPointUnits.Visible = false;
        }
        else if (setPointText == "-2.0")
        {
           setPointText = Resources.GetString("ELSD_Cooling");
          this.nebulizerSetPointUnits.Visible = false;
        }
        else
        {
          this.nebulizerSetPointUnits.Visible = true;
        }
        this.nebulizerSetPoint.Text = setPointText;

        // Column Heater Temperature is in C
        this.columnHeater.Text = ELSDRoot["ColumnHeaterActualTemperature"].InnerText;
        // Still updated even when the constructor hid the column heater labels.
        setPointText = ELSDRoot["ColumnHeaterSetPointTemperature"].InnerText;
        if (setPointText == "-1.0")
        {
          setPointText = Resources.GetString("ELSD_Off");
        }
        this.columnHeaterSetPoint.Text = setPointText;
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDStatusControl));
      this.title = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressureUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressureLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.gainLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.signalUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressure = new Talrelor.DALLENOR.ConsoleLabel();
      this.gain = new Talrelor.DALLENOR.ConsoleLabel();
      this.signal = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTubeUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTubeLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTube = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizer = new Talrelor.DALLENOR.ConsoleLabel();
      this.consoleLabel1 = new Talrelor.DALLENOR.ConsoleLabel();
      this.gasPressureSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.driftTubeSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.nebulizerSetPointUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnHeaterSetPoint = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnHeaterUnits = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnHeaterLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.columnHeater = new Talrelor.DALLENOR.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.title)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.signalUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.signal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTube)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeater)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // title
      // 
      this.title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.title.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.title.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.title.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.title.DecimalPlaces = -1;
      this.title.Exclusive = false;
      resources.ApplyResources(this.title, "title");
      this.title.ForeColor = System.Drawing.Color.SlateGray;
      this.title.Name = "title";
      this.title.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.title.Offline = false;
      this.title.WordWrap = false;
      // 
      // gasPressureUnits
      // 
      this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.gasPressureUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.gasPressureUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gasPressureUnits.DecimalPlaces = -1;
      this.gasPressureUnits.Exclusive = false;
      resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
      this.gasPressureUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.gasPressureUnits.Name = "gasPressureUnits";
      this.gasPressureUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.gasPressureUnits.Offline = false;
      this.gasPressureUnits.WordWrap = false;
      // 
      // gasPressureLabel
      // 
      this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.gasPressureLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.gasPressureLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gasPressureLabel.DecimalPlaces = -1;
      this.gasPressureLabel.Exclusive = false;
      resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
      this.gasPressureLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.gasPressureLabel.Name = "gasPressureLabel";
      this.gasPressureLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.gasPressureLabel.Offline = false;
      this.gasPressureLabel.WordWrap = false;
      // 
      // gainLabel
      // 
      this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.gainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.gainLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gainLabel.DecimalPlaces = -1;
      this.gainLabel.Exclusive = false;
      resources.ApplyResources(this.gainLabel, "gainLabel");
      this.gainLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.gainLabel.Name = "gainLabel";
      this.gainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.gainLabel.Offline = false;
      this.gainLabel.WordWrap = false;
      // 
      // signalUnits
      // 
      this.signalUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.signalUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.signalUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.signalUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.signalUnits.DecimalPlaces = -1;
      this.signalUnits.Exclusive = false;
      resources.ApplyResources(this.signalUnits, "signalUnits");
      this.signalUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.signalUnits.Name = "signalUnits";
      this.signalUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.signalUnits.Offline = false;
      this.signalUnits.WordWrap = false;
      // 
      // gasPressure
      // 
      this.gasPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressure.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.gasPressure.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusData;
      this.gasPressure.Cursor = System.Windows.Forms.Cursors.Hand;
      this.gasPressure.DecimalPlaces = 0;
      this.gasPressure.Exclusive = false;
      resources.ApplyResources(this.gasPressure, "gasPressure");
      this.gasPressure.ForeColor = System.Drawing.Color.Navy;
      this.gasPressure.Name = "gasPressure";
      this.gasPressure.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.gasPressure.Offline = false;
      this.gasPressure.WordWrap = false;
      // 
      // gain
      // 
      this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gain.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.gain.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusDataTrendingAcquiring;
      this.gain.Cursor = System.Windows.Forms.Cursors.Hand;
      this.gain.DecimalPlaces = 0;
      this.gain.Exclusive = false;
      resources.ApplyResources(this.gain, "gain");
      this.gain.ForeColor = System.Drawing.Color.Blue;
      this.gain.Name = "gain";
      this.gain.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.gain.Offline = false;
      this.gain.WordWrap = false;
      this.gain.Click += new System.EventHandler(this.gain_Click);
      // 
      // signal
      // 
      this.signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.signal.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.signal.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusData;
      this.signal.DecimalPlaces = 1;
      this.signal.Exclusive = false;
      resources.ApplyResources(this.signal, "signal");
      this.signal.ForeColor = System.Drawing.Color.Navy;
      this.signal.Name = "signal";
      this.signal.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.signal.Offline = false;
      this.signal.WordWrap = false;
      // 
      // driftTubeUnits
      // 
      this.driftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.driftTubeUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.driftTubeUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.driftTubeUnits.DecimalPlaces = -1;
      this.driftTubeUnits.Exclusive = false;
      resources.ApplyResources(this.driftTubeUnits, "driftTubeUnits");
      this.driftTubeUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.driftTubeUnits.Name = "driftTubeUnits";
      this.driftTubeUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.driftTubeUnits.Offline = false;
      this.driftTubeUnits.WordWrap = false;
      // 
      // driftTubeLabel
      // 
      this.driftTubeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.driftTubeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.driftTubeLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.driftTubeLabel.DecimalPlaces = -1;
      this.driftTubeLabel.Exclusive = false;
      resources.ApplyResources(this.driftTubeLabel, "driftTubeLabel");
      this.driftTubeLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.driftTubeLabel.Name = "driftTubeLabel";
      this.driftTubeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.driftTubeLabel.Offline = false;
      this.driftTubeLabel.WordWrap = false;
      // 
      // driftTube
      // 
      this.driftTube.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTube.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.driftTube.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusData;
      this.driftTube.Cursor = System.Windows.Forms.Cursors.Hand;
      this.driftTube.DecimalPlaces = 1;
      this.driftTube.Exclusive = false;
      resources.ApplyResources(this.driftTube, "driftTube");
      this.driftTube.ForeColor = System.Drawing.Color.Navy;
      this.driftTube.Name = "driftTube";
      this.driftTube.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.driftTube.Offline = false;
      this.driftTube.WordWrap = false;
      // 
      // nebulizerUnits
      // 
      this.nebulizerUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.nebulizerUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.nebulizerUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerUnits.DecimalPlaces = -1;
      this.nebulizerUnits.Exclusive = false;
      resources.ApplyResources(this.nebulizerUnits, "nebulizerUnits");
      this.nebulizerUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.nebulizerUnits.Name = "nebulizerUnits";
      this.nebulizerUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.nebulizerUnits.Offline = false;
      this.nebulizerUnits.WordWrap = false;
      // 
      // nebulizerLabel
      // 
      this.nebulizerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.nebulizerLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.nebulizerLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerLabel.DecimalPlaces = -1;
      this.nebulizerLabel.Exclusive = false;
      resources.ApplyResources(this.nebulizerLabel, "nebulizerLabel");
      this.nebulizerLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.nebulizerLabel.Name = "nebulizerLabel";
      this.nebulizerLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.nebulizerLabel.Offline = false;
      this.nebulizerLabel.WordWrap = false;
      // 
      // nebulizer
      // 
      this.nebulizer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizer.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.nebulizer.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusData;
      this.nebulizer.Cursor = System.Windows.Forms.Cursors.Hand;
      this.nebulizer.DecimalPlaces = 1;
      this.nebulizer.Exclusive = false;
      resources.ApplyResources(this.nebulizer, "nebulizer");
      this.nebulizer.ForeColor = System.Drawing.Color.Navy;
      this.nebulizer.Name = "nebulizer";
      this.nebulizer.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.nebulizer.Offline = false;
      this.nebulizer.WordWrap = false;
      // 
      // consoleLabel1
      // 
      this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleLabel1.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.consoleLabel1.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.consoleLabel1.DecimalPlaces = -1;
      this.consoleLabel1.Exclusive = false;
      resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
      this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
      this.consoleLabel1.Name = "consoleLabel1";
      this.consoleLabel1.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.consoleLabel1.Offline = false;
      this.consoleLabel1.WordWrap = false;
      // 
      // gasPressureSetPoint
      // 
      this.gasPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.gasPressureSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusDataTrendingAcquiring;
      this.gasPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.gasPressureSetPoint.DecimalPlaces = 0;
      this.gasPressureSetPoint.Exclusive = false;
      resources.ApplyResources(this.gasPressureSetPoint, "gasPressureSetPoint");
      this.gasPressureSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.gasPressureSetPoint.Name = "gasPressureSetPoint";
      this.gasPressureSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.gasPressureSetPoint.Offline = false;
      this.gasPressureSetPoint.WordWrap = false;
      this.gasPressureSetPoint.Click += new System.EventHandler(this.gasPressureSetPoint_Click);
      // 
      // driftTubeSetPoint
      // 
      this.driftTubeSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.driftTubeSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusDataTrendingAcquiring;
      this.driftTubeSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.driftTubeSetPoint.DecimalPlaces = 1;
      this.driftTubeSetPoint.Exclusive = false;
      resources.ApplyResources(this.driftTubeSetPoint, "driftTubeSetPoint");
      this.driftTubeSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.driftTubeSetPoint.Name = "driftTubeSetPoint";
      this.driftTubeSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.driftTubeSetPoint.Offline = false;
      this.driftTubeSetPoint.WordWrap = false;
      this.driftTubeSetPoint.Click += new System.EventHandler(this.driftTubeSetPoint_Click);
      // 
      // nebulizerSetPoint
      // 
      this.nebulizerSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.nebulizerSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusDataTrendingAcquiring;
      this.nebulizerSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.nebulizerSetPoint.DecimalPlaces = 1;
      this.nebulizerSetPoint.Exclusive = false;
      resources.ApplyResources(this.nebulizerSetPoint, "nebulizerSetPoint");
      this.nebulizerSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.nebulizerSetPoint.Name = "nebulizerSetPoint";
      this.nebulizerSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.nebulizerSetPoint.Offline = false;
      this.nebulizerSetPoint.WordWrap = false;
      this.nebulizerSetPoint.Click += new System.EventHandler(this.nebulizerSetPoint_Click);
      // 
      // nebulizerSetPointUnits
      // 
      this.nebulizerSetPointUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerSetPointUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.nebulizerSetPointUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.nebulizerSetPointUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerSetPointUnits.DecimalPlaces = -1;
      this.nebulizerSetPointUnits.Exclusive = false;
      resources.ApplyResources(this.nebulizerSetPointUnits, "nebulizerSetPointUnits");
      this.nebulizerSetPointUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.nebulizerSetPointUnits.Name = "nebulizerSetPointUnits";
      this.nebulizerSetPointUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.nebulizerSetPointUnits.Offline = false;
      this.nebulizerSetPointUnits.WordWrap = false;
      // 
      // columnHeaterSetPoint
      // 
      this.columnHeaterSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeaterSetPoint.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.columnHeaterSetPoint.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusDataTrendingAcquiring;
      this.columnHeaterSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.columnHeaterSetPoint.DecimalPlaces = 1;
      this.columnHeaterSetPoint.Exclusive = false;
      resources.ApplyResources(this.columnHeaterSetPoint, "columnHeaterSetPoint");
      this.columnHeaterSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.columnHeaterSetPoint.Name = "columnHeaterSetPoint";
      this.columnHeaterSetPoint.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.columnHeaterSetPoint.Offline = false;
      this.columnHeaterSetPoint.WordWrap = false;
      this.columnHeaterSetPoint.Click += new System.EventHandler(this.columnHeaterSetPoint_Click);
      // 
      // columnHeaterUnits
      // 
      this.columnHeaterUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeaterUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.columnHeaterUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.columnHeaterUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.columnHeaterUnits.DecimalPlaces = -1;
      this.columnHeaterUnits.Exclusive = false;
      resources.ApplyResources(this.columnHeaterUnits, "columnHeaterUnits");
      this.columnHeaterUnits.ForeColor = System.Drawing.Color.SlateGray;
      this.columnHeaterUnits.Name = "columnHeaterUnits";
      this.columnHeaterUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.columnHeaterUnits.Offline = false;
      this.columnHeaterUnits.WordWrap = false;
      // 
      // columnHeaterLabel
      // 
      this.columnHeaterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeaterLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.columnHeaterLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FormTitle;
      this.columnHeaterLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.columnHeaterLabel.DecimalPlaces = -1;
      this.columnHeaterLabel.Exclusive = false;
      resources.ApplyResources(this.columnHeaterLabel, "columnHeaterLabel");
      this.columnHeaterLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.columnHeaterLabel.Name = "columnHeaterLabel";
      this.columnHeaterLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.columnHeaterLabel.Offline = false;
      this.columnHeaterLabel.WordWrap = false;
      // 
      // columnHeater
      // 
      this.columnHeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeater.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
      this.columnHeater.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.StatusData;
      this.columnHeater.Cursor = System.Windows.Forms.Cursors.Hand;
      this.columnHeater.DecimalPlaces = 1;
      this.columnHeater.Exclusive = false;
      resources.ApplyResources(this.columnHeater, "columnHeater");
      this.columnHeater.ForeColor = System.Drawing.Color.Navy;
      this.columnHeater.Name = "columnHeater";
      this.columnHeater.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
      this.columnHeater.Offline = false;
      this.columnHeater.WordWrap = false;
      // 
      // ELSDStatusControl
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.Controls.Add(this.columnHeaterSetPoint);
      this.Controls.Add(this.columnHeaterUnits);
      this.Controls.Add(this.columnHeaterLabel);
      this.Controls.Add(this.columnHeater);
      this.Controls.Add(this.nebulizerSetPointUnits);
      this.Controls.Add(this.nebulizerSetPoint);
      this.Controls.Add(this.driftTubeSetPoint);
      this.Controls.Add(this.gasPressureSetPoint);
      this.Controls.Add(this.consoleLabel1);
      this.Controls.Add(this.driftTubeUnits);
      this.Controls.Add(this.driftTubeLabel);
      this.Controls.Add(this.driftTube);
      this.Controls.Add(this.nebulizerUnits);
      this.Controls.Add(this.nebulizerLabel);
      this.Controls.Add(this.nebulizer);
      this.Controls.Add(this.gasPressureUnits);
      this.Controls.Add(this.gasPressureLabel);
      this.Controls.Add(this.gainLabel);
      this.Controls.Add(this.signalUnits);
      this.Controls.Add(this.gasPressure);
      this.Controls.Add(this.gain);
      this.Controls.Add(this.signal);
      this.Controls.Add(this.title);
      this.Name = "ELSDStatusControl";
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)(this.title)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.signalUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.signal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTube)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeater)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region IStatusControl interface implementation

    /// <summary>
    /// Passes the request to the polling thread's one-shot update, so it relies on the thread
    /// created by the constructor taking useLongName.
    /// </summary>
    public void UpdateControl()
    {
      this.realtimeThread.OneShotUpdate();
    }

    /// <summary>
    /// Need to pull out the LampHours for threshold checking
    /// </summary>
    public string MaintenanceThresholdExceededText
    {
      get
      {
        // Returns an empty string until a status document has been parsed.
        string warningMsg = String.Empty;
        if (ELSDRoot != null)
        {
          double lampHrs = System.Convert.ToDouble(this.ELSDRoot["LampHours"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
          double lampHrThreshold = System.Convert.ToDouble(this.ELSDRoot["LampHoursThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

          // Warns only when a positive threshold is strictly exceeded; e.g. 1200 hours against
          // 1000 warns, 1000 against 1000 does not, and a threshold of 0 never does.
          if (lampHrs > lampHrThreshold &&
            lampHrThreshold > 0)             // No threshold if zero
          {
            warningMsg += Resources.GetString("ELSDLampHoursWarning");
          }
        }
        return warningMsg;
      }
    }

    public int SystemRank
    {
      get
      {
        return 22;
      }
    }

    public void ShowInstDialog(string name, string inputXml, out string outputXml)
    {
      // No dialog is shown; callers always get null back.
      outputXml = null;
    }

    #endregion

    /// <summary>
    /// Presets the form with the remote's current gain and writes the edited value back only on OK;
    /// the form is disposed on both paths.
    /// </summary>
    private void gain_Click(object sender, System.EventArgs e)
    {
      ELSDGainForm gainForm = new ELSDGainForm(iRemoteELSD);
      gainForm.Gain = iRemoteELSD.Gain;
      if (gainForm.ShowDialog() == DialogResult.OK)
      {
        iRemoteELSD.Gain = gainForm.Gain;
      }
      gainForm.Dispose();
    }

    /// <summary>
    /// Same pattern as gain_Click. The form gets iRemoteELSD.GasPressure directly, without the
    /// conversion factor applied to the label.
    /// </summary>
    private void gasPressureSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDGasFlowForm gasFlowForm = new ELSDGasFlowForm(iRemoteELSD);
      gasFlowForm.GasPressure = iRemoteELSD.GasPressure;
      if (gasFlowForm.ShowDialog() == DialogResult.OK)
      {
        iRemoteELSD.GasPressure = gasFlowForm.GasPressure;
      }
      gasFlowForm.Dispose();
    }

    /// <summary>
    /// Reads the set point and limit from the remote, gives the form bounds of 5 to 100, and sends
    /// both values back only on OK.
    /// </summary>
    private void driftTubeSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDTemperaturesForm driftTubeForm = new ELSDTemperaturesForm(iRemoteELSD);
      driftTubeForm.Minimum = 5;
      driftTubeForm.Maximum = 100;
      float setpoint = 0;
      float limit = 0;
      iRemoteELSD.GetDriftTubeTemperature(out setpoint, out limit);
      driftTubeForm.SetPoint = setpoint;
      driftTubeForm.Limit = limit;
      driftTubeForm.TemperatureChannel = Resources.GetString("DriftTubeTemperatureChannel");
      if (driftTubeForm.ShowDialog() == DialogResult.OK)
      {
        iRemoteELSD.SetDriftTubeTemperature(driftTubeForm.SetPoint, driftTubeForm.Limit);
      }
      driftTubeForm.Dispose();
    }

    /// <summary>
    /// HasCooler is false for one specific ElsdType string and true for all others. Only the power
    /// level is editable; the current limit read here is passed back unchanged.
    /// </summary>
    private void nebulizerSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDNebulizerForm nebulizerForm = new ELSDNebulizerForm(iRemoteELSD);
      nebulizerForm.HasCooler = (iRemoteELSD.ElsdType != "W2420");

      float powerLevel, currentLimit;
      iRemoteELSD.GetNebulizerTemperature(out powerLevel, out currentLimit);
      nebulizerForm.PowerLevel = powerLevel;
      if (nebulizerForm.ShowDialog() == DialogResult.OK)
      {
        iRemoteELSD.SetNebulizerTemperature(nebulizerForm.PowerLevel, currentLimit);
      }
      nebulizerForm.Dispose();
    }

    /// <summary>
    /// Same flow as driftTubeSetPoint_Click, but with an upper bound of 150 and the column heater
    /// channel name.
    /// </summary>
    private void columnHeaterSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDTemperaturesForm columnHeaterForm = new ELSDTemperaturesForm(iRemoteELSD);
      columnHeaterForm.Minimum = 5;
      columnHeaterForm.Maximum = 150;
      float setpoint = 0;
      float limit = 0;
      iRemoteELSD.GetColumnHeaterTemperature(out setpoint, out limit);
      columnHeaterForm.SetPoint = setpoint;
      columnHeaterForm.Limit = limit;
      columnHeaterForm.TemperatureChannel = Resources.GetString("ColumnHeaterTemperatureChannel");
      if (columnHeaterForm.ShowDialog() == DialogResult.OK)
      {
        iRemoteELSD.SetColumnHeaterTemperature(columnHeaterForm.SetPoint, columnHeaterForm.Limit);
      }
      columnHeaterForm.Dispose();
    }

    // Get the portion of the inventory ID after the '#'
    private string getSerialNumberFromID(string inID)
    {
      // Returns everything after the first '#'; e.g. "AB#12#3" gives "12#3". Both a name with no
      // '#' and a trailing '#' give an empty string.
      int index = inID.IndexOf("#");
      if (index >= 0)
      {
        return inID.Substring(index + 1);
      }
      return string.Empty;
    }
  }
}
