/*
 * Warning page whose Next opens the branch-selection page without passing this page as its
 * predecessor.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	public partial class Current : BasePage
	{
		public Current(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}
		private void btnNext_Click(object sender, EventArgs e)
		{
			Wizard.SetPage(new Publish(Wizard, null));
		}
	}
}
