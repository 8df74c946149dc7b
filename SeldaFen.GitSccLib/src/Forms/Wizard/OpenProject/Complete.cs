/*
 * Shows the last page of the open-from-source-control wizard. It reads the wizard's shared
 * parameters from Wizard.UserData and turns them into a result message and a list of tasks done.
 * The Next button finishes the wizard.
 */
using System;
using System.Collections.Generic;

using TemplateComplete = SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.Complete;

namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject
{
    public class Complete : TemplateComplete
    {
        private System.ComponentModel.IContainer components;

        readonly WizParams data;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
            this.lblTitle.Size = new System.Drawing.Size(312, 48);
            this.lblTitle.Text = "Completing the Open from Source Control Wizard";
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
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

        public Complete(WizardManager wizard, WizardPage prevPage) : 
                base(wizard, prevPage)
        {
            InitializeComponent();
            // The cast throws if UserData holds some other type, so the wizard must set it before
            // this page is built.
            data = (WizParams)Wizard.UserData;
        }

        protected override string GetResult()
        {
            if (data.Success)
            {
                return "You have successfully completed the OpenProject Wizard.";
            }
            else
            {
                return "The OpenProject Wizard completed with errors.";
            }
        }

        protected override string[] GetTasks()
        {
            // On failure it returns no task list at all. On success there are two or three tasks:
            // for example, a null NewName gives "Cloned repository" and "Switched current branch".
            if (!data.Success)
            {
                return null;
            }
            else
            {
                List<string> result = new List<string>();
                result.Add("Cloned repository");
                if (data.NewName != null)
                    result.Add("Created new branch");
                result.Add("Switched current branch");
                return result.ToArray();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
