/*
 * Pull wizard state; Success is a property so the class can serve as the conflict wizard's
 * IResult.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
	public class WizParams : RunScc.Conflict.IResult
	{
		public Repository Repo;
		public string Remote;
		public string Branch;
		public bool Shortcut;
		public bool Conflict;
		public bool Save;

		private bool _success;
		public bool Success { get { return _success; } set { _success = value; } }
	}
}
