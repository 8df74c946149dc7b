/*
 * Closing page of the fetch wizard. It reads the shared WizParams from the wizard's UserData and
 * uses data.Success to choose the result text, the task list and whether saving a shortcut is
 * offered. Clicking Next stores the save checkbox in that shared object and then calls Finish().
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
    public partial class Complete : Templates.Complete
    {
        private readonly WizParams data;

        public Complete(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
            data = (WizParams) this.Wizard.UserData;
        }

        /// <summary>
        /// The result text depends only on data.Success, which earlier wizard pages set.
        /// </summary>
        protected override string GetResult()
        {
            if (data.Success)
            {
                return "You have successfully completed the Fetch Wizard.";
            }
            
            return "The Fetch Wizard completed with errors.";
        }

        /// <summary>
        /// On failure this returns null, not an empty array, so there is no task list.
        /// </summary>
        protected override string[] GetTasks()
        {
            if (!data.Success)
            {
                return null;
            }

            return new List<String> {"Fetched data"}.ToArray();
        }

        protected override bool CanSaveShortcut()
        {
            // A shortcut can be saved only when the run succeeded and data.Shortcut is false.
            return !data.Shortcut && data.Success;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The checkbox value is copied before Finish() so that it is already in data.Save when
            // finishing runs.
            data.Save = chkSave.Checked;
            Finish();
        }
    }
}
