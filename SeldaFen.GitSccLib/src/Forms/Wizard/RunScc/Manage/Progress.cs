/*
 * Runs the branch or tag operation chosen on earlier Manage pages, from the progress page's
 * DoWork. It dispatches on data.OpKind to create, delete or rename. Each of these reports percent
 * progress and detail lines and writes its outcome to data.Success for the Complete page.
 * Completed shows any exception that escaped DoWork, and Next moves on to Complete.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    public partial class Progress : Templates.ProgressPage
    {
        private readonly WizParams data;

        public Progress(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            this.InitializeComponent();
            data = (WizParams)this.Wizard.UserData;
        }

        /// <summary>
        /// Any OpKind other than "Create" or "Delete", null included, runs rename().
        /// </summary>
        protected override void DoWork()
        {
            if (data.OpKind == "Create")
                create();
            else if (data.OpKind == "Delete")
                delete();
            else
                rename();
        }

        protected override void Completed(Exception e)
        {
            base.Completed(e);

            // The three worker methods catch their own Git errors, so e here comes from failures
            // outside those try blocks, such as the division in delete().
            if (e != null) 
                GitSCC.ShowError(this, e);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Complete is opened with null as its previous page.
            this.Wizard.SetPage(new Complete(this.Wizard, null));
        }

        private void create()
        {
            try
            {
                ReportProgress(0, "Create operation started…");

                if (data.Refs == SlRefs.Branch)
                {
                    ReportDetails("Creating new branch \"" + data.OpName + "\" …");
                    // Creating the branch uses data.Repo.GitDir, but the switch below uses
                    // data.Repo.WorkTree.
                    GitCommand.CreateBranch(data.OpName, data.Parent, data.Repo.GitDir);
                    ReportDetails(" OK" + Environment.NewLine);

                    // After creating a branch, data.SwitchToNew decides whether to also switch to it.
                    // The branch is created before the switch, so a failed switch leaves it in place.
                    if (data.SwitchToNew)
                    {
                        // Success is set and 80% is reported once the branch exists. A switch
                        // failure then resets Success to false.
                        data.Success = true;
                        ReportProgress(80, "Create operation completed successfully.");
                        try
                        {
                            ReportDetails("Set current new branch \"" + data.OpName + "\" …");
                            GitCommand.SwitchBranch(data.OpName, data.Repo.WorkTree);
                            ReportDetails(" OK" + Environment.NewLine);
                            ReportProgress(100, "Set current operation completed successfully.");
                        }
                        catch (Exception e)
                        {
                            data.Success = false;
                            ReportProgress(100, "Set current operation failed.");
                            ReportDetails(" failed." + Environment.NewLine);
                            ReportDetails(e.Message + Environment.NewLine);

                        }
                    }
                    else
                    {
                        data.Success = true;
                        ReportProgress(100, "Create operation completed successfully.");
                    }
                }
                else
                {
                    ReportDetails("Creating new tag \"" + data.OpName + "\" …");

                    // A lightweight tag is created with an empty annotation. An annotated tag
                    // passes data.Annot.
                    if (data.Refs == SlRefs.Tag)
                        GitCommand.NewTag(data.Repo.GitDir, data.OpName, data.Parent, "");
                    else if (data.Refs == SlRefs.AnnTag)
                        GitCommand.NewTag(data.Repo.GitDir, data.OpName, data.Parent, data.Annot);

                    ReportDetails(" OK" + Environment.NewLine);
                    ReportProgress(100, "Create operation completed successfully.");
                    data.Success = true;
                }
            }
            catch (Exception e)
            {
                data.Success = false;
                ReportProgress(100, "Create operation failed.");
                ReportDetails(" failed." + Environment.NewLine);
                ReportDetails(e.Message + Environment.NewLine);
            }
        }

        private void delete()
        {
            int n = 0;
            // Integer step per item. With 2 branches and 1 tag, k = 100/3 = 33 and the bar ends at
            // 99. With no items at all this throws DivideByZeroException before any work, and the
            // exception reaches Completed.
            int k = 100/(data.Branches.Length + data.Tags.Length);

            // Success starts true and any failed item sets it false. The loops keep going, so the
            // remaining items are still tried.
            data.Success = true;

            foreach (var branch in data.Branches)
            {
                // Progress is reported before n is incremented, so item i runs from i*k to
                // (i+1)*k.
                ReportProgress(n*k, "Delete operation started…");
                n++;
                try
                {
                    ReportDetails("Removing the branch \"" + branch + "\" …");
                    GitCommand.DeleteBranch(data.Repo.GitDir, branch);
                    ReportDetails(" OK" + Environment.NewLine);
                    ReportProgress(n*k, "Delete operation completed successfully.");
                }
                catch (Exception e)
                {
                    // Each failure shows its own error dialog and also appends the message to the
                    // details.
                    GitSCC.ShowError(this, e.Message);
                    ReportDetails(" failed." + Environment.NewLine);
                    ReportDetails(e.Message + Environment.NewLine);

                    data.Success = false;
                    ReportProgress(n*k, "Delete operation failed.");
                }
            }

            // n carries on from the branch loop, so tag progress continues where branches stopped.
            foreach (var tag in data.Tags)
            {
                ReportProgress(n*k, "Delete operation started…");
                n++;
                try
                {
                    ReportDetails("Removing the tag \"" + tag + "\" …");
                    GitCommand.DeleteTag(data.Repo.GitDir, tag);
                    ReportDetails(" OK" + Environment.NewLine);
                    ReportProgress(n*k, "Delete operation completed successfully.");
                }
                catch (Exception e)
                {
                    GitSCC.ShowError(this, e.Message);
                    ReportDetails(" failed." + Environment.NewLine);
                    ReportDetails(e.Message + Environment.NewLine);

                    data.Success = false;
                    ReportProgress(n*k, "Delete operation failed.");
                }
            }
        }

        private void rename()
        {
            // Rename acts on one branch, from data.OpName to data.NewName.
            ReportProgress(0, "Rename operation started…");
            try
            {
                ReportDetails("Renaming the branch \"" + data.OpName + "\" to \"" + data.NewName + "\" …");
                GitCommand.RenameBranch(data.Repo.GitDir, data.OpName, data.NewName);

                ReportDetails(" OK" + Environment.NewLine);

                data.Success = true;
                ReportProgress(100, "Rename operation completed successfully.");
            }
            catch (Exception e)
            {
                // On failure the error dialog and detail lines are written, but no final progress
                // value is reported.
                GitSCC.ShowError(this, e.Message);
                data.Success = false;
                ReportDetails(" failed." + Environment.NewLine);
                ReportDetails(e.Message + Environment.NewLine);
            }
        }

        private void lblHeaderTitle_Click(object sender, EventArgs e)
        {
        }
    }
}
