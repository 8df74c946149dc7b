/*
 * Two entry points to the Push wizard share one WizParams. The interactive one starts at
 * PushSource and, if the Complete page set Save, returns a shortcut holding the repository, remote
 * and branches. The replay one copies those values back, sets Shortcut so no new shortcut is
 * offered, and skips straight to Progress.
 */
using SeldaFen.GitSccLib.Forms.Wizard;
using Shortcut = SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts.PushShortcut;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
	class Wizard
	{
		public static Shortcut Start(Repository repo)
		{
			WizParams data = new WizParams();
			data.Repo = repo;
			using(WizardManager wizard = new WizardManager(data))
			{
				wizard.Text = "Push changes Wizard";
				wizard.Start(new PushSource(wizard, null));
			}
			// data is read after the manager is disposed; it is a separate object, so the values
			// survive.
			if(!data.Save)
				return null;
			Shortcut sh = new Shortcut();
			sh.Repo = repo;
			sh.Remote = data.Remote;
			sh.Branches = data.Branches;
			sh.Name = "Push changes";
			sh.Description =
				"Push changes to " + data.Remote;
			return sh;
		}

		public static void Start(Shortcut shortcut)
		{
			WizParams data = new WizParams();
			data.Repo = shortcut.Repo;
			data.Remote = shortcut.Remote;
			data.Branches = shortcut.Branches;
			data.Shortcut = true;
			using(WizardManager wizard = new WizardManager(data))
			{
				wizard.Text = "Push changes Wizard";
				wizard.Start(new Progress(wizard, null));
			}
		}
	}
}
