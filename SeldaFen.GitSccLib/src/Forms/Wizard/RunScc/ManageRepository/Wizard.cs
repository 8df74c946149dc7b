/*
 * Opens the repository management wizard modally on the ManageRepo page, disposing it when closed.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	internal class Wizard
	{
		public static void Start(Repository repo)
		{
			var wizparam = new WizParams { Repo = repo };
			using (var wiz = new WizardManager(wizparam) { Text = "Manage Repository" })
				wiz.Start(new ManageRepo(wiz, null));
		}
	}
}
