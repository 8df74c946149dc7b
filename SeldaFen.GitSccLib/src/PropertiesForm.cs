/*
 * Builds name and value rows for one file. The index entry comes from StatusFile, checkout state
 * from the repository's checkout list, and change state from DiffStatus; all are then added
 * through Add.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The read-only properties of a controlled file: where it lives, its status and what the
	/// index holds for it.
	/// </summary>
	public partial class PropertiesForm : Form
	{
		public PropertiesForm(string fileName, Repository repo)
		{
			InitializeComponent();
			Text = "Properties of " + System.IO.Path.GetFileName(fileName);

			ListFilesItem item = null;
			// Keeps the last entry yielded; with none, Mode and SHA-1 show empty.
			foreach (ListFilesItem i in GitCommand.StatusFile(fileName, repo.WorkTree))
				item = i;
			bool checkedOut = repo.GetCheckOutList().IsCheckedOut(fileName);
			SccStatus status = SccStatus.SCC_STATUS_CONTROLLED;
			if (checkedOut)
				status |= SccStatus.SCC_STATUS_CHECKEDOUT | SccStatus.SCC_STATUS_OUTBYUSER;
			// Flags are OR-ed: a checked-out, edited file gets CONTROLLED, CHECKEDOUT, OUTBYUSER
			// and MODIFIED.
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
				// Only GitException is caught here; any other exception escapes the constructor.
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
