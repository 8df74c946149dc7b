/*
 * Opens the Git-SVN wizard at SvnManage for a repository; it returns nothing, so no shortcut is
 * produced.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
	class Wizard
	{
		public static void Start(Repository repo)
		{
			WizParams data = new WizParams();
			data.Repo = repo;
			using(WizardManager wizard = new WizardManager(data))
			{
				wizard.Text = "Git-SVN Wizard";
				wizard.Start(new SvnManage(wizard, null));
			}
		}
	}
}
