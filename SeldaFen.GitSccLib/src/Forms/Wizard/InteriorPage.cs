namespace SeldaFen.GitSccLib.Forms.Wizard
{
	/// <summary>
	/// A wizard page with a header (title, subtitle and picture) above the body panel.
	/// </summary>
	public partial class InteriorPage : WizardPage
	{
		public InteriorPage()
		{
			InitializeComponent();
		}

		public InteriorPage(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}
	}
}
