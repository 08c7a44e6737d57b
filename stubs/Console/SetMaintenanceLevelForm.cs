// Stand-in for the DALLENOR console's maintenance threshold dialog: edits the threshold of a
// maintenance counter.
using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  public class SetMaintenanceLevelForm : Form
  {
    private Label promptLabel;
    private NumericUpDown setting;
    private Label unitsLabel;
    private Button okButton;
    private Button cancelButton;
    private readonly string fileName;
    private readonly string keyword;
    private readonly string helpFile;
    private string previousFileName;
    private string previousKeyword;

    /// <summary>
    /// Starts at the counter's threshold; F1 shows the topic keyword of the help file fileName
    /// ("file.chm::").
    /// </summary>
    public SetMaintenanceLevelForm(string prompt, ConsoleCounter counter, string fileName, string keyword)
      : this(prompt, counter, fileName, keyword, fileName.Substring(0, fileName.IndexOf("::")))
    {
    }

    public SetMaintenanceLevelForm(string prompt, ConsoleCounter counter, string fileName, string keyword, string helpFile)
    {
      InitializeComponent();
      promptLabel.Text = prompt;
      unitsLabel.Text = counter.Units;
      setting.Value = (decimal)counter.Threshold;
      this.fileName = fileName;
      this.keyword = keyword;
      this.helpFile = helpFile;
    }

    public string Title
    {
      set { Text = value; }
    }

    public float Minimum
    {
      set { setting.Minimum = (decimal)value; }
    }

    public float Maximum
    {
      set { setting.Maximum = (decimal)value; }
    }

    public float Setting
    {
      get { return (float)setting.Value; }
    }

    private void InitializeComponent()
    {
      this.promptLabel = new System.Windows.Forms.Label();
      this.setting = new System.Windows.Forms.NumericUpDown();
      this.unitsLabel = new System.Windows.Forms.Label();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.setting)).BeginInit();
      this.SuspendLayout();
      //
      // promptLabel
      //
      this.promptLabel.Location = new System.Drawing.Point(12, 12);
      this.promptLabel.Name = "promptLabel";
      this.promptLabel.Size = new System.Drawing.Size(280, 36);
      //
      // setting
      //
      this.setting.Location = new System.Drawing.Point(12, 52);
      this.setting.Maximum = new decimal(1000000000);
      this.setting.Minimum = new decimal(-1000000000);
      this.setting.Name = "setting";
      this.setting.Size = new System.Drawing.Size(120, 20);
      this.setting.TabIndex = 0;
      this.setting.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      //
      // unitsLabel
      //
      this.unitsLabel.Location = new System.Drawing.Point(138, 54);
      this.unitsLabel.Name = "unitsLabel";
      this.unitsLabel.Size = new System.Drawing.Size(150, 20);
      //
      // okButton
      //
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(136, 88);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 25);
      this.okButton.TabIndex = 1;
      this.okButton.Text = "OK";
      //
      // cancelButton
      //
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(217, 88);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 25);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      //
      // SetMaintenanceLevelForm
      //
      this.AcceptButton = this.okButton;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(304, 125);
      this.Controls.Add(this.promptLabel);
      this.Controls.Add(this.setting);
      this.Controls.Add(this.unitsLabel);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetMaintenanceLevelForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Activated += new System.EventHandler(this.SetMaintenanceLevelForm_Activated);
      this.Deactivate += new System.EventHandler(this.SetMaintenanceLevelForm_Deactivate);
      ((System.ComponentModel.ISupportInitialize)(this.setting)).EndInit();
      this.ResumeLayout(false);
    }

    private void SetMaintenanceLevelForm_Activated(object sender, EventArgs e)
    {
      F1HelpFilter.GetHelpID(ref previousFileName, ref previousKeyword);
      F1HelpFilter.SetHelpID(this, fileName, keyword, helpFile);
    }

    private void SetMaintenanceLevelForm_Deactivate(object sender, EventArgs e)
    {
      F1HelpFilter.SetPreviousHelpID(previousFileName, previousKeyword);
    }
  }
}
