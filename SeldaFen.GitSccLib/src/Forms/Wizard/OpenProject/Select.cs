/*
 * Lets the user choose the project folder inside a freshly cloned repository and confirm the Git
 * identity, then stores both in the shared wizard data. Init opens the repository at Data.Local
 * and fills the user line. The files dialog sets tbFiles and ProjName, which enables Next. Next
 * creates the folder and moves to Complete, with the outcome in Data.Success and Data.Summary.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject {
    public partial class Select : BasePage {
        /// <summary>
        /// The name and email behind txtUser start empty so that FillUserNameField can tell when
        /// Git supplied no value.
        /// </summary>
        private string userName  = "";
        private string userEmail = "";
        private string ideUser   = "";

        private Repository repo;

        public Select(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage) {
            InitializeComponent();
        }

        /// <summary>
        /// Folder chosen in tbFiles; this is created on Next and becomes Data.Local.
        /// </summary>
        private string localPath {
            get { return tbFiles.Text; }
        }

        public override void Init()
        {
            base.Init();
            repo = new Repository(Data.Local, false);
            txtUser.Text = Data.User;
            FillUserNameField();
        }

        /// <summary>
        /// Any exception from reading Git config is swallowed, so a value that could not be read
        /// stays as it was and, if empty, gets a fallback below.
        /// </summary>
        private void FillUserNameField() {
            try {
                userName  = GitCommand.GetVariable("user.name");
                userEmail = GitCommand.GetVariable("user.email");
            }
            catch { }

            if (userName == "") {
                userName = Environment.UserName;
            }

            if (userEmail == "") {
                // For example, with ideUser empty, user name "dev" and host "devbox", txtUser
                // reads "dev <user@devbox>".
                string user = (ideUser == "") ? "user" : ideUser;
                userEmail = user + "@" + Dns.GetHostName();
            }
            txtUser.Text = userName + " <" + userEmail + ">";
        }

        private void btnFiles_Click(object sender, EventArgs e) {
            using (var form = new LsFilesForm(repo)) {
                form.Text = "Please, select path to your project files";
                form.SelectedFile = Path.Combine(repo.WorkTree,Data.ProjName);
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // The user cannot type into the read-only tbFiles, so this assignment changes its
                // text and raises tbFiles_TextChanged, which enables Next.
                tbFiles.Text = Path.GetDirectoryName(form.SelectedFile);
                // ProjName becomes the chosen folder relative to the clone root (Data.Local is the
                // chosen folder once Next has run, when Complete's Back returns here).
                Data.ProjName = Tools.GetRelativePath(tbFiles.Text, repo.WorkTree);
            }
        }

        private void btnChangeUser_Click(object sender, EventArgs e) {
            using (var form = new ChangeUserForm(null)) {
                form.User = userName;
                form.Email = userEmail;
                // On cancel the previous name and email are kept.
                if (form.ShowDialog() == DialogResult.OK) {
                    userName = form.User;
                    userEmail = form.Email;
                    txtUser.Text = form.FullName;
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e) {

            // The summary entry is built in pieces: this prefix, then " failed: …" or " Ok", so it
            // reads, for example, "Open project is … Ok".
            Data.Summary.Append("Open project is …");

            try {
                // CreateDirectory does nothing when the folder already exists, so an existing
                // project folder passes.
                Directory.CreateDirectory(localPath);
            } catch(Exception ex) {
                Data.Success = false;
                Data.Summary.AppendLine(" failed: \"" + ex.Message + '"');
                // Both outcomes go to Complete with this page as its previous page.
                Wizard.SetPage(new Complete(Wizard, this));
                return;
            }

            Data.Local = localPath;
            // Data.User receives the display text "name <email>", not the name alone.
            Data.User = txtUser.Text;
            Data.Success = true;
            Data.Summary.Append(" Ok");

            // go to next page
            Wizard.SetPage(new Complete(Wizard, this));
       }

        private void tbFiles_TextChanged(object sender, EventArgs e) {
            // Next stays disabled while no folder has been chosen.
            if (tbFiles.Text.Length == 0) {
                btnNext.Enabled = false;
            } else {
                btnNext.Enabled = true;
            }
        }
    }
}
