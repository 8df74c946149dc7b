/*
 * Drives the remotes, tracked-file and user dialogs through Show, which queues each test's step
 * before the blocking ShowDialog call so that the step can read and click the form's controls
 * while it is open. Steps only record values into locals, and the assertions run after the dialog
 * has closed and Show has returned. The repository-backed dialogs work on a TempRepo, whose git
 * state is then read back with git commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// The small dialogs that the wizards open: remotes, file choice and user.
	/// </summary>
	public class DialogsTests
	{
		/// <summary>
		/// Makes the form on the UI thread (a form made on another thread breaks Mono's later
		/// cross-thread calls), shows it modally and runs the step on it once it is visible.
		/// </summary>
		static DialogResult Show<T>(Func<T> make, Action<T> step) where T : Form
		{
			DialogResult result = DialogResult.None;
			Ui.Run(delegate
			{
				// Queued before the form exists because ShowDialog blocks until the form closes,
				// so a step that never closes the form leaves this call waiting.
				Ui.When<T>(step);
				using (T form = make())
					result = form.ShowDialog();
			});
			return result;
		}

		[Fact]
		public void RemotesFormAddsRenamesAndDeletesRemotes()
		{
			using (TempRepo t = new TempRepo())
			using (TempRepo bare = new TempRepo(true))
			{
				// The repository starts with one remote, origin, pointing at the bare repository,
				// so the list has exactly one row to read.
				t.Git("remote", "add", "origin", bare.Dir);
				List<string> errors = new List<string>();
				bool addWithoutUrl = true;
				string listed = null, urlShown = null;
				Show(() => new RemotesForm(t.Repo), f =>
				{
					ListView list = Ui.Find<ListView>(f, "lvRemotes");
					TextBox name = Ui.Find<TextBox>(f, "txtName"), url = Ui.Find<TextBox>(f, "txtUrl");
					listed = list.Items[0].Text;
					// Selecting the row fills txtUrl with that remote's URL, which the test later
					// expects to equal the bare repository's folder.
					list.Items[0].Selected = true;
					urlShown = url.Text;
					// Rename turns the selected origin into upstream; the later selection relies
					// on that new name.
					name.Text = "upstream";
					Ui.Find<Button>(f, "btnRename").PerformClick();

					name.Text = "backup";
					// With an empty URL, Add must be disabled, and the test asserts this.
					url.Text = "";
					addWithoutUrl = Ui.Find<Button>(f, "btnAdd").Enabled;
					url.Text = bare.Dir;
					Ui.Find<Button>(f, "btnAdd").PerformClick();
					// A second remote of that name is git's error, shown in a message box.
					Ui.CloseMessageBox(errors);
					// The first Add created backup, so this second click fails; CloseMessageBox is
					// set up before it because the message box would block inside the click
					// handler, and errors[0] must name backup.
					Ui.Find<Button>(f, "btnAdd").PerformClick();

					// Selects only upstream, so Delete leaves backup as the sole remote, which is
					// all that git remote prints at the end.
					foreach (ListViewItem item in list.Items)
						item.Selected = item.Text == "upstream";
					Ui.Find<Button>(f, "btnDelete").PerformClick();
					f.Close();
				});
				Assert.Equal("origin", listed);
				Assert.Equal(bare.Dir, urlShown);
				Assert.False(addWithoutUrl);
				Assert.Contains("backup", errors[0]);
				Assert.Equal("backup", t.Git("remote"));
				Assert.Equal(bare.Dir, t.Git("config", "remote.backup.url"));
			}
		}

		[Fact]
		public void LsFilesFormPicksOneTrackedFile()
		{
			using (TempRepo t = new TempRepo())
			{
				string a = t.Commit("a.txt", "a\n", "a");
				string b = t.Commit("sub/b.txt", "b\n", "b");
				// Written but not committed, so the expected list shows that only tracked files
				// are offered.
				t.Write("untracked.txt", "u\n");
				LsFilesForm form = null;
				List<string> names = new List<string>();
				bool okBeforePick = true;
				DialogResult result = Show(() => new LsFilesForm(t.Repo), f =>
				{
					form = f;
					foreach (ListViewItem item in Ui.Find<ListView>(f, "lvFiles").Items)
						names.Add(item.Text);
					okBeforePick = Ui.Find<Button>(f, "btnOK").Enabled;
					f.SelectedFile = b;
					Ui.Find<Button>(f, "btnOK").PerformClick();
				});
				// Paths are relative to the work tree and use backslash separators, in this order.
				Assert.Equal(new[] { "a.txt", "sub\\b.txt" }, names.ToArray());
				Assert.False(okBeforePick);
				Assert.Equal(DialogResult.OK, result);
				// SelectedFile uses backslashes; converting them to slashes and normalising both
				// sides compares it with the full path that Commit returned.
				Assert.Equal(Path.GetFullPath(b), Path.GetFullPath(form.SelectedFile.Replace('\\', '/')));
			}
		}

		[Fact]
		public void ChangeUserFormEditsNameAndEmail()
		{
			ChangeUserForm form = null;
			bool okWithoutEmail = true;
			DialogResult result = Show(() => new ChangeUserForm(null), f =>
			{
				form = f;
				f.User = "Jane Doe";
				f.Email = "";
				// With the email empty, OK must be disabled.
				okWithoutEmail = Ui.Find<Button>(f, "btnOK").Enabled;
				// The email is typed into the text box itself, and FullName is then expected to
				// combine the name and the email as name <email>.
				Ui.Find<TextBox>(f, "txtEmail").Text = "jane@example.com";
				Ui.Find<Button>(f, "btnOK").PerformClick();
			});
			Assert.False(okWithoutEmail);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("jane@example.com", form.Email);
			Assert.Equal("Jane Doe <jane@example.com>", form.FullName);
		}
	}
}
