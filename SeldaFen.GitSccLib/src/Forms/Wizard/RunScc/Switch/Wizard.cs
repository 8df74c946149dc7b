/*
 * Entry points for the switch wizard. The first runs the pages from Switch and may return a
 * shortcut built from the chosen settings. The second replays a saved shortcut straight into the
 * Progress page. Both first hand off to the conflict wizard when the repository has an unfinished
 * merge or conflicts.
 */
using System;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
	class Wizard
	{
		public static SwitchShortcut Start(Repository repo)
		{
			if (repo.IsIncompleteMerge || repo.HasConflicts)
			{
				Conflict.Wizard.Start(repo);
				return null;
			}

			var wparams = new WizParams();
			wparams.Repo = repo;
			using (var wizard = new WizardManager(wparams))
			{
				wizard.Text = "Switch branch Wizard";
				wizard.Start(new Switch(wizard, null));
			}

			// A shortcut is returned only when the pages set Save; otherwise the result is null.
			return
				!wparams.Save
				? null
				: new SwitchShortcut
							  {
							  Repo = repo,
							  RefName = wparams.RefName,
							  Detach = wparams.Detached,
							  Name = "Switch branch",
							  Description = "Switch to branch " + wparams.RefName
						  };
		}

		public static void Start(SwitchShortcut shortcut)
		{
			if (shortcut.Repo.IsIncompleteMerge || shortcut.Repo.HasConflicts)
			{
				Conflict.Wizard.Start(shortcut.Repo);
				return;
			}

			var wparams = new WizParams();
			wparams.Repo = shortcut.Repo;
			wparams.RefName = shortcut.RefName;
			// Any ref outside refs/heads/ is switched to detached, even if the shortcut did not
			// ask for it. For example, "refs/tags/v1" gives IsBranch false and Detached true.
			wparams.IsBranch = shortcut.RefName.StartsWith("refs/heads/");
			wparams.Detached = shortcut.Detach || !wparams.IsBranch; 
			
			// The flag marks this run as a shortcut replay for the pages that read WizParams.
			wparams.Shortcut = true;
			using (var wizard = new WizardManager(wparams))
			{
				wizard.Text = "Switch Wizard";
				wizard.Start(new Progress(wizard, null));
			}
		}
	}
}
