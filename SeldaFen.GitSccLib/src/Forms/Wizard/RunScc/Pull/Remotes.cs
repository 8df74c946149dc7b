/*
 * Pull-wizard page built on the shared remote-selection template. It sets the page texts and tells
 * the template this is not a push. It reads the repository from the WizParams object held in
 * Wizard.UserData, and on Next it stores the chosen remote there before moving to the branch page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SeldaFen.GitSccLib;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
#pragma warning disable 612,618
    public class Remotes : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.Remotes
#pragma warning restore 612,618
    {
        private IContainer components;

        public Remotes(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)pictureBox).BeginInit();
            panBody.SuspendLayout();
            SuspendLayout();
            // 
            // lblTask
            // 
            lblTask.Text = "Select a remote from which you want to pull.";
            // 
            // lblHeaderSubtitle
            // 
            lblHeaderSubtitle.Text = "Please choose one of existing remotes that are available for your working copy.";
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Size = new Size(255, 13);
            lblHeaderTitle.Text = "Choosing an existing remote to get changes";
            // 
            // Remotes
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "Remotes";
            ((ISupportInitialize)pictureBox).EndInit();
            panBody.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Action handlers

        protected override Repository GetRepository()
        {
            WizParams wizParams = (WizParams)Wizard.UserData;
            return wizParams.Repo;
        }

        protected override bool IsPush()
        {
            return false;
        }

        protected override WizardPage Next(string remote)
        {
            WizParams wizParams = (WizParams)Wizard.UserData;
            wizParams.Remote = remote;
            return new PullBranch(Wizard, this);
        }

        /// <summary>
        /// Offers a remote already stored in WizParams by an earlier Next, so returning to this
        /// page keeps the selection; "origin" is used only when none is stored.
        /// </summary>
        protected override string GetDefaultRemote(string path)
        {
            WizParams wizParams = (WizParams)Wizard.UserData;

            if (wizParams.Remote != null)
                return wizParams.Remote;

            return "origin";
        }

        #endregion
    }
}
