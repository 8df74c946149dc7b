/*
 * A wizard progress page that applies one repository-management change, picked by data.OpKind:
 * adding a remote, renaming a remote, deleting one or more remotes, or setting the user name and
 * email. Each branch reports a start message at 0%, runs the git command, and on success reports
 * 100% and sets data.Success. Each branch also catches its own exception and logs the message in
 * the details. Pressing Next always goes to the Complete page, whatever the outcome.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
    public class Progress : Templates.ProgressPage
    {
        #region Form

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
            this.lblHeaderSubtitle.Text = "Please wait while GIT applies changes for your repository.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(181, 13);
            this.lblHeaderTitle.Text = "Applying changes to repository";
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
        #endregion

        #endregion
        private WizParams data;

        public Progress(WizardManager wizard, WizardPage prevPage)
            :
            base(wizard, prevPage)
        {
            InitializeComponent();
            // The cast requires UserData to hold ManageRepository.WizParams before this page is
            // built.
            data = (WizParams)Wizard.UserData;
        }

        #region ProgressPage impelementation

        /// <summary>
        /// The working thread method.
        /// </summary>
        protected override void DoWork()
        {
            // The four checks are separate ifs rather than else-ifs; since OpKind holds a single
            // value, at most one branch runs.
            if (data.OpKind == Operat.Add)
            {
                ReportDetails("Add new remote …");
                ReportProgress(0, "Add remote operation started…");
                try
                {
                    // Adding a remote is given the repository's GitDir, while rename and delete
                    // below are given WorkTree.
                    GitCommand.AddRemote(data.Remote, data.Url, data.Repo.GitDir);
                    ReportProgress(100, "Add remote operation completed successfully.");
                    ReportDetails(" OK" + Environment.NewLine);
                    data.Success = true;

                }
                catch (Exception ex)
                {
                    ReportProgress(100, "Add remote operation failed.");
                    ReportDetails(" failed." + Environment.NewLine);
                    ReportDetails(ex.Message + Environment.NewLine);
                }
            }

            if (data.OpKind == Operat.Rename)
            {
                ReportDetails("Rename exist remote …");
                ReportProgress(0, "Rename exist remote operation started…");
                try
                {
                    GitCommand.RenameRemote(data.OldNameRemote, data.Remote, data.Repo.WorkTree);
                    ReportProgress(100, "Rename exist remote operation completed successfully.");
                    ReportDetails(" OK" + Environment.NewLine);
                    data.Success = true;

                }
                catch (Exception ex)
                {
                    ReportProgress(100, "Rename exist remote operation failed.");
                    ReportDetails(" failed." + Environment.NewLine);
                    ReportDetails(ex.Message + Environment.NewLine);
                }
            }

            if (data.OpKind == Operat.Delete)
            {
                ReportProgress(0, "Delete exist remote operation started…");
                // Integer division spreads the range over the remotes. For example, 3 remotes give
                // Segment 33, so the steps report 0, 33 and 66 before the final 100. With more
                // than 100 remotes, Segment is 0 and every step reports 0.
                int Segment = 100 / data.Remotes.Length;
                try
                {
                    // The loop stops at the first remote that fails. Remotes deleted before it
                    // stay deleted, Success stays unset, and " failed." is appended to that
                    // remote's details line.
                    for (int i = 0; i < data.Remotes.Length; i++)
                    {
                        ReportDetails("Delete remote \"" + data.Remotes[i] + "\" …");
                        // Progress is reported before each deletion, so the percentage reflects
                        // the remotes already finished, not the one being deleted.
                        ReportProgress(i * Segment);
                        GitCommand.DeleteRemote(data.Remotes[i], data.Repo.WorkTree);
                        ReportDetails(" OK" + Environment.NewLine);
                    }
                    ReportProgress(100, "Delete exist remotes operation completed successfully.");
                    data.Success = true;

                }
                catch (Exception ex)
                {
                    ReportProgress(100, "Delete exist remote operation failed.");
                    ReportDetails(" failed." + Environment.NewLine);
                    ReportDetails(ex.Message + Environment.NewLine);
                }

            }
            if (data.OpKind == Operat.User)
            {
                ReportProgress(0, "Change user info operation started…");
                try
                {
                    ReportDetails("Set user name \"" + data.Name + "\" and email \"" + data.Email + "\" …");
                    // When Global is false the values are written against the repository's GitDir;
                    // when it is true the overload without a directory is used.
                    if (!data.Global)
                    {
                        // If setting user.email fails, user.name has already been written.
                        GitCommand.SetVariable("user.name", data.Name, data.Repo.GitDir);
                        GitCommand.SetVariable("user.email", data.Email, data.Repo.GitDir);
                    }
                    else
                    {
                        GitCommand.SetVariable("user.name", data.Name);
                        GitCommand.SetVariable("user.email", data.Email);
                    }
                    ReportDetails(" OK" + Environment.NewLine);

                    ReportProgress(100, "Change user info operation completed successfully.");
                    data.Success = true;

                }
                catch (Exception ex)
                {
                    ReportProgress(100, "Change user info operation failed.");
                    ReportDetails(" failed." + Environment.NewLine);
                    ReportDetails(ex.Message + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// The callback to be called when job is done (or failed).
        /// </summary>
        /// <param name="e"></param>
        protected override void Completed(Exception e)
        {
            base.Completed(e);

            if (e != null)
            {
                GitSCC.ShowError(this, e);
            }
        }

        #endregion
        /// <summary>
        /// Unlike the commit page, this page does not pass a result to a parent wizard; it always
        /// ends at Complete.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            Wizard.SetPage(new Complete(Wizard, null));
        }
    }
}
