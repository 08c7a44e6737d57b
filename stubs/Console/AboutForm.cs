// Stand-in for the DALLENOR console's About box: the console's name and version.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  public class AboutForm : Form
  {
    private Label productLabel;
    private Label versionLabel;
    private Button okButton;

    public AboutForm()
    {
      InitializeComponent();
      versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version + ", runtime " + Environment.Version;
    }

    private void InitializeComponent()
    {
      this.productLabel = new System.Windows.Forms.Label();
      this.versionLabel = new System.Windows.Forms.Label();
      this.okButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // productLabel
      //
      this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
      this.productLabel.Location = new System.Drawing.Point(12, 12);
      this.productLabel.Name = "productLabel";
      this.productLabel.Size = new System.Drawing.Size(300, 24);
      this.productLabel.Text = "Talrelor DALLENOR Console";
      //
      // versionLabel
      //
      this.versionLabel.Location = new System.Drawing.Point(12, 44);
      this.versionLabel.Name = "versionLabel";
      this.versionLabel.Size = new System.Drawing.Size(300, 20);
      //
      // okButton
      //
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(237, 76);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 25);
      this.okButton.TabIndex = 0;
      this.okButton.Text = "OK";
      //
      // AboutForm
      //
      this.AcceptButton = this.okButton;
      this.CancelButton = this.okButton;
      this.ClientSize = new System.Drawing.Size(324, 113);
      this.Controls.Add(this.productLabel);
      this.Controls.Add(this.versionLabel);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "About";
      this.ResumeLayout(false);
    }
  }
}
