using System;
using System.Drawing;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc;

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

		public FrontendForm()
		{
			Label lblPath = new Label();
			lblPath.Text = "Repository folder:";
			lblPath.AutoSize = true;
			lblPath.Location = new Point(9, 12);

			cmbPath = new ComboBox();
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
			pnlButtons.Size = new Size(422, 120);
			pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			AddButton("Git GUI", new EventHandler(btnGui_Click));
			AddButton("Options", new EventHandler(btnOptions_Click));

			Controls.Add(lblPath);
			Controls.Add(cmbPath);
			Controls.Add(btnBrowse);
			Controls.Add(pnlButtons);
			ClientSize = new Size(440, 190);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Config.ProductName;
		}

		/// <summary>The repository folder as typed or chosen.</summary>
		public string RepositoryPath
		{
			get { return cmbPath.Text; }
			set { cmbPath.Text = value; }
		}

		public Button AddButton(string text, EventHandler click)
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
		public Repository GetRepository()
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
	}
}
