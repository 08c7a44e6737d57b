// Stand-in for the DALLENOR console's log entry dialog and the instrument log it writes: lines
// with a timestamp, the instrument and the text, appended to a file in the temp folder.
using System;
using System.IO;
using System.Windows.Forms;
using Talrelor.DALLENOR.LogWriter;

namespace Talrelor.DALLENOR.LogWriter
{
  public static class InstrumentLog
  {
    public static readonly string FileName = Path.Combine(Path.GetTempPath(), "DallenorInstrumentLog.txt");
    static readonly object sync = new object();

    public static void Append(string instrument, string text)
    {
      lock (sync)
      {
        File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + instrument + "\t" + text.Replace(Environment.NewLine, " ") + Environment.NewLine);
      }
    }
  }
}

namespace Talrelor.DALLENOR
{
  public class AddLogEntry : Form
  {
    private Label instrumentLabel;
    private TextBox entryText;
    private Button okButton;
    private Button cancelButton;

    public AddLogEntry()
    {
      InitializeComponent();
    }

    public string SelectedInstrument
    {
      get { return instrumentLabel.Text; }
      set { instrumentLabel.Text = value; }
    }

    private void InitializeComponent()
    {
      this.instrumentLabel = new System.Windows.Forms.Label();
      this.entryText = new System.Windows.Forms.TextBox();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // instrumentLabel
      //
      this.instrumentLabel.Location = new System.Drawing.Point(12, 12);
      this.instrumentLabel.Name = "instrumentLabel";
      this.instrumentLabel.Size = new System.Drawing.Size(360, 20);
      //
      // entryText
      //
      this.entryText.Location = new System.Drawing.Point(12, 36);
      this.entryText.Multiline = true;
      this.entryText.Name = "entryText";
      this.entryText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.entryText.Size = new System.Drawing.Size(360, 120);
      this.entryText.TabIndex = 0;
      //
      // okButton
      //
      this.okButton.Location = new System.Drawing.Point(216, 168);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 25);
      this.okButton.TabIndex = 1;
      this.okButton.Text = "OK";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      //
      // cancelButton
      //
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(297, 168);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 25);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      //
      // AddLogEntry
      //
      this.AcceptButton = this.okButton;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(384, 205);
      this.Controls.Add(this.instrumentLabel);
      this.Controls.Add(this.entryText);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddLogEntry";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Create Log Entry";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      InstrumentLog.Append(SelectedInstrument, entryText.Text);
      DialogResult = DialogResult.OK;
    }
  }
}
