/*
 * Wizard page that, on Next, opens one of three follow-up pages depending on which destination
 * radio button is checked.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
    public partial class PushSource : BasePage
    {
        public PushSource(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The designer checks rbnRemote by default; if no button is checked, the click does
            // nothing and the wizard stays on this page.
            if(rbnRemote.Checked)
            {
                Wizard.SetPage(new Remotes(Wizard, this));
            }
            else if(rbnCreate.Checked)
            {
                Wizard.SetPage(new AddRemote(Wizard, this));
            }
            else if(rbnUrl.Checked)
            {
                Wizard.SetPage(new URL(Wizard, this));
            }
        }
    }
}
