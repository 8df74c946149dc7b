/*
 * Merge page choosing the revision to merge; the box is read-only, starts at HEAD, and changes
 * only through the revision builder dialog.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
	public partial class MergeCommit : BasePage
	{
		public MergeCommit(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) { InitializeComponent(); }
		private void btnArbitCom_Click(object sender, EventArgs e)
		{
			using (var rc = new RevisionConstructor(Data.Repo.GitDir))
			{
				if (rc.ShowDialog(this) == DialogResult.OK)
				{
					// Only an OK result replaces the current text.
					tbArbitCom.Text = rc.m_sRezRevision;
				}
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Data.Head = tbArbitCom.Text;
			Wizard.SetPage(new Progress(Wizard, null));
		}
	}
}
