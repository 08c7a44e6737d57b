/*
 * Connects one ELSD instrument, picked by an id string, to the console shell. It builds the
 * navigator tree nodes, creates two MDI child forms on first use, adds lamp and auto-zero toolbar
 * buttons, and hands out panel, status, counter, leak-detector and image controls. Initialize must
 * run first: it stores the parent form and fetches the remote interface that almost every other
 * member reads. UpdateSystemGui reads status XML from the instrument on each call to refresh the
 * toolbar and the image LEDs, and it uses the toolbar stored by SetSystemToolBar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	public class ELSDFormManager: IFormManager, ILeakDetectors, IConsoleArguments
	{
		#region Private Member Variable

				/// <summary>
				/// Number of leak-detector controls that LeakDetControls builds.
				/// </summary>
				private const int leakDetCount = 1;
        /// <summary>
        /// Guards the create-once checks in LoadForms so concurrent callers cannot each build a
        /// form.
        /// </summary>
        private object syncObject = new object();
        /// <summary>
        /// Default id; Initialize overwrites it with the id passed in.
        /// </summary>
        private string instrumentId = "ELSD";
        #endregion

        #region Private Member Variable

        private ELSDDetectorTopForm ELSDDetectorTopForm;
        private ELSDSchematicForm ELSDSchematicForm;
        
        private IRemoteELSD iRemoteELSD;
        /// <summary>
        /// Text after the first '#' in the id, or empty when there is none; only the long node name
        /// uses it.
        /// </summary>
        string serialNumber = String.Empty;
        bool useLongName = false;

        // Control references
        private IParentForm iParentForm;
        private Form parentForm;  
        private EventHandler showSystem;
        private EventHandler showPage;
        /// <summary>
        /// Cached on the first read of CounterControls.
        /// </summary>
        private ICounterControl [] counterControls;
        private LeakDetectorUserControl[] leakDetControls;
        private ConsoleToolBar systemToolBar;
        /// <summary>
        /// Stays null until Image is first read, and UpdateSystemGui skips the LED update until
        /// then.
        /// </summary>
        private InstrumentImage instrumentImage;
		
		#endregion

		#region Constructors

		public ELSDFormManager()
		{
		}

		#endregion

		public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
		{
			parentForm = mdiParentForm;
			showSystem = showSystemHandler;
			showPage = showPageHandler;
            instrumentId = instId;

            // Looks up the instrument by id; iRemoteELSD stays null if none exists or it is not an
            // IRemoteELSD.
            IInstrumentBase remote = Globals.s_IRemote.GetRemoteInterface(instrumentId);
            if (remote != null)
            {
                iRemoteELSD = remote as IRemoteELSD;
            }

            // iRemoteELSD is null when no remote interface exists for the id or it is not an
            // IRemoteELSD; every later member assumes it is set.
            if (iRemoteELSD != null)
            {
                iRemoteELSD.ProductName = TopFormNodeName;
            }

            // are we using a special instrument id
            int index = instrumentId.IndexOf("#");
            // A '#' at position 0 is ignored, so the serial stays empty. For "ELSD#1234", index is
            // 4 and Remove(0, 5) leaves "1234".
            if (index > 0)
            {
                serialNumber = instrumentId.Remove(0, index + 1);
            }
		}

		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
			// English resources make the callback keys match the English Name values set in
			// GetSubSystemNavigatorNode; the child key is the top name, "|", then the child name.
			using (new EnglishResourceContext())
			{
				// Register the callback functions for the Console Navigator
				navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowELSDDetectorTopForm));
				navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowELSDSchematicForm));
			}
		}

		/// <summary>
		/// Node Text uses the current-language resource. Name is set again under the English
		/// context, so saved names and callback keys do not depend on the UI language.
		/// </summary>
		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			// Load the form names from the resource file, always use english names for persistence
			string interactiveDisplayText = Resources.GetString("InteractiveDisplayName");

            // Create the sub node nav nodes
			TreeNode schematicNode = new TreeNode(interactiveDisplayText);
			schematicNode.Name = interactiveDisplayText;
			TreeNode[] nodes = new TreeNode[]{schematicNode};

			// Create our nodes
			TreeNode topFormNode = new TreeNode(TopFormNodeName, nodes);

			using (new EnglishResourceContext())
			{
				// Replaces the localized Name set above with the English one.
				schematicNode.Name = Resources.GetString("InteractiveDisplayName");
				topFormNode.Name = TopFormNodeName;
			}
			return topFormNode;
		}

		/// <summary>
		/// The cast below throws InvalidCastException if the parent form does not implement
		/// IParentForm.
		/// </summary>
		public void LoadForms()
		{
			// Load the forms
			iParentForm = (IParentForm)parentForm;	// Save a reference to our parent form
            lock (syncObject)
            {
                if (ELSDDetectorTopForm == null)
                {
                    // The top form is built before the schematic form because the schematic form
                    // takes it as a constructor argument.
                    ELSDDetectorTopForm = new ELSDDetectorTopForm(iRemoteELSD);
                    ELSDDetectorTopForm.MdiParent = parentForm;
                    ELSDDetectorTopForm.Dock = DockStyle.Fill;
                    // Toolbar clicks on either form are forwarded to the showSystem handler given
                    // to Initialize.
                    ELSDDetectorTopForm.toolbar.ToolButtonClick += showSystem;
                }
                if (ELSDSchematicForm == null)
                {
                    ELSDSchematicForm = new ELSDSchematicForm(iRemoteELSD, ELSDDetectorTopForm);
                    ELSDSchematicForm.MdiParent = parentForm;
                    ELSDSchematicForm.Dock = DockStyle.Fill;
                    ELSDSchematicForm.toolbar.ToolButtonClick += showSystem;
                }
            }

		}

		public string TopFormNodeName
		{
			get 
			{
                if (useLongName)
                {
                    // The name and serial-number resource strings are joined and used as one
                    // format string, with serialNumber as argument 0.
                    return String.Format(Resources.GetString("ELSDName") + Resources.GetString("ELSDSerialNumber"), serialNumber);
                }
                else
                {
                    return Resources.GetString("ELSDName");
                }
			}
		}


        /// <summary>
        /// Set this before reading TopFormNodeName, ControlPanel or StatusControl; those read the
        /// flag when called.
        /// </summary>
        public bool UseLongName
        {
            set { useLongName = value; }
        }

        /// <summary>
        /// Shows the specified form
        /// </summary>
        /// <param name="formName">The name of the form to show</param>
		public void ShowForm(string formName)
		{
			// Compares against current-language names; a name that matches neither form is
			// ignored.
			if (formName == TopFormNodeName)
			{
				ShowELSDDetectorTopForm();
			}
            else
			if (formName == Resources.GetString("InteractiveDisplayName"))
			{
				ShowELSDSchematicForm();
			}
		}

        /// <summary>
        /// We need these to accomodate other DLLs
        /// </summary>
        public string[] AdditionalForms
        {
            // Returns null, not an empty array, so callers must check for null.
            get { return null; }
        }

        /// <summary>
        /// Sets the system tool bar in the parent form
        /// </summary>
		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
            // The instrument name is passed as the key for both button delegates, so each
            // instrument's buttons call its own handlers.
            string instId = iRemoteELSD.Name;
			string text = iRemoteELSD.Name + Resources.GetString("COLUMN") + Resources.GetString("ELSDSystemLampButton");
            toolBar.AddButton(ConsoleToolBar.ToolButton.Dynamic, text, "ELSD_SetLamp");
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.Dynamic, new ConsoleToolBar.ToolButtonDelegate(OnSetLamp), instId);
			text = iRemoteELSD.Name + Resources.GetString("COLUMN") + Resources.GetString("ELSDControlPanel_AutoZero");
			toolBar.AddButton(ConsoleToolBar.ToolButton.BubbleGood, text, "ELSD_AutoZero");
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.BubbleGood, new ConsoleToolBar.ToolButtonDelegate(OnAutoZero), instId);
            // Stored for UpdateSystemGui, which enables and disables these buttons.
            systemToolBar = toolBar;
		}

        /// <summary>
        /// Sets the system menu bar in the parent form
        /// </summary>
        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }

        /// <summary>
        /// Updates the GUI
        /// </summary>
        public void UpdateSystemGui()
		{
			try
			{
				// Get the instrument status
				string xmlStatus = iRemoteELSD.ELSDStatusXml;

				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				// A null resolver stops the parser from fetching external DTDs or entities.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(xmlStatus);

				XmlNode node = xmlDoc.DocumentElement;

                // Passes the offline state and the status root so the lamp button matches the
                // instrument.
                ELSDGlobals.SetLampControl(systemToolBar, !iRemoteELSD.IsOnLine, node, iRemoteELSD.Name);
                
				// Set the AutoZero button
				bool enable = iRemoteELSD.IsOnLine && !iRemoteELSD.IsExclusive;
				// Auto-zero is enabled only when the instrument is online and not held
				// exclusively.
				systemToolBar.EnableButton(ConsoleToolBar.ToolButton.BubbleGood, enable, iRemoteELSD.Name);

                // Update the graphic
                if (instrumentImage != null)
                {
                    string green = "Off";
                    if (iRemoteELSD.IsOnLine)
                    {
                        green = "Green";
                    }

                    // The first LED shows the online state ("Green" or "Off"). The second is the
                    // text of the LedState child of the status root; if that element is missing,
                    // the NullReferenceException is caught and logged.
                    instrumentImage.UpdateLedStates(new string[]{green, node["LedState"].InnerText});
                }
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

        /// <summary>
        /// Chooses a text converter by the root element name. Returns false with empty text for an
        /// unknown root, malformed XML, or any exception thrown by a converter.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool result = false;
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlIn);
                XmlNode rootNode = xmlDoc.DocumentElement;
                // Parsing here only finds the root name; each converter gets the raw XML string.
                if (rootNode.Name == "DallenorELSDNoiseDriftTest")
                {
                    textOut = ELSDAnalogNoiseAndDrift.XmlToText(xmlIn);
                    result = true;
                }
                else if (rootNode.Name == "DallenorELSDPmtCalibration")
                {
                    textOut = ELSDCalibratePmtForm.XmlToText(xmlIn);
                    result = true;
                }
                else if (rootNode.Name == "DallenorELSDLampNormalize")
                {
                    textOut = ELSDNormalizeLampForm.XmlToText(xmlIn);
                    result = true;
                }
                else
                {
                    textOut = "";
                    result = false;
                }
            }
            catch
            {
                textOut = "";
                result = false;
            }
            return result;
        }

		/// <summary>
		/// Control panel for the detector.
		/// </summary>
        public UserControl ControlPanel
        {
            get 
            {
                // A new panel is built on each read and connected with ConsoleArguments, so set
                // those arguments before reading this.
                ELSDControlPanel panel = new ELSDControlPanel(instrumentId);
                panel.RoundedCorners = true;
                panel.ConnectToServer(ConsoleArguments);
                panel.UseLongName = useLongName;
                return panel; 
            }
        }

		/// <summary>
		/// Status control for the detector.
		/// </summary>
        public UserControl StatusControl
        {
            // Builds a new control on each read, with the current useLongName value.
            get { return new ELSDStatusControl(iRemoteELSD, useLongName); }
        }

		/// <summary>
		/// The counter controls for the lamp.
		/// </summary>
        public ICounterControl[] CounterControls
        {
            get 
            {
                // A new lamp control is built on every call, but only the first call's instance is
                // cached and returned from then on.
                ELSDLampCounterControl lamp = new ELSDLampCounterControl();
				lamp.RemoteELSD = iRemoteELSD;
                counterControls = counterControls ?? new ICounterControl[] { lamp };
                return counterControls; 
            }
        }

		/// <summary>
		/// The instrument.
		/// </summary>
        public IInstrumentBase Instrument
        {
            get { return iRemoteELSD; }
        }
		
		/// <summary>
		/// The image for the instrument.
		/// </summary>
        public InstrumentImage Image
        {
            get
            {
                // Built once with this label; later reads return the same object, so
                // UpdateSystemGui updates the instance callers hold.
                instrumentImage = instrumentImage ?? new ElsdInstrumentImage("ELS Detector");
                return instrumentImage; 
            }
        }

		/// <summary>
		/// The instrument id.
		/// </summary>
        public string InstrumentId
        {
            get { return instrumentId; }
        }

		/// <summary>
		/// The leak detectors for the detector.
		/// </summary>
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                // If reading or parsing the status throws before the array is built, the exception
                // is logged and null is returned. Once built, the cached array is returned even if
                // later reads fail.
                try
                {
                // Get the instrument status
	                string xmlStatus = iRemoteELSD.StatusXml;

	                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
	                xmlDoc.XmlResolver = null;
	                xmlDoc.LoadXml(xmlStatus);

	                XmlNode node = xmlDoc.DocumentElement;

                    if (leakDetControls == null)
	                {
		                leakDetControls = new LeakDetectorUserControl[leakDetCount];

		                for( int index=0; index< leakDetCount; ++index )
		                {
			                leakDetControls[index] = new LeakDetectorUserControl();
			                leakDetControls[index].Index = index;
			                leakDetControls[index].InstrumentId = InstrumentId;
			                leakDetControls[index].Name = Resources.GetString("ELSDName");
			                // The "as" cast gives null if the remote object does not implement
			                // ILeakDetector.
			                leakDetControls[index].LeakDetector = iRemoteELSD as ILeakDetector; 
		                }
	                }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "ELSDFormManager");
                }

				return leakDetControls;
            }
        }

		#region Event Handlers
        /// <summary>
        /// Displays the detector form
        /// </summary>
        private void ShowELSDDetectorTopForm()
        {
            // Shows a wait cursor while LoadForms may be creating the forms.
            Cursor.Current = Cursors.WaitCursor;

            // Load the forms if not already loaded
            LoadForms();

            Cursor.Current = Cursors.Default;

            // Display the form
            if (ELSDDetectorTopForm != null)
            {
                // Painting is frozen while the MDI child is shown and brought to front, then
                // turned back on.
                iParentForm.FreezePainting = true;
                ELSDDetectorTopForm.Show();
                ELSDDetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;

                // Set the Current Form Caption
                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        /// <summary>
        /// Displays the schematic form
        /// </summary>
        private void ShowELSDSchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Load the forms if not already loaded
            LoadForms();

            Cursor.Current = Cursors.Default;

            // Display the form
            if (ELSDSchematicForm != null)
            {
                iParentForm.FreezePainting = true;
                ELSDSchematicForm.Show();
                ELSDSchematicForm.BringToFront();
                iParentForm.FreezePainting = false;

                // Set the Current Form Caption
                iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));

                // Called after the schematic form is shown and the caption is set.
                iParentForm.SetSchematicSize();
            }
        }

		/// <summary>
		/// Turns on and off the lamp.
		/// </summary>
		public void OnSetLamp(object sender, EventArgs e)
		{
			// Switches the lamp through the shared helper; the toolbar button wired in
			// SetSystemToolBar calls this.
			ELSDGlobals.SetLamp(iRemoteELSD);
		}

		/// <summary>
		/// Zero's the output.
		/// </summary>
		public void OnAutoZero(object sender, EventArgs e)
		{
			// Runs auto-zero through the shared helper for this instrument.
			ELSDGlobals.AutoZero(iRemoteELSD);
		}
		#endregion Event Handlers		
		
		#region IConsoleArguments Members

        /// <summary>
        /// Read by ControlPanel when it connects each new panel to the server.
        /// </summary>
        string consoleArgs = string.Empty;
		public string ConsoleArguments
        {
            get { return consoleArgs; }
            set { consoleArgs = value; }
        }

		#endregion	
	}
}
