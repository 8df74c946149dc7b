/*
 * Collects a name and URL for a new remote, checks them as they are typed, and stores them in the
 * shared wizard data before opening the Progress page. Init loads the existing remotes once and
 * refills the URL list from Config.RecentRepositories. The name box and the URL box share one
 * handler, which sets the error icon and enables or disables Next. Clicking Next can first check
 * that the URL is reachable. It then saves Remote and Url, updates the recent list and moves on.
 */
using System;
using System.Windows.Forms;

using SeldaFen.GitSccLib;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
    /// <summary>
    /// Wizard page collecting a new remote's name and URL. The URL list is filled from the
    /// recent-repository history.
    /// </summary>
    public class AddRemote : BasePage
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.CheckBox chkCheck;
        private System.Windows.Forms.ComboBox cmbUrl;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblUrlHelp;
        private System.Windows.Forms.Label lblNameHelp;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Error messages for txtName are shown through this provider; its container control is
        /// this page.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;

        public AddRemote(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cached on first Init so that returning to this page does not query git again. It stays
        /// null if the query fails, and duplicate-name checks are then skipped.
        /// </summary>
        private RemoteListItem[] _remotes;

        public override void Init()
        {
            base.Init();

            // Only a null cache triggers the query, so a failed query is tried again the next time
            // Init runs.
            if (_remotes == null)
            {
                try
                {
                    // Existing remotes are read from the repository's work tree.
                    _remotes = GitCommand.GetRemoteList(Data.Repo.WorkTree);
                }
                catch (Exception e) {
                    // A failure is shown but not rethrown, so the page still opens with only the
                    // recent URLs.
                    GitSCC.ShowError(this.Wizard, e.Message);
                }
            }

            // Cleared first because Init can run again on revisits, and AddRange would otherwise
            // repeat entries.
            cmbUrl.Items.Clear();
            cmbUrl.Items.AddRange(GetRecentUrls());
        }

        /// <summary>
        /// Reads the same Config property that SaveRecentUrls writes, so URLs saved here come back
        /// on the next visit.
        /// </summary>
        private string[] GetRecentUrls()
        {
            return Config.RecentRepositories;
        }

        private void SaveRecentUrls(string[] lines)
        {
            Config.RecentRepositories = lines;
        }

        /// <summary>
        /// Shared handler for both name and URL edits. Next is enabled only for a non-empty valid
        /// name that no existing remote uses, together with a URL that Tools.IsUri accepts.
        /// </summary>
        private void OnPathNameOrUrlTextChanged(object sender, EventArgs e)
        {
            // Both values are read on every call, so an edit to either control checks the pair
            // together.
            string name = txtName.Text;
            string url = cmbUrl.Text;

            // An empty name skips the character check and only disables Next in the final branch,
            // so the error icon is not shown before typing.
            if (name != "" && !Tools.IsValidRemoteName(name))
            {
                errorProvider.SetError(this.txtName, "The name contains invalid characters.");
                btnNext.Enabled = false;
            }
            else if (_remotes != null && Array.Exists<RemoteListItem>(_remotes, delegate(RemoteListItem x) { return x.Name == name; }))
            {
                errorProvider.SetError(this.txtName, "Path with such name already exists.");
                btnNext.Enabled = false;
            }
            else
            {
                // An empty string clears the error icon.
                errorProvider.SetError(this.txtName, "");
                // With a valid name, a URL that Tools.IsUri rejects disables Next without any
                // error icon, because only the name box carries errors.
                btnNext.Enabled = txtName.Text != "" && Tools.IsUri(cmbUrl.Text);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // A failed reachability check keeps the user on this page.
            if (chkCheck.Checked && !Tools.CheckUri(this, cmbUrl.Text))
                return;
            // Values are written to the shared data only after every check has passed.
            Data.Remote = txtName.Text;
            Data.Url = cmbUrl.Text;

            // Saves the entered URL into the recent list, capped at 10 entries, before moving on.
            this.SaveRecentUrls(Tools.UpdateRecentList(cmbUrl.Items, this.cmbUrl.Text, 10));
            // The Progress page is created with no previous page.
            this.Wizard.SetPage(new Progress(this.Wizard, null));
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the errorProvider, so disposing it also releases the provider.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSelect = new System.Windows.Forms.Button();
            this.chkCheck = new System.Windows.Forms.CheckBox();
            this.cmbUrl = new System.Windows.Forms.ComboBox();
            this.lblUrl = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblUrlHelp = new System.Windows.Forms.Label();
            this.lblNameHelp = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please provide remote name and url. Remotes are like shortucts to repositories, so" +
                " it is good idea to define them for frequently accessed locations.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(130, 13);
            this.lblHeaderTitle.Text = "Adding of new remote";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.btnSelect);
            this.panBody.Controls.Add(this.lblNameHelp);
            this.panBody.Controls.Add(this.chkCheck);
            this.panBody.Controls.Add(this.lblUrlHelp);
            this.panBody.Controls.Add(this.cmbUrl);
            this.panBody.Controls.Add(this.lblName);
            this.panBody.Controls.Add(this.lblUrl);
            this.panBody.Controls.Add(this.txtName);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(414, 120);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(25, 21);
            this.btnSelect.TabIndex = 14;
            this.btnSelect.Text = "…";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // chkCheck
            // 
            this.chkCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCheck.Checked = true;
            this.chkCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCheck.Location = new System.Drawing.Point(118, 147);
            this.chkCheck.Name = "chkCheck";
            this.chkCheck.Size = new System.Drawing.Size(321, 20);
            this.chkCheck.TabIndex = 15;
            this.chkCheck.Text = "Check that the repository is accessible before adding remote.";
            this.chkCheck.UseVisualStyleBackColor = true;
            // 
            // cmbUrl
            // 
            this.cmbUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUrl.FormattingEnabled = true;
            this.cmbUrl.Location = new System.Drawing.Point(118, 120);
            this.cmbUrl.Name = "cmbUrl";
            this.cmbUrl.Size = new System.Drawing.Size(290, 21);
            this.cmbUrl.TabIndex = 13;
            this.cmbUrl.TextChanged += new System.EventHandler(this.OnPathNameOrUrlTextChanged);
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(56, 123);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(32, 13);
            this.lblUrl.TabIndex = 12;
            this.lblUrl.Text = "URL:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(118, 38);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 10;
            this.txtName.TextChanged += new System.EventHandler(this.OnPathNameOrUrlTextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(56, 41);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name:";
            // 
            // lblUrlHelp
            // 
            this.lblUrlHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUrlHelp.Location = new System.Drawing.Point(40, 82);
            this.lblUrlHelp.Name = "lblUrlHelp";
            this.lblUrlHelp.Size = new System.Drawing.Size(399, 26);
            this.lblUrlHelp.TabIndex = 11;
            this.lblUrlHelp.Text = "The remote to the repository or a network address, which should be used to access" +
                " the repository.";
            // 
            // lblNameHelp
            // 
            this.lblNameHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNameHelp.Location = new System.Drawing.Point(40, 13);
            this.lblNameHelp.Name = "lblNameHelp";
            this.lblNameHelp.Size = new System.Drawing.Size(413, 13);
            this.lblNameHelp.TabIndex = 8;
            this.lblNameHelp.Text = "The name of the remote will be used to access it in the future.";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AddRemote";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
