/*
 * Runs a merge of the working tree with data.Head as the progress page's work, reporting
 * percentages and detail lines. A clean merge sets Success. A GitConflictException sets Conflict
 * and runs AfterConflict, which restores files from the index, marks every file that differs
 * between index and tree as checked out, and then also sets Success. Any other exception is
 * reported and leaves Success unchanged. On Next, the conflict wizard is embedded before the
 * Complete page when the repository still reports an incomplete merge.
 */
using System;
using System.Windows.Forms;

using SeldaFen.GitSccLib;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
    public class Progress : ProgressPage
    {
        private System.ComponentModel.IContainer components;
        private readonly WizParams data;

        public Progress(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();

            data = (WizParams)this.Wizard.UserData;
        }

        /// <summary>
        /// The status diff is taken after CheckoutIndex so it reflects the files as restored from
        /// the index.
        /// </summary>
        private void AfterConflict()
        {
            ReportProgress(80, "Cleaning up the working copy…");
            ReportDetails("Cleaning up the working copy after conflict …");

            GitCommand.CheckoutIndex(data.Repo.WorkTree);

            ReportDetails(" OK" + Environment.NewLine);

            ReportProgress(90, "Updating status…");
            ReportDetails("Updating status of the files …");

            DiffStatusResult r = GitCommand.DiffStatus(DiffTarget.IndexAndTree, data.Repo.WorkTree);

            // The result is turned into a plain array of absolute paths, so three entries give
            // three paths, which are passed to the checkout list in one call.
            string[] fileNames = new string[r.Count];
            for (int i = 0; i < r.Count; i++)
                fileNames[i] = r[i].AbsolutePath;

            data.Repo.GetCheckOutList().MarkAsCheckedOut(fileNames, true);

            ReportDetails(" OK" + Environment.NewLine);

            ReportProgress(100, "Merge operation completed with conflicts.");

            // A conflicted merge still counts as a success here; the Conflict flag set by the
            // caller tells the two apart.
            data.Success = true;
        }

        protected override void DoWork()
        {
            ReportDetails("Merging with \"" + data.Head + "\" …");
            ReportProgress(0, "Merge operation started…");

            // The inner try catches only conflicts. Failures from the merge, CheckoutIndex or
            // DiffStatus fall to the outer catch, which reports them without rethrowing and leaves
            // Success as it was.
            try
            {
                try
                {
                    GitCommand.Merge(data.Head, data.Repo.WorkTree);

                    ReportProgress(100, "Merge operation completed successfully.");
                    ReportDetails(" OK" + Environment.NewLine);

                    data.Success  = true;
                }
                catch (GitConflictException e)
                {
                    ReportDetails(" conflicts." + Environment.NewLine);
                    ReportDetails(e.Message + Environment.NewLine);

                    data.Conflict = true;

                    AfterConflict();
                }
            }
            catch (Exception e)
            {
                ReportProgress(100, "Merge operation failed.");
                ReportDetails(" failed." + Environment.NewLine);
                ReportDetails(e.Message + Environment.NewLine);
            }

            // The checkout list is synchronized after every outcome, because both catch blocks
            // swallow their exception.
            data.Repo.GetCheckOutList().Synchronize();
        }

        protected override void Completed(Exception e)
        {
            // An exception that escapes DoWork arrives as e and is shown to the user after the
            // base handling.
            base.Completed(e);

            if (e != null)
                GitSCC.ShowError(this, e);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (data.Success && data.Repo.IsIncompleteMerge)
                SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict.Wizard.Embed(this.Wizard, data.Repo, new Complete(this.Wizard, null));
            else
                this.Wizard.SetPage(new Complete(this.Wizard, null));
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
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please wait while GIT merges your current branch with selected location";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(108, 13);
            this.lblHeaderTitle.Text = "Merging branches";
            // 
            // panBody
            // 
            this.panBody.Size = new System.Drawing.Size(497, 300);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Progress";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
