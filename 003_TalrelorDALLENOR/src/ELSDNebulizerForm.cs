/*
 * Dialog that edits one power level in the range 0 to 100 together with a three-way mode choice,
 * and passes both back as a single float. Callers set PowerLevel, and optionally HasCooler, before
 * calling ShowDialog, which loads the stored value into the text box. OK writes the result back
 * into powerLevelData, and callers read it through PowerLevel afterwards. Modes 1 and 2 are
 * encoded as -1 and -2 and decoded again by the PowerLevel setter. Activating and deactivating the
 * form switches the context-help file and topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for ELSDNebulizerForm.
	/// </summary>
	public class ELSDNebulizerForm : System.Windows.Forms.Form
	{
		private ConsoleTextBox powerLevel;
		private ConsoleLabel powerLevelLabel;
		private ConsoleLabel powerLevelUnits;
		private ConsoleLabel modeLabel;
		private ConsoleDropdown mode;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// Holds the value exchanged with the caller: 0 to 100 in mode 0, or -1 and -2 standing for
		/// modes 1 and 2 after OK; it starts at 25 until PowerLevel is set.
		/// </summary>
		private float powerLevelData = 25.0f;
		//***********************************Help Id Variables***********************

		/// <summary>
		/// stores current help filename
		/// </summary>
		private string filename;

		/// <summary>
		/// stores current help keyword
		/// </summary>
		private string keyword;
		//***************************************************************************

		private ParameterToolbar toolBar1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		public float PowerLevel
		{
			get{return powerLevelData;}
			// Decodes the packed value: -2 selects mode 2 and -1 selects mode 1, each storing 0 as
			// the level, while any other value selects mode 0 and is kept. For example, setting -1
			// leaves SelectedIndex 1 and powerLevelData 0. The setter touches mode, so it works
			// only after InitializeComponent has run.
			set
			{
				powerLevelData = value;
				if(powerLevelData == -2)
				{
					this.mode.SelectedIndex = 2;
					powerLevelData = 0;
				}
				else if(powerLevelData == -1)
				{
					this.mode.SelectedIndex = 1;
					powerLevelData = 0;
				}
				else
				{
					this.mode.SelectedIndex = 0;
				}
			}
		}
		public bool HasCooler
		{
			set
			{
				// Removing item index 2 drops the choice that okButton_Click encodes as -2.
				if(!value)
				{
					this.mode.Items.RemoveAt(2);
				}
			}
		}
		/// <summary>
		/// It stores the interface of the remote detector
		/// </summary>
		private IRemoteELSD iRemoteELSD=null;

		public ELSDNebulizerForm()
		{
				try
				{
					InitializeComponent();
					this.powerLevel.Minimum = 0;
					this.powerLevel.Maximum = 100;
					// These lines override the designer's IsSimpleText of true, so they must run
					// after InitializeComponent.
					this.powerLevel.IsSimpleText = false;
				}
				catch(Exception)
				{
				}
		}

		public ELSDNebulizerForm(IRemoteELSD remoteELSD)
		{
				try
				{	
					InitializeComponent();
					iRemoteELSD =  remoteELSD;
					this.powerLevel.Minimum = 0;
					this.powerLevel.Maximum = 100;
					this.powerLevel.IsSimpleText = false;
				}
				catch(Exception)
				{
				}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDNebulizerForm));
			this.powerLevel = new ConsoleTextBox();
			this.powerLevelLabel = new ConsoleLabel();
			this.powerLevelUnits = new ConsoleLabel();
			this.modeLabel = new ConsoleLabel();
			this.mode = new ConsoleDropdown();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new ParameterToolbar();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.powerLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLevelLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLevelUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// powerLevel
			// 
			this.powerLevel.BackColor = System.Drawing.Color.White;
			this.powerLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.powerLevel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Parameter;
			this.powerLevel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ParameterInSpace;
			this.powerLevel.DecimalPlaces = 0;
			this.powerLevel.Exclusive = false;
			resources.ApplyResources(this.powerLevel, "powerLevel");
			this.powerLevel.ForeColor = System.Drawing.Color.Navy;
			this.powerLevel.HasError = false;
			this.powerLevel.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Integer;
			this.powerLevel.InvariantText = "";
			this.powerLevel.IsSimpleText = true;
			this.powerLevel.Name = "powerLevel";
			this.powerLevel.OffIsZero = false;
			this.powerLevel.Offline = false;
			this.powerLevel.ToolTip = "";
			this.powerLevel.ValidationElement = null;
			this.powerLevel.ValidationSchema = null;
			this.powerLevel.ValidationXPath = null;
			this.powerLevel.Value = 0F;
			// 
			// powerLevelLabel
			// 
			this.powerLevelLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.powerLevelLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Display;
			this.powerLevelLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Parameter;
			this.powerLevelLabel.DecimalPlaces = -1;
			this.powerLevelLabel.Exclusive = false;
			resources.ApplyResources(this.powerLevelLabel, "powerLevelLabel");
			this.powerLevelLabel.ForeColor = System.Drawing.Color.Navy;
			this.powerLevelLabel.Name = "powerLevelLabel";
			this.powerLevelLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
			this.powerLevelLabel.Offline = false;
			this.powerLevelLabel.WordWrap = false;
			// 
			// powerLevelUnits
			// 
			this.powerLevelUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.powerLevelUnits.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Display;
			this.powerLevelUnits.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ParameterInSpace;
			this.powerLevelUnits.DecimalPlaces = -1;
			this.powerLevelUnits.Exclusive = false;
			resources.ApplyResources(this.powerLevelUnits, "powerLevelUnits");
			this.powerLevelUnits.ForeColor = System.Drawing.Color.Navy;
			this.powerLevelUnits.Name = "powerLevelUnits";
			this.powerLevelUnits.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
			this.powerLevelUnits.Offline = false;
			this.powerLevelUnits.WordWrap = false;
			// 
			// modeLabel
			// 
			this.modeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.modeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Display;
			this.modeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Parameter;
			this.modeLabel.DecimalPlaces = -1;
			this.modeLabel.Exclusive = false;
			resources.ApplyResources(this.modeLabel, "modeLabel");
			this.modeLabel.ForeColor = System.Drawing.Color.Navy;
			this.modeLabel.Name = "modeLabel";
			this.modeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.General;
			this.modeLabel.Offline = false;
			this.modeLabel.WordWrap = false;
			// 
			// mode
			// 
			this.mode.BackColor = System.Drawing.Color.White;
			this.mode.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Parameter;
			this.mode.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ParameterInSpace;
			this.mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mode.Exclusive = false;
			resources.ApplyResources(this.mode, "mode");
			this.mode.ForeColor = System.Drawing.Color.Navy;
			this.mode.HasError = false;
			this.mode.Items.AddRange(new object[] {
														  resources.GetString("mode.Items"),
														  resources.GetString("mode.Items1"),
														  resources.GetString("mode.Items2")});
			this.mode.Name = "mode";
			this.mode.Offline = false;
			this.mode.ToolTip = "";
			this.mode.SelectedIndexChanged += new System.EventHandler(this.mode_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// toolBar1
			// 
			this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.CausesValidation = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// ELSDNebulizerForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.mode);
			this.Controls.Add(this.powerLevel);
			this.Controls.Add(this.powerLevelLabel);
			this.Controls.Add(this.powerLevelUnits);
			this.Controls.Add(this.modeLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDNebulizerForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.ELSDNebulizerForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDNebulizerForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.powerLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLevelLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLevelUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public new DialogResult ShowDialog()
		{
			// Loads the stored level into the text box each time the dialog opens. Because this
			// method hides the base one with new rather than overriding it, it runs only when
			// called through an ELSDNebulizerForm reference.
			this.powerLevel.Value = this.powerLevelData;
			return base.ShowDialog ();
		}

		private void mode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only mode 0 accepts a typed level; the other modes zero the box and lock it.
			if(this.mode.SelectedIndex == 0)
			{
				this.powerLevel.Enabled = true;
			}
			else
			{
				this.powerLevel.Value = 0;
				this.powerLevel.Enabled = false;
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// With an input error the handler does nothing and the dialog stays open, while a
			// blank entry closes it as Cancel.
			if(!this.powerLevel.HasError)
			{
				if(this.powerLevel.IsBlank)
				{
					DialogResult = DialogResult.Cancel;
				}
				else
				{
					// Packs the mode into powerLevelData. For example, mode 2 gives -2, which the
					// PowerLevel setter turns back into index 2 with level 0.
					switch(this.mode.SelectedIndex)
					{
						case 1:
							this.powerLevelData = -1;
							break;
						case 2:
							this.powerLevelData = -2;
							break;
						default:
							this.powerLevelData = this.powerLevel.Value;
							break;
					}
					this.DialogResult = DialogResult.OK;
				}
				this.Close();
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar toolbar = sender as ParameterToolbar;
			if(toolbar != null)
			{
				// The toolbar's Tag names the pressed button; any other tag is ignored.
				switch((string)toolbar.Tag)
				{
					case "ok":
						// Focus moves to the OK button before the OK logic runs, as it would on a
						// direct click.
						this.okButton.Focus();
						okButton_Click(sender, e);
						break;
					case "cancel":
						cancelButton_Click(sender, e);
						break;
					case "help":
						F1HelpFilter.ShowContextHelp();
						break;
				}
			}
		}

		/// <summary>
		/// Without the IRemoteELSD constructor, iRemoteELSD stays null and the elsd help file is used.
		/// </summary>
		private void ELSDNebulizerForm_Activated(object sender, System.EventArgs e)
		{
			//*****************************************************Code to Handle Help*******************************
			//Gets the Default filename,keyword
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			//Sets the help file and topic for this form
			if (iRemoteELSD != null && iRemoteELSD.InstrumentType == "ACQ-ELSD")
				F1HelpFilter.SetHelpID(this,"acqelsd.chm::","Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm");
			else
				F1HelpFilter.SetHelpID(this,"elsd.chm::","Preparing_the_ELS_Detector/setting_the_els_detector_parameters.htm","elsd.chm");
			//*******************************************************************************************************
		}

		/// <summary>
		/// Reverts context help to the default once the form loses focus, pairing with the
		/// Activated handler.
		/// </summary>
		private void ELSDNebulizerForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetDefaultHelpID ();
		}
	}
}
