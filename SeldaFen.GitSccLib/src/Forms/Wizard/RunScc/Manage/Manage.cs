/*
 * Next records the chosen operation as a plain string in Data.OpKind and opens that operation's
 * page with this page as its predecessor; Create is pre-checked by the designer, so one branch
 * normally runs.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	public partial class Manage : BasePage
	{
		public Manage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}

		void btnNext_Click(object sender, EventArgs e)
		{
			if (rbnCreate.Checked)
			{
				Data.OpKind = "Create";
				Wizard.SetPage(new SelectNew(Wizard, this));
				return;
			}

			if (rbnDelete.Checked)
			{
				Data.OpKind = "Delete";
				Wizard.SetPage(new Delete(Wizard, this));
				return;
			}

			if (rbnRename.Checked)
			{
				Data.OpKind = "Rename";
				Wizard.SetPage(new Rename(Wizard, this));
				return;
			}
		}
	}
}
