namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	public partial class URL
	{
		/// <summary>
		/// The addresses offered in the list.
		/// </summary>
		protected virtual string[] GetRecentUrls()
		{
			return new string[0];
		}

		protected virtual void SaveRecentUrls(string[] urls)
		{
		}

		/// <summary>
		/// The page that follows for the address entered, or null to stay on this page.
		/// </summary>
		protected virtual WizardPage Next(string url)
		{
			return null;
		}
	}
}
