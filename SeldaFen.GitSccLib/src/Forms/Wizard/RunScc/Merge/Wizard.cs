/*
 * Two entry points for the merge wizard: one runs the pages from the start and may return a
 * shortcut, the other replays a saved shortcut by going straight to the Progress page with the
 * stored head. Both hand over to the conflict wizard instead while a merge is incomplete or
 * conflicts exist.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
    class Wizard
    {
        public static MergeShortcut Start(Repository repo)
        {
            if (repo.IsIncompleteMerge || repo.HasConflicts)
            {
                Conflict.Wizard.Start(repo);
                return null;
            }

            WizParams prms = new WizParams();
            prms.Repo = repo;
            using (WizardManager wm = new WizardManager(prms))
            {
                wm.Text = "Merge banch Wizard";
                wm.Start(new Merge(wm, null));
            }

            // The shortcut is built only when the wizard run left Save set, and it takes the Head
            // left in prms.
            if (!prms.Save) return null;

            return new MergeShortcut
            {
                Repo = repo,
                Head = prms.Head,
                Name = "Merge branch",
                Description = "Merge with branch" + prms.Head
            };
        }

        public static void Start(MergeShortcut shortcut)
        {
            if (shortcut.Repo.IsIncompleteMerge || shortcut.Repo.HasConflicts)
            {
                Conflict.Wizard.Start(shortcut.Repo);
                return;
            }

            WizParams prms = new WizParams();
            prms.Repo = shortcut.Repo;
            // The head saved in the shortcut takes the place of the choice the Merge page would
            // otherwise collect.
            prms.Head = shortcut.Head;
            prms.Shortcut = true;

            using (WizardManager wm = new WizardManager(prms))
            {
                wm.Text = "Merge Wizard";
                wm.Start(new Progress(wm, null));
            }
        }
    }
}
