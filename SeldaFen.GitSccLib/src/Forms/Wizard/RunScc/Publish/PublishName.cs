/*
 * Collects a remote name and a destination URL for publishing, checks both as they are edited, and
 * on Next hands the name, URL, erase flag and overwrite flag to the Progress page through Data.
 * Init reloads the recent publish URLs and disables Next; every change to either field runs
 * CheckNameAndUrl, which alone re-enables it. Before leaving, Next re-reads the remote list so a
 * name clash, including one made in the remotes dialog, is caught and confirmed.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
    public class PublishName : BasePage
    {
        #region Designer generated code

        /// <summary>
        /// Owns the error provider, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cmbUrl;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Label lblUrlCaption;
		private System.Windows.Forms.Label lblNameHelp;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.CheckBox chbErase;
		private System.Windows.Forms.Button btnRemote;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
			this.components = new System.ComponentModel.Container();
			this.btnSelectFile = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmbUrl = new System.Windows.Forms.ComboBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblUrl = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.lblUrlCaption = new System.Windows.Forms.Label();
			this.lblNameHelp = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.chbErase = new System.Windows.Forms.CheckBox();
			this.btnRemote = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "It is possible to publish your local repository to another local folder, network share or remote server which has ssh access and git installed.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(186, 13);
			this.lblHeaderTitle.Text = "Choosing publishing destination";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.btnRemote);
			this.panBody.Controls.Add(this.chbErase);
			this.panBody.Controls.Add(this.lblNameHelp);
			this.panBody.Controls.Add(this.lblUrlCaption);
			this.panBody.Controls.Add(this.lblUrl);
			this.panBody.Controls.Add(this.lblName);
			this.panBody.Controls.Add(this.btnSelectFile);
			this.panBody.Controls.Add(this.txtName);
			this.panBody.Controls.Add(this.cmbUrl);
			this.panBody.Size = new System.Drawing.Size(497, 254);
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnSelectFile
			// 
			this.btnSelectFile.Location = new System.Drawing.Point(414, 107);
			this.btnSelectFile.Name = "btnSelectFile";
			this.btnSelectFile.Size = new System.Drawing.Size(25, 21);
			this.btnSelectFile.TabIndex = 6;
			this.btnSelectFile.Text = "…";
			this.btnSelectFile.UseVisualStyleBackColor = true;
			this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(118, 36);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(219, 20);
			this.txtName.TabIndex = 4;
			this.txtName.Text = "origin";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// cmbUrl
			// 
			this.cmbUrl.FormattingEnabled = true;
			this.cmbUrl.Location = new System.Drawing.Point(118, 107);
			this.cmbUrl.Name = "cmbUrl";
			this.cmbUrl.Size = new System.Drawing.Size(290, 21);
			this.cmbUrl.TabIndex = 5;
			this.cmbUrl.SelectedIndexChanged += new System.EventHandler(this.cmbUrl_SelectedIndexChanged);
			this.cmbUrl.TextChanged += new System.EventHandler(this.cmbUrl_TextChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(56, 39);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 7;
			this.lblName.Text = "Name:";
			// 
			// lblUrl
			// 
			this.lblUrl.Location = new System.Drawing.Point(40, 71);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(413, 26);
			this.lblUrl.TabIndex = 8;
			this.lblUrl.Text = "Type URL of remote server with ssh and git installed or path to local or network folder:";
			this.lblUrl.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblUrlCaption
			// 
			this.lblUrlCaption.AutoSize = true;
			this.lblUrlCaption.Location = new System.Drawing.Point(56, 110);
			this.lblUrlCaption.Name = "lblUrlCaption";
			this.lblUrlCaption.Size = new System.Drawing.Size(32, 13);
			this.lblUrlCaption.TabIndex = 9;
			this.lblUrlCaption.Text = "URL:";
			// 
			// lblNameHelp
			// 
			this.lblNameHelp.Location = new System.Drawing.Point(40, 12);
			this.lblNameHelp.Name = "lblNameHelp";
			this.lblNameHelp.Size = new System.Drawing.Size(413, 13);
			this.lblNameHelp.TabIndex = 11;
			this.lblNameHelp.Text = "The name of the remote will be used to access it in the future.";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// chbErase
			// 
			this.chbErase.AutoSize = true;
			this.chbErase.Location = new System.Drawing.Point(118, 135);
			this.chbErase.Name = "chbErase";
			this.chbErase.Size = new System.Drawing.Size(254, 17);
			this.chbErase.TabIndex = 12;
			this.chbErase.Text = "Delete the destination directory if it already exists";
			this.chbErase.UseVisualStyleBackColor = true;
			// 
			// btnRemote
			// 
			this.btnRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemote.Location = new System.Drawing.Point(343, 35);
			this.btnRemote.Name = "btnRemote";
			this.btnRemote.Size = new System.Drawing.Size(96, 21);
			this.btnRemote.TabIndex = 11;
			this.btnRemote.Text = "Manage remotes";
			this.btnRemote.UseVisualStyleBackColor = true;
			this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
			// 
			// PublishName
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "PublishName";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
        public PublishName(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }
		public override void Init()
		{
			base.Init();
			// The name box already holds "origin" from the designer, yet Next stays off until
			// either field is edited and passes the check.
			btnNext.Enabled = false;
			cmbUrl.Items.Clear();
			// The list is cleared first so a repeated Init does not duplicate the recent URLs.
			cmbUrl.Items.AddRange(Config.RecentPublish);
		}
		/// <summary>
		/// Anything the Uri constructor accepts counts as valid, including absolute local paths
		/// from the folder browser.
		/// </summary>
		private static bool IsUri(string uri)
		{
			try
			{
				// For example "C:\repo" parses as a file URI and passes, while a bare relative
				// "repo" throws and gives false.
				new Uri(uri);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#region Event handlers
		private void btnNext_Click(object sender, EventArgs e)
		{
			WaitCursor.Wait();
			// Overwrite starts false and is set only after the user agrees to replace a remote of
			// the same name.
			Data.Overwrite = false;
			Data.Erase = chbErase.Checked;
			try
			{
				RemoteListItem[] remotes = SeldaFen.GitSccLib.GitCommand.GetRemoteList(Data.Repo.WorkTree);
				// The name match is exact and case-sensitive, so "Origin" does not clash with
				// "origin".
				var idx = Array.FindIndex(remotes, item => item.Name == txtName.Text);
				if (idx != -1)
				{
					string msg = "Remote \"" + txtName.Text + "\" (" + remotes[idx].FetchUrl + ") already exists. Overwrite?";
					// Declining leaves the page open so the name can be changed.
					if (MessageBox.Show(this, msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;
					Data.Overwrite = true;
				}
			}
			catch (Exception ex)
			{
				// If the remote list cannot be read the page stays open and neither the recent
				// list nor Data's name and URL are written.
				GitSCC.ShowError(this, ex.Message);
				return;
			}

			// The URL is saved to the recent list, capped at 10 entries, only once all checks have
			// passed.
			Config.RecentPublish = Tools.UpdateRecentList(cmbUrl.Items, cmbUrl.Text, 10);
			Data.RemoteURI = cmbUrl.Text;
			Data.RemoteName = txtName.Text;
			Wizard.SetPage(new Progress(Wizard, null));
		}

		private void btnSelectFile_Click(object sender, EventArgs e)
		{
			// Setting the combo text raises TextChanged, so the chosen folder is validated at
			// once.
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				cmbUrl.Text = folderBrowserDialog.SelectedPath;
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			CheckNameAndUrl();
		}

		private void cmbUrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			CheckNameAndUrl();
		}

		private void cmbUrl_TextChanged(object sender, EventArgs e)
		{
			CheckNameAndUrl();
		}
		/// <summary>
		/// Shared validator for both fields. An empty name raises no error mark but still keeps
		/// Next disabled; a non-empty name must be valid and the URL must parse.
		/// </summary>
		private void CheckNameAndUrl()
		{
			string remoteName = txtName.Text;
			if ((remoteName != "") && !Tools.IsValidRemoteName(remoteName))
			{
				errorProvider.SetError(txtName, "The name contains invalid characters.");
				btnNext.Enabled = false;
			}
			else
			{
				errorProvider.SetError(txtName, "");
				btnNext.Enabled = txtName.Text != "" && IsUri(cmbUrl.Text);
			}
		}
		#endregion
		#region Event handlers

		private void btnRemote_Click(object sender, EventArgs e)
		{
			// The dialog is disposed when it closes; its changes are seen at Next because the
			// remote list is read again there.
			using (RemotesForm remotes = new RemotesForm(Data.Repo))
			{
				remotes.ShowDialog();
			}
		}
		#endregion
	}
}
