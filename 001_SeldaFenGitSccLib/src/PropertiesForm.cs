using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The read-only properties of a controlled file: where it lives, its status and what the
	/// index holds for it.
	/// </summary>
	public class PropertiesForm : Form
	{
		private ListView lvProperties;

		public PropertiesForm(string fileName, Repository repo)
		{
			lvProperties = new ListView();
			lvProperties.Name = "lvProperties";
			lvProperties.Dock = DockStyle.Fill;
			lvProperties.View = View.Details;
			lvProperties.FullRowSelect = true;
			lvProperties.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lvProperties.Columns.Add("Property", 110);
			lvProperties.Columns.Add("Value", 340);

			Button btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			buttons.Controls.Add(btnClose);

			Controls.Add(lvProperties);
			Controls.Add(buttons);
			AcceptButton = btnClose;
			CancelButton = btnClose;
			ClientSize = new Size(470, 220);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Properties of " + System.IO.Path.GetFileName(fileName);

			ListFilesItem item = null;
			foreach (ListFilesItem i in GitCommand.StatusFile(fileName, repo.WorkTree))
				item = i;
			bool checkedOut = repo.GetCheckOutList().IsCheckedOut(fileName);
			SccStatus status = SccStatus.SCC_STATUS_CONTROLLED;
			if (checkedOut)
				status |= SccStatus.SCC_STATUS_CHECKEDOUT | SccStatus.SCC_STATUS_OUTBYUSER;
			foreach (DiffStatusItem d in GitCommand.DiffStatus(DiffTarget.FilesAndTree, repo.WorkTree))
			{
				if (GitSCC.SamePath(d.AbsolutePath, fileName))
					status |= d.IsDeleted ? SccStatus.SCC_STATUS_DELETED : SccStatus.SCC_STATUS_MODIFIED;
			}

			Add("File", fileName);
			Add("Work tree", repo.WorkTree);
			string branch;
			try
			{
				branch = GitCommand.GetCurrentBranch(repo.WorkTree);
			}
			catch (GitException)
			{
				branch = "(detached HEAD)";
			}
			Add("Current branch", branch);
			Add("Status", status.ToString());
			Add("Mode", item == null ? "" : item.Mode ?? "");
			Add("SHA-1", item == null ? "" : item.Sha1 ?? "");
			Add("Checked out", checkedOut ? "Yes" : "No");
		}

		private void Add(string name, string value)
		{
			lvProperties.Items.Add(new ListViewItem(new string[] { name, value }));
		}
	}
}
