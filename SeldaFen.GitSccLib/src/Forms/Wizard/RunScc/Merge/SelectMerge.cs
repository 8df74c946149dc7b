/*
 * Wizard page that fills a drop-down with local branches, tracking branches or tags, chosen by
 * Data.Refs, from one ref list read for the work tree. Init rebuilds the list each time it runs
 * and preselects the first entry. Next is enabled only while an entry is selected; clicking it
 * stores that entry's short name in Data.Head and moves to the Progress page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
	/// <summary>
	/// Lists the local branches, tracking branches or tags (as Data.Refs says) and sets Data.Head
	/// from the one chosen before the merge runs.
	/// </summary>
	public class SelectMerge : BasePage
	{
		private System.ComponentModel.IContainer components;
		private Label lblSelect;
		private ComboBox cmbRefs;

		public SelectMerge(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}

		public override void Init()
		{
			base.Init();

			// Cleared first so that running Init again does not append the refs a second time.
			cmbRefs.Items.Clear();
			try
			{
				RefListResult refs = GitCommand.GetRefList(Data.Repo.WorkTree);
				// Any Refs value other than Local or Tracking lists tags.
				if (Data.Refs == SlRefs.Local)
				{
					lblSelect.Text = "Select the local branch to merge with the current branch:";
					foreach (RefListItem item in refs.GetLocalBranches())
						cmbRefs.Items.Add(item);
				}
				else if (Data.Refs == SlRefs.Tracking)
				{
					lblSelect.Text = "Select the tracking branch to merge with the current branch:";
					foreach (RefListItem item in refs.GetRemoteBranches())
						cmbRefs.Items.Add(item);
				}
				else
				{
					lblSelect.Text = "Select the tag to merge with the current branch:";
					foreach (RefListItem item in refs.GetTags())
						cmbRefs.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				// On failure the error is shown and the list keeps only what was added before it,
				// possibly nothing.
				GitSCC.ShowError(this, ex);
			}
			// Selecting index 0 raises SelectedIndexChanged, which also sets Next; the line below
			// covers an empty list, where no event fires and Next must end disabled.
			if (cmbRefs.Items.Count > 0)
				cmbRefs.SelectedIndex = 0;
			btnNext.Enabled = cmbRefs.SelectedItem != null;
		}

		private void cmbRefs_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnNext.Enabled = cmbRefs.SelectedItem != null;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// The list only ever receives RefListItem objects and Next is enabled only with a
			// selection, so the cast holds.
			Data.Head = ((RefListItem)cmbRefs.SelectedItem).ShortName;
			Wizard.SetPage(new Progress(Wizard, null));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblSelect = new System.Windows.Forms.Label();
			this.cmbRefs = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please select the branch or tag to merge with your current branch.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(161, 13);
			this.lblHeaderTitle.Text = "Choosing location to merge";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblSelect);
			this.panBody.Controls.Add(this.cmbRefs);
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblSelect
			// 
			this.lblSelect.Location = new System.Drawing.Point(40, 12);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(413, 13);
			this.lblSelect.TabIndex = 0;
			// 
			// cmbRefs
			// 
			this.cmbRefs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRefs.FormattingEnabled = true;
			this.cmbRefs.Location = new System.Drawing.Point(43, 28);
			this.cmbRefs.Name = "cmbRefs";
			this.cmbRefs.Size = new System.Drawing.Size(396, 21);
			this.cmbRefs.TabIndex = 1;
			this.cmbRefs.SelectedIndexChanged += new System.EventHandler(this.cmbRefs_SelectedIndexChanged);
			// 
			// SelectMerge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "SelectMerge";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
