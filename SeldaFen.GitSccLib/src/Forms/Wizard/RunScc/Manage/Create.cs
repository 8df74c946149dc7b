/*
 * A wizard page that asks for the name of a new branch, tag or annotated tag, plus an annotation
 * for annotated tags. Init adapts the labels to the kind held in Data.Refs and loads the existing
 * branch and tag names. Every edit of either text box reruns Check, which keeps Next disabled
 * until the input is usable. Next stores the name and annotation in Data and moves on to the
 * Parent page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	public partial class Create : BasePage
	{
	    /// <summary>
	    /// Existing names loaded in Init; they stay null if loading throws, and Check then skips
	    /// the matching duplicate test.
	    /// </summary>
	    BranchInfo[] brList;
        string[] tgList;

	    public Create( WizardManager wizard, WizardPage prevPage ) : base( wizard, prevPage )
		{
		    InitializeComponent();
            // Starts empty so that refs other than annotated tags carry an empty annotation, since
            // the Next handler only overwrites it for annotated tags.
            Data.Annot = "";
		}

		public override void Init()
		{
			base.Init();

			if (Data.Refs == SlRefs.AnnTag)
            {
                lblAnnot.Visible = true;
                tbAnnTag.Visible = true;                
            }
            if (Data.Refs == SlRefs.Branch)
            {
                // Fills the OBJ placeholder from the designer text; once replaced, a later Init
                // call finds nothing left to replace.
                lblName.Text = lblName.Text.Replace("OBJ", "branch");
                lblNames.Text = lblNames.Text.Replace("OBJS", "branches");
            }
            else
            {
                lblName.Text = lblName.Text.Replace("OBJ", "tag");
                lblNames.Text = lblNames.Text.Replace("OBJS", "tags");                
            }

            WaitCursor.Wait();
            try
            {
                brList = GitCommand.GetBranchList(Data.Repo.GitDir, false);
                tgList = GitCommand.GetTagList(Data.Repo.GitDir);
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex.Message);
            }
        }

        private void btnNext_Click( object sender, EventArgs e )
		{
            if (Data.Refs == SlRefs.AnnTag)
                Data.Annot = tbAnnTag.Text;
            Data.OpName = tbName.Text;
            Wizard.SetPage(new Parent(this.Wizard, this));
		}

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            Check();
        }

        private void tbAnnTag_TextChanged(object sender, EventArgs e)
        {
            Check();
        }

        /// <summary>
        /// Runs the tests in order and stops at the first failure: invalid characters, then a
        /// branch name already taken (branch mode only), then a tag name already taken (tag modes
        /// only). For example "v1.0" fails at once on the '.'. An empty name skips the character
        /// test and shows no error, but still disables Next.
        /// </summary>
        private void Check()
        {
            string check_name = tbName.Text;

            if (tbName.Text != "")
            {
                if (!Tools.IsValidBranchName(tbName.Text))
                {
                    errorProvider.SetError(tbName, "The name contains invalid characters.");
                    btnNext.Enabled = false;
                    return;
                }
            }

            if (brList != null && Array.Exists(brList, delegate(BranchInfo x) { return x.Name == check_name; } )
                &&  Data.Refs==SlRefs.Branch && tbName.Text.Length!=0 )
            {
                errorProvider.SetError(tbName, "Branch with such name already exists.");
                btnNext.Enabled = false;
                return;
            }

            if (tgList!=null && Array.Exists(tgList, delegate(string x) { return x == check_name; } ))
            {
                if (Data.Refs == SlRefs.Tag || Data.Refs==SlRefs.AnnTag)
                {
                    if (tbName.Text.Length!=0)
                    {
                        errorProvider.SetError(tbName, "Tag with such name already exists.");
                        btnNext.Enabled = false;
                        return;
                    }
                }
            }

            errorProvider.SetError(tbName, "");

            if (tbName.Text.Length == 0)
            {
                btnNext.Enabled = false;
                return;
            }

            btnNext.Enabled = true;

            // An annotated tag also needs a non-empty annotation before Next stays enabled.
            if (Data.Refs == SlRefs.AnnTag && tbAnnTag.Text.Length == 0)
            {
                btnNext.Enabled = false;
            }
        }
	}
}
