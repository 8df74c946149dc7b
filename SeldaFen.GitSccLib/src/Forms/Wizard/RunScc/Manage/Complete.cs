/*
 * Builds the closing page of a branch or tag wizard from the WizParams held in the wizard's
 * UserData. GetResult picks a success or failure sentence with the operation kind put in, and
 * GetTasks lists what was carried out. Clicking Next ends the wizard through Finish.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SeldaFen.GitSccLib;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    public class Complete : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.Complete
    {
        private System.ComponentModel.IContainer components;
        private readonly WizParams data;

        public Complete(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();

            // UserData must hold a WizParams by the time this page is built; any other type makes
            // the cast throw.
            data = (WizParams)this.Wizard.UserData;

        }

        protected override string GetResult()
        {
            string succeeded = "You have successfully completed the OBJ Wizard.";
            string failed = "The OBJ Wizard completed with errors.";

            // OpKind replaces the OBJ placeholder, so OpKind "Delete" with Success true gives "You
            // have successfully completed the Delete Wizard."
            if (data.Success)
                return succeeded.Replace("OBJ", data.OpKind);
            else
                return failed.Replace("OBJ", data.OpKind);
        }

        protected override string[] GetTasks()
        {
            // A failed run yields null instead of an array.
            if (!data.Success)
                return null;

            List<string> tasks = new List<string>();

            // OpKind is compared as a string; any value other than Create or Delete is reported as
            // a rename.
            if (data.OpKind == "Create")
            {
                if (data.Refs == SlRefs.Branch)
                {
                    tasks.Add("Create a new branch");

                    if (data.SwitchToNew)
                        tasks.Add("Set current a new branch");
                }
                else
                    tasks.Add("Create a new tag");
            }
            else if (data.OpKind == "Delete")
            {
                // Branches and Tags are both read for a Delete run, so neither may be null; an
                // empty array adds no line. For example, one branch and three tags give "Delete
                // the branch" and "Delete the several tags".
                if (data.Branches.Length == 1)
                    tasks.Add("Delete the branch");
                else if (data.Branches.Length > 1)
                    tasks.Add("Delete the several branches");

                if (data.Tags.Length == 1)
                    tasks.Add("Delete the tag");
                else if (data.Tags.Length > 1)
                    tasks.Add("Delete the several tags");
            }
            else
                tasks.Add("Rename the branch");

            return tasks.ToArray();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Finish();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pictureArt)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Completing the Merge Wizard";
            // 
            // btnNext
            // 
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // Complete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Complete";
            ((System.ComponentModel.ISupportInitialize)(this.pictureArt)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
