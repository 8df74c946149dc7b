/*
 * A wizard page where the user picks what to merge into the current branch: the checked radio
 * button sets Data.Refs, and Next opens SelectMerge for a local branch, tracking branch or tag, or
 * MergeCommit for an arbitrary commit.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
	public partial class Merge : BasePage
	{
		public Merge( WizardManager wizard, WizardPage prevPage ) : base( wizard, prevPage )
		{
		    this.InitializeComponent();
		}

	    /// <summary>
	    /// If no radio button is checked, Next does nothing.
	    /// </summary>
	    private void btnNext_Click( object sender, EventArgs e )
	    {
            if (rbnLocal.Checked)
            {
                Data.Refs = SlRefs.Local;
                Wizard.SetPage(new SelectMerge(this.Wizard, this));
            }
            else if (rbnTracking.Checked)
            {
                Data.Refs = SlRefs.Tracking;
                Wizard.SetPage(new SelectMerge(this.Wizard, this));
            }
            else if (rbnTag.Checked)
            {
                Data.Refs = SlRefs.Tag;
                Wizard.SetPage(new SelectMerge(this.Wizard, this));
            }
            else if (rbnComm.Checked)
            {
                Data.Refs = SlRefs.Commit;
                Wizard.SetPage(new MergeCommit(this.Wizard, this));
            }
        }
    }
}
