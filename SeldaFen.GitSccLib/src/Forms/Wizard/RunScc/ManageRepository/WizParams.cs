/*
 * Data shared by repository management pages: remotes, rename source, URL, and user name and email
 * with a Global flag.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	public class WizParams
	{
		public Repository Repo;
		public string Remote;
		public string OldNameRemote;
		public string Url;
		public string[] Remotes;
		public bool Success;

		public Operat OpKind;
		public bool Global;
		public string Name;
		public string Email;
	}
}
