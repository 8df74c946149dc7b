/*
 * Base page for the publish wizard, giving subclasses the wizard's shared user data as WizParams.
 */
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
    public partial class BasePage : InteriorPage
    {
        protected readonly WizParams Data;
        public BasePage()
        {
            InitializeComponent();
        }

        public BasePage(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
            // The parameterless constructor skips this cast, so Data stays null there.
            Data = (WizParams) Wizard.UserData;
        }
    }
}
