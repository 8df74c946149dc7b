/*
 * Collects the remote path or URL and the refspec for a fetch, then starts the Progress page. Init
 * loads the recent URLs from Config into the combo box. Next can check that the remote is
 * reachable, stores the remote and refspec in Data, saves the updated recent list and moves on.
 * Typing a URL rewrites the refspec so that remote branches go under a folder named after the
 * host, or after the last path part when the URL has no host.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
    public class WizParams
    {
        public Repository Repo;
        public string Remote;
        public string Refspec;
        public bool Shortcut;
        public bool Save;
        public bool Success;
    }

    public partial class URL : BasePage
    {
        public URL(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        private string[] GetRecentUrls()
        {
            return Config.RecentPull;
        }

        private void SaveRecentUrls(string[] lines)
        {
            Config.RecentPull = lines;
        }

        public override void Init()
        {
            base.Init();
            cmbUrl.Items.Clear();
            cmbUrl.Items.AddRange(GetRecentUrls());
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();

            // If the check box is ticked and Tools.CheckUri fails, the page stays open and nothing
            // is stored or saved.
            if (chkCheck.Checked && !Tools.CheckUri(this, cmbUrl.Text))
            {
                return;
            }
            Data.Remote = cmbUrl.Text;
            Data.Refspec = tbRefspec.Text;
            // The current list, the entered text and a limit of 10 go to Tools.UpdateRecentList,
            // and its result becomes the saved list.
            SaveRecentUrls(Tools.UpdateRecentList(cmbUrl.Items, cmbUrl.Text, 10));

            Wizard.SetPage(new Progress(Wizard, null));
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                cmbUrl.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void cmbUrl_TextChanged(object sender, EventArgs e)
        {
            // Next stays disabled unless Tools.IsUri accepts the text.
            btnNext.Enabled = false;

            if (Tools.IsUri(cmbUrl.Text))
            {
                // This uses the refspec before it is rewritten below; setting tbRefspec.Text then
                // fires tbRefspec_TextChanged, which evaluates Next again.
                btnNext.Enabled = tbRefspec.Text.Length != 0;
                Uri uri = new Uri(cmbUrl.Text);
                if (uri.Host.Length != 0)
                {
                    tbRefspec.Text = "+refs/heads/*:refs/remotes/" + uri.Host +"/*";
                }
                else
                {
                    tbRefspec.Text = "+refs/heads/*:refs/remotes/" + Path.GetFileName(cmbUrl.Text) +"/*";
                }
            }
        }

        private void tbRefspec_TextChanged(object sender, EventArgs e)
        {
            // Next needs both a URI the check accepts and a non-empty refspec; clearing the
            // refspec disables it.
            btnNext.Enabled = Tools.IsUri(cmbUrl.Text) && tbRefspec.Text.Length != 0;
        }
    }
}
