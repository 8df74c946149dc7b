/*
 * Lists the repository's remotes and edits them. Reload fills the list with each remote's name and
 * fetch URL, then calls UpdateButtons. Each button makes one GitCommand call with the trimmed box
 * text, shows any error, and reloads whether or not the call failed. Picking a row copies its name
 * and URL into the boxes, and the enabled state of the buttons is recomputed on every selection or
 * text change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Lists the remotes of the repository and adds, renames and deletes them (git remote).
	/// Picking a remote in the list fills the name and URL boxes.
	/// </summary>
	public class RemotesForm : Form
	{
		private Repository Repo;
		private IContainer components;
		private ListView lvRemotes;
		private ColumnHeader colName;
		private ColumnHeader colUrl;
		private Label lblName;
		private TextBox txtName;
		private Label lblUrl;
		private TextBox txtUrl;
		private Button btnAdd;
		private Button btnRename;
		private Button btnDelete;
		private Button btnClose;

		public RemotesForm(Repository repo)
		{
			InitializeComponent();
			Repo = repo;
			Reload();
		}

		private void Reload()
		{
			// Clearing drops the selection, so Rename and Delete stay disabled until a row is
			// picked again, while the boxes keep their text.
			lvRemotes.Items.Clear();
			try
			{
				foreach (RemoteListItem remote in GitCommand.GetRemoteList(Repo.WorkTree))
					lvRemotes.Items.Add(new ListViewItem(new string[] { remote.Name, remote.FetchUrl }));
			}
			catch (Exception ex)
			{
				GitSCC.ShowError(this, ex.Message);
			}
			UpdateButtons();
		}

		private string Selected
		{
			// The first column holds the remote's name.
			get { return lvRemotes.SelectedItems.Count == 0 ? null : lvRemotes.SelectedItems[0].Text; }
		}

		private void UpdateButtons()
		{
			string name = txtName.Text.Trim();
			// Add needs both trimmed boxes non-empty, so a name of "  " keeps it disabled.
			btnAdd.Enabled = name != "" && txtUrl.Text.Trim() != "";
			// Picking "origin" fills the name box with "origin", so Rename stays off until the
			// name is edited, for example to "upstream".
			btnRename.Enabled = Selected != null && name != "" && name != Selected;
			btnDelete.Enabled = Selected != null;
		}

		private void lvRemotes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Selected != null)
			{
				// Each assignment fires txt_TextChanged, which already sees the new selection.
				txtName.Text = Selected;
				txtUrl.Text = lvRemotes.SelectedItems[0].SubItems[1].Text;
			}
			UpdateButtons();
		}

		private void txt_TextChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				GitCommand.AddRemote(txtName.Text.Trim(), txtUrl.Text.Trim(), Repo.WorkTree);
			}
			catch (Exception ex)
			{
				GitSCC.ShowError(this, ex.Message);
			}
			// Reloading after a failure too keeps the list matching what git reports.
			Reload();
		}

		private void btnRename_Click(object sender, EventArgs e)
		{
			try
			{
				// The old name comes from the selected row and the new one from the box.
				GitCommand.RenameRemote(Selected, txtName.Text.Trim(), Repo.WorkTree);
			}
			catch (Exception ex)
			{
				GitSCC.ShowError(this, ex.Message);
			}
			Reload();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// Deletes the selected remote, whatever the name box holds.
				GitCommand.DeleteRemote(Selected, Repo.WorkTree);
			}
			catch (Exception ex)
			{
				GitSCC.ShowError(this, ex.Message);
			}
			Reload();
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
			this.lvRemotes = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colUrl = new System.Windows.Forms.ColumnHeader();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvRemotes
			// 
			this.lvRemotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvRemotes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colUrl});
			this.lvRemotes.FullRowSelect = true;
			this.lvRemotes.HideSelection = false;
			this.lvRemotes.Location = new System.Drawing.Point(12, 12);
			this.lvRemotes.MultiSelect = false;
			this.lvRemotes.Name = "lvRemotes";
			this.lvRemotes.Size = new System.Drawing.Size(440, 150);
			this.lvRemotes.TabIndex = 0;
			this.lvRemotes.UseCompatibleStateImageBehavior = false;
			this.lvRemotes.View = System.Windows.Forms.View.Details;
			this.lvRemotes.SelectedIndexChanged += new System.EventHandler(this.lvRemotes_SelectedIndexChanged);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 100;
			// 
			// colUrl
			// 
			this.colUrl.Text = "URL";
			this.colUrl.Width = 320;
			// 
			// lblName
			// 
			this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 175);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtName.Location = new System.Drawing.Point(56, 172);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(120, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
			// 
			// lblUrl
			// 
			this.lblUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblUrl.AutoSize = true;
			this.lblUrl.Location = new System.Drawing.Point(182, 175);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(32, 13);
			this.lblUrl.TabIndex = 3;
			this.lblUrl.Text = "URL:";
			// 
			// txtUrl
			// 
			this.txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUrl.Location = new System.Drawing.Point(220, 172);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(232, 20);
			this.txtUrl.TabIndex = 4;
			this.txtUrl.TextChanged += new System.EventHandler(this.txt_TextChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.Location = new System.Drawing.Point(12, 204);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRename
			// 
			this.btnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRename.Location = new System.Drawing.Point(93, 204);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(75, 23);
			this.btnRename.TabIndex = 6;
			this.btnRename.Text = "Rename";
			this.btnRename.UseVisualStyleBackColor = true;
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete.Location = new System.Drawing.Point(174, 204);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 7;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(377, 204);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// RemotesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(464, 239);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(this.lblUrl);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lvRemotes);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "RemotesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Remotes";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
