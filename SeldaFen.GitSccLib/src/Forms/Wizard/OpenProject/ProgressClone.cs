/*
 * Runs the clone of the remote repository as the progress page's background work, then picks the
 * next wizard page. DoWork reads the remote and local paths from the shared WizParams in
 * Wizard.UserData and records the outcome in its Success flag. btnNext_Click later reads that flag
 * to decide where the wizard goes.
 */
using System;
using System.Windows.Forms;
namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject {
    public partial class ProgressClone : RunScc.Templates.ProgressPage {
        private readonly WizParams data;

        public ProgressClone(WizardManager wizard, WizardPage prevPage)
            :base(wizard, prevPage)          
        {
            InitializeComponent();
            // The cast assumes the wizard was started with a WizParams as its user data; any other
            // object makes the constructor throw.
            this.data = (WizParams) this.Wizard.UserData;
        }

        protected override void DoWork()
        {
            ReportProgress(0, "Clone repository operation started…");

            try {
                if (data.SVN) {
                    ReportDetails("Clone the SVN repository …");
                    GitCommand.SvnClone(data.Remote, data.Local);
                    // An SVN clone is followed by a reset of the local folder; a plain Git clone
                    // is not.
                    GitCommand.Reset(true, data.Local);
                } else {
                    ReportDetails("Clone the repository …");
                    GitCommand.Clone(data.Remote, data.Local);
                }
                ReportDetails(" Ok." + Environment.NewLine);
                ReportProgress(100, "Clone repository operation completed successfully.");
                data.Success = true;
            }
            catch (Exception ex) {
                // The exception is handled here instead of reaching Completed, so a failed clone
                // shows up in the details text and in Success.
                data.Success = false;
                ReportProgress(100, "Clone repository operation failed.");
                ReportDetails(" failed." + Environment.NewLine);
                ReportDetails(ex.Message + Environment.NewLine);
            }
        }

        protected override void Completed(Exception e) {
            base.Completed(e);

            if ( e!=null )
                GitSCC.ShowError(this, e);
        }

        private void btnNext_Click(object sender, EventArgs e) {            
            // A failure leads to Complete, an SVN clone to Select, and any other clone to Switch,
            // each created with null as its previous page.
            if (!data.Success) { 
                // go to error page
                Wizard.SetPage(new Complete(Wizard, null));
            } else if (data.SVN) { 
                // go to next page
                Wizard.SetPage(new Select(Wizard, null));
            } else {
                // go to next page
                Wizard.SetPage(new Switch(Wizard, null));
            }
        }
    }
}
