namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	public partial class Branches
	{
		protected virtual Repository GetRepository()
		{
			return null;
		}

		/// <summary>
		/// The page that follows for the chosen branches, or null to stay on this page.
		/// </summary>
		protected virtual WizardPage Next(string[] branches)
		{
			return null;
		}
	}
}
