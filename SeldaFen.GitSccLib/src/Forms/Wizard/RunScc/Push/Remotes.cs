/*
 * The push wizard's page for picking one of the repository's existing remotes. The Remotes
 * template does the listing and calls these overrides. Both this page and AddRemote write the
 * chosen name to the same WizParams.Remote field and lead to Branches, so the later pages need not
 * know which path was taken.
 */
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
    public class Remotes : Templates.Remotes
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
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTask
            // 
            this.lblTask.Text = "Select a remote to which you want to push.";
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please choose one of existing remotes that are available for your working copy.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(273, 13);
            this.lblHeaderTitle.Text = "Choosing an existing remote to submit changes";
            // 
            // Remotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Remotes";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        public Remotes(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        protected override Repository GetRepository()
        {
            WizParams data = (WizParams)Wizard.UserData;
            return data.Repo;
        }

        /// <summary>
        /// Returning true tells the template this selection is for pushing, as opposed to another
        /// use of the same page.
        /// </summary>
        protected override bool IsPush()
        {
            return true;
        }

        /// <summary>
        /// Stores the selected remote name in the shared parameters before handing off to branch
        /// selection.
        /// </summary>
        protected override WizardPage Next(string remote)
        {
            WizParams data = (WizParams)Wizard.UserData;
            data.Remote = remote;
            return new Branches(Wizard, this);
        }

    }
}
