/*
 * Base wizard page that casts the wizard's UserData to WizParams and exposes it as Data to derived
 * pages.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject {
    public partial class BasePage : InteriorPage {
        protected readonly WizParams Data;

        public BasePage() {
            InitializeComponent();
        }

        public BasePage(
            WizardManager wizard, 
            WizardPage prevPage
        ) : base(wizard, prevPage) {
            InitializeComponent();

            // Throws InvalidCastException if UserData holds a different type.
            this.Data = (WizParams)this.Wizard.UserData;
        }
    }
}
