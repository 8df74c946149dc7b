/*
 * Starts a pull interactively or from a saved PullShortcut, but in both cases a repository with an
 * unfinished merge or conflicts is sent to the conflict wizard instead.
 */
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
	internal class Wizard
	{
		public static PullShortcut Start(Repository repo)
		{
			if (repo.IsIncompleteMerge || repo.HasConflicts)
			{
				Conflict.Wizard.Start(repo);
				return null;
			}
			var wizparam = new WizParams { Repo = repo };
			using (var wiz = new WizardManager(wizparam) { Text = "Pull changes Wizard" })
			{
				wiz.Start(new Pull(wiz, null));
			}
			// A shortcut is built only when the pages set Save; otherwise, as after conflicts,
			// null is returned.
			if (!wizparam.Save) return null;
			return new PullShortcut
			{
				Repo = repo,
				Remote = wizparam.Remote,
				Branch = wizparam.Branch,
				Name = "Pull changes",
				Description = "Pull changes from " + (wizparam.Remote ?? "default remote"),
			};
		}

		public static void Start(PullShortcut shortcut)
		{
			if (shortcut.Repo.IsIncompleteMerge || shortcut.Repo.HasConflicts)
			{
				Conflict.Wizard.Start(shortcut.Repo);
				return;
			}
			// Shortcut runs go straight to the Progress page with the saved remote and branch.
			var wizparam = new WizParams { Repo = shortcut.Repo, Remote = shortcut.Remote, Branch = shortcut.Branch, Shortcut = true };
			using (var wiz = new WizardManager(wizparam) { Text = "Pull Wizard" })
				wiz.Start(new Progress(wiz, null));
		}
	}
}
