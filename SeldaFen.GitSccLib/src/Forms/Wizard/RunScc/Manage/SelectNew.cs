/*
 * Page where the user picks the kind of ref to create: branch, lightweight tag or annotated tag.
 * Next records the choice in Data.Refs and opens the Create page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    public partial class SelectNew : BasePage
    {
        public SelectNew(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The designer checks rbnBranch by default. If no button were checked, Data.Refs would
            // keep its previous value.
            if (rbnBranch.Checked)   Data.Refs = SlRefs.Branch;
            else if (rbnTag.Checked)      Data.Refs = SlRefs.Tag;
            else if (rbnAnnot.Checked)    Data.Refs = SlRefs.AnnTag;
            
            this.Wizard.SetPage(new Create(this.Wizard, this));
        }
    }
}
