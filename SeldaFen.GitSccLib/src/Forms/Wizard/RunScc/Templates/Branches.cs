/*
 * Wizard page that lists the repository's local branches as checkable items and passes the checked
 * names on. Init fills the list, ItemChecked keeps Next enabled only while a branch is checked,
 * and Next collects the checked names into an array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SeldaFen.GitSccLib;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates {
    public partial class Branches : InteriorPage {
        public Branches() {
            InitializeComponent();
        }


        public Branches(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) {
            InitializeComponent();
        }

        private void FillBranchList(Repository repo) {
            // Clearing first keeps repeated Init calls from appending duplicate branches.
            lbBranches.Items.Clear();
            WaitCursor.Wait();
            try {
                RefListResult list = GitCommand.GetRefList(repo.WorkTree);
                foreach (RefListItem item in list.GetLocalBranches()) {
                    lbBranches.Items.Add(item.ShortName);
                }
            } catch (Exception e) {
                GitSCC.ShowError(this, e.Message);
            }
        }

        public override void Init() {
            base.Init();
            FillBranchList(GetRepository());
            // A freshly filled list has nothing checked, so Next starts disabled.
            btnNext.Enabled = lbBranches.CheckedItems.Count != 0;
        }

        private void lbBranches_ItemChecked(object sender, ItemCheckedEventArgs e) {
            btnNext.Enabled = lbBranches.CheckedItems.Count != 0;
        }

        private void btnNext_Click(object sender, EventArgs e) {
            List<string> chosenBranches = new List<string>(lbBranches.CheckedItems.Count);
            foreach (ListViewItem item in lbBranches.CheckedItems) {
                chosenBranches.Add(item.Text);
            }

            WizardPage page = Next(chosenBranches.ToArray());
            // A null page leaves the wizard on this page.
            if (page != null) {
                Wizard.SetPage(page);
            }
        }

        private void lbBranches_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl+A selects rather than checks items, so Next's enabled state is unchanged.
            if (e.Control && e.KeyCode == Keys.A) {
                lbBranches.BeginUpdate();
                foreach (ListViewItem item in lbBranches.Items) {
                    item.Selected = true;
                }
                lbBranches.EndUpdate();
            }
        }

    }
}
