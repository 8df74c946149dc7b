/*
 * Base page for the pull-changes wizard steps that sets the shared header title and body size, and
 * gives derived pages the wizard's user data as WizParams.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch {
  public class BasePage : InteriorPage {

    private System.ComponentModel.IContainer components;
    protected readonly WizParams Data;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.SuspendLayout();
      //
      // lblHeaderTitle
      //
      this.lblHeaderTitle.Size = new System.Drawing.Size(123, 13);
      this.lblHeaderTitle.Text = "Pull changes Wizard";
      //
      // panBody
      //
      this.panBody.Size = new System.Drawing.Size(497, 300);
      //
      // BasePage
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "BasePage";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Leaves Data null.
    /// </summary>
    public BasePage() {
      InitializeComponent();
    }

    public BasePage(WizardManager wizard, WizardPage prevPage)
      : base(wizard, prevPage) {
      InitializeComponent();
      // The cast throws if UserData holds some other type.
      Data = (WizParams)Wizard.UserData;
    }
  }
}
