/*
 * Base page for the push wizard's steps: sets the header title and body size, and gives subclasses
 * the wizard's shared user data as typed WizParams.
 */
using System.ComponentModel;


namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
  public class BasePage : InteriorPage
  {
    private IContainer components;
    protected readonly WizParams Data;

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
      lblHeaderTitle.Size = new System.Drawing.Size(130, 13);
      lblHeaderTitle.Text = "Push changes Wizard";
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

    public BasePage()
    {
      InitializeComponent();
    }

    public BasePage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
    {
      InitializeComponent();
      // The cast throws if UserData holds another type; the parameterless constructor leaves Data
      // null.
      Data = (WizParams) Wizard.UserData;
    }
  }
}
