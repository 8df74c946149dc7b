/*
 * Shows the repository's git remotes on a wizard page, with each remote's push or fetch URL, and
 * preselects the current branch's remote. Init fills the list through FillRemoteList, which asks
 * GetDefaultRemote which remote to select; closing the Manage remotes dialog rebuilds the list the
 * same way. Selecting an item enables Next, whose click passes the chosen remote name to Next and
 * moves the wizard to the page it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates {
	public partial class Remotes : InteriorPage {
		private IContainer components;

		private ListView lvRemotes;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		protected Label lblTask;
		private Button btnRemote;

		public Remotes() {
			InitializeComponent();
		}

		public Remotes(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage) {
			InitializeComponent();
		}

		/// <summary>
		/// Falls back to "origin" when the current branch has no configured remote or when any git
		/// call throws.
		/// </summary>
		protected virtual string GetDefaultRemote(string path) {
			try {
				string currentBranch = GitCommand.GetCurrentBranch(path);
				// For a current branch "main" this reads the config key "branch.main.remote".
				string remoteKey = "branch." + currentBranch + ".remote";
				string remote = GitCommand.GetVariable(remoteKey, path);
				if (remote != "") {
					return remote;
				}
			}
			catch {
			}
			return "origin";
		}

		/// <summary>
		/// Shows the list of remotes
		/// </summary>
		void FillRemoteList(ListView lv, bool push, Repository repo) {
			// Cleared outside the try, so a failing git call leaves an empty list rather than
			// stale rows.
			lv.Items.Clear();
			try {
				RemoteListItem[] remotes = GitCommand.GetRemoteList(repo.WorkTree);
				lv.BeginUpdate();
				foreach (RemoteListItem remote in remotes) {
					ListViewItem item = lv.Items.Add(remote.Name);
					// IsPush decides which URL the second column shows.
					item.SubItems.Add(push ? remote.PushUrl : remote.FetchUrl);
				}
				lv.EndUpdate();

				if (lv.Items.Count > 0) {
					string defaultRemote = GetDefaultRemote(repo.WorkTree);
					ListViewItem targetItem = null;
					int search = 0;
					// FindItemWithText matches by prefix, so an earlier hit such as "origin2" for
					// "origin" is skipped and the search resumes after it until the text matches
					// exactly or nothing is left.
					while (true) {
						targetItem = lv.FindItemWithText(defaultRemote, false, search, false);
						if (targetItem == null || targetItem.Text == defaultRemote) {
							break;
						}
						search = targetItem.Index + 1;
					}
					// When no remote matches exactly, nothing is selected and Next stays disabled.
					if (targetItem != null) {
						// Setting Selected raises SelectedIndexChanged, which enables Next.
						targetItem.Selected = true;
						targetItem.EnsureVisible();
					}
				}
			}
			catch (Exception ex) {
				// The error is shown instead of thrown, so the page still opens with whatever rows
				// were added.
				GitSCC.ShowError(this, ex);
			}
		}

		/// <summary>
		/// Initializes the page
		/// </summary>
		public override void Init() {
			base.Init();

			FillRemoteList(lvRemotes, IsPush(), GetRepository());
		}

		/// <summary>
		/// The selection changed
		/// </summary>
		private void lvRemotes_SelectedIndexChanged(object sender, EventArgs e) {
			// btnNext_Click reads SelectedItems[0], so Next must stay disabled while nothing is
			// selected.
			btnNext.Enabled = lvRemotes.SelectedIndices.Count != 0;
		}

		private void btnNext_Click(object sender, EventArgs e) {
			// MultiSelect is off, so index 0 is the only selection; a null page keeps the wizard
			// where it is.
			var next = Next(lvRemotes.SelectedItems[0].Text);
			if (next != null) {
				Wizard.SetPage(next);
			}
		}

		private void lvRemotes_ColumnClick(object sender, ColumnClickEventArgs e) {
			// A header click fits the column to its content and does not sort.
			lvRemotes.AutoResizeColumn(e.Column, ColumnHeaderAutoResizeStyle.ColumnContent);
		}

		private void btnRemote_Click(object sender, EventArgs e) {
			using (RemotesForm dialog = new RemotesForm(GetRepository())) {
				dialog.ShowDialog();
			}
			// Remotes may have been added, renamed or removed in the dialog, so the list is
			// rebuilt.
			FillRemoteList(lvRemotes, IsPush(), GetRepository());
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lvRemotes = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lblTask = new System.Windows.Forms.Label();
			this.btnRemote = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.btnRemote);
			this.panBody.Controls.Add(this.lvRemotes);
			this.panBody.Controls.Add(this.lblTask);
			// 
			// btnBack
			// 
			this.btnBack.TabIndex = 2;
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.TabIndex = 3;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 4;
			// 
			// lvRemotes
			// 
			this.lvRemotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvRemotes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvRemotes.FullRowSelect = true;
			this.lvRemotes.HideSelection = false;
			this.lvRemotes.Location = new System.Drawing.Point(21, 28);
			this.lvRemotes.MultiSelect = false;
			this.lvRemotes.Name = "lvRemotes";
			this.lvRemotes.Size = new System.Drawing.Size(418, 168);
			this.lvRemotes.TabIndex = 0;
			this.lvRemotes.UseCompatibleStateImageBehavior = false;
			this.lvRemotes.View = System.Windows.Forms.View.Details;
			this.lvRemotes.SelectedIndexChanged += new System.EventHandler(this.lvRemotes_SelectedIndexChanged);
			this.lvRemotes.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvRemotes_ColumnClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 150;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "URL";
			this.columnHeader2.Width = 264;
			// 
			// lblTask
			// 
			this.lblTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTask.Location = new System.Drawing.Point(18, 3);
			this.lblTask.Name = "lblTask";
			this.lblTask.Size = new System.Drawing.Size(421, 22);
			this.lblTask.TabIndex = 0;
			this.lblTask.Text = "Select a remote from which you want to OBJ.";
			// 
			// btnRemote
			// 
			this.btnRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemote.Location = new System.Drawing.Point(343, 203);
			this.btnRemote.Name = "btnRemote";
			this.btnRemote.Size = new System.Drawing.Size(96, 21);
			this.btnRemote.TabIndex = 1;
			this.btnRemote.Text = "Manage remotes";
			this.btnRemote.UseVisualStyleBackColor = true;
			this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
			// 
			// Remotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Remotes";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
