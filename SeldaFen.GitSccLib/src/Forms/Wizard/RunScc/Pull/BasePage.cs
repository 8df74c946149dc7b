/*
 * Base page for the Pull wizard: both constructors run the shared header and body layout, and the
 * wizard constructor also exposes the wizard's WizParams as Data.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull {
    public partial class BasePage : InteriorPage {
        /// <summary>
        /// Leaves Data null, since the readonly field is assigned only in the wizard constructor.
        /// </summary>
        public BasePage() {
            InitializeComponent();
        }

        public BasePage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) {
            InitializeComponent();
            // Null UserData leaves Data null; any non-WizParams value throws InvalidCastException.
            Data= (WizParams)Wizard.UserData;
        }
    }
}
