namespace SeldaFen.GitSccLib
{
	partial class FrontendForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPath = new System.Windows.Forms.Label();
			this.cmbPath = new System.Windows.Forms.ComboBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnHistory = new System.Windows.Forms.Button();
			this.btnGui = new System.Windows.Forms.Button();
			this.btnOptions = new System.Windows.Forms.Button();
			this.btnFetch = new System.Windows.Forms.Button();
			this.btnPull = new System.Windows.Forms.Button();
			this.btnPush = new System.Windows.Forms.Button();
			this.btnPublish = new System.Windows.Forms.Button();
			this.btnManageRepository = new System.Windows.Forms.Button();
			this.btnConflict = new System.Windows.Forms.Button();
			this.btnMerge = new System.Windows.Forms.Button();
			this.btnSwitch = new System.Windows.Forms.Button();
			this.btnManage = new System.Windows.Forms.Button();
			this.btnSvn = new System.Windows.Forms.Button();
			this.btnOpenProject = new System.Windows.Forms.Button();
			this.lblShortcuts = new System.Windows.Forms.Label();
			this.lvShortcuts = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.btnRun = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPath
			// 
			this.lblPath.AutoSize = true;
			this.lblPath.Location = new System.Drawing.Point(9, 12);
			this.lblPath.Name = "lblPath";
			this.lblPath.TabIndex = 0;
			this.lblPath.Text = "Repository folder:";
			// 
			// cmbPath
			// 
			this.cmbPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.cmbPath.Location = new System.Drawing.Point(12, 30);
			this.cmbPath.Name = "cmbPath";
			this.cmbPath.TabIndex = 1;
			this.cmbPath.Width = 380;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnBrowse.Location = new System.Drawing.Point(398, 29);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Width = 30;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.pnlButtons.Controls.Add(this.btnHistory);
			this.pnlButtons.Controls.Add(this.btnGui);
			this.pnlButtons.Controls.Add(this.btnOptions);
			this.pnlButtons.Controls.Add(this.btnFetch);
			this.pnlButtons.Controls.Add(this.btnPull);
			this.pnlButtons.Controls.Add(this.btnPush);
			this.pnlButtons.Controls.Add(this.btnPublish);
			this.pnlButtons.Controls.Add(this.btnManageRepository);
			this.pnlButtons.Controls.Add(this.btnConflict);
			this.pnlButtons.Controls.Add(this.btnMerge);
			this.pnlButtons.Controls.Add(this.btnSwitch);
			this.pnlButtons.Controls.Add(this.btnManage);
			this.pnlButtons.Controls.Add(this.btnSvn);
			this.pnlButtons.Controls.Add(this.btnOpenProject);
			this.pnlButtons.Location = new System.Drawing.Point(9, 62);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(422, 170);
			this.pnlButtons.TabIndex = 3;
			// 
			// btnHistory
			// 
			this.btnHistory.Name = "btnHistory";
			this.btnHistory.Size = new System.Drawing.Size(130, 28);
			this.btnHistory.TabIndex = 0;
			this.btnHistory.Text = "History";
			this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
			// 
			// btnGui
			// 
			this.btnGui.Name = "btnGui";
			this.btnGui.Size = new System.Drawing.Size(130, 28);
			this.btnGui.TabIndex = 1;
			this.btnGui.Text = "Git GUI";
			this.btnGui.Click += new System.EventHandler(this.btnGui_Click);
			// 
			// btnOptions
			// 
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Size = new System.Drawing.Size(130, 28);
			this.btnOptions.TabIndex = 2;
			this.btnOptions.Text = "Options";
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// btnFetch
			// 
			this.btnFetch.Name = "btnFetch";
			this.btnFetch.Size = new System.Drawing.Size(130, 28);
			this.btnFetch.TabIndex = 3;
			this.btnFetch.Text = "Fetch";
			this.btnFetch.Click += new System.EventHandler(this.btnFetch_Click);
			// 
			// btnPull
			// 
			this.btnPull.Name = "btnPull";
			this.btnPull.Size = new System.Drawing.Size(130, 28);
			this.btnPull.TabIndex = 4;
			this.btnPull.Text = "Pull";
			this.btnPull.Click += new System.EventHandler(this.btnPull_Click);
			// 
			// btnPush
			// 
			this.btnPush.Name = "btnPush";
			this.btnPush.Size = new System.Drawing.Size(130, 28);
			this.btnPush.TabIndex = 5;
			this.btnPush.Text = "Push";
			this.btnPush.Click += new System.EventHandler(this.btnPush_Click);
			// 
			// btnPublish
			// 
			this.btnPublish.Name = "btnPublish";
			this.btnPublish.Size = new System.Drawing.Size(130, 28);
			this.btnPublish.TabIndex = 6;
			this.btnPublish.Text = "Publish";
			this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
			// 
			// btnManageRepository
			// 
			this.btnManageRepository.Name = "btnManageRepository";
			this.btnManageRepository.Size = new System.Drawing.Size(130, 28);
			this.btnManageRepository.TabIndex = 7;
			this.btnManageRepository.Text = "Manage repository";
			this.btnManageRepository.Click += new System.EventHandler(this.btnManageRepository_Click);
			// 
			// btnConflict
			// 
			this.btnConflict.Name = "btnConflict";
			this.btnConflict.Size = new System.Drawing.Size(130, 28);
			this.btnConflict.TabIndex = 8;
			this.btnConflict.Text = "Resolve conflicts";
			this.btnConflict.Click += new System.EventHandler(this.btnConflict_Click);
			// 
			// btnMerge
			// 
			this.btnMerge.Name = "btnMerge";
			this.btnMerge.Size = new System.Drawing.Size(130, 28);
			this.btnMerge.TabIndex = 9;
			this.btnMerge.Text = "Merge";
			this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
			// 
			// btnSwitch
			// 
			this.btnSwitch.Name = "btnSwitch";
			this.btnSwitch.Size = new System.Drawing.Size(130, 28);
			this.btnSwitch.TabIndex = 10;
			this.btnSwitch.Text = "Switch";
			this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
			// 
			// btnManage
			// 
			this.btnManage.Name = "btnManage";
			this.btnManage.Size = new System.Drawing.Size(130, 28);
			this.btnManage.TabIndex = 11;
			this.btnManage.Text = "Manage branches";
			this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
			// 
			// btnSvn
			// 
			this.btnSvn.Name = "btnSvn";
			this.btnSvn.Size = new System.Drawing.Size(130, 28);
			this.btnSvn.TabIndex = 12;
			this.btnSvn.Text = "SVN";
			this.btnSvn.Click += new System.EventHandler(this.btnSvn_Click);
			// 
			// btnOpenProject
			// 
			this.btnOpenProject.Name = "btnOpenProject";
			this.btnOpenProject.Size = new System.Drawing.Size(266, 28);
			this.btnOpenProject.TabIndex = 13;
			this.btnOpenProject.Text = "Open from source control";
			this.btnOpenProject.Click += new System.EventHandler(this.btnOpenProject_Click);
			// 
			// lblShortcuts
			// 
			this.lblShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.lblShortcuts.AutoSize = true;
			this.lblShortcuts.Location = new System.Drawing.Point(9, 238);
			this.lblShortcuts.Name = "lblShortcuts";
			this.lblShortcuts.TabIndex = 4;
			this.lblShortcuts.Text = "Saved shortcuts:";
			// 
			// lvShortcuts
			// 
			this.lvShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.lvShortcuts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colDescription});
			this.lvShortcuts.FullRowSelect = true;
			this.lvShortcuts.HideSelection = false;
			this.lvShortcuts.Location = new System.Drawing.Point(12, 256);
			this.lvShortcuts.MultiSelect = false;
			this.lvShortcuts.Name = "lvShortcuts";
			this.lvShortcuts.Size = new System.Drawing.Size(416, 96);
			this.lvShortcuts.TabIndex = 5;
			this.lvShortcuts.View = System.Windows.Forms.View.Details;
			this.lvShortcuts.SelectedIndexChanged += new System.EventHandler(this.lvShortcuts_SelectedIndexChanged);
			this.lvShortcuts.DoubleClick += new System.EventHandler(this.btnRun_Click);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 130;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 270;
			// 
			// txtInfo
			// 
			this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtInfo.Location = new System.Drawing.Point(12, 358);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.Size = new System.Drawing.Size(320, 58);
			this.txtInfo.TabIndex = 6;
			// 
			// btnRun
			// 
			this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnRun.Enabled = false;
			this.btnRun.Location = new System.Drawing.Point(338, 358);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(90, 28);
			this.btnRun.TabIndex = 7;
			this.btnRun.Text = "Run shortcut";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// FrontendForm
			// 
			this.ClientSize = new System.Drawing.Size(440, 426);
			this.Controls.Add(this.lblPath);
			this.Controls.Add(this.cmbPath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.lblShortcuts);
			this.Controls.Add(this.lvShortcuts);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnRun);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrontendForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.ComboBox cmbPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.FlowLayoutPanel pnlButtons;
		private System.Windows.Forms.Button btnHistory;
		private System.Windows.Forms.Button btnGui;
		private System.Windows.Forms.Button btnOptions;
		private System.Windows.Forms.Button btnFetch;
		private System.Windows.Forms.Button btnPull;
		private System.Windows.Forms.Button btnPush;
		private System.Windows.Forms.Button btnPublish;
		private System.Windows.Forms.Button btnManageRepository;
		private System.Windows.Forms.Button btnConflict;
		private System.Windows.Forms.Button btnMerge;
		private System.Windows.Forms.Button btnSwitch;
		private System.Windows.Forms.Button btnManage;
		private System.Windows.Forms.Button btnSvn;
		private System.Windows.Forms.Button btnOpenProject;
		private System.Windows.Forms.Label lblShortcuts;
		private System.Windows.Forms.ListView lvShortcuts;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnRun;
	}
}
