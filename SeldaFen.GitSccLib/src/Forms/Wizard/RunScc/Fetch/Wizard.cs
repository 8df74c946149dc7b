/*
 * Starts a fetch either interactively, returning a FetchShortcut only when the pages set Save, or
 * from a saved shortcut, which skips straight to the Progress page with Shortcut set.
 */
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
	internal class Wizard
	{
		public static FetchShortcut Start(Repository repo)
		{
			var wizparam = new WizParams { Repo = repo };
			using (var wiz = new WizardManager(wizparam) { Text = "Fetch changes Wizard" })
			{
				wiz.Start(new Fetch(wiz, null));
			}
			// A null Remote stays null in the shortcut and is described as the default remote.
			if (!wizparam.Save) return null;
			return new FetchShortcut
			{
				Repo = repo,
				Remote = wizparam.Remote,
				Refspec = wizparam.Refspec,
				Name = "Fetch changes",
				Description = "Fetch changes from " + (wizparam.Remote ?? "default remote"),
			};
		}

		public static void Start(FetchShortcut shortcut)
		{
			var wizparam = new WizParams { Repo = shortcut.Repo, Remote = shortcut.Remote, Refspec = shortcut.Refspec, Shortcut = true };
			using (var wiz = new WizardManager(wizparam) { Text = "Fetch Wizard" }) { wiz.Start(new Progress(wiz, null)); }
		}
	}
}
