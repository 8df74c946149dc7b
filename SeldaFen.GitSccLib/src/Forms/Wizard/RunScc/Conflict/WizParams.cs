/*
 * Groups a repository, a next wizard page, parent data, a message and a success flag as plain
 * public fields.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict
{
	public class WizParams
	{
		#region Public Fields

		public Repository Repo;
		public WizardPage NextPage;
		public object ParentData;
		public string Message;
		public bool Success;

		#endregion
	}
}
