/*
 * Page listing deletable branches and tags with checkboxes, then splitting the checked entries
 * into Data.Branches and Data.Tags before moving to Progress.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	public partial class Delete : BasePage
	{
		public Delete(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) { InitializeComponent(); }

		public override void Init()
		{
			base.Init();
			// The page stays disabled while the lists load; on a git error the message is shown,
			// whatever was added remains, and the page is re-enabled.
			Enabled = false;
			lbBranches.Items.Clear();
			try
			{
				BranchInfo[] bi = GitCommand.GetBranchList(Data.Repo.GitDir, false);
				string[] tg = GitCommand.GetTagList(Data.Repo.GitDir);
				// The current branch is left out, so it cannot be checked for deletion.
				foreach (BranchInfo b in bi) { if (!b.IsCurrent) { lbBranches.Items.Add(b.Name); } }
				// Tags get a "tag/" prefix so btnNext_Click can sort them from branches.
				foreach (string t in tg) { lbBranches.Items.Add("tag/" + t); }
			}
			catch (Exception ex) { GitSCC.ShowError(this, ex.Message); }
			Enabled = true;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			var tgL = new List<string>();
			var brL = new List<string>();
			foreach (ListViewItem i in lbBranches.CheckedItems)
			{
				// Entries with the "tag/" prefix lose its four characters, e.g. "tag/v1.0" becomes
				// "v1.0".
				if (!i.Text.StartsWith("tag/")) { brL.Add(i.Text); }
				else { tgL.Add(i.Text.Substring(4)); }
			}
			Data.Branches = brL.ToArray();
			Data.Tags = tgL.ToArray();
			Wizard.SetPage(new Progress(Wizard, null));
		}

		private void lbBranches_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Next is enabled only while at least one item is checked.
			btnNext.Enabled = (lbBranches.CheckedItems.Count != 0);
		}

		private void lbBranches_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A selects every item but checks none, so Next is unaffected.
			if (e.Control && e.KeyCode == Keys.A)
			{
				lbBranches.BeginUpdate();
				foreach (ListViewItem lvi in lbBranches.Items)
				{
					lvi.Selected = true;
				}
				lbBranches.EndUpdate();
			}
		}
	}
}
