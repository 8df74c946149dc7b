/*
 * Three SVN operation kinds: Dcommit 0, Fetch 1, Rebase 2.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN {
    public enum Kind { Dcommit, Fetch, Rebase }
}
