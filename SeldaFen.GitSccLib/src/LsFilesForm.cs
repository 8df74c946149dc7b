/*
 * Fills a list at construction from GitCommand.ListFiles, showing each relative path and keeping
 * the absolute path in the item's Tag. SelectedFile and CheckedFiles read Tags and are set by
 * matching given paths through Find. Whether OK is enabled depends on check mode or a selection,
 * and is recomputed both in the CheckBoxes setter and on selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Lists the files of the repository (git ls-files) to pick one, or with CheckBoxes set to
	/// check several. Paths given and returned are absolute.
	/// </summary>
	public class LsFilesForm : Form
	{
		private IContainer components;
		private ListView lvFiles;
		private ColumnHeader colFile;
		private Button btnOK;
		private Button btnCancel;

		public LsFilesForm(Repository repo)
		{
			InitializeComponent();
			try
			{
				foreach (ListFilesItem item in GitCommand.ListFiles(repo.WorkTree))
				{
					// Untracked files have no history, so only the files git knows are listed.
					if (item.IsUnknown)
						continue;
					ListViewItem li = lvFiles.Items.Add(item.RelativePath);
					// Getters return this Tag, and Find compares against it.
					li.Tag = item.AbsolutePath;
				}
			}
			catch (Exception ex)
			{
				// Items added before the failure stay in the list.
				GitSCC.ShowError(this, ex.Message);
			}
		}

		public bool CheckBoxes
		{
			set
			{
				lvFiles.CheckBoxes = value;
				// With check boxes no check means all files, so OK needs no selection.
				btnOK.Enabled = value || lvFiles.SelectedItems.Count > 0;
			}
		}

		public string SelectedFile
		{
			// MultiSelect is off, so at most one item is selected.
			get { return lvFiles.SelectedItems.Count == 0 ? null : (string)lvFiles.SelectedItems[0].Tag; }
			set
			{
				// A null or unlisted path leaves the selection as it was.
				ListViewItem li = Find(value);
				if (li != null)
				{
					li.Selected = true;
					li.EnsureVisible();
				}
			}
		}

		public string[] CheckedFiles
		{
			get
			{
				List<string> files = new List<string>();
				foreach (ListViewItem li in lvFiles.CheckedItems)
					files.Add((string)li.Tag);
				return files.ToArray();
			}
			set
			{
				// Only checks items and never clears earlier checks; a null array throws here.
				foreach (string file in value)
				{
					ListViewItem li = Find(file);
					if (li != null)
						li.Checked = true;
				}
			}
		}

		private ListViewItem Find(string file)
		{
			if (file == null)
				return null;
			foreach (ListViewItem li in lvFiles.Items)
			{
				// Slashes are unified and case is ignored, so "C:/Repo/a.txt" matches
				// "c:\repo\A.TXT".
				if (string.Compare(((string)li.Tag).Replace('/', '\\'), file.Replace('/', '\\'), true) == 0)
					return li;
			}
			return null;
		}

		private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = lvFiles.CheckBoxes || lvFiles.SelectedItems.Count > 0;
		}

		private void lvFiles_DoubleClick(object sender, EventArgs e)
		{
			// Double-click acts as OK only when picking a single file.
			if (!lvFiles.CheckBoxes)
				btnOK.PerformClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lvFiles = new System.Windows.Forms.ListView();
			this.colFile = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvFiles
			// 
			this.lvFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colFile});
			this.lvFiles.FullRowSelect = true;
			this.lvFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvFiles.HideSelection = false;
			this.lvFiles.Location = new System.Drawing.Point(12, 12);
			this.lvFiles.MultiSelect = false;
			this.lvFiles.Name = "lvFiles";
			this.lvFiles.Size = new System.Drawing.Size(388, 250);
			this.lvFiles.TabIndex = 0;
			this.lvFiles.UseCompatibleStateImageBehavior = false;
			this.lvFiles.View = System.Windows.Forms.View.Details;
			this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvFiles_SelectedIndexChanged);
			this.lvFiles.DoubleClick += new System.EventHandler(this.lvFiles_DoubleClick);
			// 
			// colFile
			// 
			this.colFile.Text = "File";
			this.colFile.Width = 360;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(244, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(325, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// LsFilesForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(412, 307);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvFiles);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "LsFilesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select files";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
