/*
 * Lists the repository's local branches as checkable items and carries the checked names forward
 * in Data.Branches to PublishName. Next is kept enabled only while at least one item is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	public partial class Publish : BasePage
	{
		public Publish(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
			// Buttons stay disabled while git lists the refs; a failure is shown and leaves the
			// list empty.
			lbBranches.Items.Clear();

			WaitCursor.Wait();
			btnNext.Enabled = false;
			btnCancel.Enabled = false;
			btnBack.Enabled = false;
			try
			{
				RefListResult refs = GitCommand.GetRefList(Data.Repo.WorkTree);
				RefListResult locals = refs.GetLocalBranches();
				foreach(RefListItem item in locals)
				{
					lbBranches.Items.Add(item.ShortName);
				}
			}
			catch(Exception ex)
			{
				GitSCC.ShowError(this, ex.Message);
			}

			// Pre-checking rule: with no Current, every branch is checked; otherwise only the
			// branch named Current, with the loop stopping at it. If Current matches nothing,
			// nothing is checked and Next stays disabled.
			for(int i = 0; i < lbBranches.Items.Count; i++)
			{
				if(Data.Current == null)
				{
					lbBranches.Items[i].Checked = true;
				}
				else if(Data.Current == lbBranches.Items[i].Text)
				{
					lbBranches.Items[i].Checked = true;
					break;
				}
			}
			// Back and Cancel are re-enabled even after a failure so the user can leave the page;
			// Next needs a checked branch.
			btnNext.Enabled = lbBranches.CheckedItems.Count != 0;
			btnCancel.Enabled = true;
			btnBack.Enabled = true;

		}

		void btnNext_Click(object sender, EventArgs e)
		{
			List<string> branches = new List<string>();
			foreach(ListViewItem item in lbBranches.CheckedItems)
			{
				branches.Add(item.Text);
			}
			// Only checked items count, in list order; a branch that is merely selected is not
			// passed on.
			Data.Branches = branches.ToArray();
			Wizard.SetPage(new PublishName(Wizard, this));
		}

		private void lbBranches_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Runs on every check change, including the pre-checking done in the constructor.
			if(lbBranches.CheckedItems.Count == 0)
				btnNext.Enabled = false;
			else
				btnNext.Enabled = true;

		}

		private void lbBranches_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A selects (highlights) all rows but leaves their checked state, and so
			// Data.Branches, unchanged.
			if(e.Control && e.KeyCode == Keys.A)
			{
				lbBranches.BeginUpdate();
				foreach(ListViewItem item in lbBranches.Items)
				{
					item.Selected = true;
				}
				lbBranches.EndUpdate();
			}
		}
	}
}
