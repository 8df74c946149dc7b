/*
 * Wizard page base whose wizard-aware constructor exposes the wizard's shared user data as
 * WizParams; the parameterless constructor leaves it null.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	public partial class BasePage : InteriorPage
	{
		protected readonly WizParams Data;

		public BasePage()
		{
			InitializeComponent();
		}

		public BasePage(WizardManager wizard, WizardPage prevPage)
			:base(wizard, prevPage)
		{
			InitializeComponent();
			Data = (WizParams) Wizard.UserData;
		}
	}
}
