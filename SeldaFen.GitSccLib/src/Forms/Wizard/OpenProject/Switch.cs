/*
 * Lets the user choose what to work on: the current branch, a tracking branch, a tag or a
 * revision, optionally with a new branch created from it, and then moves to the ProgressSwitch
 * page. Init asks GitCommand for the current branch, the local branch list, the remote branches
 * and the tags, and disables any option whose list is empty or fails to load. The radio, checkbox
 * and text handlers switch which inputs are enabled and then call check(), which has the final say
 * on whether Next is enabled and which error the name box shows. btnNext_Click writes Data.Branch
 * and Data.NewName, both of which Init resets to null.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject
{
    public partial class Switch : BasePage
    {
        /// <summary>
        /// Current branch name in parentheses, or "(no branch)" when it cannot be read; Init shows
        /// it in lblCurrentBranch.
        /// </summary>
        public string current;
        /// <summary>
        /// Local branches used by check() to refuse a new name that already exists; it stays null
        /// if loading fails, and that test is then skipped.
        /// </summary>
        private BranchInfo[] brList;
        public Switch(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            try
            {
                // For example, a current branch named master is displayed as "(master)".
                current = "("+GitCommand.GetCurrentBranch(Data.Local)+")";
            }
            catch
            {
                current = "(no branch)";
                // Reading the current branch failed, so its radio button is disabled.
                rbnLocBranch.Enabled = false;
            }

            try
            {
                // A failure is ignored on purpose, so brList keeps its previous value, which is
                // null on first use.
                brList = GitCommand.GetBranchList(Data.Local, false);
            }
            catch { }

            lblCurrentBranch.Text = current;

            // ------------- list of remote branches -------------
            try
            {
                // Cleared first so that running Init again does not add the entries twice.
                cbTracBranch.Items.Clear();

                RefListResult refs = GitCommand.GetRefList(Data.Local);
                RefListResult remoteBranches = refs.GetRemoteBranches();

                foreach (RefListItem item in remoteBranches)
                {
                    cbTracBranch.Items.Add(item.ShortName);
                }

                if (cbTracBranch.Items.Count > 0)
                {
                    // Selecting an entry fires cbTracBranch_SelectedIndexChanged, which puts a
                    // suggested name in tbName.
                    cbTracBranch.SelectedIndex = 0;
                }
                else
                {
                    rbnTracBranch.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                // On failure both controls are disabled and the message is shown, but the page
                // stays usable.
                cbTracBranch.Enabled = false;
                rbnTracBranch.Enabled = false;
                GitSCC.ShowError(this, exc.Message);
            }
            // ------------- list of tags -------------
            try
            {
                cbTag.Items.Clear();

                String[] tags = GitCommand.GetTagList(Data.Local);

                foreach (String tag in tags)
                {
                    cbTag.Items.Add(tag);
                }

                if (cbTag.Items.Count > 0)
                {
                    // Tags load after remote branches, so this selection overwrites the earlier
                    // suggestion: for example, origin/dev first gives "Fromdev", then tag v1 gives
                    // "Fromv1".
                    cbTag.SelectedIndex = 0;
                }
                else
                {
                    rbnTag.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                cbTag.Enabled = false;
                rbnTag.Enabled = false;
                GitSCC.ShowError(this, exc.Message);
            }

            // Runs with the designer defaults (Current branch checked, cbNew disabled), so the
            // name rules are skipped and Next starts enabled.
            check();
            
            // Cleared after the lists load, so that keeping Current branch sends null for both
            // values.
            Data.NewName = null;
            Data.Branch = null;
        }



        // ---------------------------------- HANDLERS ----------------------------------

        private void btnNext_Click(object sender, EventArgs e)
        {
            // When Current branch is selected, none of these branches match and Data.Branch keeps
            // the null that Init set.
            if (rbnTracBranch.Checked)
            {
                Data.Branch = cbTracBranch.Text;
            }
            else if (rbnRevision.Checked)
            {
                Data.Branch = tbRevision.Text;
            }
            else if (rbnTag.Checked)
            {
                Data.Branch = cbTag.Text;
            }

            if (cbNew.Enabled && cbNew.Checked)
            {
                // Only read while cbNew is checked and enabled (the current branch disables it);
                // otherwise null marks that no new branch is created.
                Data.NewName = tbName.Text;
            }
            else
            {
                Data.NewName = null;
            }

            Wizard.SetPage(new ProgressSwitch(Wizard, this));
        }

        private void btnRevConstr_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog; only an OK result copies its revision into
                // tbRevision, whose TextChanged event reruns check().
                using (RevisionConstructor dlg = new RevisionConstructor(Data.Local))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        tbRevision.Text = dlg.m_sRezRevision;
                    }
                }
            }
            catch (Exception exc)
            {
                GitSCC.ShowError(this, exc.Message);
            }
        }

        /// <summary>
        /// CheckedChanged also fires when this button is unchecked, so the else branch runs
        /// whenever another option is picked. It re-enables the new-branch checkbox and label, and
        /// enables the name box only if the checkbox is ticked.
        /// </summary>
        private void rbnLocBranch_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnLocBranch.Checked)
            {
                cbNew.Enabled = false;
                lblName.Enabled = false;
                tbName.Enabled = false;
                cbTracBranch.Enabled = false;
                tbRevision.Enabled = false;
                cbTag.Enabled = false;
                btnRevConstr.Enabled = false;
                // With cbNew now disabled, check() ignores the name box entirely.
                check();
            }
            else
            {
                cbNew.Enabled = true;
                lblName.Enabled = true;
                tbName.Enabled = cbNew.Checked;
            }

        }

        private void rbnTracBranch_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnTracBranch.Checked)
            {
                cbTracBranch.Enabled = true;
                tbRevision.Enabled = false;
                cbTag.Enabled = false;
                btnRevConstr.Enabled = false;
                
                if(cbNew.Checked)
                {
                    // The name drops every "origin/" in the text, not only a leading one; for
                    // example, origin/feature gives "Fromfeature".
                    tbName.Text = "From" + cbTracBranch.Text.Replace("origin/", "");
                }

                check();
            }
        }

        private void rbnTag_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnTag.Checked)
            {
                cbTracBranch.Enabled = false;
                tbRevision.Enabled = false;
                cbTag.Enabled = true;
                btnRevConstr.Enabled = false;

                if (cbNew.Checked)
                {
                    tbName.Text = "From" + cbTag.Text;
                }

                check();
            }
        }

        private void rbnRevision_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnRevision.Checked)
            {
                cbTracBranch.Enabled = false;
                tbRevision.Enabled = true;
                cbTag.Enabled = false;
                btnRevConstr.Enabled = true;

                // check() below sets this same value again.
                if (tbRevision.Text.Length == 0)
                {
                    btnNext.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = true;
                }

                if (cbNew.Checked)
                {
                    // A revision has no name to suggest, so the name box is cleared.
                    tbName.Text = "";
                }

                check();
            }
        }


        private void tbRevision_TextChanged(object sender, EventArgs e)
        {
            check();
        }

        private void cbNew_CheckedChanged(object sender, EventArgs e)
        {
            tbName.Enabled = cbNew.Checked;

            // An unticked box drops the name's error mark; check() sets it again while ticked.
            errorProvider.SetError(tbName, "");
            check();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            check();
        }

        /// <summary>
        /// Enables Next, then disables it for an empty required name, an empty revision, a name
        /// that Tools.IsValidBranchName rejects, or a name matching a local branch. The last two
        /// cases also mark tbName and return early; otherwise the mark is cleared. The name rules
        /// apply only while cbNew is enabled and ticked.
        /// </summary>
        private void check()
        {
            btnNext.Enabled = true;

            if (cbNew.Enabled && cbNew.Checked && tbName.Text.Length == 0)
            {
                btnNext.Enabled = false;
            }

            if (rbnRevision.Checked && tbRevision.Text.Length == 0)
            {
                btnNext.Enabled = false;
            }

            if (cbNew.Enabled && cbNew.Checked)
            {
                
                // An empty name is not marked here, because the first rule has already disabled
                // Next for it.
                if (tbName.Text != "" && !Tools.IsValidBranchName(tbName.Text))
                {
                    errorProvider.SetError(tbName, "The name contains invalid characters.");
                    btnNext.Enabled = false;
                    return;
                }
                
                if (brList != null)
                {
                    // Exact, case-sensitive match on BranchInfo.Name: typing master while brList
                    // holds master is refused.
                    if (Array.Exists(brList, delegate(BranchInfo bi) { return bi.Name == tbName.Text; })
                        && tbName.Text.Length != 0)
                    {
                        errorProvider.SetError(tbName, "Branch with such name already exists.");
                        btnNext.Enabled = false;
                        return;
                    }
                }
                errorProvider.SetError(tbName, "");
            }
        }

        private void cbTracBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires on every selection, even with cbNew unticked or another option chosen, so
            // tbName can hold a suggestion before it is enabled.
            tbName.Text = "From" + cbTracBranch.Text.Replace("origin/", "");
        }

        private void cbTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, tag v1.0 suggests "Fromv1.0".
            tbName.Text = "From" + cbTag.Text;
        }

    }
}
