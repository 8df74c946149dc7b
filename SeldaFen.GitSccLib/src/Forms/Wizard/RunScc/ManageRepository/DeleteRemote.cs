/*
 * Lists the repository's remotes with check boxes, highlights the current branch's configured
 * remote, and hands the names of the checked remotes to the Progress page through Data.Remotes.
 * Init fills the list from the work tree and then searches it for the default remote; each check
 * change re-decides whether Next is enabled; Next copies the checked names in list order and moves
 * on. Errors while reading remotes are shown in an error box from Init.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	public class DeleteRemote : BasePage
	{
		/// <summary>
		/// The remotes read by the latest Init, in the same order as the list rows.
		/// </summary>
		private RemoteListItem[] remotes;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView lvPaths;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		protected System.Windows.Forms.Label lblTask;
        public DeleteRemote(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}
		/// <summary>
		/// Reads branch.&lt;current&gt;.remote from the config; an empty value or any error falls
		/// back to "origin".
		/// </summary>
		private string GetDefaultRemote(string path)
		{
			try
			{
				string current = SeldaFen.GitSccLib.GitCommand.GetCurrentBranch(path);
				string key = "branch." + current + ".remote";
				string val = SeldaFen.GitSccLib.GitCommand.GetVariable(key, path);
				if (val != "" )
					return val;
			}
			catch
			{
			}
			return "origin";
		}
		public override void Init()
		{
			base.Init ();
			// Clearing first keeps a repeated Init from listing every remote twice.
			lvPaths.Items.Clear();
			try
			{
				remotes = SeldaFen.GitSccLib.GitCommand.GetRemoteList(Data.Repo.WorkTree);
				lvPaths.BeginUpdate();
				foreach (RemoteListItem remote in remotes)
				{
					var item = lvPaths.Items.Add(remote.Name);
					// The push URL is shown when set, otherwise the fetch URL.
					item.SubItems.Add(remote.PushUrl.Length != 0 ? remote.PushUrl : remote.FetchUrl);
				}
				lvPaths.EndUpdate();

				if (lvPaths.Items.Count > 0)
				{
					// The default remote is looked up through the git directory, while the list
					// itself was read from the work tree.
					string defaultRemote = GetDefaultRemote(Data.Repo.GitDir);
					ListViewItem item = null;
					var startIndex = 0;
					// FindItemWithText matches by prefix, so the search keeps stepping past items
					// until an exact name match appears or the list runs out; "orig" could
					// otherwise select "origin2".
					while (true)
					{
						item = lvPaths.FindItemWithText(defaultRemote, false, startIndex, false);
						if ((item == null) || (item.Text == defaultRemote))
							break;
						// Example: rows "origin2" then "origin", default "origin": the first
						// search from 0 hits "origin2" by prefix, so the next search starts at 1
						// and finds the exact "origin".
						startIndex = item.Index + 1;
						// When the prefix hit was the last row no later row can match, so item is
						// reset and nothing is selected.
						if (startIndex >= lvPaths.Items.Count)
						{
							item = null;
							break;
						}
					}

					if (item != null)
					{
						item.Selected = true;
						item.EnsureVisible();
					}
				}
			}
			catch (Exception e)
			{
				GitSCC.ShowError(this, e);
			}
		}
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Only checked items count; the selection merely highlights the default remote and
			// never marks it for deletion.
			Data.Remotes = new string[lvPaths.CheckedItems.Count];
			for (int i = 0; i < lvPaths.CheckedItems.Count; i++)
				Data.Remotes[i] = lvPaths.CheckedItems[i].SubItems[0].Text;

			Wizard.SetPage(new Progress(Wizard, null));
		}
        private void lvPaths_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Next starts disabled from the designer, so it turns on only after the first box is
            // checked.
            btnNext.Enabled = lvPaths.CheckedItems.Count != 0;
        }

		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.lvPaths = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lblTask = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please choose remotes that are longer is not in your interest list. Deleting them you keep the things simpler.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(102, 13);
            this.lblHeaderTitle.Text = "Deleting remotes";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblTask);
            this.panBody.Controls.Add(this.lvPaths);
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
            // lvPaths
            // 
            this.lvPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPaths.CheckBoxes = true;
            this.lvPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvPaths.FullRowSelect = true;
            this.lvPaths.HideSelection = false;
            this.lvPaths.Location = new System.Drawing.Point(43, 38);
            this.lvPaths.MultiSelect = false;
            this.lvPaths.Name = "lvPaths";
            this.lvPaths.Size = new System.Drawing.Size(418, 197);
            this.lvPaths.TabIndex = 1;
            this.lvPaths.UseCompatibleStateImageBehavior = false;
            this.lvPaths.View = System.Windows.Forms.View.Details;
            this.lvPaths.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvPaths_ItemChecked);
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
            this.lblTask.Location = new System.Drawing.Point(40, 14);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(421, 21);
            this.lblTask.TabIndex = 21;
            this.lblTask.Text = "Select a remotes which you want to remove:";
            // 
            // DeleteRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DeleteRemote";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
