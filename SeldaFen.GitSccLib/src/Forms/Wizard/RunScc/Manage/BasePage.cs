/*
 * Base page whose two-argument constructor casts the wizard's UserData to WizParams and keeps it
 * in Data.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage {
    public partial class BasePage : InteriorPage {
        protected readonly WizParams Data;

        /// <summary>
        /// Data stays null with this constructor.
        /// </summary>
        public BasePage() {
            InitializeComponent();
        }
        public BasePage(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage) {
            InitializeComponent();

            this.Data = (WizParams)this.Wizard.UserData;
        }
    }
}
