/*
 * Runs the RunScc wizards, the front end and the git gui form end to end against real git
 * repositories made fresh for each test. Each test queues page steps on a WizardScript, starts a
 * window through Run, and calls Finished to check that no step threw, nothing timed out and every
 * step ran, before it asserts on git state read back with rev-parse or config. The constructor
 * links three repositories: up makes commits, pushes them into bare, and repo pulls from bare, so
 * repo starts on the same commit. Shortcuts a wizard returns go through Reload and are started
 * again to show they replay. Global Config and environment values a test changes are put back in
 * finally blocks or through restore, which Dispose calls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts;
using Xunit;
using S = SeldaFen.GitSccLib.Tests.WizardScript;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// The RunScc wizards driven through their real pages on temporary repositories: "up" commits
	/// and pushes to "bare", the remote of "repo", on which the wizards run.
	/// </summary>
	public class WizardTests : IDisposable
	{
		/// <summary>
		/// up is where new commits are made; bare, built with true, only receives pushes and serves
		/// as the remote that repo fetches, pulls and pushes against.
		/// </summary>
		readonly TempRepo up = new TempRepo();
		readonly TempRepo bare = new TempRepo(true);
		readonly TempRepo repo = new TempRepo();
		/// <summary>
		/// Read once from up and reused as the refspec for every push and pull and inside ref names
		/// such as origin/&lt;branch&gt;, so no test depends on which initial branch name git
		/// picks.
		/// </summary>
		readonly string branch;
		/// <summary>
		/// Set only by ResolveConflicts; Dispose runs it, so the merge-tool settings come back even
		/// when an assertion failed part way.
		/// </summary>
		MethodInvoker restore;

		/// <summary>
		/// A static constructor runs once, before the first test of the class.
		/// </summary>
		static WizardTests()
		{
			// Its default lies under the install folder, which a test run has none of.
			Config.SshAskPass = "/usr/lib/git-core/git-gui--askpass";
		}

		public WizardTests()
		{
			// After these four steps up, bare and repo all hold the same first commit, so later
			// fetches and pulls are fast-forwards unless MakeConflict makes the histories diverge.
			up.Commit("a.txt", "one\n", "first");
			// symbolic-ref with --short gives the bare branch name, without the refs/heads/
			// prefix.
			branch = up.Git("symbolic-ref", "--short", "HEAD");
			up.Git("push", bare.Dir, branch);
			// Pulling by path adds no remote, so repo starts with none; tests that need one add it
			// themselves, and the others rely on its absence to make the wizard open on the choice
			// of source.
			repo.Git("pull", bare.Dir, branch);
		}

		public void Dispose()
		{
			// Runs before the repositories are deleted, and only when ResolveConflicts took part.
			if (restore != null)
				restore();
			up.Dispose();
			bare.Dispose();
			repo.Dispose();
		}

		/// <summary>
		/// The text is both the new content of a.txt and the commit message; repo sees the commit
		/// only after a wizard fetches or pulls from bare.
		/// </summary>
		void UpCommits(string text)
		{
			up.Commit("a.txt", text, text);
			up.Git("push", bare.Dir, branch);
		}

		/// <summary>
		/// Checks in order: a step's exception comes out first as the inner one, then a timeout
		/// reports the trail of pages and boxes, e.g. "timed out; pages: ...Fetch.Fetch &gt;
		/// ...Fetch.Progress; boxes: ...", and finally Done fails when the wizard ended while steps
		/// were still queued.
		/// </summary>
		static void Finished(S s)
		{
			if (s.Error != null)
				throw new Exception("step failed", s.Error);
			Assert.False(s.TimedOut, "timed out; pages: " + string.Join(" > ", s.Pages.ToArray()) + "; boxes: " + string.Join(" | ", s.Boxes.ToArray()));
			Assert.True(s.Done);
		}

		/// <summary>Reads the result text on the Complete page, ticks save when asked, and finishes.</summary>
		static S Complete(S s, bool save, string[] result)
		{
			// result is a one-element array because the delegate runs later, on the UI thread, and
			// writes its text there for the caller; Next makes this its own step, then waits for
			// btnNext to be enabled and clicks it.
			return s.Next(".Complete", delegate(WizardPage p)
			{
				result[0] = Ui.Find<Label>(p, "lblResult").Text;
				if (save)
					S.Check(p, "chkSave");
			});
		}

		static GitShortcut Reload(GitShortcut sc)
		{
			// Writing and reading back gives a fresh object, so a replay shows that the written
			// form alone carries everything the wizard needs.
			MemoryStream m = new MemoryStream();
			sc.Write(new BinaryWriter(m));
			// Without rewinding, Read would start at the end of what Write left.
			m.Position = 0;
			return GitShortcut.Read(new BinaryReader(m));
		}

		[Fact]
		public void FetchFromExistingRemoteSavesShortcutThatReplaysAfterReload()
		{
			// The remote exists before the wizard starts, and UpCommits then leaves
			// origin/<branch> in repo one commit behind up until the fetch.
			repo.Git("remote", "add", "origin", bare.Dir);
			UpCommits("two\n");
			string[] result = new string[1];
			S s = new S()
				.Next("Fetch.Fetch", delegate(WizardPage p) { S.Check(p, "rbnManual"); })
				.Next("Fetch.FetchSource", delegate(WizardPage p) { S.Check(p, "rbnRemote"); })
				.Next("Fetch.Remotes")
				.Next("Fetch.Progress");
			// Run hands back what Start returns: a shortcut here, because chkSave was ticked on
			// the Complete page.
			FetchShortcut sc = Complete(s, true, result).Run(delegate { return Forms.Wizard.RunScc.Fetch.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "origin/" + branch));
			Assert.Equal("You have successfully completed the Fetch Wizard.", result[0]);

			FetchShortcut loaded = (FetchShortcut)Reload(sc);
			Assert.Equal("origin", loaded.Remote);
			Assert.Equal(repo.Dir, loaded.Repo.WorkTree);
			UpCommits("three\n");
			// The loaded shortcut already names the remote, so its replay opens straight on the
			// progress page.
			s = new S().Next("Fetch.Progress");
			// The delegate discards whatever Start returns, so the Action form of Run is used.
			Complete(s, false, result).Run(delegate { Forms.Wizard.RunScc.Fetch.Wizard.Start(loaded); });
			Finished(s);
			Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "origin/" + branch));
		}

		[Fact]
		public void FetchFromNewRemoteAddedOnTheWayRefusesBadAndExistingNames()
		{
			repo.Git("remote", "add", "origin", bare.Dir);
			// Element 0 holds btnNext's state with a name containing a space, element 1 with the
			// name of the existing remote; both are expected to be false.
			bool[] nextForBadName = new bool[2];
			string[] result = new string[1];
			S s = new S()
				.Next("Fetch.Fetch", delegate(WizardPage p) { S.Check(p, "rbnManual"); })
				.Next("Fetch.FetchSource", delegate(WizardPage p) { S.Check(p, "rbnCreate"); })
				.On<WizardPage>("Fetch.AddRemote", null, delegate(WizardPage p)
				{
					// The URL is filled first, so the name is the only thing that changes between
					// the two readings.
					S.SetText(p, "cmbUrl", bare.Dir);
					S.SetText(p, "txtName", "bad name");
					nextForBadName[0] = Ui.Find<Button>(p, "btnNext").Enabled;
					S.SetText(p, "txtName", "origin");
					nextForBadName[1] = Ui.Find<Button>(p, "btnNext").Enabled;
					// upstream is left in the box, so the following Next step finds the button
					// enabled and the remote is added under that name.
					S.SetText(p, "txtName", "upstream");
				})
				.Next("Fetch.AddRemote")
				.Next("Fetch.Progress");
			Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Fetch.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal(new bool[] { false, false }, nextForBadName);
			Assert.Equal(bare.Dir, repo.Git("config", "remote.upstream.url"));
			Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "upstream/" + branch));
		}

		[Fact]
		public void FetchFromUrlAfterRefusingUnreachableOne()
		{
			// A folder inside bare that does not exist, so the page refuses it.
			string missing = Path.Combine(bare.Dir, "missing");
			string[] result = new string[1];
			// The URL page is matched twice: the first Next with the missing path raises a box,
			// which Tick closes and records, and the page stays; the second step on the same page
			// puts in the real path.
			S s = new S()
				.Next("Fetch.FetchSource", delegate(WizardPage p) { S.Check(p, "rbnUrl"); })
				.Next("Fetch.URL", delegate(WizardPage p) { S.SetText(p, "cmbUrl", missing); })
				.Next("Fetch.URL", delegate(WizardPage p) { S.SetText(p, "cmbUrl", bare.Dir); })
				.Next("Fetch.Progress");
			// No remote at all: the first page goes on to the choice of source by itself.
			Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Fetch.Wizard.Start(repo.Repo); });
			Finished(s);
			// Contains with a string compares whole entries, so the box text must be exactly this.
			Assert.Contains("Invalid path or URL", s.Boxes);
			Assert.Equal("You have successfully completed the Fetch Wizard.", result[0]);
			// The remote is named after the last folder of bare.Dir; for a bare.Dir ending in
			// tmp123 the ref checked is refs/remotes/tmp123/<branch>.
			Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "refs/remotes/" + Path.GetFileName(bare.Dir) + "/" + branch));
		}

		[Fact]
		public void FetchThatFailsEndsWithErrorsAndOffersNoShortcut()
		{
			string[] result = new string[1];
			bool[] offered = new bool[1];
			S s = new S()
				.Next("Fetch.FetchSource", delegate(WizardPage p) { S.Check(p, "rbnUrl"); })
				.Next("Fetch.URL", delegate(WizardPage p)
				{
					// With the check off the page lets the missing path through, so the failure
					// happens at the progress page.
					Ui.Find<CheckBox>(p, "chkCheck").Checked = false;
					S.SetText(p, "cmbUrl", Path.Combine(bare.Dir, "missing"));
				})
				.Next("Fetch.Progress")
				.On<WizardPage>(".Complete", null, delegate(WizardPage p) { offered[0] = Ui.Find<CheckBox>(p, "chkSave").Visible; });
			// Two steps run on the Complete page: the first reads whether chkSave is shown, then
			// Complete reads the result and finishes.
			FetchShortcut sc = Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Fetch.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal("The Fetch Wizard completed with errors.", result[0]);
			Assert.False(offered[0]);
			Assert.Null(sc);
		}

		[Fact]
		public void PushChosenBranchesToRemoteSavesShortcutThatReplays()
		{
			repo.Git("remote", "add", "origin", bare.Dir);
			// feature is made before the local commit, so branch and feature point at different
			// commits and bare has neither state.
			repo.Git("branch", "feature");
			repo.Commit("b.txt", "mine\n", "local");
			string[] result = new string[1];
			S s = new S()
				.Next("Push.PushSource", delegate(WizardPage p) { S.Check(p, "rbnRemote"); })
				.Next("Push.Remotes")
				.On<WizardPage>("Push.Branches", delegate(WizardPage p) { return Ui.Find<ListView>(p, "lbBranches").Items.Count == 2; }, delegate(WizardPage p)
				{
					// The ready check waited for both branches to be listed; with none checked
					// yet, Next has to be disabled.
					Assert.False(Ui.Find<Button>(p, "btnNext").Enabled);
					foreach (ListViewItem item in Ui.Find<ListView>(p, "lbBranches").Items)
						item.Checked = true;
				})
				.Next("Push.Branches")
				.Next("Push.Progress");
			PushShortcut sc = Complete(s, true, result).Run(delegate { return Forms.Wizard.RunScc.Push.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal(repo.Git("rev-parse", branch), bare.Git("rev-parse", branch));
			Assert.Equal(repo.Git("rev-parse", "feature"), bare.Git("rev-parse", "feature"));

			// A commit made after the shortcut was saved, which only the replay can bring to bare.
			repo.Commit("b.txt", "more\n", "local 2");
			PushShortcut loaded = (PushShortcut)Reload(sc);
			s = new S().Next("Push.Progress");
			Complete(s, false, result).Run(delegate { Forms.Wizard.RunScc.Push.Wizard.Start(loaded); });
			Finished(s);
			Assert.Equal(repo.Git("rev-parse", branch), bare.Git("rev-parse", branch));
		}

		[Fact]
		public void PushBranchToUrl()
		{
			// A second empty remote, kept out of the fields, so it is disposed here.
			TempRepo other = new TempRepo(true);
			try
			{
				string[] result = new string[1];
				S s = new S()
					.Next("Push.PushSource", delegate(WizardPage p) { S.Check(p, "rbnUrl"); })
					.Next("Push.URL", delegate(WizardPage p) { S.SetText(p, "cmbUrl", other.Dir); })
					.On<WizardPage>("Push.Branches", delegate(WizardPage p) { return Ui.Find<ListView>(p, "lbBranches").Items.Count == 1; }, delegate(WizardPage p)
					{
						// repo has only its one branch in this test, so there is a single item to
						// check.
						Ui.Find<ListView>(p, "lbBranches").Items[0].Checked = true;
					})
					.Next("Push.Branches")
					.Next("Push.Progress");
				Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Push.Wizard.Start(repo.Repo); });
				Finished(s);
				Assert.Equal(repo.Git("rev-parse", branch), other.Git("rev-parse", branch));
			}
			finally
			{
				other.Dispose();
			}
		}

		[Fact]
		public void PullBranchFromRemoteSavesShortcutThatReplaysAfterReload()
		{
			repo.Git("remote", "add", "origin", bare.Dir);
			UpCommits("two\n");
			string[] result = new string[1];
			S s = new S()
				.Next("Pull.PullSource", delegate(WizardPage p) { S.Check(p, "rbnRemote"); })
				.Next("Pull.Remotes")
				.Next("Pull.PullBranch", delegate(WizardPage p) { S.SetText(p, "txtBranch", branch); })
				.Next("Pull.Progress");
			// No upstream is configured, so the first page goes on to the choice of source.
			PullShortcut sc = Complete(s, true, result).Run(delegate { return Forms.Wizard.RunScc.Pull.Wizard.Start(repo.Repo); });
			Finished(s);
			// Equal HEADs mean the pull fast-forwarded repo onto up's newest commit.
			Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "HEAD"));

			PullShortcut loaded = (PullShortcut)Reload(sc);
			Assert.Equal(branch, loaded.Branch);
			UpCommits("three\n");
			s = new S().Next("Pull.Progress");
			Complete(s, false, result).Run(delegate { Forms.Wizard.RunScc.Pull.Wizard.Start(loaded); });
			Finished(s);
			// Trim drops the newline written with the text.
			Assert.Equal("three", File.ReadAllText(repo.PathOf("a.txt")).Trim());
		}

		/// <summary>Makes a.txt and b.txt conflict between repo and up (in bare).</summary>
		void MakeConflict()
		{
			// Together with UpCommits this gives both files a shared base that repo pulls;
			// afterwards up and repo each change a.txt and b.txt on their own, so the next merge
			// conflicts in both files.
			up.Commit("b.txt", "base\n", "b");
			UpCommits("base\n");
			repo.Git("pull", bare.Dir, branch);
			up.Commit("b.txt", "theirs b\n", "theirs b");
			UpCommits("theirs a\n");
			repo.Commit("b.txt", "mine b\n", "mine b");
			repo.Commit("a.txt", "mine a\n", "mine a");
		}

		/// <summary>Pulls outside the library, leaving the conflicts in the work tree.</summary>
		void PullIntoConflict()
		{
			// --no-rebase leaves a merge in progress, whose commit will have up's HEAD as second
			// parent, and CheckExitCode is off because git pull exits non-zero when it stops on
			// conflicts.
			Launcher merge = new Launcher();
			merge.WorkingDirectory = repo.Dir;
			merge.CheckExitCode = false;
			merge.AppendArgument("pull", "--no-rebase", bare.Dir, branch);
			merge.Execute();
		}

		/// <summary>
		/// Resolves the conflicted files with the external merge tool of Config, pointed at cp:
		/// a.txt takes mine and b.txt theirs; then commits the merge with the proposed message.
		/// </summary>
		S ResolveConflicts(S s)
		{
			// The old values are kept in a local array that the restore delegate captures.
			string[] tool = { Config.ExternalMergeTool, Config.ExternalMergeArgs };
			MergeToolKind kind = Config.DefaultMergeTool;
			Config.DefaultMergeTool = MergeToolKind.External;
			// cp copies the first argument onto the second, so the argument pattern chooses which
			// side wins.
			Config.ExternalMergeTool = "/bin/cp";
			restore = delegate
			{
				Config.DefaultMergeTool = kind;
				Config.ExternalMergeTool = tool[0];
				Config.ExternalMergeArgs = tool[1];
			};
			// One step is queued per file, each waiting for the same Conflict page; file is
			// declared inside the loop, so each delegate keeps its own pair.
			foreach (string side in new string[] { "a.txt:%MINE%", "b.txt:%THEIRS%" })
			{
				// Gives, for example, { "a.txt", "%MINE%" }.
				string[] file = side.Split(':');
				s.On<WizardPage>("Conflict.Conflict", null, delegate(WizardPage p)
				{
					// For b.txt this makes the arguments "%THEIRS%" "%MERGED%", both quoted.
					Config.ExternalMergeArgs = "\"" + file[1] + "\" \"%MERGED%\"";
					ListView list = Ui.Find<ListView>(p, "listView");
					// The list is searched by the file's full path.
					list.FindItemWithText(repo.PathOf(file[0])).Selected = true;
					// The tool's exit code is not trusted: the page asks whether the file is resolved.
					s.Answers.Enqueue(DialogResult.Yes);
					S.Click(p, "btnSolve");
				});
			}
			// After both files are resolved, the remaining pages go on to the message and then
			// commit the merge.
			return s.Next("Conflict.Conflict").Next("Conflict.Message").Next("Conflict.Progress");
		}

		void CheckResolved()
		{
			// Shows the side each file took, a clean work tree, and that HEAD is a merge whose
			// second parent is up's commit.
			Assert.Equal("mine a", File.ReadAllText(repo.PathOf("a.txt")).Trim());
			Assert.Equal("theirs b", File.ReadAllText(repo.PathOf("b.txt")).Trim());
			Assert.Equal("", repo.Git("status", "--porcelain"));
			Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "HEAD^2"));
		}

		[Fact]
		public void PullFromNewRemoteThatConflictsHandsOverToConflictWizard()
		{
			MakeConflict();
			string[] result = new string[1];
			S s = new S()
				.Next("Pull.PullSource", delegate(WizardPage p) { S.Check(p, "rbnCreate"); })
				.Next("Pull.AddRemote", delegate(WizardPage p)
				{
					S.SetText(p, "txtName", "origin");
					S.SetText(p, "cmbUrl", bare.Dir);
				})
				.Next("Pull.PullBranch", delegate(WizardPage p) { S.SetText(p, "txtBranch", branch); })
				.Next("Pull.Progress");
			// The conflict steps follow Pull.Progress in the same queue; CurrentPage looks at the
			// newest wizard window, so they act on the Conflict wizard once the Pull wizard hands
			// over.
			ResolveConflicts(s);
			Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Pull.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal("You have successfully completed the Pull Wizard.", result[0]);
			CheckResolved();
		}

		[Fact]
		public void ConflictWizardResolvesFilesAndCommitsTheMerge()
		{
			MakeConflict();
			PullIntoConflict();
			// Precondition: the pull left files in conflict.
			Assert.True(repo.Repo.HasConflicts);
			string[] result = new string[1];
			S s = ResolveConflicts(new S());
			bool ok = Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Conflict.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.True(ok);
			Assert.Equal("You have successfully completed the Conflict Wizard.", result[0]);
			CheckResolved();
		}

		[Fact]
		public void ConflictWizardCommitsAMergeResolvedBeforeItOpened()
		{
			MakeConflict();
			PullIntoConflict();
			// Resolved and staged by hand, so the wizard only has to write the merge commit.
			repo.Write("a.txt", "mine a\n");
			repo.Write("b.txt", "theirs b\n");
			repo.Git("add", "a.txt", "b.txt");
			string[] result = new string[1];
			S s = new S().Next("Conflict.Conflict").Next("Conflict.Message").Next("Conflict.Progress");
			Complete(s, false, result).Run(delegate { return Forms.Wizard.RunScc.Conflict.Wizard.Start(repo.Repo); });
			Finished(s);
			CheckResolved();
		}

		/// <summary>
		/// The window's close box goes through the page's Cancel, which asks before leaving the
		/// conflicts unresolved.
		/// </summary>
		[Fact]
		public void ClosingConflictWizardAsksAndLeavesConflicts()
		{
			// No answer is queued: the question opened by Close is a Forms.Question rather than a
			// message box, so an OnForm step answers Yes to it.
			MakeConflict();
			PullIntoConflict();
			S s = new S()
				.On<WizardPage>("Conflict.Conflict", null, delegate(WizardPage p) { p.FindForm().Close(); })
				.OnForm(delegate(Form f) { return f is Forms.Question; }, delegate(Form f) { f.DialogResult = DialogResult.Yes; });
			bool ok = s.Run(delegate { return Forms.Wizard.RunScc.Conflict.Wizard.Start(repo.Repo); });
			Finished(s);
			// Start returns false when the wizard is left this way, and the conflicts remain.
			Assert.False(ok);
			Assert.True(repo.Repo.HasConflicts);
		}

		[Fact]
		public void PublishCurrentBranchToNewRemote()
		{
			// The new remote's path lies inside bare's folder and is removed with it.
			string dest = Path.Combine(bare.Dir, "published.git");
			string[] result = new string[1];
			S s = new S()
				.Next("Publish.Publish")
				.Next("Publish.PublishName", delegate(WizardPage p)
				{
					S.SetText(p, "txtName", "pub");
					S.SetText(p, "cmbUrl", dest);
				})
				.Next("Publish.Progress");
			Complete(s, false, result).Run(delegate { Forms.Wizard.RunScc.Publish.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal(dest, repo.Git("config", "remote.pub.url"));
			// The branch's remote setting shows that the published branch now tracks pub.
			Assert.Equal("pub", repo.Git("config", "branch." + branch + ".remote"));
			// --git-dir reads the published repository directly, without a remote.
			Assert.Equal(repo.Git("rev-parse", "HEAD"), repo.Git("--git-dir=" + dest, "rev-parse", branch));
		}

		/// <summary>
		/// With a detached HEAD the wizard starts on the Current page and publishes every branch;
		/// a remote of the same name is replaced once the user agrees.
		/// </summary>
		[Fact]
		public void PublishFromDetachedHeadReplacesExistingRemote()
		{
			// origin points at up at first; the name on PublishName is left as the page fills it,
			// and the box it raises shows that name is already taken.
			repo.Git("remote", "add", "origin", up.Dir);
			repo.Git("branch", "feature");
			repo.Git("checkout", "--detach");
			string dest = Path.Combine(bare.Dir, "published.git");
			string[] result = new string[1];
			S s = new S()
				.Next("Publish.Current")
				.Next("Publish.Publish")
				.Next("Publish.PublishName", delegate(WizardPage p) { S.SetText(p, "cmbUrl", dest); })
				.Next("Publish.Progress");
			// The only queued answer, which goes to the Overwrite box.
			s.Answers.Enqueue(DialogResult.Yes);
			Complete(s, false, result).Run(delegate { Forms.Wizard.RunScc.Publish.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Contains(s.Boxes, delegate(string t) { return t.Contains("already exists. Overwrite?"); });
			Assert.Equal(dest, repo.Git("config", "remote.origin.url"));
			Assert.Equal(repo.Git("rev-parse", "feature"), repo.Git("--git-dir=" + dest, "rev-parse", "feature"));
			Assert.Equal(repo.Git("rev-parse", branch), repo.Git("--git-dir=" + dest, "rev-parse", branch));
		}

		/// <summary>
		/// The front end's Fetch button runs the wizard on the chosen folder; the shortcut it
		/// saves is listed again by a new front end (read back from the settings) and replays.
		/// </summary>
		[Fact]
		public void FrontendKeepsShortcutOfItsWizardButtonAndReplaysItAfterRestart()
		{
			repo.Git("remote", "add", "origin", bare.Dir);
			// Emptied so the list starts with no shortcuts and the count of 1 below comes from
			// this run alone; the old value is put back in finally.
			byte[] old = Config.Shortcuts;
			Config.Shortcuts = new byte[0];
			try
			{
				UpCommits("two\n");
				string[] result = new string[1];
				S s = new S().OnForm(delegate(Form f) { return f is FrontendForm; }, delegate(Form f)
				{
					Ui.Find<ComboBox>(f, "cmbPath").Text = repo.Dir;
					Ui.Find<Button>(f, "btnFetch").PerformClick();
				})
					.Next("Fetch.Fetch")
					.Next("Fetch.Progress");
				// The last step waits until the saved shortcut is listed and then closes the front
				// end, which ends ShowDialog and with it Run.
				Complete(s, true, result)
					.OnForm(delegate(Form f) { return f is FrontendForm && Ui.Find<ListView>(f, "lvShortcuts").Items.Count == 1; }, delegate(Form f) { f.Close(); });
				// ShowDialog runs a modal loop in which the timer keeps driving the steps.
				s.Run(delegate { using (FrontendForm f = new FrontendForm()) f.ShowDialog(); });
				Finished(s);
				Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "origin/" + branch));

				UpCommits("three\n");
				string[] listed = new string[3];
				// A new front end, which reads the shortcut back from Config.Shortcuts.
				s = new S().OnForm(delegate(Form f) { return f is FrontendForm; }, delegate(Form f)
				{
					ListViewItem item = Ui.Find<ListView>(f, "lvShortcuts").Items[0];
					listed[0] = item.Text;
					listed[1] = item.SubItems[1].Text;
					item.Selected = true;
					// Read after the item is selected, so the box holds that shortcut's details.
					listed[2] = Ui.Find<TextBox>(f, "txtInfo").Text;
					Ui.Find<Button>(f, "btnRun").PerformClick();
				})
					.Next("Fetch.Progress");
				Complete(s, false, result)
					.OnForm(delegate(Form f) { return f is FrontendForm; }, delegate(Form f) { f.Close(); });
				s.Run(delegate { using (FrontendForm f = new FrontendForm()) f.ShowDialog(); });
				Finished(s);
				Assert.Equal(new string[] { "Fetch changes", "Fetch changes from default remote", "Repository: " + repo.Dir + Environment.NewLine + "Remote: " + Environment.NewLine + "Refspec: " }, listed);
				Assert.Equal(up.Git("rev-parse", "HEAD"), repo.Git("rev-parse", "origin/" + branch));
			}
			finally
			{
				Config.Shortcuts = old;
			}
		}

		/// <summary>
		/// Each action adds its steps to the same script in order, then the Complete step is
		/// appended.
		/// </summary>
		static void RunManage(TempRepo repo, params Action<S>[] steps)
		{
			S s = new S();
			foreach (Action<S> step in steps)
				step(s);
			string[] result = new string[1];
			Complete(s, false, result).Run(delegate { Forms.Wizard.RunScc.ManageRepository.Wizard.Start(repo.Repo); });
			Finished(s);
			Assert.Equal("You have successfully completed the Manage Repository Wizard.", result[0]);
		}

		/// <summary>
		/// Builds the two opening steps that choose remotes on the first page and the given
		/// operation on the second.
		/// </summary>
		static Action<S> Remotes(string radio)
		{
			return delegate(S s)
			{
				s.Next("ManageRepository.ManageRepo", delegate(WizardPage p) { S.Check(p, "rbnPaths"); })
					.Next("ManageRepository.Remotes", delegate(WizardPage p) { S.Check(p, radio); });
			};
		}

		[Fact]
		public void ManageRepositoryAddsRenamesAndDeletesRemotes()
		{
			repo.Git("remote", "add", "origin", bare.Dir);
			RunManage(repo, Remotes("rbnCreate"), delegate(S s)
			{
				// The first AddRemote pass uses a missing path and is refused; the name typed then
				// is still there when the second pass puts in the real path.
				s.Next("ManageRepository.AddRemote", delegate(WizardPage p)
				{
					S.SetText(p, "cmbUrl", Path.Combine(up.Dir, "missing"));
					S.SetText(p, "txtName", "other");
				}).Next("ManageRepository.AddRemote", delegate(WizardPage p) { S.SetText(p, "cmbUrl", up.Dir); })
					.Next("ManageRepository.Progress");
			});
			Assert.Equal(up.Dir, repo.Git("config", "remote.other.url"));
			// Adding the remote also records its URL in the recent list.
			Assert.Contains(up.Dir, Config.RecentRepositories);

			RunManage(repo, Remotes("rbnRename"), delegate(S s)
			{
				s.On<WizardPage>("ManageRepository.RenameRemote", null, delegate(WizardPage p)
				{
					Ui.Find<ListView>(p, "lvPaths").FindItemWithText("other").Selected = true;
					S.SetText(p, "txtName", "renamed");
				}).Next("ManageRepository.RenameRemote").Next("ManageRepository.Progress");
			});
			// git remote lists the names one per line.
			Assert.Equal("origin\nrenamed", repo.Git("remote"));

			RunManage(repo, Remotes("rbnDelete"), delegate(S s)
			{
				s.On<WizardPage>("ManageRepository.DeleteRemote", null, delegate(WizardPage p)
				{
					// Deletion works on checked items, while renaming above works on the selected
					// one.
					Ui.Find<ListView>(p, "lvPaths").FindItemWithText("renamed").Checked = true;
				}).Next("ManageRepository.DeleteRemote").Next("ManageRepository.Progress");
			});
			Assert.Equal("origin", repo.Git("remote"));
		}

		[Fact]
		public void ManageRepositorySetsUserLocallyAndGlobally()
		{
			// Inside repo's folder, so it goes away with repo.
			string global = Path.Combine(repo.Dir, "global.gitconfig");
			string old = Environment.GetEnvironmentVariable("GIT_CONFIG_GLOBAL");
			// git reads the global settings from this file instead of the user's ~/.gitconfig.
			Environment.SetEnvironmentVariable("GIT_CONFIG_GLOBAL", global);
			try
			{
				// The local run comes first, so the global run expects the name field to show the
				// local name set before.
				foreach (bool isGlobal in new bool[] { false, true })
				{
					RunManage(repo, delegate(S s)
					{
						s.Next("ManageRepository.ManageRepo", delegate(WizardPage p) { S.Check(p, "rbnName"); })
							.Next("ManageRepository.UserInfo", delegate(WizardPage p)
							{
								// The first pass expects the name the repository already had.
								Assert.Equal(isGlobal ? "Local Name" : "Test User", Ui.Find<TextBox>(p, "txtName").Text);
								S.SetText(p, "txtName", isGlobal ? "Global Name" : "Local Name");
								S.SetText(p, "txtEmail", "x@example.org");
								S.Check(p, isGlobal ? "rbnGlobal" : "rbnLocal");
							})
							.Next("ManageRepository.Progress");
					});
				}
				// The local name stays in the repository's own config, and the global pass wrote
				// only to the file.
				Assert.Equal("Local Name", repo.Git("config", "--local", "user.name"));
				Assert.Equal("Global Name", repo.Git("config", "--file", global, "user.name"));
				Assert.Equal("x@example.org", repo.Git("config", "--file", global, "user.email"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("GIT_CONFIG_GLOBAL", old);
			}
		}

		/// <summary>
		/// GuiForm runs the real "git gui" and closes when it exits. Here git gui is given a
		/// display it cannot open, so it exits at once with its error, which the form shows.
		/// </summary>
		[Fact]
		public void GitGuiFormClosesWhenGitGuiExits()
		{
			string old = Environment.GetEnvironmentVariable("DISPLAY");
			// A display git gui cannot open, so it exits at once with its error.
			Environment.SetEnvironmentVariable("DISPLAY", ":9999");
			// No steps are queued, so the script only closes and records message boxes, and
			// Finished checks that the form closed within the 30 seconds.
			S s = new S();
			try
			{
				s.Run(delegate
				{
					using (GuiForm form = new GuiForm(repo.Repo))
						form.ShowDialog();
				});
			}
			finally
			{
				// Put back before the asserts, so a failure does not leave the changed display for
				// later tests.
				Environment.SetEnvironmentVariable("DISPLAY", old);
			}
			Finished(s);
			Assert.Contains(s.Boxes, delegate(string t) { return t.Contains("display"); });
		}
	}
}
