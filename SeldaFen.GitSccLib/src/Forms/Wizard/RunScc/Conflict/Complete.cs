/*
 * Final page of the conflict wizard. It reads Success from the shared WizParams and gives the base
 * completion page a matching result message and task list. Next finishes the wizard.
 */
using System;

using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict {
    public partial class Complete : Templates.Complete {
        private WizParams data;

        public Complete(WizardManager wizard, WizardPage prevPage) 
            : base(wizard, prevPage) {
            InitializeComponent();
            data = (WizParams)Wizard.UserData;
        }

        protected override String GetResult() {
            return data.Success ?
                "You have successfully completed the Conflict Wizard." :
                "The Conflict Wizard completed with errors.";
        }

        protected override String[] GetTasks() {
            // On failure no task list is given; null is returned instead of an empty array.
            return data.Success ? new string[]{
                "Resolved conflicts",
                "Committed changes" 
            } : null;
        }

        private void btnNext_Click(object sender, EventArgs e) {
             Finish();
        }
    }
}
