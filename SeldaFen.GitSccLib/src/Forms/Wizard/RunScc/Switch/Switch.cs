/*
 * Lets the user pick a switch target: a local branch other than the current one, a remote branch,
 * a tag, or a revision typed in or built in a dialog. Init loads refs into Data.Refs and the combo
 * boxes. Each radio, combo or text change reruns UpdateStatus, which enables only the checked
 * option's input and enables Next only when a ref is selected. Next stores that ref in
 * Data.RefName and opens the following page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
    public partial class Switch: BasePage
    {
        public Switch(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        private void ReadRefs()
        {
            // If the current-branch lookup throws, currentBranch stays null, so the label shows No
            // branch and the local-branch filter below compares against null.
            string currentBranch = null;
            try
            {
                currentBranch = GitCommand.GetCurrentBranch(Data.Repo.WorkTree);
            }
            catch
            {
                 //It has no any branches and HEAD detached
            }
            label1.Text = currentBranch ?? "No branch";

            try
            {
                // Data.Refs is assigned before the combos are filled, so Init's null check skips a
                // second load even if a later step here throws.
                Data.Refs = GitCommand.GetRefList(Data.Repo.WorkTree);
                foreach (RefListItem item in Data.Refs.GetLocalBranches())
                {
                    if (item.ShortName != currentBranch)
                    {
                        comboLocBranch.Items.Add(item);//Skip current branch
                    }
                }
                if (comboLocBranch.Items.Count > 0)
                {
                    // Preselecting the first entry gives each list a ref, so Next can be enabled
                    // without the user opening the combo.
                    comboLocBranch.SelectedIndex = 0;
                }

                foreach (RefListItem item in Data.Refs.GetRemoteBranches())
                {
                    comboTracBranch.Items.Add(item);
                }
                if (comboTracBranch.Items.Count > 0)
                {
                    comboTracBranch.SelectedIndex = 0;
                }

                foreach (RefListItem item in Data.Refs.GetTags())
                {
                    comboTag.Items.Add(item);
                }
                if (comboTag.Items.Count > 0)
                {
                    comboTag.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex);
            }
        }

        private string GetSelectedRef()
        {
            // Revision text is returned as typed, so an empty box yields an empty string; for the
            // other options an empty combo yields null.
            if (radioRevision.Checked)
            {
                return textSHA1.Text;
            }

            RefListItem item = null;
            if (radioLocBranch.Checked)
            {
                item = (RefListItem)comboLocBranch.SelectedItem;
            }
            else if (radioTracBranch.Checked)
            {
                item = (RefListItem)comboTracBranch.SelectedItem;
            }
            else if (radioTag.Checked)
            {
                item = (RefListItem)comboTag.SelectedItem;
            }

            if (item != null)
            {
                return item.Name;
            }
            return null;
        }

        private void UpdateStatus()
        {
            comboLocBranch.Enabled = radioLocBranch.Checked;
            comboTracBranch.Enabled = radioTracBranch.Checked;
            comboTag.Enabled = radioTag.Checked;
            textSHA1.Enabled = btnRevConstr.Enabled = radioRevision.Checked;
            // Example: with Local branch checked and the current branch the only local one, the
            // combo is empty, GetSelectedRef returns null and Next stays disabled.
            btnNext.Enabled = !String.IsNullOrEmpty(GetSelectedRef());
        }

        #region Interface public functions call

        public override void Init()
        {
            base.Init();

            // The guard keeps the combos from being filled twice if Init runs again while
            // Data.Refs is already set.
            if (Data.Refs == null)
            {
                ReadRefs();
                UpdateStatus();
            }
        }
        #endregion

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void btnRevConstr_Click(object sender, EventArgs e)
        {
            try
            {
                using (RevisionConstructor revisionConstructorFrm = new RevisionConstructor(Data.Repo.WorkTree))
                {
                    if (revisionConstructorFrm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Setting the text raises TextChanged, which reruns UpdateStatus through
                        // OnSelectionChanged.
                        textSHA1.Text = revisionConstructorFrm.m_sRezRevision;
                    }
                }
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Data.RefName = GetSelectedRef();
            // Only a local branch goes on to DisideIfDetach with IsBranch set; remote branches,
            // tags and revisions go to CreateNewBranch.
            if (radioLocBranch.Checked)
            {
                Data.IsBranch = true;
                Wizard.SetPage(new DisideIfDetach(Wizard, this));
            }
            else
            {
                Wizard.SetPage(new CreateNewBranch(Wizard, this));
            }
        }
    }
}
