/*
 * xUnit tests of the library's git layer, run against real git in throwaway repositories that
 * TempRepo builds, each disposed by a using block. They cover finding a repository, and reading
 * ls-files, ls-tree, log and branch output into result objects. They also cover staging renames
 * and changes, the check-out list and its file in the git folder, and Launcher's quoting and
 * length limit. The remaining tests cover mapping paths into the work tree, exit codes and
 * GitException, feeding standard input, and Config's default comment.
 */
using System;
using System.IO;
using Xunit;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// The core jobs: git run through GitCommand and Launcher on repositories made for the test.
	/// </summary>
	public class CoreTests
	{
		[Fact]
		public void CreatesRepositoryAndFindsItFromASubfolder()
		{
			using (TempRepo t = new TempRepo())
			{
				// A freshly created repository is new; opened again from a subfolder it is not
				// new, and its WorkTree is the top folder. A new folder outside any repository
				// throws.
				Assert.True(t.Repo.IsNew);
				Assert.True(Directory.Exists(t.Repo.GitDir));
				Directory.CreateDirectory(t.PathOf("sub"));
				Repository found = new Repository(t.PathOf("sub"), false);
				Assert.False(found.IsNew);
				Assert.Equal(t.Dir, found.WorkTree);
				Assert.Throws<GitException>(() => new Repository(TempRepo.NewDir(), false));
			}
		}

		[Fact]
		public void ListsAndStatsFiles()
		{
			using (TempRepo t = new TempRepo())
			{
				string kept = t.Commit("kept.txt", "one\n", "first");
				string changed = t.Commit("changed.txt", "one\n", "second");
				File.WriteAllText(changed, "two\n");
				string unknown = t.Write("unknown.txt", "new\n");
				string removed = t.Commit("removed.txt", "one\n", "third");
				// Four files in four states: committed and untouched, committed then changed,
				// never added, and committed then deleted.
				File.Delete(removed);

				ListFilesResult all = GitCommand.ListFiles(t.Dir);
				Assert.True(all[kept].IsCached);
				Assert.False(all[kept].IsModified);
				Assert.True(all[changed].IsModified);
				Assert.True(all[unknown].IsUnknown);
				Assert.True(all[removed].IsDeleted);
				Assert.False(all[kept].IsDeleted);
				// A full SHA-1 object name is 40 hex characters.
				Assert.Equal(40, all[kept].Sha1.Length);

				// A submodule's entry has no size.
				t.Git("update-index", "--add", "--cacheinfo", "160000," + GitCommand.RevParse("HEAD", t.Dir) + ",sub");
				// The entry uses gitlink mode 160000 and points at HEAD's own commit, so no real
				// submodule folder is needed.
				t.Git("commit", "-q", "-m", "submodule");
				ListTreeResult tree = GitCommand.ListTree("HEAD", t.Dir);
				Assert.Equal(0, tree[t.PathOf("sub")].Size);
				// kept.txt holds "one\n", which is 4 bytes.
				Assert.Equal(4, tree[kept].Size);

				ListFilesResult one = GitCommand.StatusFile(changed, t.Dir);
				// StatusFile gives only the file asked for, even though other files are changed
				// too.
				Assert.Single(one);
				Assert.True(one[changed].IsModified);
			}
		}

		[Fact]
		public void CommitsAndReadsTheLog()
		{
			using (TempRepo t = new TempRepo())
			{
				string file = t.Commit("a.txt", "one\n", "first commit");
				File.WriteAllText(file, "two\n");
				// Only the first line of the message becomes the subject; the body after the blank
				// line does not.
				GitCommand.Commit(new string[] { file }, "second line\n\nbody text", t.Dir);

				LogResult log = GitCommand.Log(new string[0], false, t.Dir);
				Assert.Equal(2, log.Count);
				Assert.Equal("second line", log[0].subject);
				Assert.Equal("Test User", log[0].authorName);
				// Newest first: log[0] is the second commit, whose only parent is log[1], the root
				// commit, which has no parents.
				Assert.Equal(log[1].commit, log[0].parents[0]);
				Assert.Empty(log[1].parents);
				// Limited to the file, exactly one entry has the first commit's subject.
				Assert.Single(GitCommand.Log(new string[] { file }, false, t.Dir), i => i.subject == "first commit");

				// "commit " in a message is no header.
				GitCommand.Commit(new string[] { file }, "third\n\nThis reverts commit " + log[0].commit + ".", t.Dir);
				// The third commit's body holds "commit <sha>", which the parse must keep as
				// message text. So the entries still split as expected: list[0][2] ends with the
				// arrow and the root's SHA, and list[1][0] holds the revert text.
				string[][] list = GitCommand.GetCommitList(t.Dir);
				Assert.Equal(3, list[0].Length);
				Assert.EndsWith(" --> " + log[1].commit, list[0][2]);
				Assert.Contains("This reverts commit", list[1][0]);
			}
		}

		[Fact]
		public void ListsBranchesAndRefs()
		{
			using (TempRepo t = new TempRepo())
			{
				t.Commit("a.txt", "one\n", "first");
				string head = GitCommand.RevParse("HEAD", t.Dir);
				GitCommand.CreateBranch("topic", "HEAD", t.Dir);
				GitCommand.NewTag(t.Dir, "v1", "HEAD", "");

				BranchInfo[] branches = GitCommand.GetBranchList(t.Dir, false);
				// The default branch and topic; the tag is not listed as a branch.
				Assert.Equal(2, branches.Length);
				BranchInfo current = Array.Find(branches, b => b.IsCurrent);
				Assert.Equal(head, current.Sha1);
				// A branch's Comment is the subject of the commit at its tip.
				Assert.Contains(branches, b => b.Name == "topic" && !b.IsCurrent && b.Comment == "first");

				RefListResult refs = GitCommand.GetRefList(t.Dir);
				// Both branches show up under refs/heads, and the one tag shows up as a tag.
				Assert.Equal(2, refs.GetLocalBranches().Count);
				Assert.Single(refs.GetTags());
				RefListItem topic = refs["refs/heads/topic"];
				Assert.Equal(ObjectType.Commit, topic.Type);
				Assert.Equal(head, topic.Sha1);
				Assert.Equal("Test User", topic.Author.Name);
				Assert.Equal("first", topic.Subject);

				// Detached, with a longer name widening the name column.
				GitCommand.CreateBranch("a-branch-with-a-much-longer-name", "HEAD", t.Dir);
				// Once HEAD is detached, the current entry is named "(no branch)" but still gives
				// HEAD's SHA and subject. The longer branch name must not throw off the parse.
				t.Git("checkout", "-q", "--detach");
				BranchInfo detached = Array.Find(GitCommand.GetBranchList(t.Dir, false), b => b.IsCurrent);
				Assert.Equal("(no branch)", detached.Name);
				Assert.Equal(head, detached.Sha1);
				Assert.Equal("first", detached.Comment);

				// A rebase stopped by a conflict.
				t.Git("checkout", "-q", "topic");
				// topic and other both change a.txt in different ways from the same commit, so
				// rebasing other onto topic stops on a conflict, and t.Git throws because git
				// exits non-zero.
				t.Commit("a.txt", "topic\n", "on topic");
				t.Git("checkout", "-q", "-b", "other", head);
				t.Commit("a.txt", "other\n", "other");
				Assert.Throws<GitException>(() => t.Git("rebase", "topic"));
				// While the rebase is stopped, the current entry also reads "(no branch)".
				Assert.Equal("(no branch)", Array.Find(GitCommand.GetBranchList(t.Dir, false), b => b.IsCurrent).Name);
			}
		}

		[Fact]
		public void RenamesInTheIndex()
		{
			using (TempRepo t = new TempRepo())
			{
				string file = t.Commit("old.txt", "text\n", "first");
				// R100 means git pairs the two names as a rename with identical content in the
				// index.
				GitCommand.Rename(file, t.PathOf("new.txt"), t.Dir);
				Assert.Equal("R100\told.txt\tnew.txt", t.Git("diff", "--cached", "-M", "--name-status"));
			}
		}

		[Fact]
		public void ReportsDiffStatus()
		{
			using (TempRepo t = new TempRepo())
			{
				string modified = t.Commit("m.txt", "one\n", "first");
				string deleted = t.Commit("d.txt", "gone\n", "second");
				File.WriteAllText(modified, "two\n");
				File.Delete(deleted);

				// FilesAndTree compares working files with the tree, so both the changed file and
				// the deleted file show up.
				DiffStatusResult result = GitCommand.DiffStatus(DiffTarget.FilesAndTree, t.Dir);
				Assert.Equal(2, result.Count);
				Assert.True(result[modified].IsModified);
				Assert.True(result[deleted].IsDeleted);

				GitCommand.Add(new string[] { modified }, t.Dir);
				// After Add, only the staged m.txt differs between index and tree; its
				// RelativePath is relative to the work tree.
				DiffStatusResult staged = GitCommand.DiffStatus(DiffTarget.IndexAndTree, t.Dir);
				Assert.Single(staged);
				Assert.Equal("m.txt", staged[modified].RelativePath);
			}
		}

		[Fact]
		public void MarksAndSynchronizesTheCheckOutList()
		{
			using (TempRepo t = new TempRepo())
			{
				string a = t.Commit("a.txt", "one\n", "first");
				string b = t.Commit("b.txt", "one\n", "second");
				CheckOutList list = t.Repo.GetCheckOutList();

				// Marking a file not checked out makes it read-only on disk, and marking it
				// checked out clears that flag.
				list.MarkAsCheckedOut(a, false);
				Assert.False(list.IsCheckedOut(a));
				Assert.True((File.GetAttributes(a) & FileAttributes.ReadOnly) != 0);
				list.MarkAsCheckedOut(a, true);
				Assert.True((File.GetAttributes(a) & FileAttributes.ReadOnly) == 0);

				File.WriteAllText(b, "changed\n");
				// A second list for the same repository sees a as checked out, as marked through
				// the first list, and after Synchronize it also counts b, which was changed on
				// disk.
				CheckOutList reread = new CheckOutList(t.Repo);
				reread.Synchronize();
				Assert.True(reread.IsCheckedOut(a));
				Assert.True(reread.IsCheckedOut(b));

				// Clear on one instance removes checkoutlist.gitscc; Refresh on the other then
				// finds no files.
				reread.Clear();
				list.Refresh();
				Assert.Empty(list.Files);
				Assert.False(File.Exists(Path.Combine(t.Repo.GitDir, "checkoutlist.gitscc")));
			}
		}

		[Fact]
		public void QuotesArgumentsAndKeepsTheLengthLimit()
		{
			new TempRepo().Dispose();	// sets Config.GitExePath, which Launcher reads
			Launcher l = new Launcher();
			// Plain text goes in as it is, text with a space is wrapped in quotes, an empty string
			// becomes "", and an embedded quote gets a backslash. True means everything fit.
			Assert.True(l.AppendArgument("plain", "with space", "", "a\"b"));
			Assert.Equal("plain \"with space\" \"\" a\\\"b", l.Arguments);
			// The long form gives --name=value, with a value that needs quoting quoted as usual.
			Assert.True(l.AppendLongArgument("format", "a b"));
			Assert.EndsWith(" --format=\"a b\"", l.Arguments);

			string before = l.Arguments;
			// Adding 2003 more characters passes the limit, so the call returns false and adds
			// nothing, not even "x".
			Assert.False(l.AppendArgument("x", new string('y', 2003)));
			Assert.Equal(before, l.Arguments);
			// With one space as separator, the filler brings the total to exactly 2003, and that
			// is accepted: for 40 characters before, the filler is 1962, and 40 + 1 + 1962 = 2003.
			Assert.True(l.AppendArgument(new string('z', 2003 - before.Length - 1)));
			Assert.Equal(2003, l.Arguments.Length);
		}

		[Fact]
		public void PreparesPathsForGit()
		{
			using (TempRepo t = new TempRepo())
			{
				t.Write("Dir/File.txt", "x");
				t.Commit("Root.txt", "x", "first");
				ListFilesResult hint = GitCommand.ListFiles(t.Dir);
				// With a file list as hint, the name is matched ignoring case and comes back as
				// git stores it. Without a hint, the path is only made relative with forward
				// slashes, even for a file that does not exist. The work tree itself gives "".
				Assert.Equal("Root.txt", Launcher.PreparePathForGit(t.PathOf("root.TXT"), t.Dir, hint));
				Assert.Equal("Dir/File.txt", Launcher.PreparePathForGit(t.PathOf("Dir/File.txt"), t.Dir, null));
				Assert.Equal("Dir/none.txt", Launcher.PreparePathForGit(t.PathOf("Dir/none.txt"), t.Dir, null));
				Assert.Equal("", Launcher.PreparePathForGit(t.Dir, t.Dir, null));
				Assert.Throws<ArgumentException>(() => Launcher.PreparePathForGit("/elsewhere/x", t.Dir, null));
				// A sibling folder whose name starts with the work tree's path is still outside
				// it, so the prefix has to end at a folder boundary.
				Assert.Throws<ArgumentException>(() => Launcher.PreparePathForGit(t.Dir + "-sibling/x", t.Dir, null));
			}
		}

		[Fact]
		public void RaisesGitExceptionWithTheExitCode()
		{
			using (TempRepo t = new TempRepo())
			{
				GitException e = Assert.Throws<GitException>(() => GitCommand.RevParse("no-such-ref", t.Dir));
				// git rev-parse exits with 128 for an unknown revision, and the exception carries
				// that code and git's message naming the ref.
				Assert.Equal(128, e.ExitCode);
				Assert.Contains("no-such-ref", e.Message);

				Launcher l = new Launcher();
				l.WorkingDirectory = t.Dir;
				// With the check turned off, no exception is thrown and the exit code is kept: 1
				// for a quiet verify of a ref that does not exist.
				l.CheckExitCode = false;
				l.AppendArgument("rev-parse", "--verify", "-q", "no-such-ref");
				l.Execute();
				Assert.Equal(1, l.ExitCode);
			}
		}

		[Fact]
		public void FeedsStandardInput()
		{
			using (TempRepo t = new TempRepo())
			{
				t.Commit("a.txt", "one\n", "first");
				string head = GitCommand.RevParse("HEAD", t.Dir);
				GitCommand.CreateBranch("topic", "HEAD", t.Dir);
				// Two SHAs go in and one name comes back for each. The assert accepts any of the
				// branches, since both point at the same commit.
				string[] names = GitCommand.NameRev(new string[] { head, head }, t.Dir);
				Assert.Equal(2, names.Length);
				Assert.Contains(names[0], new string[] { "master", "main", "topic" });

				// A child that exits without reading its input: the rest is dropped.
				Launcher l = new Launcher();
				l.WorkingDirectory = t.Dir;
				// 1<<20 characters, about a million, for a git command that never reads them;
				// Execute must still finish and give back its output.
				l.StandardInput = new string('x', 1 << 20);
				l.AppendArgument("rev-parse", "HEAD");
				l.Execute();
				Assert.Equal(head, l.StandardOutput.Trim());
			}
		}

		[Fact]
		public void EmptyDefaultCommentReadsAsNoMessage()
		{
			string saved = Config.DefaultComment;
			try
			{
				// Setting an empty comment makes the getter answer "No message". The finally block
				// puts the old value back, because Config is static and shared by all tests.
				Config.DefaultComment = "";
				Assert.Equal("No message", Config.DefaultComment);
			}
			finally
			{
				Config.DefaultComment = saved;
			}
		}
	}
}
