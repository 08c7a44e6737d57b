/*
 * Drives one instrument page: it shows readbacks and writable setpoints, and sends operator edits
 * to ELSDInterface.InstrumentControl under SystemName. On each refresh, instrumentSpecificUpdate
 * swaps in fresh status XML, and UpdateControls reads ColumnHeaterPresent from it to hide or show
 * the heater row before passing the node to the base class. Layout changes happen only on a real
 * toggle, and the drift tube row's original positions are saved once so they can be restored.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR {
	public class ELSDControl : UpdatingPageControl, ILamp {
		/// <summary>
		/// Starts false, so the first update that reports a heater present leaves the layout alone.
		/// </summary>
		private bool noColumeHeater;
		/// <summary>
		/// Holds the designer positions of the four drift tube controls, captured before any move.
		/// </summary>
		private Dictionary<string, Point> controlPositions;
		private IContainer components;
		private LEDStatusControl lsc_Lamp;
		private ControllerReadbackLabel crl_State;
		private ControllerReadbackLabel crl_Signal;
		private ControllerLabel cl_SignalUnits;
		private ControllerLabel cl_DriftTube;
		private ControllerReadbackLabel crl_DriftTubeStatus;
		private ControllerWritableLabel cwl_DriftTubeSetPoint;
		private ControllerLabel cl_DriftTubeUnits;
		private ControllerLabel cl_Nebulizer;
		private ControllerReadbackLabel crl_NebulizerStatus;
		private ControllerLabel cl_NebulizerUnits;
		private NebPowerControl cwl_NebulizerSetPoint;
		private ControllerLabel cl_ColumnHeaterUnits;
		private ControllerWritableLabel cwl_ColumnHeaterSetPoint;
		private ControllerReadbackLabel crl_ColumnHeaterStatus;
		private ControllerLabel cl_ColumnHeater;
		private ControllerLabel cl_Gain;
		private ControllerWritableLabel cwl_Gain;
		private ControllerLabel cl_Gas;
		private ControllerReadbackLabel crl_GasStatus;
		private ControllerWritableLabel cwl_GasSetPoint;
		private ControllerLabel cl_GasUnits;
		private ControllerLabel cl_NebulizerSetPointUnits;
		/// <summary>
		/// Makes sure positions are saved only once, on the first real toggle, while the controls
		/// still sit where the designer placed them.
		/// </summary>
		private bool firstCall = true;
		public ELSDControl() {
			InitializeComponent();
			Initialize();
		}
	
		/// <summary>
		/// Fetches default values as XML and applies them on the UI thread; any exception makes it
		/// return false instead of throwing.
		/// </summary>
		public override bool InitializeDefaults() {
			try {
				string updatedControls = ELSDInterface.InstrumentControl.GetPageControlDefaultsXml(SystemName, "ELSDControl");
				if (InvokeRequired)
					Invoke(new UpdateUserControlsDelegate(UpdateUserControls), new object[] { updatedControls });
				else
					UpdateUserControls(updatedControls);
				return true;
			}
			catch {
				return false;
			}
		}

		/// <summary>
		/// If the instrument returns null status, xn keeps the node it came in with.
		/// </summary>
		public override void instrumentSpecificUpdate(ref XmlNode xn) {
            string ELSDStatus = ELSDInterface.InstrumentControl.GetControlStatusXml(SystemName);

			if (null != ELSDStatus) {
				XmlDocument XMLDoc = new XmlDocument();
				XMLDoc.LoadXml(ELSDStatus);
				xn = XMLDoc;
			}
		}

		public override void UpdateControls(object statusXMLNode) {
			try {
				if (Visible) {
					// Returning here still runs the finally block, so the base class always gets
					// the node.
					if (statusXMLNode == null || !(statusXMLNode is XmlDocument))
						return;

					XmlDocument statusDoc = (XmlDocument)statusXMLNode;

					bool columnHeaterPresent = false;
					try {
						// A missing or unparseable element counts as absent, which hides the heater
						// fields.
						columnHeaterPresent = bool.Parse(statusDoc.DocumentElement.FirstChild["GeneralStatus"]["ColumnHeaterPresent"].InnerText);
					}
					catch {
						columnHeaterPresent = false;
					}

					setNoColumnHeaterLayout(!columnHeaterPresent);
				}
			}
			finally {
				base.UpdateControls(statusXMLNode);
			}
		}

		private void setNoColumnHeaterLayout(bool nocolumnheater) {
			if (noColumeHeater != nocolumnheater) {
				// The first toggle is always toward the no-heater layout, because the field starts
				// false and the check above skips equal values.
				if (firstCall) {
					controlPositions = new Dictionary<string, Point>();
					controlPositions.Add(cl_DriftTube.Name, cl_DriftTube.Location);
					controlPositions.Add(crl_DriftTubeStatus.Name, crl_DriftTubeStatus.Location);
					controlPositions.Add(cwl_DriftTubeSetPoint.Name, cwl_DriftTubeSetPoint.Location);
					controlPositions.Add(cl_DriftTubeUnits.Name, cl_DriftTubeUnits.Location);
					firstCall = false;
				}
				if (!nocolumnheater) {
					cl_DriftTube.Location = controlPositions[cl_DriftTube.Name];
					crl_DriftTubeStatus.Location = controlPositions[crl_DriftTubeStatus.Name];
					cwl_DriftTubeSetPoint.Location = controlPositions[cwl_DriftTubeSetPoint.Name];
					cl_DriftTubeUnits.Location = controlPositions[cl_DriftTubeUnits.Name];
				}
				else {
					// Moves the drift tube row into the nebulizer columns so it fills the space
					// left by the hidden heater row.
					cl_DriftTube.Left = cl_Nebulizer.Left;
					crl_DriftTubeStatus.Left = crl_NebulizerStatus.Left;
					cl_DriftTubeUnits.Left = cl_NebulizerUnits.Left;

					// Right-aligns the setpoint with the nebulizer setpoint.
					cwl_DriftTubeSetPoint.Left = cwl_NebulizerSetPoint.Right - cwl_DriftTubeSetPoint.Width;
                    int spYInc = 4;
                    int rowYInc = 14;
                    // These vertical shifts are relative to the current Top and are undone only
                    // through the saved positions. For example, a setpoint Top of 100 becomes 96
                    // and the status Top becomes 82; midY is then (96-82)>>1 = 7, so the label and
                    // units land at 89.
                    cwl_DriftTubeSetPoint.Top = cwl_DriftTubeSetPoint.Top - spYInc;
                    crl_DriftTubeStatus.Top = cwl_DriftTubeSetPoint.Top-rowYInc;
                    int midY = (cwl_DriftTubeSetPoint.Top - crl_DriftTubeStatus.Top) >> 1;
                    cl_DriftTubeUnits.Top = cwl_DriftTubeSetPoint.Top - midY;
                    cl_DriftTube.Top = cwl_DriftTubeSetPoint.Top - midY;
				}

				cl_ColumnHeater.Visible = !nocolumnheater;
				cl_ColumnHeaterUnits.Visible = !nocolumnheater;
				crl_ColumnHeaterStatus.Visible = !nocolumnheater;
				cwl_ColumnHeaterSetPoint.Visible = !nocolumnheater;

				noColumeHeater = nocolumnheater;
			}
		}

		#region ILamp Members

		private bool _LampOn;
		public bool LampOn {
			get {
				return _LampOn;
			}
			set {
				_LampOn = value;
			}
		}

		/// <summary>
		/// Only sends the command to the instrument; LampOn above just stores a flag and is not
		/// changed here.
		/// </summary>
		public void SetLamp(bool on) {
			ELSDInterface.InstrumentControl.LampOn(SystemName, on);
		}

		#endregion


		private void cwl_ColumnHeaterSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
			ELSDInterface.InstrumentControl.SetColumnHeaterTemperature(SystemName, (float)e.Value, 0);
		}

		private void cwl_Gain_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
			// Reads the label's Value text rather than e.Value, so that text must parse as a float
			// or an exception is raised.
			ELSDInterface.InstrumentControl.SetGain(SystemName, float.Parse(cwl_Gain.Value));
		}

		private void cwl_DriftTubeLimit_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
			ELSDInterface.InstrumentControl.SetDriftTubeTemperature(SystemName, float.Parse(cwl_DriftTubeSetPoint.Value), 0);
		}

		private void cwl_DriftTubeSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
			ELSDInterface.InstrumentControl.SetDriftTubeTemperature(SystemName, float.Parse(cwl_DriftTubeSetPoint.Value), 0);
		}

		private void cwl_NebulizerSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
			ELSDInterface.InstrumentControl.SetNebulizerTemperature(SystemName, (float)e.Value, 0);
		}

		private void cwl_GasSetPoint_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
			ELSDInterface.InstrumentControl.SetGas(SystemName, (float)e.Value);
		}

		/// <summary>
		/// Releases only the label components registered in the components container.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDControl));
			this.lsc_Lamp = new LEDStatusControl();
			this.crl_State = new ControllerReadbackLabel(this.components);
			this.crl_Signal = new ControllerReadbackLabel(this.components);
			this.cl_SignalUnits = new ControllerLabel(this.components);
			this.cl_DriftTube = new ControllerLabel(this.components);
			this.crl_DriftTubeStatus = new ControllerReadbackLabel(this.components);
			this.cwl_DriftTubeSetPoint = new ControllerWritableLabel();
			this.cl_DriftTubeUnits = new ControllerLabel(this.components);
			this.cl_Nebulizer = new ControllerLabel(this.components);
			this.crl_NebulizerStatus = new ControllerReadbackLabel(this.components);
			this.cl_NebulizerUnits = new ControllerLabel(this.components);
			this.cwl_NebulizerSetPoint = new NebPowerControl();
			this.cl_ColumnHeaterUnits = new ControllerLabel(this.components);
			this.cwl_ColumnHeaterSetPoint = new ControllerWritableLabel();
			this.crl_ColumnHeaterStatus = new ControllerReadbackLabel(this.components);
			this.cl_ColumnHeater = new ControllerLabel(this.components);
			this.cl_Gain = new ControllerLabel(this.components);
			this.cwl_Gain = new ControllerWritableLabel();
			this.cl_Gas = new ControllerLabel(this.components);
			this.crl_GasStatus = new ControllerReadbackLabel(this.components);
			this.cwl_GasSetPoint = new ControllerWritableLabel();
			this.cl_GasUnits = new ControllerLabel(this.components);
			this.cl_NebulizerSetPointUnits = new ControllerLabel(this.components);
			this.SuspendLayout();
			// 
			// lsc_Lamp
			// 
			this.lsc_Lamp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.lsc_Lamp.CurrentLEDState = LEDState.Off;
			resources.ApplyResources(this.lsc_Lamp, "lsc_Lamp");
			this.lsc_Lamp.Name = "lsc_Lamp";
			// 
			// crl_State
			// 
			this.crl_State.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.crl_State.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.crl_State, "crl_State");
			this.crl_State.FontStyle = ControllerLabel.FontStyleType.ParameterValueLarge;
			this.crl_State.Name = "crl_State";
			this.crl_State.UpdateText = true;
			// 
			// crl_Signal
			// 
			this.crl_Signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.crl_Signal.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.crl_Signal, "crl_Signal");
			this.crl_Signal.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmall;
			this.crl_Signal.Name = "crl_Signal";
			this.crl_Signal.UpdateText = true;
			// 
			// cl_SignalUnits
			// 
			this.cl_SignalUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_SignalUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_SignalUnits, "cl_SignalUnits");
			this.cl_SignalUnits.FontStyle = ControllerLabel.FontStyleType.ParameterNameSmall;
			this.cl_SignalUnits.Name = "cl_SignalUnits";
			// 
			// cl_DriftTube
			// 
			this.cl_DriftTube.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_DriftTube.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_DriftTube, "cl_DriftTube");
			this.cl_DriftTube.FontStyle = ControllerLabel.FontStyleType.ParameterNameSmall;
			this.cl_DriftTube.Name = "cl_DriftTube";
			// 
			// crl_DriftTubeStatus
			// 
			this.crl_DriftTubeStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.crl_DriftTubeStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.crl_DriftTubeStatus, "crl_DriftTubeStatus");
			this.crl_DriftTubeStatus.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmall;
			this.crl_DriftTubeStatus.Name = "crl_DriftTubeStatus";
			this.crl_DriftTubeStatus.UpdateText = true;
			// 
			// cwl_DriftTubeSetPoint
			// 
			this.cwl_DriftTubeSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cwl_DriftTubeSetPoint.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			this.cwl_DriftTubeSetPoint.ControlTabIndex = new System.Drawing.Point(1, 1);
			resources.ApplyResources(this.cwl_DriftTubeSetPoint, "cwl_DriftTubeSetPoint");
			this.cwl_DriftTubeSetPoint.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmallBlue;
			this.cwl_DriftTubeSetPoint.Maximum = 100;
			this.cwl_DriftTubeSetPoint.Minimum = 5;
			this.cwl_DriftTubeSetPoint.Name = "cwl_DriftTubeSetPoint";
			this.cwl_DriftTubeSetPoint.Precision = 1;
			this.cwl_DriftTubeSetPoint.RangeExceptionValue = 0;
			this.cwl_DriftTubeSetPoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.cwl_DriftTubeSetPoint.UpdateText = true;
			this.cwl_DriftTubeSetPoint.ZeroIsOff = true;
			this.cwl_DriftTubeSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_DriftTubeSetPoint_ValueChanged);
			// 
			// cl_DriftTubeUnits
			// 
			this.cl_DriftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_DriftTubeUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_DriftTubeUnits, "cl_DriftTubeUnits");
			this.cl_DriftTubeUnits.FontStyle = ControllerLabel.FontStyleType.ParameterUnitsSmall;
			this.cl_DriftTubeUnits.Name = "cl_DriftTubeUnits";
			// 
			// cl_Nebulizer
			// 
			this.cl_Nebulizer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_Nebulizer.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_Nebulizer, "cl_Nebulizer");
			this.cl_Nebulizer.FontStyle = ControllerLabel.FontStyleType.ParameterNameSmall;
			this.cl_Nebulizer.Name = "cl_Nebulizer";
			// 
			// crl_NebulizerStatus
			// 
			this.crl_NebulizerStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.crl_NebulizerStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.crl_NebulizerStatus, "crl_NebulizerStatus");
			this.crl_NebulizerStatus.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmall;
			this.crl_NebulizerStatus.Name = "crl_NebulizerStatus";
			this.crl_NebulizerStatus.UpdateText = true;
			// 
			// cl_NebulizerUnits
			// 
			this.cl_NebulizerUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_NebulizerUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_NebulizerUnits, "cl_NebulizerUnits");
			this.cl_NebulizerUnits.FontStyle = ControllerLabel.FontStyleType.ParameterUnitsSmall;
			this.cl_NebulizerUnits.Name = "cl_NebulizerUnits";
			// 
			// cwl_NebulizerSetPoint
			// 
			this.cwl_NebulizerSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cwl_NebulizerSetPoint.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			this.cwl_NebulizerSetPoint.ControlTabIndex = new System.Drawing.Point(1, 2);
			resources.ApplyResources(this.cwl_NebulizerSetPoint, "cwl_NebulizerSetPoint");
			this.cwl_NebulizerSetPoint.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmallBlue;
			this.cwl_NebulizerSetPoint.Maximum = 100D;
			this.cwl_NebulizerSetPoint.Minimum = 0D;
			this.cwl_NebulizerSetPoint.Name = "cwl_NebulizerSetPoint";
			this.cwl_NebulizerSetPoint.Precision = 1;
			this.cwl_NebulizerSetPoint.RangeExceptionValue = double.NaN;
			this.cwl_NebulizerSetPoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.cwl_NebulizerSetPoint.UpdateText = true;
			this.cwl_NebulizerSetPoint.ZeroIsOff = false;
			this.cwl_NebulizerSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_NebulizerSetPoint_ValueChanged);
			// 
			// cl_ColumnHeaterUnits
			// 
			this.cl_ColumnHeaterUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_ColumnHeaterUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_ColumnHeaterUnits, "cl_ColumnHeaterUnits");
			this.cl_ColumnHeaterUnits.FontStyle = ControllerLabel.FontStyleType.ParameterUnitsSmall;
			this.cl_ColumnHeaterUnits.Name = "cl_ColumnHeaterUnits";
			// 
			// cwl_ColumnHeaterSetPoint
			// 
			this.cwl_ColumnHeaterSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cwl_ColumnHeaterSetPoint.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			this.cwl_ColumnHeaterSetPoint.ControlTabIndex = new System.Drawing.Point(0, 0);
			resources.ApplyResources(this.cwl_ColumnHeaterSetPoint, "cwl_ColumnHeaterSetPoint");
			this.cwl_ColumnHeaterSetPoint.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmallBlue;
			this.cwl_ColumnHeaterSetPoint.Maximum = 2147483647;
			this.cwl_ColumnHeaterSetPoint.Minimum = -2147483648;
			this.cwl_ColumnHeaterSetPoint.Name = "cwl_ColumnHeaterSetPoint";
			this.cwl_ColumnHeaterSetPoint.Precision = 1;
			this.cwl_ColumnHeaterSetPoint.RangeExceptionValue = double.NaN;
			this.cwl_ColumnHeaterSetPoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.cwl_ColumnHeaterSetPoint.UpdateText = true;
			this.cwl_ColumnHeaterSetPoint.ZeroIsOff = false;
			this.cwl_ColumnHeaterSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_ColumnHeaterSetPoint_ValueChanged);
			// 
			// crl_ColumnHeaterStatus
			// 
			this.crl_ColumnHeaterStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.crl_ColumnHeaterStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.crl_ColumnHeaterStatus, "crl_ColumnHeaterStatus");
			this.crl_ColumnHeaterStatus.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmall;
			this.crl_ColumnHeaterStatus.Name = "crl_ColumnHeaterStatus";
			this.crl_ColumnHeaterStatus.UpdateText = true;
			// 
			// cl_ColumnHeater
			// 
			this.cl_ColumnHeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_ColumnHeater.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_ColumnHeater, "cl_ColumnHeater");
			this.cl_ColumnHeater.FontStyle = ControllerLabel.FontStyleType.ParameterNameSmall;
			this.cl_ColumnHeater.Name = "cl_ColumnHeater";
			// 
			// cl_Gain
			// 
			this.cl_Gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_Gain.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_Gain, "cl_Gain");
			this.cl_Gain.FontStyle = ControllerLabel.FontStyleType.ParameterNameSmall;
			this.cl_Gain.Name = "cl_Gain";
			// 
			// cwl_Gain
			// 
			this.cwl_Gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cwl_Gain.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			this.cwl_Gain.ControlTabIndex = new System.Drawing.Point(0, 1);
			resources.ApplyResources(this.cwl_Gain, "cwl_Gain");
			this.cwl_Gain.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmallBlue;
			this.cwl_Gain.Maximum = 100D;
			this.cwl_Gain.Minimum = 0D;
			this.cwl_Gain.Name = "cwl_Gain";
			this.cwl_Gain.Precision = 0;
			this.cwl_Gain.RangeExceptionValue = double.NaN;
			this.cwl_Gain.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.cwl_Gain.UpdateText = true;
			this.cwl_Gain.ZeroIsOff = false;
			this.cwl_Gain.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_Gain_ValueChanged);
			// 
			// cl_Gas
			// 
			this.cl_Gas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_Gas.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_Gas, "cl_Gas");
			this.cl_Gas.FontStyle = ControllerLabel.FontStyleType.ParameterNameSmall;
			this.cl_Gas.Name = "cl_Gas";
			// 
			// crl_GasStatus
			// 
			this.crl_GasStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.crl_GasStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.crl_GasStatus, "crl_GasStatus");
			this.crl_GasStatus.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmall;
			this.crl_GasStatus.Name = "crl_GasStatus";
			this.crl_GasStatus.UpdateText = true;
			// 
			// cwl_GasSetPoint
			// 
			this.cwl_GasSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cwl_GasSetPoint.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			this.cwl_GasSetPoint.ControlTabIndex = new System.Drawing.Point(0, 2);
			resources.ApplyResources(this.cwl_GasSetPoint, "cwl_GasSetPoint");
			this.cwl_GasSetPoint.FontStyle = ControllerLabel.FontStyleType.ParameterValueSmallBlue;
			this.cwl_GasSetPoint.Maximum = 60D;
			this.cwl_GasSetPoint.Minimum = 20D;
			this.cwl_GasSetPoint.Name = "cwl_GasSetPoint";
			this.cwl_GasSetPoint.Precision = 1;
			this.cwl_GasSetPoint.RangeExceptionValue = 0D;
			this.cwl_GasSetPoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.cwl_GasSetPoint.UpdateText = true;
			this.cwl_GasSetPoint.ZeroIsOff = true;
			this.cwl_GasSetPoint.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_GasSetPoint_ValueChanged);
			// 
			// cl_GasUnits
			// 
			this.cl_GasUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_GasUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_GasUnits, "cl_GasUnits");
			this.cl_GasUnits.FontStyle = ControllerLabel.FontStyleType.ParameterUnitsSmall;
			this.cl_GasUnits.Name = "cl_GasUnits";
			// 
			// cl_NebulizerSetPointUnits
			// 
			this.cl_NebulizerSetPointUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cl_NebulizerSetPointUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
			resources.ApplyResources(this.cl_NebulizerSetPointUnits, "cl_NebulizerSetPointUnits");
			this.cl_NebulizerSetPointUnits.FontStyle = ControllerLabel.FontStyleType.ParameterUnitsSmall;
			this.cl_NebulizerSetPointUnits.Name = "cl_NebulizerSetPointUnits";
			// 
			// ELSDControl
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.cl_DriftTube);
			this.Controls.Add(this.cl_NebulizerSetPointUnits);
			this.Controls.Add(this.cl_GasUnits);
			this.Controls.Add(this.cwl_GasSetPoint);
			this.Controls.Add(this.crl_GasStatus);
			this.Controls.Add(this.cl_Gas);
			this.Controls.Add(this.cwl_Gain);
			this.Controls.Add(this.cl_Gain);
			this.Controls.Add(this.cl_ColumnHeaterUnits);
			this.Controls.Add(this.cwl_ColumnHeaterSetPoint);
			this.Controls.Add(this.crl_ColumnHeaterStatus);
			this.Controls.Add(this.cl_ColumnHeater);
			this.Controls.Add(this.cwl_NebulizerSetPoint);
			this.Controls.Add(this.cl_NebulizerUnits);
			this.Controls.Add(this.crl_NebulizerStatus);
			this.Controls.Add(this.cl_Nebulizer);
			this.Controls.Add(this.cl_DriftTubeUnits);
			this.Controls.Add(this.cwl_DriftTubeSetPoint);
			this.Controls.Add(this.crl_DriftTubeStatus);
			this.Controls.Add(this.cl_SignalUnits);
			this.Controls.Add(this.crl_Signal);
			this.Controls.Add(this.crl_State);
			this.Controls.Add(this.lsc_Lamp);
			this.Name = "ELSDControl";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
