/*
 * Final page of the Switch wizard, which reports the outcome recorded in the WizParams shared
 * through Wizard.UserData. The result text, task list and shortcut offer are all derived from its
 * Success, IsBranch, Detached, Conflict and Shortcut flags. Clicking Next copies the save checkbox
 * into that same object and then finishes the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
    public class Complete : Templates.Complete
    {
        private readonly WizParams data;

        public Complete(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
            // The WizParams reference is captured once, so every override reads the same shared
            // object that earlier pages filled in.
            data = (WizParams) Wizard.UserData;
        }


        protected override string GetResult()
        {
            if (data.Success)
            {
                return "You have successfully completed the Switch Wizard.";
            }
            return "The Switch Wizard completed with errors.";
        }


        protected override string[] GetTasks()
        {
            if (!data.Success)
            {
                // On failure there is no task list, only the error text from GetResult.
                return null;
            }

            List<string> lst = new List<string>();

            // For example, IsBranch false, Detached false and Conflict true yields "Created new
            // branch", "Switched current branch", "Resolved conflicts".
            if (!data.IsBranch && !data.Detached)
            {
                lst.Add("Created new branch");
            }

            lst.Add("Switched current branch");

            if (data.IsBranch && data.Detached)
            {
                lst.Add("Detached HEAD");
            }

            if (data.Conflict)
            {
                lst.Add("Resolved conflicts");
            }

            return lst.ToArray();
        }


        protected override bool CanSaveShortcut()
        {
            // The shortcut is offered only when Shortcut is false, the switch succeeded, and
            // IsBranch or Detached is set.
            return !data.Shortcut && data.Success && (data.IsBranch || data.Detached);
        }


        private void btnNext_Click(object sender, EventArgs e)
        {
            // Save is set before Finish, so whatever runs on finishing sees the checkbox choice.
            data.Save = chkSave.Checked;
            Finish();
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
            ((ISupportInitialize) pictureArt).BeginInit();
            panBody.SuspendLayout();
            SuspendLayout();

            lblTitle.Text = "Completing the Switch Wizard";

            btnNext.Click += btnNext_Click;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "Complete";

            ((ISupportInitialize) pictureArt).EndInit();
            panBody.ResumeLayout(false);
            panBody.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
