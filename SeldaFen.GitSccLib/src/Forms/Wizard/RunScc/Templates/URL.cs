/*
 * Wizard page that asks for a repository path or URL and fills its combo box from the recent-URL
 * list on Init. Next is enabled only while the text passes Tools.IsUri. Clicking Next can first
 * check that the repository is reachable, then asks Next for the following page. If a page comes
 * back, it saves the URL to the recent list and switches the wizard to that page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
    public partial class URL : InteriorPage
    {
        public URL()
        {
            InitializeComponent();
        }

        public URL(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();

            cmbUrl.Items.Clear();
            cmbUrl.Items.AddRange( GetRecentUrls() );
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            // When the box is unchecked, the access check is skipped entirely.
            if ( chkCheck.Checked && !Tools.CheckUri( this, cmbUrl.Text) )
                return;
            WizardPage newPage = Next( cmbUrl.Text );
            // A null page keeps the wizard here and leaves the recent list unchanged.
            if ( null != newPage)
            {
                SaveRecentUrls( Tools.UpdateRecentList(cmbUrl.Items, cmbUrl.Text, 10) );
                Wizard.SetPage( newPage );
            }
        }

        private void cmbUrl_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = Tools.IsUri(cmbUrl.Text);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                cmbUrl.Text = folderBrowserDialog.SelectedPath;
        }
    }
}
