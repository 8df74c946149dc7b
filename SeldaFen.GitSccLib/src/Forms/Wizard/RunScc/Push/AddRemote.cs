/*
 * The push wizard's page for creating a new remote, filling in hooks that the AddRemote template
 * calls. The recent-URL history is read from and written to Config.RecentPush, which is kept
 * separate from any other history list. The repository comes from the shared WizParams in
 * UserData.
 */
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
    public class AddRemote : Templates.AddRemote
    {
        #region Form

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "When pushing changes to new remote you have to specify unique remote name and rep" +
                "ository URL";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(221, 13);
            this.lblHeaderTitle.Text = "Creating new remote to push changes";
            // 
            // panBody
            // 
            this.panBody.Size = new System.Drawing.Size(497, 300);
            // 
            // AddRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AddRemote";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        public AddRemote(WizardManager wizard, WizardPage prevPage)
            :
            base(wizard, prevPage)
        {
            InitializeComponent();
        }

        protected override string[] GetRecentUrls()
        {
            return Config.RecentPush;
        }

        protected override void SaveRecentUrls(string[] lines)
        {
            Config.RecentPush = lines;
        }
        /// <summary>
        /// The template calls this to find the repository in which the remote is created; it needs
        /// Push.WizParams in UserData.
        /// </summary>
        protected override Repository GetRepository()
        {
            WizParams data = (WizParams)Wizard.UserData;
            return data.Repo;
        }
        /// <summary>
        /// Once the template has the remote name, it is stored in data.Remote and the wizard
        /// continues to branch selection.
        /// </summary>
        protected override WizardPage Next(string remote)
        {
            WizParams data = (WizParams)Wizard.UserData;
            data.Remote = remote;
            // This page is passed as prevPage, so going back from Branches returns here.
            return new Branches(Wizard, this);
        }
    }
}
