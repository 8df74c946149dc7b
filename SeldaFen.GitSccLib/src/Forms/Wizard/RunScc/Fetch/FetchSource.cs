/*
 * Page where the user chooses how to give the fetch source. Next opens the Remotes, URL or
 * AddRemote page and passes this page as the previous page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
    public partial class FetchSource : BasePage
    {
        public FetchSource(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            this.InitializeComponent();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The designer checks rbnRemote by default. If no button were checked, clicking Next
            // would do nothing.
            if (rbnRemote.Checked)
            {
                this.Wizard.SetPage(new Remotes(this.Wizard, this));
            }
            else if (rbnUrl.Checked)
            {
                this.Wizard.SetPage(new URL(this.Wizard, this));
            }
            else if (rbnCreate.Checked)
            {
                this.Wizard.SetPage(new AddRemote(this.Wizard, this));
            }
        }
    }
}
