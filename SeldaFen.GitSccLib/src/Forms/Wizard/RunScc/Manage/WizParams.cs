/*
 * Values the branch and tag management pages pass along; Delete fills Branches and Tags with
 * unprefixed names.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	public class WizParams
	{
		public Repository Repo;
		public bool Success;

		public string OpKind;
		public string OpName;
		public string NewName;
		public string Parent;
		public SlRefs Refs;
		public string Annot;
		public bool SwitchToNew;
		public string[] Branches;
		public string[] Tags;
	}
}
