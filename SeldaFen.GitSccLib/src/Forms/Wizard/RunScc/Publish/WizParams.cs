/*
 * Publish wizard state; a null Current makes the branch page pre-check every local branch.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	public class WizParams
	{
		public Repository Repo;
		public string[] Branches;
		public string Current;
		public bool Success;
		public string RemoteName;
		public string RemoteURI;
		public bool Overwrite;
		public bool Erase;
	}
}
