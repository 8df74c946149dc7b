/*
 * Wizard page where the user picks a git-svn operation; the choice is stored in the shared wizard
 * Data before moving to a Progress page. Init checks that the work tree has an SVN URL, and if
 * that lookup throws, it disables every choice and Next and shows the error label.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
    /// <summary>
    /// The wizard page for choosing an operation with a remote SVN repository
    /// </summary>
    public partial class SvnManage : BasePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SvnManage" /> class
        /// </summary>
        public SvnManage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init the wizard page
        /// </summary>
        public override void Init()
        {
            base.Init();

            // The returned URL is discarded; the call serves only as a test, and any exception
            // counts as the project not being linked to SVN.
            try
            {
                GitCommand.GetSvnUrl(this.Data.Repo.WorkTree);
            }
            catch
            {
                this.rbnDcommit.Enabled = false;
                this.rbnFetch.Enabled = false;
                this.rbnRebase.Enabled = false;
              
                this.lblDcommit.Enabled = false;
                this.lblFetch.Enabled = false;
                this.lblRebase.Enabled = false;

                this.lblError.Visible = true;

                this.btnNext.Enabled = false;
              
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Dcommit starts checked in the designer, so one of these branches normally sets
            // OpKind before the Progress page is shown.
            if (this.rbnDcommit.Checked)
            {
                this.Data.OpKind = Kind.Dcommit;
            }
            else if (this.rbnRebase.Checked)
            {
                this.Data.OpKind = Kind.Rebase;
            }
            else if (this.rbnFetch.Checked)
            {
                this.Data.OpKind = Kind.Fetch;
            }

            this.Wizard.SetPage(new Progress(this.Wizard, this));
        }
    }
}
