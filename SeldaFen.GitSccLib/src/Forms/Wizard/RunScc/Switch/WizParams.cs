/*
 * State for switching to a branch or ref, optionally creating NewBranch; Success is a property to
 * satisfy the conflict wizard's IResult.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
	public class WizParams : RunScc.Conflict.IResult
	{
		public Repository Repo;
		public RefListResult Refs;

		public string RefName;
		public bool IsBranch;
		public bool Detached;

		public string NewBranch;
		public bool Conflict;
		public bool Shortcut;
		public bool Save;

		private bool _success;
		public bool Success { get { return _success; } set { _success = value; } }
	}
}
