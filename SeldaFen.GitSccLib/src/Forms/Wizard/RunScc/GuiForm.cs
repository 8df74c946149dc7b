/*
 * Small fixed dialog that runs Git GUI on a background worker for a repository's work tree and
 * stays open until that call returns. Load starts the worker, which calls GitCommand.GUI. On
 * completion canClose is set, the form closes and any worker exception is shown. Until then, user
 * attempts to close are cancelled.
 */
using System.Windows.Forms;
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc {
	public partial class GuiForm : Form {
        private Repository repo;

        public GuiForm(Repository repo) {
            InitializeComponent();
            this.repo= repo;
        }

        private void GuiForm_Load(object sender, System.EventArgs e) {
            // A null repo sends a null directory to GitCommand.GUI.
            string dir= repo==null ? null : repo.WorkTree;
            backgroundWorker.RunWorkerAsync(dir);
        }

        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            string dir= (string)e.Argument;
            GitCommand.GUI(dir);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // Set before Close so the FormClosing guard lets this close through.
            canClose= true;
            Close();
            if(e.Error!=null) GitSCC.ShowError(this, e.Error);
        }

        bool canClose;

        private void GuiForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            if(e.CloseReason==CloseReason.UserClosing && !canClose)
                e.Cancel= true;
        }
    }
}
