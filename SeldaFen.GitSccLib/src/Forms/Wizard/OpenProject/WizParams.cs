/*
 * Plain data shared across the open-project wizard; Summary starts as an empty StringBuilder,
 * never null.
 */
using System.Text;

namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject
{
	public class WizParams
	{
		public bool Success;
		public string Remote;
		public bool SVN;
		public string Local;
		public string User;
		public string ProjName;
		public string Branch;
		public string NewName;
		public StringBuilder Summary = new StringBuilder();
	}
}
