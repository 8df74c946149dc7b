/*
 * Starts the publish wizard on the Publish page when the current branch can be read. If that
 * lookup throws any exception, Current is set to null and the wizard starts on the Current page
 * instead.
 */
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	class Wizard
	{
		public static void Start(Repository repo)
		{
			var param = new WizParams();
			param.Repo = repo;
			using (WizardManager wizard = new WizardManager(param))
			{
				wizard.Text = "Publish repository Wizard";
				try
				{
					param.Current = SeldaFen.GitSccLib.GitCommand.GetCurrentBranch(param.Repo.WorkTree);
				}
				catch 
				{
					param.Current = null;
					wizard.Start(new Current(wizard, null));
					return;
				}
				wizard.Start(new Publish(wizard, null));
			}
		}
	}
}
