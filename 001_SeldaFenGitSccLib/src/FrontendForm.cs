using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The library's front end: a repository folder and one button per thing to do with it.
	/// Each button is added with AddButton into one flow panel.
	/// </summary>
	public class FrontendForm : Form
	{
		private ComboBox cmbPath;
		private Button btnBrowse;
		private FlowLayoutPanel pnlButtons;
		private ListView lvShortcuts;
		private TextBox txtInfo;
		private Button btnRun;
		private List<GitShortcut> shortcuts = new List<GitShortcut>();

		public FrontendForm()
		{
			Label lblPath = new Label();
			lblPath.Text = "Repository folder:";
			lblPath.AutoSize = true;
			lblPath.Location = new Point(9, 12);

			cmbPath = new ComboBox();
			cmbPath.Name = "cmbPath";
			cmbPath.Location = new Point(12, 30);
			cmbPath.Width = 380;
			cmbPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbPath.Items.AddRange(Config.RecentPaths);
			if (cmbPath.Items.Count > 0)
				cmbPath.SelectedIndex = 0;

			btnBrowse = new Button();
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(398, 29);
			btnBrowse.Width = 30;
			btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnBrowse.Click += new EventHandler(btnBrowse_Click);

			pnlButtons = new FlowLayoutPanel();
			pnlButtons.Location = new Point(9, 62);
			pnlButtons.Size = new Size(422, 170);
			pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			AddButton("History", new EventHandler(btnHistory_Click));
			AddButton("Git GUI", new EventHandler(btnGui_Click));
			AddButton("Options", new EventHandler(btnOptions_Click));
			AddButton("Fetch", new EventHandler(btnFetch_Click));
			AddButton("Pull", new EventHandler(btnPull_Click));
			AddButton("Push", new EventHandler(btnPush_Click));
			AddButton("Publish", new EventHandler(btnPublish_Click));
			AddButton("Manage repository", new EventHandler(btnManageRepository_Click));
			AddButton("Resolve conflicts", new EventHandler(btnConflict_Click));
			AddButton("Merge", new EventHandler(btnMerge_Click));
			AddButton("Switch", new EventHandler(btnSwitch_Click));
			AddButton("Manage branches", new EventHandler(btnManage_Click));
			AddButton("SVN", new EventHandler(btnSvn_Click));
			AddButton("Open from source control", new EventHandler(btnOpenProject_Click)).Width = 266;

			Label lblShortcuts = new Label();
			lblShortcuts.Text = "Saved shortcuts:";
			lblShortcuts.AutoSize = true;
			lblShortcuts.Location = new Point(9, 238);
			lblShortcuts.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

			lvShortcuts = new ListView();
			lvShortcuts.View = View.Details;
			lvShortcuts.FullRowSelect = true;
			lvShortcuts.HideSelection = false;
			lvShortcuts.MultiSelect = false;
			lvShortcuts.Columns.Add("Name", 130);
			lvShortcuts.Columns.Add("Description", 270);
			lvShortcuts.Location = new Point(12, 256);
			lvShortcuts.Size = new Size(416, 96);
			lvShortcuts.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvShortcuts.SelectedIndexChanged += new EventHandler(lvShortcuts_SelectedIndexChanged);
			lvShortcuts.DoubleClick += new EventHandler(btnRun_Click);

			txtInfo = new TextBox();
			txtInfo.Multiline = true;
			txtInfo.ReadOnly = true;
			txtInfo.Location = new Point(12, 358);
			txtInfo.Size = new Size(320, 58);
			txtInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			btnRun = new Button();
			btnRun.Text = "Run shortcut";
			btnRun.Enabled = false;
			btnRun.Location = new Point(338, 358);
			btnRun.Size = new Size(90, 28);
			btnRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnRun.Click += new EventHandler(btnRun_Click);

			LoadShortcuts();

			// Set before the anchored controls are added, which keep their distances to the edges.
			ClientSize = new Size(440, 426);
			Controls.Add(lblPath);
			Controls.Add(cmbPath);
			Controls.Add(btnBrowse);
			Controls.Add(pnlButtons);
			Controls.Add(lblShortcuts);
			Controls.Add(lvShortcuts);
			Controls.Add(txtInfo);
			Controls.Add(btnRun);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Config.ProductName;
		}

		private Button AddButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Size = new Size(130, 28);
			button.Click += click;
			pnlButtons.Controls.Add(button);
			return button;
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
			if (repo == null)
				return;
			using (HistoryForm form = new HistoryForm(repo))
			{
				form.ShowDialog(this);
			}
		}

		private void btnGui_Click(object sender, EventArgs e)
		{
			Repository repo = GetRepository();
			if (repo == null)
				return;
			using (GuiForm form = new GuiForm(repo))
			{
				form.ShowDialog(this);
			}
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
