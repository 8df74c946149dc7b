/*
 * Base page for the switch wizard's steps: titles the header for switching location, sizes the
 * body, and exposes the wizard's shared user data as WizParams.
 */
using System.ComponentModel;


namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
  public class BasePage : InteriorPage
  {
    protected readonly WizParams Data;
    private IContainer components;

    /// <summary>
    /// Leaves Data null, since only the wizard-taking constructor assigns it.
    /// </summary>
    public BasePage()
    {
      InitializeComponent();
    }

    public BasePage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
    {
      InitializeComponent();
      // Pages built on one wizard share this object, so changes made on one step reach later
      // steps.
      Data = (WizParams) Wizard.UserData;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ((ISupportInitialize)(pictureBox)).BeginInit();
      SuspendLayout();
      // 
      // lblHeaderTitle
      // 
      lblHeaderTitle.Size = new System.Drawing.Size(153, 13);
      lblHeaderTitle.Text = "Switching to new location";
      // 
      // panBody
      // 
      panBody.Size = new System.Drawing.Size(497, 300);
      // 
      // BasePage
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      Name = "BasePage";
      ((ISupportInitialize)(pictureBox)).EndInit();
      ResumeLayout(false);
    }
  }
}
