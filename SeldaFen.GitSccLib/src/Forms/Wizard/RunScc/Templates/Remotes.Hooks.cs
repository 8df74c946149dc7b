namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	public partial class Remotes
	{
		protected virtual Repository GetRepository()
		{
			return null;
		}

		/// <summary>
		/// True shows the remotes' push URLs, false their fetch URLs.
		/// </summary>
		protected virtual bool IsPush()
		{
			return false;
		}

		/// <summary>
		/// The page that follows for the chosen remote, or null to stay on this page.
		/// </summary>
		protected virtual WizardPage Next(string remote)
		{
			return null;
		}
	}
}
