/*
 * Pull wizard page where the user picks the remote branch to fetch and merge. Init lists the
 * remote-tracking refs of Data.Remote from the local work tree and preselects any branch already
 * in Data.Branch. Refresh replaces that list with the remote's actual heads. Picking a list entry
 * copies it into the text box, and the text box alone decides whether Next is enabled and what is
 * stored in Data.Branch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
	public class PullBranch : BasePage
	{
		private System.ComponentModel.IContainer components;

		private ListBox lbxBranches;
		private Label lblBranch;
		private Button btnRefresh;
		private TextBox txtBranch;

		public PullBranch(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		public override void Init()
		{
			base.Init();

			// The list is cleared on each Init so that returning to this page does not duplicate
			// entries.
			lbxBranches.Items.Clear();

			// Remote-tracking refs look like refs/remotes/origin/master, and with that prefix
			// removed only master is listed.
			string prefix = "refs/remotes/" + Data.Remote + "/";

			try
			{
				// This reads local refs only, so the list reflects the last fetch until Refresh is
				// used.
				RefListResult refs = GitCommand.GetRefList(Data.Repo.WorkTree);
				foreach (RefListItem item in refs)
				{
					if (item.Name.StartsWith(prefix))
						lbxBranches.Items.Add(item.Name.Substring(prefix.Length));
				}
			}
			catch (Exception x)
			{
				// On failure the list stays empty, but the branch preselection below still runs.
				GitSCC.ShowError(this, x.Message);
			}

			{
				{
					// select branch
					if (Data.Branch != null)
					{
						string branch = Data.Branch;
						// A stored branch such as refs/heads/dev is reduced to dev so that it
						// matches the short names in the list.
						branch = Tools.RemovePrefix("refs/", branch);
						branch = Tools.RemovePrefix("heads/", branch);
						// Setting the text fires TextChanged, which enables Next if the name is
						// valid.
						txtBranch.Text = branch;
						for (int i = 0; i < lbxBranches.Items.Count; i++)
						{
							if ((string)lbxBranches.Items[i] == branch)
							{
								// This fires SelectedIndexChanged, which writes the same name back
								// into txtBranch.
								lbxBranches.SelectedIndex = i;
								break;
							}
						}
						// The text is selected so the user can type over the suggested branch name
						// at once.
						txtBranch.SelectAll();
					}
				}
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// The short name is stored as typed, for example dev rather than refs/heads/dev.
			Data.Branch = txtBranch.Text;
			Wizard.SetPage(new Progress(Wizard, null));
		}


		private void txtBranch_TextChanged(object sender, EventArgs e)
		{
			// Next is enabled only for a valid branch name, so a typed name does not have to
			// appear in the list.
			btnNext.Enabled = Tools.IsValidBranchName(txtBranch.Text);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			WaitCursor.Wait();
			try
			{
				RemoteRefListItem[] refs = GitCommand.GetRemoteRefList(Data.Remote, Data.Repo.WorkTree);
				// The list is cleared only after the remote query succeeds, so a failed refresh
				// keeps the old entries.
				lbxBranches.Items.Clear();
				foreach (RemoteRefListItem item in refs)
				{
					// Only branch heads are listed; tags and any other refs the remote reports are
					// skipped.
					if (item.Name.StartsWith("refs/heads/"))
						lbxBranches.Items.Add(item.Name.Substring("refs/heads/".Length));
				}
			}
			catch (Exception x)
			{
				GitSCC.ShowError(this, x);
			}
		}

		private void lbxBranches_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clearing the list sets the selection to -1, and txtBranch must keep its text in that
			// case.
			if (lbxBranches.SelectedIndex != -1)
				txtBranch.Text = (string)lbxBranches.SelectedItem;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PullBranch));
			this.lbxBranches = new System.Windows.Forms.ListBox();
			this.lblBranch = new System.Windows.Forms.Label();
			this.txtBranch = new System.Windows.Forms.TextBox();
			this.btnRefresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "When getting changes from another repository you have to specify remote branch. Thi" +
			    "s remote branch will be fetched from remote and merged into current branch.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(191, 13);
			this.lblHeaderTitle.Text = "Choosing branch to get changes";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.btnRefresh);
			this.panBody.Controls.Add(this.txtBranch);
			this.panBody.Controls.Add(this.lbxBranches);
			this.panBody.Controls.Add(this.lblBranch);
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lbxBranches
			// 
			this.lbxBranches.FormattingEnabled = true;
			this.lbxBranches.IntegralHeight = false;
			this.lbxBranches.Location = new System.Drawing.Point(20, 85);
			this.lbxBranches.Name = "lbxBranches";
			this.lbxBranches.Size = new System.Drawing.Size(457, 134);
			this.lbxBranches.TabIndex = 2;
			this.lbxBranches.SelectedIndexChanged += new System.EventHandler(this.lbxBranches_SelectedIndexChanged);
			// 
			// lblBranch
			// 
			this.lblBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblBranch.Location = new System.Drawing.Point(17, 12);
			this.lblBranch.Name = "lblBranch";
			this.lblBranch.Size = new System.Drawing.Size(460, 39);
			this.lblBranch.TabIndex = 0;
			this.lblBranch.Text = resources.GetString("lblBranch.Text");
			// 
			// txtBranch
			// 
			this.txtBranch.Location = new System.Drawing.Point(20, 59);
			this.txtBranch.Name = "txtBranch";
			this.txtBranch.Size = new System.Drawing.Size(457, 20);
			this.txtBranch.TabIndex = 1;
			this.txtBranch.TextChanged += new System.EventHandler(this.txtBranch_TextChanged);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(377, 225);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(100, 23);
			this.btnRefresh.TabIndex = 3;
			this.btnRefresh.Text = "Refresh…";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// PullBranch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "PullBranch";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
