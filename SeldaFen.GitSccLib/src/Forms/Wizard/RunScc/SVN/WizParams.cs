/*
 * Groups a repository, a success flag and an operation kind as plain public fields.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
	public class WizParams
	{
		public Repository Repo;
		public bool Success;
		public Kind OpKind;
	}
}
