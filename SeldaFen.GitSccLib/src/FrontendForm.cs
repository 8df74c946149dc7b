using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The library's front end: a repository folder and one button per thing to do with it.
	/// The buttons sit in one flow panel.
	/// </summary>
	public partial class FrontendForm : Form
	{
		private List<GitShortcut> shortcuts = new List<GitShortcut>();

		public FrontendForm()
		{
			InitializeComponent();
			cmbPath.Items.AddRange(Config.RecentPaths);
			if (cmbPath.Items.Count > 0)
				cmbPath.SelectedIndex = 0;
			LoadShortcuts();
			Text = Config.ProductName;
		}

		/// <summary>
		/// The repository of the chosen folder, remembered among the recent paths; null, after
		/// an error message, when the folder is not in a repository.
		/// </summary>
		private Repository GetRepository()
		{
			try
			{
				Repository repo = new Repository(cmbPath.Text, false);
				Config.RecentPaths = Tools.UpdateRecentList(Config.RecentPaths, cmbPath.Text, 10);
				return repo;
			}
			catch (GitException e)
			{
				GitSCC.ShowError(this, e);
				return null;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = cmbPath.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					cmbPath.Text = dialog.SelectedPath;
			}
		}

		private void btnHistory_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				using (HistoryForm form = new HistoryForm(repo))
					form.ShowDialog(this);
		}

		private void btnGui_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				using (GuiForm form = new GuiForm(repo))
					form.ShowDialog(this);
		}

		private void btnOptions_Click(object sender, EventArgs e)
		{
			GitSCC.ShowOptions(this);
		}

		private void btnFetch_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				AddShortcut(Forms.Wizard.RunScc.Fetch.Wizard.Start(repo));
		}

		private void btnPull_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				AddShortcut(Forms.Wizard.RunScc.Pull.Wizard.Start(repo));
		}

		private void btnPush_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				AddShortcut(Forms.Wizard.RunScc.Push.Wizard.Start(repo));
		}

		private void btnPublish_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				Forms.Wizard.RunScc.Publish.Wizard.Start(repo);
		}

		private void btnManageRepository_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				Forms.Wizard.RunScc.ManageRepository.Wizard.Start(repo);
		}

		private void btnConflict_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				Forms.Wizard.RunScc.Conflict.Wizard.Start(repo);
		}

		private void btnMerge_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				AddShortcut(Forms.Wizard.RunScc.Merge.Wizard.Start(repo));
		}

		private void btnSwitch_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				AddShortcut(Forms.Wizard.RunScc.Switch.Wizard.Start(repo));
		}

		private void btnManage_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				Forms.Wizard.RunScc.Manage.Wizard.Start(repo);
		}

		private void btnSvn_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo != null)
				Forms.Wizard.RunScc.SVN.Wizard.Start(repo);
		}

		/// <summary>
		/// Clones a repository into a folder of the user's choice; the project folder it reports
		/// becomes the repository folder here.
		/// </summary>
		private void btnOpenProject_Click(object sender, EventArgs e)
		{
			Forms.Wizard.OpenProject.Wizard.Result result = Forms.Wizard.OpenProject.Wizard.Start(Environment.UserName, "");
			if (result.DialogResult == DialogResult.OK)
				cmbPath.Text = result.local;
		}

		/// <summary>
		/// Keeps the shortcut a wizard returned (null when the user saved none) and stores the
		/// list in the user's settings.
		/// </summary>
		private void AddShortcut(GitShortcut shortcut)
		{
			if (shortcut == null)
				return;
			shortcuts.Add(shortcut);
			ShowShortcut(shortcut);
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(shortcuts.Count);
			foreach (GitShortcut item in shortcuts)
			{
				// Each one on its own, so that one that cannot be read back does not stop the others.
				MemoryStream one = new MemoryStream();
				item.Write(new BinaryWriter(one));
				writer.Write((int)one.Length);
				writer.Write(one.ToArray());
			}
			Config.Shortcuts = stream.ToArray();
		}

		/// <summary>
		/// Reads the stored shortcuts; one whose repository is gone is left out.
		/// </summary>
		private void LoadShortcuts()
		{
			byte[] data = Config.Shortcuts;
			if (data.Length == 0)
				return;
			BinaryReader reader = new BinaryReader(new MemoryStream(data));
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				byte[] one = reader.ReadBytes(reader.ReadInt32());
				try
				{
					GitShortcut shortcut = GitShortcut.Read(new BinaryReader(new MemoryStream(one)));
					shortcuts.Add(shortcut);
					ShowShortcut(shortcut);
				}
				catch (Exception e)
				{
					Log.Error("Shortcut not loaded: " + e.Message);
				}
			}
		}

		private void ShowShortcut(GitShortcut shortcut)
		{
			ListViewItem item = lvShortcuts.Items.Add(shortcut.Name);
			item.SubItems.Add(shortcut.Description);
			item.Tag = shortcut;
		}

		private void lvShortcuts_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnRun.Enabled = lvShortcuts.SelectedItems.Count != 0;
			txtInfo.Text = lvShortcuts.SelectedItems.Count != 0 ? ((GitShortcut)lvShortcuts.SelectedItems[0].Tag).Info() : "";
		}

		/// <summary>
		/// Replays the chosen shortcut by the Start of its own wizard.
		/// </summary>
		private void btnRun_Click(object sender, EventArgs e)
		{
			if (lvShortcuts.SelectedItems.Count == 0)
				return;
			GitShortcut shortcut = (GitShortcut)lvShortcuts.SelectedItems[0].Tag;
			if (shortcut is FetchShortcut)
				Forms.Wizard.RunScc.Fetch.Wizard.Start((FetchShortcut)shortcut);
			else if (shortcut is PullShortcut)
				Forms.Wizard.RunScc.Pull.Wizard.Start((PullShortcut)shortcut);
			else if (shortcut is PushShortcut)
				Forms.Wizard.RunScc.Push.Wizard.Start((PushShortcut)shortcut);
			else if (shortcut is MergeShortcut)
				Forms.Wizard.RunScc.Merge.Wizard.Start((MergeShortcut)shortcut);
			else if (shortcut is SwitchShortcut)
				Forms.Wizard.RunScc.Switch.Wizard.Start((SwitchShortcut)shortcut);
		}
	}
}
