/*
 * Pull-wizard page for adding a new remote. Recent URLs are read from and saved to
 * Config.RecentPull, and the repository comes from the WizParams shared through Wizard.UserData.
 * When the user moves on, the chosen remote name is written back into that shared object and the
 * PullBranch page follows.
 */
using System.ComponentModel;


namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
    public class AddRemote : Templates.AddRemote
    {
        public AddRemote(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }


        protected override string[] GetRecentUrls()
        {
            return Config.RecentPull;
        }


        protected override void SaveRecentUrls(string[] lines)
        {
            Config.RecentPull = lines;
        }


        protected override Repository GetRepository()
        {
            // The cast throws InvalidCastException if Wizard.UserData holds anything other than
            // WizParams.
            var data = (WizParams) Wizard.UserData;
            return data.Repo;
        }


        protected override WizardPage Next(string remote)
        {
            var data = (WizParams) Wizard.UserData;
            // The remote is stored before PullBranch is built, so that page can read it from the
            // shared WizParams.
            data.Remote = remote;
            return new PullBranch(Wizard, this);
        }


        #region Component Designer generated code

        private IContainer components = null;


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
            ((ISupportInitialize) pictureBox).BeginInit();
            SuspendLayout();

            lblHeaderSubtitle.Text = "When getting changes from new remote you have to specify " +
                                     "unique remote name and repository URL";
            lblHeaderTitle.Size = new System.Drawing.Size(214, 13);
            lblHeaderTitle.Text = "Creating new remote to pull changes";
            panBody.Size = new System.Drawing.Size(497, 300);

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "AddRemote";

            ((ISupportInitialize) pictureBox).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
