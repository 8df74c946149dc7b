/*
 * Base page for the conflict wizard's pages. The wizard constructor builds the designer layout,
 * then casts the wizard's UserData to WizParams and keeps it in Data for derived pages.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict {
    public partial class BasePage : InteriorPage {
        /// <summary>
        /// The parameterless constructor leaves Data null.
        /// </summary>
        public BasePage() {
            InitializeComponent();
        }

        public BasePage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) {
            InitializeComponent();
            Data= (WizParams)Wizard.UserData;
        }

        protected readonly WizParams Data;
    }
}
