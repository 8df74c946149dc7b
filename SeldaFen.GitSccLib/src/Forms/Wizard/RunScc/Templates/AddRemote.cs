using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	/// <summary>
	/// Page that adds a new remote (name and URL) to the repository, then goes on with it.
	/// </summary>
	public partial class AddRemote : InteriorPage
	{
		/// <summary>
		/// Read on each Init; null when the query failed, and the duplicate-name check is then
		/// skipped.
		/// </summary>
		private RemoteListItem[] _remotes;

		public AddRemote()
		{
			InitializeComponent();
		}

		public AddRemote(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		protected virtual string[] GetRecentUrls()
		{
			return new string[0];
		}

		protected virtual void SaveRecentUrls(string[] urls)
		{
		}

		protected virtual Repository GetRepository()
		{
			return null;
		}

		/// <summary>
		/// The page that follows for the remote added, or null to stay on this page.
		/// </summary>
		protected virtual WizardPage Next(string remote)
		{
			return null;
		}

		public override void Init()
		{
			base.Init();
			_remotes = null;
			try
			{
				_remotes = GitCommand.GetRemoteList(GetRepository().WorkTree);
			}
			catch (Exception e)
			{
				GitSCC.ShowError(this.Wizard, e.Message);
			}
			cmbUrl.Items.Clear();
			cmbUrl.Items.AddRange(GetRecentUrls());
			OnNameOrUrlTextChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Next is enabled only for a valid name that no remote uses yet, together with a URL.
		/// </summary>
		private void OnNameOrUrlTextChanged(object sender, EventArgs e)
		{
			string name = txtName.Text;
			if (name != "" && !Tools.IsValidRemoteName(name))
			{
				errorProvider.SetError(this.txtName, "The name contains invalid characters.");
				btnNext.Enabled = false;
			}
			else if (_remotes != null && Array.Exists<RemoteListItem>(_remotes, delegate(RemoteListItem x) { return x.Name == name; }))
			{
				errorProvider.SetError(this.txtName, "Remote with such name already exists.");
				btnNext.Enabled = false;
			}
			else
			{
				errorProvider.SetError(this.txtName, "");
				btnNext.Enabled = name != "" && Tools.IsUri(cmbUrl.Text);
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			WaitCursor.Wait();
			// A failed reachability check keeps the user on this page.
			if (chkCheck.Checked && !Tools.CheckUri(this, cmbUrl.Text))
				return;
			try
			{
				GitCommand.AddRemote(txtName.Text, cmbUrl.Text, GetRepository().WorkTree);
			}
			catch (Exception x)
			{
				GitSCC.ShowError(this, x);
				return;
			}
			SaveRecentUrls(Tools.UpdateRecentList(cmbUrl.Items, cmbUrl.Text, 10));
			WizardPage page = Next(txtName.Text);
			if (page != null)
				Wizard.SetPage(page);
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				cmbUrl.Text = folderBrowserDialog.SelectedPath;
		}
	}
}
