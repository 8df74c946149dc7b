/*
 * Drives the history, compare and revision-builder forms on a repository that the constructor
 * builds, with the view and diff tools pointed at a shell script that writes every file it is
 * given into a log under .git. ToolOutput reads that log, so a test can tell which versions of a
 * file a tool received and in what order. The Config values the tests change are saved as strings
 * when the instance is made and parsed back in Dispose, which xUnit runs after each test and
 * before the repository is deleted. History, Select, PickFile and Field wrap the common steps:
 * showing the history modally, selecting rows, answering the file chooser and reading private
 * fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// The history, compare and revision builder screens, driven under Xvfb on a repository with
	/// three commits on the current branch (a.txt "one", b.txt, a.txt "two") and one on "topic".
	/// External view and diff tools are a shell script that appends the files it gets to a log.
	/// </summary>
	public class ScreensTests : IDisposable
	{
		readonly TempRepo t = new TempRepo();
		readonly string a, toolLog, tool;
		/// <summary>
		/// Saved in this order as strings; Dispose parses each index back into the matching
		/// setting, so the two lists must stay aligned.
		/// </summary>
		readonly string[] saved = { Config.DefaultViewTool.ToString(), Config.ExternalViewTool, Config.DefaultDiffTool.ToString(),
			Config.ExternalDiffTool, Config.DiffShift.ToString(), Config.DefRevSel.ToString() };

		public ScreensTests()
		{
			a = t.Commit("a.txt", "one\n", "first");
			t.Commit("b.txt", "bee\n", "second");
			t.Commit("a.txt", "two\n", "third");
			t.Git("checkout", "-q", "-b", "topic");
			t.Commit("c.txt", "sea\n", "on topic");
			// Checking out - returns to the branch that was current before topic, so topic's
			// commit is not in the current history.
			t.Git("checkout", "-q", "-");
			// The log and the script live inside .git, so git neither tracks them nor lists them
			// as untracked.
			toolLog = Path.Combine(t.Dir, ".git", "tool.log");
			tool = Path.Combine(t.Dir, ".git", "tool.sh");
			// The script appends the content of each argument file to the log, so the log holds
			// the files in argument order.
			File.WriteAllText(tool, "#!/bin/sh\nfor f in \"$@\"; do cat \"$f\"; done >> '" + toolLog + "'\n");
			// The script needs the executable bit before a tool can run it, and WaitForExit
			// ensures the bit is set before the constructor returns.
			System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
			Config.DefaultViewTool = ViewToolKind.External;
			Config.ExternalViewTool = tool;
			Config.DefaultDiffTool = DiffToolKind.External;
			Config.ExternalDiffTool = tool;
		}

		public void Dispose()
		{
			Config.DefaultViewTool = (ViewToolKind)Enum.Parse(typeof(ViewToolKind), saved[0]);
			Config.ExternalViewTool = saved[1];
			Config.DefaultDiffTool = (DiffToolKind)Enum.Parse(typeof(DiffToolKind), saved[2]);
			Config.ExternalDiffTool = saved[3];
			Config.DiffShift = bool.Parse(saved[4]);
			Config.DefRevSel = (DefaultRevSelect)Enum.Parse(typeof(DefaultRevSelect), saved[5]);
			t.Dispose();
		}

		string Rev(string rev)
		{
			return t.Git("rev-parse", rev);
		}

		string ToolOutput()
		{
			// Empty while no tool has run yet.
			return File.Exists(toolLog) ? File.ReadAllText(toolLog) : "";
		}

		/// <summary>
		/// Shows the history, runs the step on it once it has loaded, and returns what ShowDialog
		/// gave. An exception the list's own painting raises from the message loop is ignored, as
		/// Mono's modal error dialog would hang the test; a step draws the rows it checks itself.
		/// </summary>
		static DialogResult History(Repository repo, Action<HistoryForm, ListView> step)
		{
			DialogResult result = DialogResult.None;
			// A named no-op handler, so that the same delegate can be removed again.
			System.Threading.ThreadExceptionEventHandler ignore = delegate { };
			Ui.Run(delegate
			{
				Application.ThreadException += ignore;
				Ui.When<HistoryForm>(h => step(h, Ui.Find<ListView>(h, "lvHistory")));
				try
				{
					using (HistoryForm h = new HistoryForm(repo))
						result = h.ShowDialog();
				}
				finally
				{
					// Removed in finally, so that exceptions raised outside this dialog reach the
					// usual handling again.
					Application.ThreadException -= ignore;
				}
			});
			return result;
		}

		static void Select(ListView lv, params int[] rows)
		{
			// Cleared first so that only the given rows end up selected.
			lv.SelectedIndices.Clear();
			foreach (int row in rows)
				lv.SelectedIndices.Add(row);
		}

		/// <summary>
		/// Picks the file in the SelectFileForm that the next click opens, among the files the
		/// commits changed or, with showAll, all their files. OK stays off until then.
		/// </summary>
		static void PickFile(string name, bool showAll)
		{
			Ui.When<SelectFileForm>(f =>
			{
				ListBox list = Ui.Find<ListBox>(f, "SelectFileList");
				Button ok = Ui.Find<Button>(f, "btnOK");
				// Setting cbAll first decides which list of files the name is looked up in.
				Ui.Find<CheckBox>(f, "cbAll").Checked = showAll;
				Assert.False(ok.Enabled);
				list.SelectedItem = name;
				Assert.Equal(name, list.SelectedItem);
				ok.PerformClick();
			});
		}

		[Fact]
		public void HistoryListsCommitsOfAllBranchesAndReturnsTheChosenOne()
		{
			// A stash (two commits), a tag that comes after it among the refs, and a second
			// branch off the root commit.
			t.Git("checkout", "-q", "-b", "side", "HEAD~2");
			t.Commit("d.txt", "dee\n", "on side");
			t.Git("checkout", "-q", "-");
			t.Git("tag", "v1", "HEAD~1");
			File.WriteAllText(a, "stashed\n");
			t.Git("stash", "-q");
			// Both ids are read before the dialog opens, so rows can be matched on the full id
			// shown in column 2.
			string tagged = Rev("v1"), root = Rev("HEAD~2");
			HistoryForm form = null;
			int rows = -1, all = -1;
			string labels = null;
			DialogResult result = History(t.Repo, (h, lv) =>
			{
				form = h;
				rows = lv.VirtualListSize;
				// Checking cbAll grows the list from the three current-branch commits to seven: 3
				// plus the topic commit, the side commit and the two stash commits.
				Ui.Find<CheckBox>(h, "cbAll").Checked = true;
				all = lv.VirtualListSize;
				// The ref labels and the graph are filled by background workers; pumping messages
				// until both finish makes the label column and the graph readable.
				System.ComponentModel.BackgroundWorker refs = Field<System.ComponentModel.BackgroundWorker>(h, "bgwBranches");
				System.ComponentModel.BackgroundWorker graph = Field<System.ComponentModel.BackgroundWorker>(h, "bgwGraph");
				while (refs.IsBusy || graph.IsBusy)
					Application.DoEvents();
				for (int i = 0; i < all; i++)
				{
					// Column 2 holds the full commit id and column 1 the ref labels; the tagged
					// row must read exactly v1.
					if (lv.Items[i].SubItems[2].Text == tagged)
						labels = lv.Items[i].SubItems[1].Text;
					// The root's row, where both branches end, is drawn.
					if (lv.Items[i].SubItems[2].Text == root)
						using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(100, 20))
						using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
							Ui.Call(h, "lvHistory_DrawSubItem", lv, new DrawListViewSubItemEventArgs(g, new System.Drawing.Rectangle(0, 0, 100, 20),
								lv.Items[i], lv.Items[i].SubItems[0], i, 0, lv.Columns[0], 0));
				}
				// Unchecking returns the list to the three current-branch rows, and OK must stay
				// off while no row is selected.
				Ui.Find<CheckBox>(h, "cbAll").Checked = false;
				Assert.False(Ui.Find<Button>(h, "btnOk").Enabled);
				// Row 1 is the second-newest commit, HEAD~1, which the form then exposes as
				// m_Commit.
				Select(lv, 1);
				Ui.Find<Button>(h, "btnOk").PerformClick();
			});
			Assert.Equal(3, rows);
			Assert.Equal(7, all);
			Assert.Equal("v1", labels);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(Rev("HEAD~1"), form.m_Commit);
		}

		[Fact]
		public void HistoryRestrictsToChosenFilesAndSearches()
		{
			int restricted = -1, whole = -1, byRevision = -1, byMessage = -1;
			string shown = null, wholeDiff = null;
			System.Drawing.Color notFound = System.Drawing.Color.Empty;
			History(t.Repo, (h, lv) =>
			{
				Ui.When<LsFilesForm>(f =>
				{
					foreach (ListViewItem item in Ui.Find<ListView>(f, "lvFiles").Items)
						item.Checked = item.Text == "b.txt";
					Ui.Find<Button>(f, "btnOK").PerformClick();
				});
				// The files dialog, answered by checking only b.txt, limits the list to the one
				// commit that touched b.txt and shows that name in txtFiles.
				Ui.Find<Button>(h, "btnFiles").PerformClick();
				restricted = lv.VirtualListSize;
				shown = Ui.Find<TextBox>(h, "txtFiles").Text;
				// Checking chbFiles brings the count back to three.
				Ui.Find<CheckBox>(h, "chbFiles").Checked = true;
				whole = lv.VirtualListSize;
				Select(lv, 0);
				// Selecting the newest row fills rtbContent with that commit's diff, which
				// contains +two.
				wholeDiff = Ui.Find<RichTextBox>(h, "rtbContent").Text;

				TextBox search = Ui.Find<TextBox>(h, "tbSearch");
				KeyEventArgs enter = new KeyEventArgs(Keys.Enter);
				// Searching for HEAD~2 selects row 2, the root commit.
				search.Text = "HEAD~2";
				Ui.Call(h, "tbSearch_KeyUp", search, enter);
				byRevision = lv.SelectedIndices[0];
				ContextMenuStrip menu = Field<ContextMenuStrip>(h, "mnuSearch");
				// After item 4 of the search menu is clicked, searching for sec selects row 1, the
				// commit whose message is second.
				Ui.Call(h, "mnuSearch_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[4]));
				Select(lv, 0);
				search.Text = "sec";
				Ui.Call(h, "tbSearch_KeyUp", search, enter);
				byMessage = lv.SelectedIndices[0];
				search.Text = "no such message";
				Ui.Call(h, "tbSearch_KeyUp", search, enter);
				// A search with no match turns the box red.
				notFound = search.BackColor;
				h.Close();
			});
			Assert.Equal(1, restricted);
			Assert.Equal("b.txt", shown);
			Assert.Equal(3, whole);
			Assert.Contains("+two", wholeDiff);
			Assert.Equal(2, byRevision);
			Assert.Equal(1, byMessage);
			Assert.Equal(System.Drawing.Color.Red, notFound);
		}

		/// <summary>A private field of the history form.</summary>
		static T Field<T>(HistoryForm h, string name)
		{
			return (T)typeof(HistoryForm).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(h);
		}

		[Fact]
		public void HistoryViewsBlamesAndSavesAFileAtARevision()
		{
			string saveAs = Path.Combine(t.Dir, ".git", "saved.txt");
			string viewed = null, beforeCancel = null, rootDiff = null;
			History(t.Repo, (h, lv) =>
			{
				// Row 2 is the root commit, whose diff adds a.txt with the content one.
				Select(lv, 2);
				rootDiff = Ui.Find<RichTextBox>(h, "rtbContent").Text;
				// Each PickFile is queued just before the button that opens the chooser; this
				// first one looks only among the files the root commit changed.
				PickFile("a.txt", false);
				Ui.Find<Button>(h, "btnView").PerformClick();
				viewed = ToolOutput();
				PickFile("a.txt", true);
				Ui.Find<Button>(h, "btnBlame").PerformClick();
				PickFile("a.txt", true);
				// The save dialog is matched by its class name, and its combo box is found by the
				// file's name.
				Ui.When<Form>(f => f.GetType().Name == "DialogForm", f =>
				{
					Ui.Find<ComboBox>(f, "a.txt").Text = saveAs;
					Ui.Find<Button>(f, "Save").PerformClick();
				});
				Ui.Find<Button>(h, "btnSave").PerformClick();
				// Cancelling the file choice does nothing.
				beforeCancel = ToolOutput();
				// Closing the chooser without OK must not run the tool, so the log is compared
				// before and after.
				Ui.When<SelectFileForm>(f => f.Close());
				Ui.Find<Button>(h, "btnView").PerformClick();
				h.Close();
			});
			Assert.Contains("+one", rootDiff);
			Assert.Equal("one\n", viewed);
			Assert.Equal(beforeCancel, ToolOutput());
			// The blame output follows the view output in the log, and its line starts with the
			// root commit's abbreviated id after any ^ that git puts before a boundary commit.
			string blame = ToolOutput().Substring(viewed.Length);
			Assert.StartsWith(Rev("HEAD~2").Substring(0, 7), blame.TrimStart('^'));
			Assert.Contains("Test User", blame);
			Assert.EndsWith("one", blame.TrimEnd());
			Assert.Equal("one\n", File.ReadAllText(saveAs));
		}

		[Fact]
		public void HistoryDiffsThreeChosenRevisions()
		{
			Config.DiffShift = true;
			History(t.Repo, (h, lv) =>
			{
				// Selecting all three rows is what enables the three-revision diff button.
				Select(lv, 0, 1, 2);
				Assert.True(Ui.Find<Button>(h, "btnDiffs").Enabled);
				PickFile("a.txt", false);
				Ui.Find<Button>(h, "btnDiffs").PerformClick();
				h.Close();
			});
			// Ancestor (third row), second, first: a.txt at "first", "second" and "third".
			Assert.Equal("one\none\ntwo\n", ToolOutput());
		}

		[Fact]
		public void ComparePicksRevisionsThroughHistoryAndBuilderAndRunsTheTool()
		{
			// DiffShift is off, so the tool receives the second revision before the first.
			Config.DiffShift = false;
			string rev1 = null, rev2 = null;
			Ui.Run(delegate
			{
				Ui.When<DiffComplexForm>(d =>
				{
					// Changed inside the handler, so btnRev1 opens the history dialog, and after
					// the next change btnRev2 opens the revision builder.
					Config.DefRevSel = DefaultRevSelect.HistDialog;
					Ui.When<HistoryForm>(h =>
					{
						// Only the two commits that touch a.txt are listed.
						ListView lv = Ui.Find<ListView>(h, "lvHistory");
						Assert.Equal(2, lv.VirtualListSize);
						// Row 1 of the two listed commits is the older one, HEAD~2, which lands in
						// cmbRev1 as a full id.
						Select(lv, 1);
						Ui.Find<Button>(h, "btnOk").PerformClick();
					});
					Ui.Find<Button>(d, "btnRev1").PerformClick();
					rev1 = Ui.Find<ComboBox>(d, "cmbRev1").Text;

					Config.DefRevSel = DefaultRevSelect.RevBuild;
					// This handler waits until the builder's status reads found before it chooses
					// topic and presses OK.
					Ui.When<RevisionConstructor>(r => Ui.Find<TextBox>(r, "labRezRevision").Text.StartsWith("found"), r =>
					{
						Ui.Find<ComboBox>(r, "comboBranch").Text = "topic";
						Ui.Find<Button>(r, "btnOk").PerformClick();
					});
					Ui.Find<Button>(d, "btnRev2").PerformClick();
					rev2 = Ui.Find<ComboBox>(d, "cmbRev2").Text;

					// The index into the tool combo box equals the DiffToolKind value.
					Ui.Find<ComboBox>(d, "cmbTool").SelectedIndex = (int)DiffToolKind.External;
					Ui.Find<Button>(d, "btnGo").PerformClick();
					d.Close();
				});
				// The compare form is opened on a.txt with no revisions preset.
				using (DiffComplexForm d = new DiffComplexForm(a, t.Repo))
					d.ShowDialog(null);
			});
			Assert.Equal(Rev("HEAD~2"), rev1);
			Assert.Equal("topic", rev2);
			// Second (topic: "two") then first ("one").
			Assert.Equal("two\none\n", ToolOutput());
		}

		[Fact]
		public void CompareSimpleShowsTheUnifiedDiff()
		{
			Config.DiffShift = true;
			Config.DefaultDiffTool = DiffToolKind.Simple;
			string title = null, text = null;
			Ui.Run(delegate
			{
				Ui.When<DiffForm>(f =>
				{
					title = f.Text;
					text = Ui.Find<TextBox>(f, "txtDiff").Text;
					f.Close();
				});
				// A commit text and a date with a space, as the revision builder makes them.
				using (DiffComplexForm d = new DiffComplexForm(a, ":/first", "HEAD@{2099-01-01 00:00:00}", null, t.Repo))
					Assert.Equal(DialogResult.OK, d.ShowDialog(null));
			});
			// The far-future date resolves to the current HEAD, where a.txt holds two, and :/first
			// holds one; with DiffShift the diff runs from the date to :/first, which gives -two
			// then +one with CRLF line ends.
			Assert.Equal("HEAD@{2099-01-01 00:00:00}:" + a + " - :/first:" + a, title);
			Assert.Contains("-two\r\n+one", text);
		}

		[Fact]
		public void RevisionBuilderBuildsAnExpressionFromBranchAndAncestors()
		{
			string result = null, status = null;
			bool emptyAccepted = true;
			Ui.Run(delegate
			{
				Ui.When<RevisionConstructor>(r =>
				{
					// A peel suffix after a sign is drawn as one step when the form repaints (the
					// text's own handler, which reports errors in a box, is held off meanwhile).
					TextBox rez = Ui.Find<TextBox>(r, "textRezRevision");
					// Builds a delegate equal to the one the form subscribed, since delegates with
					// the same target and method compare equal, so that -= can detach it.
					EventHandler changed = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), r, "textRezRevision_TextChanged");
					rez.TextChanged -= changed;
					rez.Text = "topic^{commit}";
					Ui.Call(r, "RevisionConstructor_Paint", r, null);
					rez.TextChanged += changed;
					Ui.Find<ComboBox>(r, "comboBranch").Text = "topic";
					Ui.When<InputBox>(ib =>
					{
						TextBox value = Ui.Find<TextBox>(ib, "txtValue");
						// OK in the input box must be disabled while the value is empty.
						value.Text = "";
						emptyAccepted = Ui.Find<Button>(ib, "btnOK").Enabled;
						value.Text = "2";
						Ui.Find<Button>(ib, "btnOK").PerformClick();
					});
					// Of the steps added below, this one with 2 and a single default branch step
					// survive the cancels and the delete, which gives the ~2^1 in the asserted
					// result.
					Ui.Find<Button>(r, "butAddParent").PerformClick();
					// Cancelled, neither adds a step.
					Ui.When<InputBox>(ib => ib.Close());
					Ui.Find<Button>(r, "butAddParent").PerformClick();
					Ui.When<InputBox>(ib => ib.Close());
					Ui.Find<Button>(r, "butAddBranch").PerformClick();
					Ui.When<InputBox>(ib => Ui.Find<Button>(ib, "btnOK").PerformClick());
					Ui.Find<Button>(r, "butAddBranch").PerformClick();
					Ui.When<InputBox>(ib => Ui.Find<Button>(ib, "btnOK").PerformClick());
					Ui.Find<Button>(r, "butAddBranch").PerformClick();
					Ui.Find<Button>(r, "butDeleteLast").PerformClick();
					// One branch back is topic, checked out before the current branch.
					Ui.Find<RadioButton>(r, "radioBranchBack").Checked = true;
					Ui.Find<TextBox>(r, "textBranchBack").Text = "1";
					// Queued for the same form type again, this handler waits until the status
					// line reads found, then records it and presses OK.
					Ui.When<RevisionConstructor>(x => Ui.Find<TextBox>(x, "labRezRevision").Text.StartsWith("found"), x =>
					{
						status = Ui.Find<TextBox>(x, "labRezRevision").Text;
						Ui.Find<Button>(x, "btnOk").PerformClick();
					});
				});
				using (RevisionConstructor r = new RevisionConstructor(t.Dir))
				{
					r.ShowDialog();
					result = r.m_sRezRevision;
				}
			});
			Assert.False(emptyAccepted);
			Assert.Equal("@{-1}~2^1", result);
			// topic~2 is second and its ^1 is first, the root commit, so the status shows that id
			// followed by git's commit output in CRLF lines, including the first message.
			Assert.StartsWith("found ( " + Rev("topic~2^1") + " )\r\ncommit " + Rev("topic~2^1"), status);
			Assert.Contains("first", status);
		}

		[Fact]
		public void RevisionBuilderRefusesWhatDoesNotResolve()
		{
			bool ok = true;
			string result = "unset";
			Ui.Run(delegate
			{
				Ui.When<RevisionConstructor>(r =>
				{
					Ui.Find<TextBox>(r, "textCommitText").Text = "no such message";
					// Waits until the status reads not found, then records whether OK is enabled
					// and closes without accepting.
					Ui.When<RevisionConstructor>(x => Ui.Find<TextBox>(x, "labRezRevision").Text == "not found", x =>
					{
						ok = Ui.Find<Button>(x, "btnOk").Enabled;
						x.Close();
					});
				});
				using (RevisionConstructor r = new RevisionConstructor(t.Dir))
				{
					r.ShowDialog();
					result = r.m_sRezRevision;
				}
			});
			Assert.False(ok);
			// Closing without OK leaves m_sRezRevision empty, which replaces the unset marker.
			Assert.Equal("", result);
		}
	}
}
