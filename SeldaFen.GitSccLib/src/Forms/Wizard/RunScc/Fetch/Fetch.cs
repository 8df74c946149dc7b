/*
 * Drives a fetch wizard page offering the current branch's configured defaults or manual
 * selection. Init reads the current branch, its remote, and that remote's URL and fetch refspec
 * from git, and shows them in the labels. If a git lookup fails, it jumps to the manual source
 * page. Next leads to the progress page, or to the manual source page with this page as its
 * previous page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
    public partial class Fetch : BasePage
    {
        /// <summary>
        /// Set at the end of the first Init, so later calls skip the git lookups.
        /// </summary>
        private bool _init;

        public Fetch(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            if (_init)
                return;

            try
            {
                WaitCursor.Wait();
                string currentBranch = GitCommand.GetCurrentBranch(Data.Repo.WorkTree);
                string remote;
                try
                {
                    remote = GitCommand.GetVariable("branch." + currentBranch + ".remote", Data.Repo.WorkTree);
                }
                catch (GitException)
                {
                    // A branch with no configured remote falls back to "origin".
                    remote = "origin";
                }
                string url = GitCommand.GetVariable("remote." + remote + ".url", Data.Repo.WorkTree);
                string refspec = GitCommand.GetVariable("remote." + remote + ".fetch", Data.Repo.WorkTree);
                lblCurrentBranch.Text = currentBranch;
                lblRemote.Text = remote + " (" + url + ")";
                lblRefspec.Text = refspec;
            }
            catch (GitException)
            {
                // A failure here replaces this page, passing null as the previous page.
                Wizard.SetPage(new FetchSource(Wizard, null));
            }
            _init = true;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (rbnDefaults.Checked)
            {
                Data.Remote = null;
                Wizard.SetPage(new Progress(Wizard, null));
            }
            else if (rbnManual.Checked)
                Wizard.SetPage(new FetchSource(Wizard, this));
        }
    }
}
