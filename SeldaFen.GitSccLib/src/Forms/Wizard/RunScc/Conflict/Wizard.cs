/*
 * Runs the conflict-resolution page either as its own modal wizard, returning true on OK, or
 * inside a running wizard, where Embed saves that wizard's UserData as ParentData and records
 * NextPage before replacing it.
 */
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict
{
	public class Wizard
	{
		public static bool Start(Repository repo)
		{
			var wizparam = new WizParams { Repo = repo };
			using (var wiz = new WizardManager(wizparam) { Text = "Conflict resolution Wizard" })
			{
				return wiz.Start(new Conflict(wiz, null)) == DialogResult.OK;
			}
		}

		public static void Embed(WizardManager wizard, Repository repo, WizardPage nextPage)
		{
			var wizparam = new WizParams { Repo = repo, NextPage = nextPage, ParentData = wizard.UserData };
			wizard.UserData = wizparam;
			wizard.SetPage(new Conflict(wizard, null));
		}
	}
}
