/*
 * Base page for the merge wizard's pages. The wizard constructor builds the designer layout, then
 * exposes the wizard's UserData as WizParams through Data.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;



namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge {
    public partial class BasePage : InteriorPage {
        public BasePage() {
            this.InitializeComponent();
        }

        public BasePage(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) {
            this.InitializeComponent();
            this.Data= (WizParams)this.Wizard.UserData;
        }
    }
}
