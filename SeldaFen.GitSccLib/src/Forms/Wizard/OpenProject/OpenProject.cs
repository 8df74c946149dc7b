/*
 * Wizard page that collects a source repository and a local destination path for a clone. Init
 * fills both combo boxes from the recent lists in Config, and every text edit runs Check to decide
 * whether Next is enabled. Check tests the repository URL against the remote without changing any
 * state. Next validates the destination, deleting it if it exists, then saves the recent lists,
 * writes Data.Remote and Data.Local and moves to the ProgressClone page. The SVN checkbox sets
 * Data.SVN.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject
{
	public class OpenProject : BasePage
	{
		private System.ComponentModel.IContainer components;
		private ComboBox cmbRepository;
		private Button btnSelectRepository;
		private Label lblRepo;
		private ComboBox cmbLocalPath;
		private Button btnSelectPath;
		private Label lblPath;
		private FolderBrowserDialog folderBrowserDialog;
		private Label txtStatus;
		private Button btnCheck;
		private CheckBox chbSVN;

		public OpenProject(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		public override void Init()
		{
			base.Init();
			// Selecting index 0 below changes the combo text, which fires TextChanged and so runs
			// Check.
			cmbRepository.Items.AddRange(Config.RecentRepositories);
			if (cmbRepository.Items.Count > 0)
				cmbRepository.SelectedIndex = 0;

			cmbLocalPath.Items.AddRange(Config.RecentPaths);
			// This forces Next off whatever Check concluded above; it is enabled again only when a
			// later edit passes Check.
			btnNext.Enabled = false;
		}

		private void btnSelectRepository_Click(object sender, EventArgs e)
		{
			// Both buttons share one dialog, so each handler sets SelectedPath and
			// ShowNewFolderButton before showing it. The source picker offers no new-folder
			// button.
			folderBrowserDialog.SelectedPath = cmbRepository.Text;
			folderBrowserDialog.ShowNewFolderButton = false;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				cmbRepository.Text = folderBrowserDialog.SelectedPath;
		}

		private void btnSelectPath_Click(object sender, EventArgs e)
		{
			folderBrowserDialog.SelectedPath = cmbLocalPath.Text;
			// The destination may be a folder that does not exist yet, so new folders are allowed
			// here.
			folderBrowserDialog.ShowNewFolderButton = true;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				cmbLocalPath.Text = folderBrowserDialog.SelectedPath;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// This is assigned only inside the try, and the catch returns, so it is always set
			// when execution reaches the code below the catch.
			string fullLocalPath;
			try
			{
				// GetFullPath throws on an invalid path, which the catch reports as a destination
				// path error.
				fullLocalPath = Path.GetFullPath(cmbLocalPath.Text);
				if (Directory.Exists(fullLocalPath))
				{
					// An existing destination is deleted completely, and only after the user
					// explicitly answers Yes.
					if (MessageBox.Show(this, "Directory " + fullLocalPath + " already exists. " +
					    "It will be completely deleted. Do you wish to continue?", "Question",
					    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;
					WaitCursor.Wait();
					Tools.DeleteDirectory(fullLocalPath);
				}
			}
			catch (Exception x)
			{
				GitSCC.ShowError(this, "Destination path: " + x.Message);
				return;
			}

			// Recent lists are kept to at most 10 entries and are saved only after the destination
			// has been validated.
			Config.RecentRepositories = Tools.UpdateRecentList(cmbRepository.Items, cmbRepository.Text, 10);
			Config.RecentPaths = Tools.UpdateRecentList(cmbLocalPath.Items, cmbLocalPath.Text, 10);

			// Remote keeps the raw combo text, while Local gets the normalized full path computed
			// above.
			Data.Remote = cmbRepository.Text;
			Data.Local = fullLocalPath;

			Wizard.SetPage(new ProgressClone(Wizard, this));
		}

		private void cmbLocalPath_TextChanged(object sender, EventArgs e)
		{
			Check();
		}

		private void cmbRepository_TextChanged(object sender, EventArgs e)
		{
			Check();
		}

		private void Check()
		{
			// Next stays enabled only when both fields are filled in and the local path is rooted,
			// such as C:\work; a relative path such as work\repo keeps it disabled.
			btnNext.Enabled = true;
			// An empty field disables Next before the rooted test runs, so IsPathRooted only ever
			// sees non-empty text.
			if (cmbRepository.Text.Length == 0 || cmbLocalPath.Text.Length == 0)
			{
				btnNext.Enabled = false;
				return;
			}
			if (!Path.IsPathRooted(cmbLocalPath.Text))
			{
				btnNext.Enabled = false;
			}
		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
			try
			{
				Uri uri;
				try
				{
					// Text that is not an absolute URI, such as git@host:repo.git, makes the
					// constructor throw.
					uri = new Uri(cmbRepository.Text);
				}
				catch
				{
					// Text that does not parse as a URI (git's host:path form) skips only the ssh
					// test below; git still checks it.
					uri = null;
				}
				if (uri != null && uri.Scheme == "ssh" && uri.PathAndQuery == "/" && !uri.OriginalString.EndsWith("/"))
				{
					throw new Exception("Invalid URL: server-side path to the repository is not specified.");
				}

				WaitCursor.Wait();
				// The returned refs are discarded. A call that does not throw only shows that the
				// remote answered.
				GitCommand.GetRemoteRefList(cmbRepository.Text);
				txtStatus.Text = "Repository URL is OK.";
			}
			catch (Exception x)
			{
				// Git output uses LF line endings; the Label needs CRLF to break lines on Windows.
				txtStatus.Text = "Error: " + x.Message.TrimEnd('\n').Replace("\n", "\r\n");
			}
		}

		private void chbSVN_CheckedChanged(object sender, EventArgs e)
		{
			// Checking the URL is a Git-only operation, so for SVN sources the check button and
			// its status are hidden.
			btnCheck.Enabled = txtStatus.Visible = !chbSVN.Checked;
			// Data.SVN tracks the box on every change, so its value is whatever the box shows when
			// Next is pressed.
			Data.SVN = chbSVN.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cmbRepository = new System.Windows.Forms.ComboBox();
			this.btnSelectRepository = new System.Windows.Forms.Button();
			this.cmbLocalPath = new System.Windows.Forms.ComboBox();
			this.btnSelectPath = new System.Windows.Forms.Button();
			this.lblRepo = new System.Windows.Forms.Label();
			this.lblPath = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.txtStatus = new System.Windows.Forms.Label();
			this.btnCheck = new System.Windows.Forms.Button();
			this.chbSVN = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please specify url of GIT repository and local path where you want project to be created.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(182, 13);
			this.lblHeaderTitle.Text = "Specify source and destination";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.chbSVN);
			this.panBody.Controls.Add(this.btnCheck);
			this.panBody.Controls.Add(this.txtStatus);
			this.panBody.Controls.Add(this.lblPath);
			this.panBody.Controls.Add(this.lblRepo);
			this.panBody.Controls.Add(this.cmbLocalPath);
			this.panBody.Controls.Add(this.btnSelectPath);
			this.panBody.Controls.Add(this.cmbRepository);
			this.panBody.Controls.Add(this.btnSelectRepository);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// cmbRepository
			// 
			this.cmbRepository.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbRepository.FormattingEnabled = true;
			this.cmbRepository.Location = new System.Drawing.Point(43, 32);
			this.cmbRepository.Name = "cmbRepository";
			this.cmbRepository.Size = new System.Drawing.Size(368, 21);
			this.cmbRepository.TabIndex = 3;
			this.cmbRepository.TextChanged += new System.EventHandler(this.cmbRepository_TextChanged);
			// 
			// btnSelectRepository
			// 
			this.btnSelectRepository.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectRepository.Location = new System.Drawing.Point(417, 32);
			this.btnSelectRepository.Name = "btnSelectRepository";
			this.btnSelectRepository.Size = new System.Drawing.Size(22, 21);
			this.btnSelectRepository.TabIndex = 4;
			this.btnSelectRepository.Text = "…";
			this.btnSelectRepository.UseVisualStyleBackColor = true;
			this.btnSelectRepository.Click += new System.EventHandler(this.btnSelectRepository_Click);
			// 
			// cmbLocalPath
			// 
			this.cmbLocalPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbLocalPath.FormattingEnabled = true;
			this.cmbLocalPath.Location = new System.Drawing.Point(43, 117);
			this.cmbLocalPath.Name = "cmbLocalPath";
			this.cmbLocalPath.Size = new System.Drawing.Size(368, 21);
			this.cmbLocalPath.TabIndex = 5;
			this.cmbLocalPath.TextChanged += new System.EventHandler(this.cmbLocalPath_TextChanged);
			// 
			// btnSelectPath
			// 
			this.btnSelectPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectPath.Location = new System.Drawing.Point(417, 117);
			this.btnSelectPath.Name = "btnSelectPath";
			this.btnSelectPath.Size = new System.Drawing.Size(22, 21);
			this.btnSelectPath.TabIndex = 6;
			this.btnSelectPath.Text = "…";
			this.btnSelectPath.UseVisualStyleBackColor = true;
			this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
			// 
			// lblRepo
			// 
			this.lblRepo.AutoSize = true;
			this.lblRepo.Location = new System.Drawing.Point(43, 13);
			this.lblRepo.Name = "lblRepo";
			this.lblRepo.Size = new System.Drawing.Size(97, 13);
			this.lblRepo.TabIndex = 7;
			this.lblRepo.Text = "Source Repository:";
			// 
			// lblPath
			// 
			this.lblPath.AutoSize = true;
			this.lblPath.Location = new System.Drawing.Point(43, 101);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(61, 13);
			this.lblPath.TabIndex = 8;
			this.lblPath.Text = "Local Path:";
			// 
			// txtStatus
			// 
			this.txtStatus.AutoSize = true;
			this.txtStatus.Location = new System.Drawing.Point(40, 60);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new System.Drawing.Size(0, 13);
			this.txtStatus.TabIndex = 9;
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new System.Drawing.Point(363, 60);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(75, 23);
			this.btnCheck.TabIndex = 10;
			this.btnCheck.Text = "Check";
			this.btnCheck.UseVisualStyleBackColor = true;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// chbSVN
			// 
			this.chbSVN.AutoSize = true;
			this.chbSVN.Location = new System.Drawing.Point(20, 221);
			this.chbSVN.Name = "chbSVN";
			this.chbSVN.Size = new System.Drawing.Size(155, 17);
			this.chbSVN.TabIndex = 11;
			this.chbSVN.Text = "Sourse from SVN repository";
			this.chbSVN.UseVisualStyleBackColor = true;
			this.chbSVN.CheckedChanged += new System.EventHandler(this.chbSVN_CheckedChanged);
			// 
			// OpenProject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "OpenProject";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
