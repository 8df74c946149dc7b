/*
 * Shows a dialog listing file paths from one or more commits so the user can pick one, returned
 * joined to the repository's work tree. The constructor restores saved window geometry and state
 * through Config, then stores the commits and repository and fills the list. By default it lists
 * files changed against each commit's parent, leaving out deletions. Checking the box lists every
 * file in each commit's tree instead. Paths are merged across commits without duplicates, and OK
 * stays disabled until an item is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib {
	public class SelectFileForm : Form, IPersistCoord{
		string[] sha;
		Repository Repo;
		private IContainer components;
		private ListBox SelectFileList;
		private Button btnOK;
		private Button btnCancel;
		private CheckBox cbAll;

		public string FileName {
			get { 
				// Items hold work-tree-relative paths, so combining with WorkTree yields a full
				// path.
				string path = (string)SelectFileList.SelectedItem;
				return System.IO.Path.Combine(Repo.WorkTree, path);
			}
		}

		public SelectFileForm(string[] commits, Repository repo) {
			InitializeComponent();

			// Saved coordinates and state are applied with layout suspended, before the list is
			// filled.
			SuspendLayout();
			Config.LoadFormCoord(this);
			Config.LoadFormState(this);
			ResumeLayout();

			sha = commits;
			Repo = repo;
			// Must run after sha and Repo are set, because reload reads both.
			this.reload();
		}

		private void SelectFileList_SelectedIndexChanged(object sender, EventArgs e) {
			btnOK.Enabled = SelectFileList.SelectedItem != null;
		}

		private void SelectFileList_DoubleClick(object sender, EventArgs e) {
			// btnOK carries DialogResult.OK, so this closes the dialog exactly as the OK button
			// does.
			btnOK.PerformClick();
		}

		 void savecoords()
		{
			Config.SaveFormState(this);

			// Bounds are saved only in the normal state, so a maximized or minimized window never
			// overwrites the remembered size.
			if (this.WindowState == FormWindowState.Normal) {
				Config.SaveFormCoords(this);
			}
		}

private void SelectFileForm_FormClosing(object sender, FormClosingEventArgs e) {
	savecoords();
}

		private void cbAll_CheckedChanged(object sender, EventArgs e) {
			// Reloading clears the list and its selection, so OK is disabled until a new pick.
			btnOK.Enabled = false;
			this.reload();
		}

		private void reload() {
			SelectFileList.Items.Clear();
			try {
				if (cbAll.Checked) {
					foreach (string commit in sha) {
						ListTreeResult result = GitCommand.ListTree(commit, Repo.WorkTree);
						for (int i = 0; i < result.Count; i++) {
							// The same path can appear in several commits; Contains keeps one
							// entry.
							if (!SelectFileList.Items.Contains(result[i].RelativePath)) {
								SelectFileList.Items.Add(result[i].RelativePath);
							}
						}
					}
				} else {
					foreach (string commit in sha) {
						DiffStatusResult result = GitCommand.DiffStatus(DiffTarget.TreeAndParent, commit, Repo.WorkTree);
						for (int i = 0; i < result.Count; i++) {
							if (!result[i].IsDeleted && !SelectFileList.Items.Contains(result[i].RelativePath)) {
								SelectFileList.Items.Add(result[i].RelativePath);
							}
						}
					}
				}
			}
			catch (Exception ex) {
				// A failing git call is reported, and the list keeps whatever was added before it.
				GitSCC.ShowError(this, ex.Message);
			}
		}

		public string GetName() {
			return "SelectFile";
		}

		public string GetState() {
			return this.WindowState.ToString();
		}
		
		public void SetState(string s) {
			// Any other value, such as Minimized, leaves WindowState unchanged.
			if (s == "Maximized") this.WindowState = FormWindowState.Maximized;
			if (s == "Normal") this.WindowState = FormWindowState.Normal;
		}

		public string GetCoords() {
			return this.Left + "," + this.Top + "," + this.Width + "," + this.Height;
		}

		public void SetCoords(String c) {
			try {
				if (c == null) {
					this.StartPosition = FormStartPosition.CenterScreen;
					return;
				}

				string[] xy = c.Split(new char[] { ',' });
				if (xy.Length == 4 && this.WindowState == FormWindowState.Normal) {
					// Example: "100,50,400,300" on a 1920x1080 screen keeps the position and
					// applies the size. A left of 1910 leaves only 10 pixels on screen, so the
					// form is centered instead. The size applies only if it is smaller than the
					// screen in both dimensions.
					if (int.Parse(xy[0]) < -5 || int.Parse(xy[1]) < -5 ||
							System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width - int.Parse(xy[0]) < 16 ||
							System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height - int.Parse(xy[1]) < 16)
						this.StartPosition = FormStartPosition.CenterScreen;
					else {
						this.Left = int.Parse(xy[0]);
						this.Top = int.Parse(xy[1]);
					}

					if (System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width > int.Parse(xy[2]) &&
							System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height > int.Parse(xy[3])) {
						this.Width = int.Parse(xy[2]);
						this.Height = int.Parse(xy[3]);
					}
				}
			}
			catch {
				// Non-numeric parts make int.Parse throw; the form then centers at its minimum
				// size.
				this.StartPosition = FormStartPosition.CenterScreen;
				this.Size = this.MinimumSize;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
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
			this.SelectFileList = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cbAll = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// SelectFileList
			// 
			this.SelectFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.SelectFileList.FormattingEnabled = true;
			this.SelectFileList.HorizontalScrollbar = true;
			this.SelectFileList.IntegralHeight = false;
			this.SelectFileList.Location = new System.Drawing.Point(12, 11);
			this.SelectFileList.Name = "SelectFileList";
			this.SelectFileList.Size = new System.Drawing.Size(388, 142);
			this.SelectFileList.TabIndex = 0;
			this.SelectFileList.SelectedIndexChanged += new System.EventHandler(this.SelectFileList_SelectedIndexChanged);
			this.SelectFileList.DoubleClick += new System.EventHandler(this.SelectFileList_DoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(244, 170);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(325, 170);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cbAll
			// 
			this.cbAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbAll.AutoSize = true;
			this.cbAll.Location = new System.Drawing.Point(13, 160);
			this.cbAll.Name = "cbAll";
			this.cbAll.Size = new System.Drawing.Size(66, 17);
			this.cbAll.TabIndex = 1;
			this.cbAll.Text = "Show all";
			this.cbAll.UseVisualStyleBackColor = true;
			this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
			// 
			// SelectFileForm
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleName = "SelectFileForm";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(412, 205);
			this.Controls.Add(this.cbAll);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.SelectFileList);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "SelectFileForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select file";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectFileForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
