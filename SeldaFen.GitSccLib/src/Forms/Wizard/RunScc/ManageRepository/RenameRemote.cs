/*
 * Page that renames a remote. Init asks GitCommand for the remote list, shows each remote with its
 * push URL (or fetch URL), and preselects the remote of the current branch, falling back to
 * "origin". The same handler runs on name edits and on selection changes, so Next is enabled only
 * for a valid, unused name plus a selected remote. Next writes the new and old names into the
 * shared data and moves to the Progress page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	/// <summary>
	/// Page for renaming an existing remote
	/// </summary>
	public class RenameRemote : BasePage
	{
		/// <summary>
		/// Filled by Init and read by the name validation; stays null if the remote list was never
		/// loaded.
		/// </summary>
		RemoteListItem[] remotes;

		/// <summary>
		/// Initializes new instance of <see cref="RenameRemote"/> class
		/// </summary>
		public RenameRemote(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		#region Private methods

		/// <summary>
		/// determine the remote for current branch
		/// </summary>
		/// <param name="path">Path to repository</param>
		private string GetDefaultRemote(string path)
		{
			// Any failure while querying git is swallowed, so the method falls back to "origin".
			try
			{
				string branch = GitCommand.GetCurrentBranch(path);
				// Builds the git config key for the branch's tracking remote, e.g. branch "master"
				// gives "branch.master.remote".
				string var = "branch." + branch + ".remote";
				string remote = GitCommand.GetVariable(var, path);

				// An empty value means no remote is configured for the branch, so the "origin"
				// fallback applies.
				if (remote != "") return remote;
			}
			catch
			{
				/* ignore all errors */
			}
			return "origin";
		}

		#endregion

		#region BasePage Members

		/// <summary>
		/// Initializes the page
		/// </summary>
		public override void Init()
		{
			base.Init();

			// Cleared first so that calling Init again does not duplicate rows.
			lvPaths.Items.Clear();

			try
			{
				remotes = GitCommand.GetRemoteList(Data.Repo.WorkTree);

				lvPaths.BeginUpdate();
				foreach (RemoteListItem remote in remotes)
				{
					ListViewItem item = lvPaths.Items.Add(remote.Name);
					// The URL column prefers the push URL and shows the fetch URL only when the
					// push URL is empty.
					item.SubItems.Add(remote.PushUrl.Length != 0 ? remote.PushUrl : remote.FetchUrl);
				}
				lvPaths.EndUpdate();

				if (lvPaths.Items.Count > 0)
				{
					string defRemote = GetDefaultRemote(Data.Repo.GitDir);
					ListViewItem item = null;

					int last = 0;
					// Each hit whose text does not equal the default remote exactly is skipped by
					// searching again from the next index; e.g. a mismatch at index 2 restarts the
					// search at 3. If no exact match remains, item ends as null and nothing is
					// selected.
					while (true)
					{
						item = lvPaths.FindItemWithText(defRemote, false, last, false);
						if (item == null || item.Text == defRemote)
							break;

						last = item.Index + 1;
					}

					if (item != null)
					{
						item.Selected = true;
						item.EnsureVisible();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures from loading or selecting are shown to the user, and the page stays
				// open with whatever rows were added.
				GitSCC.ShowError(this, ex);
			}
		}

		#endregion

		#region EventHandlers

		private void OnPathNameTextChanged(object sender, EventArgs e)
		{
			string name = txtName.Text;

			// An empty name raises no error here, but the last line still keeps Next disabled for
			// it.
			if (name != "" && !Tools.IsValidRemoteName(name))
			{
				errorProvider.SetError(txtName, "The name contains invalid characters.");
				btnNext.Enabled = false;
				return;
			}

			// Any name equal to an existing remote is rejected, including the selected remote's
			// current name.
			if (remotes != null && Array.Exists(remotes, delegate(RemoteListItem x) { 
				return x.Name == name;
			}))
			{
				errorProvider.SetError(txtName, "Path with such name already exists.");
				btnNext.Enabled = false;
				return;
			}
			
			// Setting an empty error string clears the error icon.
			errorProvider.SetError(txtName, "");
			btnNext.Enabled = txtName.Text != "" && lvPaths.SelectedItems.Count != 0;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Data.Remote = txtName.Text;
			// SubItems[0] is the row's own text, the remote name; MultiSelect is off and Next
			// needs a selection, so index 0 is the one chosen row.
			Data.OldNameRemote = lvPaths.SelectedItems[0].SubItems[0].Text;
			Wizard.SetPage(new Progress(Wizard, null));
		}

		#endregion

		#region Local

		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblNameHelp = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lvPaths = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lblTask = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please choose new name for one of your existing remotes";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(95, 13);
			this.lblHeaderTitle.Text = "Rename remote";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblTask);
			this.panBody.Controls.Add(this.lvPaths);
			this.panBody.Controls.Add(this.lblNameHelp);
			this.panBody.Controls.Add(this.txtName);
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
			// lblNameHelp
			// 
			this.lblNameHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNameHelp.Location = new System.Drawing.Point(40, 14);
			this.lblNameHelp.Name = "lblNameHelp";
			this.lblNameHelp.Size = new System.Drawing.Size(413, 14);
			this.lblNameHelp.TabIndex = 11;
			this.lblNameHelp.Text = "New name of the remote:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(66, 31);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(214, 20);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.OnPathNameTextChanged);
			//
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// lvPaths
			// 
			this.lvPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvPaths.FullRowSelect = true;
			this.lvPaths.HideSelection = false;
			this.lvPaths.Location = new System.Drawing.Point(43, 86);
			this.lvPaths.MultiSelect = false;
			this.lvPaths.Name = "lvPaths";
			this.lvPaths.Size = new System.Drawing.Size(418, 149);
			this.lvPaths.TabIndex = 1;
			this.lvPaths.UseCompatibleStateImageBehavior = false;
			this.lvPaths.View = System.Windows.Forms.View.Details;
			this.lvPaths.SelectedIndexChanged += new System.EventHandler(this.OnPathNameTextChanged);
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
			this.lblTask.Location = new System.Drawing.Point(40, 66);
			this.lblTask.Name = "lblTask";
			this.lblTask.Size = new System.Drawing.Size(421, 21);
			this.lblTask.TabIndex = 21;
			this.lblTask.Text = "Select a temote which you want to rename:";
			// 
			// RenameRemote
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "RenameRemote";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Label lblNameHelp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ListView lvPaths;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		protected System.Windows.Forms.Label lblTask;

		#endregion
	}
}
