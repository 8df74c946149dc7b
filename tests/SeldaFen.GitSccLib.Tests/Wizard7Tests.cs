/*
 * Each test builds real repositories with TempRepo, chains a WizardScript of steps keyed by page
 * name that read and set controls by their names, and starts a wizard through Run, which fails on
 * a step error, a time-out or an unfinished script. The outcome is then checked with git, svn or
 * file reads outside the library. Control states seen during a run are stored in small arrays or
 * static fields and asserted only after Run returns. Tests that change static Config values put
 * them back in finally blocks; the assembly turns off test parallelization, so those statics and
 * openTasks are never shared by concurrent tests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;
using Xunit;
using S = SeldaFen.GitSccLib.Tests.WizardScript;
using Manage = SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage;
using Merge = SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge;
using OpenProject = SeldaFen.GitSccLib.Forms.Wizard.OpenProject;
using SVN = SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN;
using Switch = SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// The Merge, Switch, Manage-branches, SVN and Open-from-source-control wizards, each run from
	/// its Start through its real pages under Xvfb on repositories made for the test.
	/// </summary>
	public class Wizard7Tests
	{
		static Wizard7Tests()
		{
			// Clone sets up ssh with it; its default lies under the install folder, which a test
			// run has none of.
			Config.SshAskPass = "/usr/lib/git-core/git-gui--askpass";
		}

		/// <summary>Runs start while the script drives it, and fails on a failed step or a time-out.</summary>
		static T Run<T>(S s, Func<T> start)
		{
			// The step error is checked before the time-out and Done checks, so the step's own
			// exception becomes the inner exception of the failure.
			T result = s.Run(start);
			if (s.Error != null)
				throw new Exception("step failed", s.Error);
			// Joins the recorded page names with " > " and message box texts with " | ", so a
			// time-out message shows how far the script got, e.g. "pages: Merge.Merge >
			// Merge.SelectMerge".
			Assert.False(s.TimedOut, "timed out; pages: " + string.Join(" > ", s.Pages.ToArray()) + "; boxes: " + string.Join(" | ", s.Boxes.ToArray()));
			Assert.True(s.Done);
			return result;
		}

		static void Run(S s, Action start)
		{
			// Wraps a void start as a Func returning null, so both overloads share one set of
			// checks.
			Run<object>(s, delegate { start(); return null; });
		}

		/// <summary>Finishes on the Complete page once it reports success, ticking save when asked.</summary>
		static S Finish(S s, string page, bool save)
		{
			// Asserting chkSave's visibility equal to save fails the run if the Complete page
			// offers saving when none is expected, or hides it when it is. Tests that pass true
			// get a shortcut back from Start; shortcut replays pass false.
			return s.Next(page, delegate(WizardPage p)
			{
				Assert.Contains("successfully", Ui.Find<Label>(p, "lblResult").Text);
				Assert.Equal(save, Ui.Find<CheckBox>(p, "chkSave").Visible);
				if (save)
					S.Check(p, "chkSave");
			});
		}

		static void Select(Control root, string name, string text)
		{
			ComboBox box = Ui.Find<ComboBox>(root, name);
			// FindStringExact returns -1 when no item matches the whole text, which the assert
			// turns into a readable failure naming the item and the box.
			int i = box.FindStringExact(text);
			Assert.True(i >= 0, text + " not in " + name);
			// Setting SelectedIndex changes the selection the way a user pick would, rather than
			// only editing the box's text.
			box.SelectedIndex = i;
		}

		static bool NextEnabled(WizardPage p)
		{
			// Used to read the page's validation: a rejected input shows up as a disabled Next
			// button.
			return Ui.Find<Button>(p, "btnNext").Enabled;
		}

		/// <summary>master with a.txt, topic adding b.txt, then master adding c.txt.</summary>
		static TempRepo TwoBranches()
		{
			TempRepo t = new TempRepo();
			// The history diverges: a.txt is shared, topic alone adds b.txt and master alone adds
			// c.txt, so merging topic into master cannot fast-forward.
			t.Commit("a.txt", "one\n", "first");
			t.Git("branch", "topic");
			t.Git("checkout", "-q", "topic");
			t.Commit("b.txt", "topic\n", "on topic");
			t.Git("checkout", "-q", "master");
			t.Commit("c.txt", "master\n", "on master");
			return t;
		}

		[Fact]
		public void MergesABranchAndReplaysTheShortcut()
		{
			using (TempRepo t = TwoBranches())
			{
				S s = new S()
					.Next("Merge.Merge")
					.Next("Merge.SelectMerge", p => Select(p, "cmbRefs", "topic"))
					.Next("Merge.Progress");
				// Start returns the shortcut saved on the Complete page; its Head holds the branch
				// name as chosen.
				MergeShortcut shortcut = Run(Finish(s, "Merge.Complete", true), () => Merge.Wizard.Start(t.Repo));
				Assert.Equal("topic", shortcut.Head);
				// %P prints the parent hashes separated by spaces, so a count of 2 proves a real
				// merge commit rather than a fast-forward.
				Assert.Equal(2, t.Git("log", "-1", "--format=%P").Split(' ').Length);
				Assert.True(File.Exists(t.PathOf("b.txt")));

				// A new commit on topic after the shortcut was saved: replaying it must merge
				// topic's current tip, which d.txt proves.
				t.Git("checkout", "-q", "topic");
				t.Commit("d.txt", "more\n", "more on topic");
				t.Git("checkout", "-q", "master");
				// The replay script starts at Merge.Progress, so the shortcut skips every choice
				// page.
				Run(Finish(new S().Next("Merge.Progress"), "Merge.Complete", false), () => Merge.Wizard.Start(shortcut));
				Assert.True(File.Exists(t.PathOf("d.txt")));
			}
		}

		[Fact]
		public void MergesARevisionChosenInTheRevisionBuilder()
		{
			using (TempRepo t = TwoBranches())
			{
				// topic gets a second commit, so topic~1 names the commit with b.txt but without
				// d.txt.
				t.Git("checkout", "-q", "topic");
				t.Commit("d.txt", "more\n", "more on topic");
				t.Git("checkout", "-q", "master");
				S s = new S()
					.Next("Merge.Merge", p => S.Check(p, "rbnComm"))
					.On<WizardPage>("Merge.MergeCommit", null, p =>
					{
						// Both handlers are registered before btnArbitCom opens the
						// RevisionConstructor form, as Ui.When must be. The second waits until
						// labRezRevision reports "found" for the typed revision before pressing
						// OK.
						Ui.When<RevisionConstructor>(f => S.SetText(f, "textRezRevision", "topic~1"));
						Ui.When<RevisionConstructor>(f => Ui.Find<Control>(f, "labRezRevision").Text.StartsWith("found"), f => S.Click(f, "btnOk"));
						S.Click(p, "btnArbitCom");
					})
					.On<WizardPage>("Merge.MergeCommit", p => Ui.Find<TextBox>(p, "tbArbitCom").Text == "topic~1", p => S.Click(p, "btnNext"))
					.Next("Merge.Progress");
				MergeShortcut shortcut = Run(Finish(s, "Merge.Complete", true), () => Merge.Wizard.Start(t.Repo));
				// The shortcut stores the revision expression as typed, not a resolved hash.
				Assert.Equal("topic~1", shortcut.Head);
				Assert.True(File.Exists(t.PathOf("b.txt")));
				Assert.False(File.Exists(t.PathOf("d.txt")));
			}
		}

		[Fact]
		public void ConflictingMergeGoesThroughTheConflictWizard()
		{
			// Saves the four merge-tool settings so the finally block can restore them for the
			// tests that run after this one.
			MergeToolKind kind = Config.DefaultMergeTool;
			string tool = Config.ExternalMergeTool, args = Config.ExternalMergeArgs;
			bool trust = Config.TrustExitCode;
			try
			{
				// The merge tool takes their version.
				Config.DefaultMergeTool = MergeToolKind.External;
				// cp with "%THEIRS% %MERGED%" copies their side over the merged file, so the
				// resolved a.txt must read "theirs\n".
				Config.ExternalMergeTool = "/bin/cp";
				Config.ExternalMergeArgs = "%THEIRS% %MERGED%";
				Config.TrustExitCode = true;
				using (TempRepo t = TwoBranches())
				{
					// Both branches change a.txt differently from the same base, so merging topic
					// into master conflicts on that file.
					t.Git("checkout", "-q", "topic");
					t.Commit("a.txt", "theirs\n", "a on topic");
					t.Git("checkout", "-q", "master");
					t.Commit("a.txt", "mine\n", "a on master");
					string[] tasks = new string[1];
					S s = new S()
						.Next("Merge.Merge")
						.Next("Merge.SelectMerge", p => Select(p, "cmbRefs", "topic"))
						.Next("Merge.Progress")
						.On<WizardPage>("Conflict.Conflict", null, p =>
						{
							// The conflict list shows the full path of each file; the first item
							// is selected before btnSolve, then the refreshed Conflict page is
							// passed with Next.
							ListView list = Ui.Find<ListView>(p, "listView");
							Assert.Equal(t.PathOf("a.txt"), list.Items[0].Text);
							list.Items[0].Selected = true;
							S.Click(p, "btnSolve");
						})
						.Next("Conflict.Conflict")
						.Next("Conflict.Message")
						.Next("Conflict.Progress")
						.On<WizardPage>("Merge.Complete", null, p => tasks[0] = Ui.Find<Label>(p, "lblTasks").Text);
					Run(Finish(s, "Merge.Complete", true), () => Merge.Wizard.Start(t.Repo));
					Assert.Contains("Resolved conflicts", tasks[0]);
					Assert.Equal("theirs\n", File.ReadAllText(t.PathOf("a.txt")));
					Assert.Equal(2, t.Git("log", "-1", "--format=%P").Split(' ').Length);
					Assert.Equal("", t.Git("status", "--porcelain"));

					// Switching with a conflicting local change embeds the Conflict wizard.
					t.Git("branch", "-f", "topic", "master~1");
					t.Write("a.txt", "local\n");
					s = new S()
						.Next("Switch.Switch", p => Select(p, "comboLocBranch", "topic"))
						.Next("Switch.DisideIfDetach")
						.Next("Switch.Progress")
						.On<WizardPage>("Conflict.Conflict", null, p => { Ui.Find<ListView>(p, "listView").Items[0].Selected = true; S.Click(p, "btnSolve"); })
						.Next("Conflict.Conflict")
						.On<WizardPage>("Switch.Complete", null, p => tasks[0] = Ui.Find<Label>(p, "lblTasks").Text);
					Run(Finish(s, "Switch.Complete", true), () => Switch.Wizard.Start(t.Repo));
					Assert.Contains("Resolved conflicts", tasks[0]);
					// symbolic-ref fails on a detached HEAD, so getting "topic" also proves the
					// switch left HEAD on the branch.
					Assert.Equal("topic", t.Git("symbolic-ref", "--short", "HEAD"));
				}
			}
			finally
			{
				Config.DefaultMergeTool = kind;
				Config.ExternalMergeTool = tool;
				Config.ExternalMergeArgs = args;
				Config.TrustExitCode = trust;
			}
		}

		[Fact]
		public void CreatesABranchFromAParentRefCheckingTheName()
		{
			using (TempRepo t = TwoBranches())
			{
				// v1 is a lightweight tag on topic; detaching HEAD leaves no current branch, so
				// the Parent page's list starts empty, as asserted afterwards.
				t.Git("tag", "v1", "topic");
				t.Git("checkout", "-q", "--detach");
				bool[] enabled = new bool[2];
				string[] current = new string[1];
				S s = new S()
					.Next("Manage.Manage")
					.Next("Manage.SelectNew")
					.Next("Manage.Create", p =>
					{
						// "bad name" has a space, which git does not allow in a ref name, and
						// "topic" already exists; both must disable Next, so both entries stay
						// false and equal a new bool[2].
						S.SetText(p, "tbName", "bad name");
						enabled[0] = NextEnabled(p);
						S.SetText(p, "tbName", "topic");
						enabled[1] = NextEnabled(p);
						S.SetText(p, "tbName", "feature");
					})
					.Next("Manage.Parent", p =>
					{
						current[0] = Ui.Find<ComboBox>(p, "cmbTBList").Text;
						// The parent list shows tags with a "tag/" prefix.
						Select(p, "cmbTBList", "tag/v1");
					})
					.Next("Manage.Progress");
				Run(Finish(s, "Manage.Complete", false), () => Manage.Wizard.Start(t.Repo));
				Assert.Equal(new bool[2], enabled);
				Assert.Equal("", current[0]);
				// ^{commit} peels the tag to its commit, so the comparison holds whether v1 is
				// lightweight or annotated.
				Assert.Equal(t.Git("rev-parse", "v1^{commit}"), t.Git("rev-parse", "feature"));
				Assert.Equal("feature", t.Git("symbolic-ref", "--short", "HEAD"));
			}
		}

		[Fact]
		public void RenamesABranchRefusingAnExistingName()
		{
			using (TempRepo t = TwoBranches())
			{
				// With HEAD detached the branch list starts with no current branch, so its text is
				// "".
				t.Git("checkout", "-q", "--detach");
				bool[] enabled = new bool[1];
				string[] current = new string[1];
				S s = new S()
					.Next("Manage.Manage", p => S.Check(p, "rbnRename"))
					.Next("Manage.Rename", p =>
					{
						current[0] = Ui.Find<ComboBox>(p, "cmbTBList").Text;
						Select(p, "cmbTBList", "topic");
						// Renaming to the existing "master" must disable Next before the valid
						// name is typed.
						S.SetText(p, "tbName", "master");
						enabled[0] = NextEnabled(p);
						S.SetText(p, "tbName", "renamed");
					})
					.Next("Manage.Progress");
				// One Yes is queued for the rename's message box; its text is checked through the
				// last recorded box.
				s.Answers.Enqueue(DialogResult.Yes);
				Run(Finish(s, "Manage.Complete", false), () => Manage.Wizard.Start(t.Repo));
				Assert.False(enabled[0]);
				Assert.Equal("", current[0]);
				Assert.Equal("Rename branch", s.Boxes[s.Boxes.Count - 1]);
				// for-each-ref sorts by ref name, so exactly master and renamed give
				// "master\nrenamed".
				Assert.Equal("master\nrenamed", t.Git("for-each-ref", "--format=%(refname:short)", "refs/heads"));
			}
		}

		[Fact]
		public void DeletesABranchAndATag()
		{
			using (TempRepo t = TwoBranches())
			{
				t.Git("tag", "v1");
				// A branch whose name contains "tag/" sits beside a real tag. The list holds 3
				// items: topic, fix/tag/one and v1, master being absent since only master survives
				// with every item checked.
				t.Git("branch", "fix/tag/one");
				S s = new S()
					.Next("Manage.Manage", p => S.Check(p, "rbnDelete"))
					.Next("Manage.Delete", p =>
					{
						ListView list = Ui.Find<ListView>(p, "lbBranches");
						Assert.Equal(3, list.Items.Count);
						foreach (ListViewItem item in list.Items)
							item.Checked = true;
					})
					.Next("Manage.Progress");
				Run(Finish(s, "Manage.Complete", false), () => Manage.Wizard.Start(t.Repo));
				// Only master may remain, and the tag list must be empty.
				Assert.Equal("master", t.Git("branch", "--format=%(refname:short)"));
				Assert.Equal("", t.Git("tag"));
			}
		}

		[Fact]
		public void SwitchesToABranchAndReplaysTheShortcut()
		{
			using (TempRepo t = TwoBranches())
			{
				S s = new S()
					.Next("Switch.Switch", p => Select(p, "comboLocBranch", "topic"))
					.Next("Switch.DisideIfDetach")
					.Next("Switch.Progress");
				SwitchShortcut shortcut = Run(Finish(s, "Switch.Complete", true), () => Switch.Wizard.Start(t.Repo));
				// A switch shortcut keeps the full ref name, unlike the merge shortcut's short
				// Head.
				Assert.Equal("refs/heads/topic", shortcut.RefName);
				Assert.Equal("topic", t.Git("symbolic-ref", "--short", "HEAD"));
				Assert.True(File.Exists(t.PathOf("b.txt")));

				t.Git("checkout", "-q", "master");
				// The replay starts on Switch.Progress from master and must land on topic again.
				Run(Finish(new S().Next("Switch.Progress"), "Switch.Complete", false), () => Switch.Wizard.Start(shortcut));
				Assert.Equal("topic", t.Git("symbolic-ref", "--short", "HEAD"));
			}
		}

		[Fact]
		public void SwitchesDetachedToATagOrABranch()
		{
			using (TempRepo t = TwoBranches())
			{
				// v1 points at master~1, the "first" commit.
				t.Git("tag", "v1", "master~1");
				S s = new S()
					.Next("Switch.Switch", p => { S.Check(p, "radioTag"); Select(p, "comboTag", "v1"); })
					.Next("Switch.CreateNewBranch")
					.Next("Switch.Progress");
				Run(Finish(s, "Switch.Complete", true), () => Switch.Wizard.Start(t.Repo));
				Assert.Equal(t.Git("rev-parse", "v1"), t.Git("rev-parse", "HEAD"));
				// rev-parse --abbrev-ref HEAD prints "HEAD" when HEAD is detached, so the tag was
				// checked out without making a branch.
				Assert.Equal("HEAD", t.Git("rev-parse", "--abbrev-ref", "HEAD"));

				t.Git("checkout", "-q", "master");
				s = new S()
					.Next("Switch.Switch", p => Select(p, "comboLocBranch", "topic"))
					.Next("Switch.DisideIfDetach", p => S.Check(p, "checkDetach"))
					.Next("Switch.Progress");
				Run(Finish(s, "Switch.Complete", true), () => Switch.Wizard.Start(t.Repo));
				Assert.Equal(t.Git("rev-parse", "topic"), t.Git("rev-parse", "HEAD"));
				Assert.Equal("HEAD", t.Git("rev-parse", "--abbrev-ref", "HEAD"));
			}
		}

		[Fact]
		public void SwitchesToANewBranchFromARevisionCheckingTheName()
		{
			using (TempRepo t = TwoBranches())
			{
				// The full hash of the "first" commit, typed into textSHA1 as the revision to
				// switch to.
				string first = t.Git("rev-parse", "master~1");
				bool[] enabled = new bool[3];
				string[] name = new string[1];
				S s = new S()
					.Next("Switch.Switch", p =>
					{
						S.Check(p, "radioRevision");
						// Next must be disabled while the revision box is still empty.
						enabled[0] = NextEnabled(p);
						S.SetText(p, "textSHA1", first);
					})
					.Next("Switch.CreateNewBranch", p =>
					{
						S.Check(p, "checkNewBranch");
						// The new-branch box comes prefilled; the test expects "MyBranch".
						name[0] = Ui.Find<TextBox>(p, "textNewBranch").Text;
						S.SetText(p, "textNewBranch", "bad name");
						enabled[1] = NextEnabled(p);
						S.SetText(p, "textNewBranch", "topic");
						enabled[2] = NextEnabled(p);
						S.SetText(p, "textNewBranch", "feature");
					})
					.Next("Switch.Progress");
				Run(Finish(s, "Switch.Complete", false), () => Switch.Wizard.Start(t.Repo));
				Assert.Equal(new bool[3], enabled);
				Assert.Equal("MyBranch", name[0]);
				Assert.Equal("feature", t.Git("symbolic-ref", "--short", "HEAD"));
				Assert.Equal(first, t.Git("rev-parse", "HEAD"));
			}
		}

		[Fact]
		public void SwitchesMergingLocalChanges()
		{
			using (TempRepo t = new TempRepo())
			{
				t.Commit("a.txt", "1\n2\n3\n4\n5\n", "first");
				t.Git("checkout", "-q", "-b", "topic");
				t.Commit("a.txt", "one\n2\n3\n4\n5\n", "on topic");
				t.Git("checkout", "-q", "master");
				t.Write("a.txt", "1\n2\n3\n4\nfive\n");
				string[] details = new string[1];
				S s = new S()
					.Next("Switch.Switch", p => Select(p, "comboLocBranch", "topic"))
					.Next("Switch.DisideIfDetach")
					.On<WizardPage>("Switch.Progress", NextEnabled, p => details[0] = Ui.Find<TextBox>(p, "txtDetails").Text)
					.Next("Switch.Progress");
				Run(Finish(s, "Switch.Complete", true), () => Switch.Wizard.Start(t.Repo));
				Assert.Contains("local changes", details[0]);
				Assert.Equal("topic", t.Git("symbolic-ref", "--short", "HEAD"));
				Assert.Equal("one\n2\n3\n4\nfive\n", File.ReadAllText(t.PathOf("a.txt")));
			}
		}
			/// <summary>Runs a program (svn, svnadmin) in dir and returns its output; fails on an error.</summary>
		static string Sh(string dir, string exe, params string[] args)
		{
			// Each argument is wrapped in double quotes and the quoted pieces joined by spaces, so
			// a path with spaces stays one argument, e.g. "create" "/tmp/x/svn/repo".
			System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(exe, "\"" + string.Join("\" \"", args) + "\"");
			psi.WorkingDirectory = dir;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
			{
				// Output is read to its end before WaitForExit, so a full output pipe cannot block
				// the child while the test waits for it.
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				// A nonzero exit fails the test with the full command line in the message.
				Assert.True(p.ExitCode == 0, exe + " " + string.Join(" ", args) + " failed");
				return output;
			}
		}

		/// <summary>
		/// A Subversion repository (file:// URL) with one commit, its working copy svn/wc, and t, a
		/// git-svn clone of it.
		/// </summary>
		static string SvnClone(TempRepo t, out string wc)
		{
			// The Subversion repository and its working copy live under svn/ inside the git work
			// tree; the exclude entry keeps them out of git status.
			string url = "file://" + t.PathOf("svn/repo");
			wc = t.PathOf("svn/wc");
			Directory.CreateDirectory(t.PathOf("svn"));
			File.WriteAllText(t.PathOf(".git/info/exclude"), "svn/\n");
			Sh(t.Dir, "svnadmin", "create", t.PathOf("svn/repo"));
			Sh(t.Dir, "svn", "checkout", "-q", url, wc);
			File.WriteAllText(Path.Combine(wc, "a.txt"), "one\n");
			Sh(wc, "svn", "add", "-q", "a.txt");
			Sh(wc, "svn", "commit", "-q", "-m", "first");
			// git svn init with no layout options tracks the URL as the git-svn ref; the hard
			// reset points the current branch and work tree at the fetched commit.
			t.Git("svn", "init", url);
			t.Git("svn", "fetch", "-q");
			t.Git("reset", "-q", "--hard", "git-svn");
			return url;
		}

		static S Svn(string option)
		{
			// Each SVN test picks one operation's radio button on the first page and then follows
			// the Progress page.
			return new S().Next("SVN.SvnManage", p => S.Check(p, option)).Next("SVN.Progress");
		}

		[Fact]
		public void FetchesAndRebasesFromSubversion()
		{
			using (TempRepo t = new TempRepo())
			{
				string wc;
				SvnClone(t, out wc);
				// A second commit made on the Subversion side, so a fetch has something new to
				// bring in.
				File.WriteAllText(Path.Combine(wc, "b.txt"), "two\n");
				Sh(wc, "svn", "add", "-q", "b.txt");
				Sh(wc, "svn", "commit", "-q", "-m", "second");

				Run(Finish(Svn("rbnFetch"), "SVN.Complete", false), () => SVN.Wizard.Start(t.Repo));
				Assert.Equal("second", t.Git("log", "-1", "--format=%s", "git-svn"));
				// Fetch only moves git-svn: the work tree still lacks b.txt until the rebase puts
				// HEAD on git-svn.
				Assert.False(File.Exists(t.PathOf("b.txt")));

				Run(Finish(Svn("rbnRebase"), "SVN.Complete", false), () => SVN.Wizard.Start(t.Repo));
				Assert.Equal(t.Git("rev-parse", "git-svn"), t.Git("rev-parse", "HEAD"));
				Assert.True(File.Exists(t.PathOf("b.txt")));
			}
		}

		[Fact]
		public void DcommitsToSubversionButNotFromAPlainRepository()
		{
			using (TempRepo t = new TempRepo())
			{
				string wc;
				string url = SvnClone(t, out wc);
				// A commit made only in git, which dcommit must send to Subversion; svn log -l 1
				// then shows its message.
				t.Commit("c.txt", "three\n", "from git");

				Run(Finish(Svn("rbnDcommit"), "SVN.Complete", false), () => SVN.Wizard.Start(t.Repo));
				Assert.Contains("from git", Sh(t.Dir, "svn", "log", "-l", "1", url));

				using (TempRepo plain = new TempRepo())
				{
					plain.Commit("a.txt", "one\n", "first");
					bool[] state = new bool[3];
					// A repository with no git-svn setup: Next and the fetch option must be
					// disabled and lblError shown, so all three entries stay false; btnCancel ends
					// the wizard without a Complete page.
					S s = new S().On<WizardPage>("SVN.SvnManage", null, p =>
					{
						state[0] = NextEnabled(p);
						state[1] = Ui.Find<RadioButton>(p, "rbnFetch").Enabled;
						state[2] = !Ui.Find<Label>(p, "lblError").Visible;
						S.Click(p, "btnCancel");
					});
					Run(s, () => SVN.Wizard.Start(plain.Repo));
					Assert.Equal(new bool[3], state);
				}
			}
		}

		/// <summary>
		/// Set by Open's Complete step and read by the test after Open returns.
		/// </summary>
		static string openTasks;
			/// <summary>
		/// Runs the Open-from-source-control wizard (from its Start, or from the front end's button
		/// when local is given) with the source and destination set on its first page and the given
		/// steps for the branch page, then picks app.sln (at the root or in a folder) as the project
		/// file, and, given again, goes back from Complete to pick that file instead; returns the
		/// project folder it reports, and its Complete page's tasks in openTasks.
		/// </summary>
		static string Open(S s, Action<WizardPage> branch, string local, string again = null)
		{
			// The recent lists are saved joined by "|" and split back in finally,
			// RemoveEmptyEntries turning an empty saved list into an empty array.
			string[] recent = { string.Join("|", Config.RecentRepositories), string.Join("|", Config.RecentPaths) };
			string before = null;
			Action<WizardPage, string> pick = (p, name) =>
			{
				// The current tbFiles text is kept so a later step can wait for it to change.
				before = Ui.Find<TextBox>(p, "tbFiles").Text;
				// Registered before btnFiles opens the LsFilesForm; items are selected by suffix,
				// so "app.sln" matches both "app.sln" and "sub/app.sln".
				Ui.When<LsFilesForm>(f =>
				{
					foreach (ListViewItem i in Ui.Find<ListView>(f, "lvFiles").Items)
						i.Selected = i.Text.EndsWith(name);
					S.Click(f, "btnOK");
				});
				S.Click(p, "btnFiles");
			};
			try
			{
				// After the caller's first-page steps come clone progress, the branch page with
				// the caller's steps, switch progress and the project file pick.
				s.Next("OpenProject.ProgressClone")
					.Next("OpenProject.Switch", branch)
					.Next("OpenProject.ProgressSwitch")
					.Next("OpenProject.Select", p => pick(p, "app.sln"));
				// For a second pick the script goes Back from Complete, picks the other file, and
				// presses Next only once tbFiles differs from the text recorded before that pick.
				if (again != null)
					s.On<WizardPage>("OpenProject.Complete", null, p => S.Click(p, "btnBack"))
						.On<WizardPage>("OpenProject.Select", null, p => pick(p, again))
						.On<WizardPage>("OpenProject.Select", p => Ui.Find<TextBox>(p, "tbFiles").Text != before, p => S.Click(p, "btnNext"));
				// This step is added before Finish's, so the tasks label is read on the same visit
				// to the Complete page.
				s.On<WizardPage>("OpenProject.Complete", null, p => openTasks = Ui.Find<Label>(p, "lblTasks").Text);
				Finish(s, "OpenProject.Complete", false);
				if (local == null)
				{
					// The result's local field carries the project folder, the folder of the
					// chosen file.
					OpenProject.Wizard.Result r = Run(s, () => OpenProject.Wizard.Start("user", "app"));
					Assert.Equal(DialogResult.OK, r.DialogResult);
					return r.local;
				}
				// The front end takes the project folder as its repository folder.
				s.OnForm(f => f is FrontendForm && Ui.Find<ComboBox>(f, "cmbPath").Text == local, f => f.Close());
				// The front end runs modally on the UI thread; the caller's script opens the
				// wizard from it.
				Run(s, () => { using (FrontendForm f = new FrontendForm()) f.ShowDialog(); });
				return local;
			}
			finally
			{
				Config.RecentRepositories = recent[0].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				Config.RecentPaths = recent[1].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			}
		}

		/// <summary>A script whose first page sets the clone of bare into local.</summary>
		static S CloneInto(TempRepo bare, string local)
		{
			return new S().Next("OpenProject.OpenProject", p =>
			{
				S.SetText(p, "cmbRepository", "file://" + bare.Dir);
				S.SetText(p, "cmbLocalPath", local);
			});
		}

		[Fact]
		public void ClonesIntoANewFolderOnANewBranchCheckingTheName()
		{
			using (TempRepo t = TwoBranches())
			using (TempRepo bare = new TempRepo(true))
			{
				// Only topic has sub/app.sln; both branches are pushed to the bare repository, and
				// the clone folder lies inside it so its Dispose removes the clone too.
				t.Git("checkout", "-q", "topic");
				t.Commit("sub/app.sln", "solution\n", "project");
				t.Git("push", "-q", bare.Dir, "master", "topic");
				string local = Path.Combine(bare.Dir, "clone");
				bool[] enabled = new bool[4];
				string path = Open(CloneInto(bare, local), p =>
				{
					S.Check(p, "rbnTracBranch");
					// Tracking origin/topic with the existing name "master", then a bad name, must
					// each disable Next.
					Select(p, "cbTracBranch", "origin/topic");
					S.SetText(p, "tbName", "master");
					enabled[0] = NextEnabled(p);
					S.SetText(p, "tbName", "bad name");
					enabled[1] = NextEnabled(p);
					// The clone has no tags.
					enabled[3] = Ui.Find<RadioButton>(p, "rbnTag").Enabled;
					// Unticked, the bad name no longer holds Next back.
					Ui.Find<CheckBox>(p, "cbNew").Checked = false;
					// With cbNew unticked Next must be enabled, so this stores its negation and
					// all four entries are expected false.
					enabled[2] = !NextEnabled(p);
					Ui.Find<CheckBox>(p, "cbNew").Checked = true;
					S.SetText(p, "tbName", "Fromtopic");
				}, null);
				Assert.Equal(new bool[4], enabled);
				Assert.Contains("Created new branch", openTasks);
				// The project folder is the folder holding sub/app.sln.
				Assert.Equal(Path.Combine(local, "sub"), path);
				// -C runs git inside the clone; empty porcelain output means the checkout left no
				// changes.
				Assert.Equal("", bare.Git("-C", local, "status", "--porcelain"));
				Assert.Equal("Fromtopic", bare.Git("-C", local, "symbolic-ref", "--short", "HEAD"));
				Assert.Equal(t.Git("rev-parse", "topic"), bare.Git("-C", local, "rev-parse", "HEAD"));
			}
		}

		[Fact]
		public void ClonesAtAnAnnotatedTagAndPicksTheProjectAgain()
		{
			using (TempRepo t = TwoBranches())
			using (TempRepo bare = new TempRepo(true))
			{
				t.Commit("sub/app.sln", "solution\n", "project");
				// An annotated tag on master's commit with sub/app.sln, with cbNew unticked so the
				// clone stays detached at the tag.
				t.Git("tag", "-a", "v1", "-m", "release");
				t.Git("push", "-q", bare.Dir, "master", "v1");
				string local = Path.Combine(bare.Dir, "clone");
				string path = Open(CloneInto(bare, local), p =>
				{
					S.Check(p, "rbnTag");
					Select(p, "cbTag", "v1");
					Ui.Find<CheckBox>(p, "cbNew").Checked = false;
				}, null, "a.txt");
				Assert.Equal(local, path);
				// ^{commit} peels the annotated tag object to its commit, which a detached HEAD
				// points at.
				Assert.Equal(t.Git("rev-parse", "v1^{commit}"), bare.Git("-C", local, "rev-parse", "HEAD"));
				Assert.Equal("HEAD", bare.Git("-C", local, "rev-parse", "--abbrev-ref", "HEAD"));
			}
		}

		[Fact]
		public void FrontendOpensALocalRepositoryReplacingAnExistingFolderOnlyWhenAsked()
		{
			using (TempRepo t = TwoBranches())
			{
				t.Commit("app.sln", "solution\n", "project");
				// An existing folder with a file that must survive a No answer and go after a Yes.
				string local = TempRepo.NewDir();
				File.WriteAllText(Path.Combine(local, "old.txt"), "old\n");
				// A link in the folder to be replaced: the folder it points at stays.
				string outside = TempRepo.NewDir();
				File.WriteAllText(Path.Combine(outside, "kept.txt"), "kept\n");
				// The ln arguments are joined with spaces, which holds for the temp folders made
				// by NewDir.
				System.Diagnostics.Process.Start("ln", "-s " + outside + " " + Path.Combine(local, "link")).WaitForExit();
				bool[] enabled = new bool[3];
				S s = new S()
					.OnForm(f => f is FrontendForm, f => Ui.Find<Button>(f, "btnOpenProject").PerformClick())
					.Next("OpenProject.OpenProject", p =>
					{
						S.SetText(p, "cmbRepository", t.Dir);
						// With a plain local path as source and an empty destination, then a
						// relative destination, Next must stay disabled.
						enabled[0] = NextEnabled(p);
						S.SetText(p, "cmbLocalPath", "relative/path");
						enabled[1] = NextEnabled(p);
						S.SetText(p, "cmbLocalPath", local);
					})
					.On<WizardPage>("OpenProject.OpenProject", null, p => enabled[2] = File.Exists(Path.Combine(local, "old.txt")))
					.Next("OpenProject.OpenProject");
				// The first answer refuses to replace the existing folder, the second accepts it.
				s.Answers.Enqueue(DialogResult.No);
				s.Answers.Enqueue(DialogResult.Yes);
				// A null branch step leaves the branch page as it opens, on the current branch.
				Open(s, null, local);
				try
				{
					Assert.Equal(new bool[] { false, false, true }, enabled);
					// The current branch, with the disabled new-branch box still ticked.
					Assert.DoesNotContain("Created new branch", openTasks);
					Assert.False(File.Exists(Path.Combine(local, "old.txt")));
					// The linked folder's content is kept, so replacing the folder removed the
					// link without following it.
					Assert.True(File.Exists(Path.Combine(outside, "kept.txt")));
					Assert.Equal("master", t.Git("-C", local, "symbolic-ref", "--short", "HEAD"));
					Assert.Equal(t.Git("rev-parse", "HEAD"), t.Git("-C", local, "rev-parse", "HEAD"));
				}
				finally
				{
					// These folders come from NewDir, not from a TempRepo, so no Dispose removes
					// them.
					Directory.Delete(local, true);
					Directory.Delete(outside, true);
				}
			}
		}
	}
}
