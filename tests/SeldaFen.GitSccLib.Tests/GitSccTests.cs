/*
 * Calls GitSCC's entry points directly on throwaway repositories and checks the SccRtn codes they
 * return, the dialogs they open and the settings they store. NewSession builds each instance after
 * a TempRepo has set the git path in the static Config. Tests that change other Config values or
 * registry keys put them back in finally blocks, because that state is shared by every test. Calls
 * that open a dialog run inside Ui.Run with their Ui.When handlers queued first, and forms that
 * open from another form are handled by nesting those handlers in the order the forms appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// GitSCC called as the bridge calls it (Module1.cs), on repositories made for the purpose.
	/// </summary>
	public class GitSccTests
	{
		/// <summary>
		/// In the SCC API this flag asks for a quick content check without showing a diff, which is
		/// why the calls that use it need no Ui.Run or dialog handler.
		/// </summary>
		const DiffOptions Quick = DiffOptions.SCC_DIFF_QD_CONTENTS;

		static GitSCC NewSession()
		{
			new TempRepo().Dispose();	// sets Config.GitExePath
			// The delegate passed in ignores its argument and returns 0.
			return new GitSCC(delegate(object o) { return 0; });
		}

		[Fact]
		public void InitializeWithoutGitFails()
		{
			GitSCC scc = NewSession();
			string git = Config.GitExePath;
			List<string> texts = new List<string>();
			SccRtn rtn = 0;
			string name = null, label = null;
			try
			{
				// Points git at a path that does not exist; the real path is restored in finally
				// so that later tests still find git.
				Config.GitExePath = "/nonexistent/git";
				Ui.Run(delegate
				{
					SccCaps caps;
					int a, b;
					// Set up before the call because the failure is reported in a message box that
					// would otherwise block SccInitialize.
					Ui.CloseMessageBox(texts);
					rtn = scc.SccInitialize(null, "Test IDE", out name, out caps, out label, out a, out b);
				});
			}
			finally
			{
				Config.GitExePath = git;
			}
			Assert.Equal(SccRtn.SCC_E_INITIALIZEFAILED, rtn);
			Assert.NotEmpty(texts);
			// Even when initialisation fails, the out name and label are filled in.
			Assert.NotNull(name);
			Assert.NotNull(label);
		}

		[Fact]
		public void QuickDirDiffLooksUnderTheFolder()
		{
			GitSCC scc = NewSession();
			using (TempRepo r = new TempRepo())
			{
				r.Commit("sub/x.txt", "x\n", "first");
				r.Commit("other/y.txt", "y\n", "second");
				r.Write("sub/x.txt", "x, edited\n");
				// Only sub/x.txt is edited, so the other folder reports SCC_OK, while the
				// work-tree root, which contains sub, reports a difference.
				Assert.Equal(SccRtn.SCC_OK, scc.SccDirDiff(null, r.PathOf("other"), Quick, null));
				Assert.Equal(SccRtn.SCC_I_FILEDIFFERS, scc.SccDirDiff(null, r.Dir, Quick, null));
			}
		}

		[Fact]
		public void DiffDialogShowsTheFileDiff()
		{
			GitSCC scc = NewSession();
			DiffToolKind kind = Config.DefaultDiffTool;
			using (TempRepo r = new TempRepo())
			{
				string a = r.Commit("a.txt", "a\n", "first");
				r.Write("a.txt", "a, edited\n");
				string text = null;
				SccRtn rtn = 0;
				try
				{
					// The built-in unified diff, shown in a DiffForm.
					Config.DefaultDiffTool = DiffToolKind.Simple;
					Ui.Run(delegate
					{
						// SccDiff opens a DiffComplexForm whose Go button opens the DiffForm, so
						// the inner handler is queued inside the outer one before Go is clicked.
						Ui.When<DiffComplexForm>(delegate(DiffComplexForm f)
						{
							Ui.When<DiffForm>(delegate(DiffForm d)
							{
								text = Ui.Find<TextBox>(d, "txtDiff").Text;
								d.Close();
							});
							Ui.Find<Button>(f, "btnGo").PerformClick();
							// Cancel then closes the compare form, which lets SccDiff return; it
							// still returns SCC_OK.
							Ui.Find<Button>(f, "btnCancel").PerformClick();
						});
						rtn = scc.SccDiff(null, a, 0, null);
					});
				}
				finally
				{
					Config.DefaultDiffTool = kind;
				}
				Assert.Equal(SccRtn.SCC_OK, rtn);
				Assert.Contains("+a, edited", text);
			}
		}

		[Fact]
		public void DirDiffDialogShowsTheChanges()
		{
			GitSCC scc = NewSession();
			using (TempRepo r = new TempRepo())
			{
				r.Commit("sub/x.txt", "x\n", "first");
				r.Write("sub/x.txt", "x, edited\n");
				string text = null;
				SccRtn rtn = 0;
				Ui.Run(delegate
				{
					Ui.When<DiffForm>(delegate(DiffForm f)
					{
						text = Ui.Find<TextBox>(f, "txtDiff").Text;
						f.Close();
					});
					// Without Quick, SccDirDiff goes straight to a DiffForm for the folder, with
					// no compare form first.
					rtn = scc.SccDirDiff(null, r.PathOf("sub"), 0, null);
				});
				Assert.Equal(SccRtn.SCC_OK, rtn);
				Assert.Contains("+x, edited", text);
			}
		}

		[Fact]
		public void PropertiesDialogShowsTheIndexEntry()
		{
			GitSCC scc = NewSession();
			using (TempRepo r = new TempRepo())
			{
				string a = r.Commit("a.txt", "a\n", "first");
				r.Write("a.txt", "a, edited\n");
				string sha1 = null, status = null;
				SccRtn rtn = 0;
				Ui.Run(delegate
				{
					Ui.When<PropertiesForm>(delegate(PropertiesForm f)
					{
						ListView lv = Ui.Find<ListView>(f, "lvProperties");
						// Rows are read by position: row 5 holds the blob id and row 3 holds the
						// status.
						sha1 = lv.Items[5].SubItems[1].Text;
						status = lv.Items[3].SubItems[1].Text;
						f.Close();
					});
					rtn = scc.SccProperties(null, a);
				});
				Assert.Equal(SccRtn.SCC_OK, rtn);
				// The edit is not staged, so the index entry still carries the committed blob id
				// that rev-parse HEAD:a.txt gives, while the status reports the modification.
				Assert.Equal(r.Git("rev-parse", "HEAD:a.txt"), sha1);
				Assert.Contains("SCC_STATUS_MODIFIED", status);
			}
		}

		[Fact]
		public void OptionsDialogSavesASetting()
		{
			GitSCC scc = NewSession();
			bool old = Config.TrustExitCode;
			object options = null;
			SccRtn ok = 0, cancel = 0;
			PropertyDescriptorCollection shown = null;
			try
			{
				Ui.Run(delegate
				{
					Ui.When<OptionsForm>(delegate(OptionsForm f)
					{
						PropertyGrid grid = Ui.Find<PropertyGrid>(f, "grid");
						// Only properties marked Browsable are collected, and the later checks on
						// the converter and on the hidden RecentPaths rely on that filter.
						shown = TypeDescriptor.GetProperties(grid.SelectedObject, new Attribute[] { BrowsableAttribute.Yes });
						// The grid lists the setting by its display name under its category.
						GridItem root = grid.SelectedGridItem;
						// Climbs from the selected item to the root so that every category and
						// each item under it can be walked.
						while (root.Parent != null)
							root = root.Parent;
						foreach (GridItem category in root.GridItems)
							foreach (GridItem item in category.GridItems)
								if (item.Label == "Trust Exit Code" && category.Label == "Merge Tool")
									item.PropertyDescriptor.SetValue(grid.SelectedObject, !old);
								else if (item.PropertyDescriptor.Name == "ResetWindowLayot")
								{
									// The second reset finds no saved layout left.
									item.PropertyDescriptor.SetValue(grid.SelectedObject, ResetWindowLayotBehaviour.Yes);
									item.PropertyDescriptor.SetValue(grid.SelectedObject, ResetWindowLayotBehaviour.Yes);
								}
						Ui.Find<Button>(f, "btnOK").PerformClick();
					});
					ok = scc.SccGetCommandOptions(null, SccCommand.SCC_COMMAND_OPTIONS, ref options);
					// The second opening of the dialog is cancelled and must return
					// SCC_I_OPERATIONCANCELED.
					Ui.When<OptionsForm>(delegate(OptionsForm f) { Ui.Find<Button>(f, "btnCancel").PerformClick(); });
					cancel = scc.SccGetCommandOptions(null, SccCommand.SCC_COMMAND_OPTIONS, ref options);
				});
				Assert.Equal(SccRtn.SCC_OK, ok);
				Assert.Equal(SccRtn.SCC_I_OPERATIONCANCELED, cancel);
				// OK wrote the flipped flag under the user key's GIT subkey, where it reads back
				// as the integer 1 or 0.
				Assert.Equal(!old ? 1 : 0, Registry.GetValue(Config.UserKey + @"\GIT", "TrustExitCode", null));
				Assert.IsType<EnumTypeConverter>(shown["DefaultMergeTool"].Converter);
				Assert.Null(shown["RecentPaths"]);
			}
			finally
			{
				Config.TrustExitCode = old;
			}
		}

		[Fact]
		public void SubProjectAndParentPath()
		{
			GitSCC scc = NewSession();
			string user = "me", aux = "", path;
			// The parent of C:\work is C:\, and a drive root is its own parent.
			scc.SccGetParentProjectPath(null, ref user, @"C:\work", ref aux, out path);
			Assert.Equal(@"C:\", path);
			scc.SccGetParentProjectPath(null, ref user, @"C:\", ref aux, out path);
			Assert.Equal(@"C:\", path);

			// Null user and auxiliary strings come back as empty strings, and an empty parent path
			// is reported as an unknown project.
			user = null;
			aux = null;
			Assert.Equal(SccRtn.SCC_E_UNKNOWNPROJECT, scc.SccCreateSubProject(null, ref user, "", "lib", ref aux, out path));
			Assert.Equal("", path);
			Assert.Equal("", user);
			Assert.Equal("", aux);
			// A colon inside the sub-project name is a syntax error.
			Assert.Equal(SccRtn.SCC_E_PROJSYNTAXERR, scc.SccCreateSubProject(null, ref user, @"C:\work", "a:b", ref aux, out path));
			Assert.Equal(SccRtn.SCC_E_UNKNOWNPROJECT, scc.SccGetParentProjectPath(null, ref user, "", ref aux, out path));
			Assert.Equal("", path);
		}

		[Fact]
		public void InstallThenUninstall()
		{
			const string providers = @"HKEY_LOCAL_MACHINE\SOFTWARE\SourceCodeControlProvider";
			// Sets another provider as the default beforehand, so the test can see that Install
			// and Uninstall leave it in place.
			Registry.SetValue(providers, "ProviderRegKey", @"Software\Other");
			try
			{
				// Another default provider stays unless we are asked to be the default.
				GitSCC.Install(null, "/opt/gitscc/GitSccBridge.dll", false);
				Assert.Equal(@"Software\Other", Registry.GetValue(providers, "ProviderRegKey", null));
				GitSCC.Uninstall(null);
				Assert.Equal(@"Software\Other", Registry.GetValue(providers, "ProviderRegKey", null));
			}
			finally
			{
				// Removes the value the test added; false means no exception if the value is
				// already gone.
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SourceCodeControlProvider", true))
					k.DeleteValue("ProviderRegKey", false);
			}
		}

		[Fact]
		public void FrontendOpensHistoryForTheChosenFolder()
		{
			string[] recent = Config.RecentPaths;
			using (TempRepo r = new TempRepo())
			{
				r.Commit("a.txt", "a\n", "first");
				string shown = null, history = null;
				try
				{
					// With one recent path, the front end's path box starts on that path.
					Config.RecentPaths = new string[] { r.Dir };
					Ui.Run(delegate
					{
						Ui.When<FrontendForm>(delegate(FrontendForm f)
						{
							shown = Ui.Find<ComboBox>(f, "cmbPath").Text;
							Ui.When<HistoryForm>(delegate(HistoryForm h)
							{
								// Repo is a private field, so reflection is used to read which
								// work tree the history form opened.
								Repository repo = (Repository)typeof(HistoryForm).GetField("Repo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h);
								history = repo.WorkTree;
								h.Close();
							});
							Ui.Find<Button>(f, "btnHistory").PerformClick();
							f.Close();
						});
						// Frontend shows its form modally, so the queued handler clicks History
						// and then closes the form to let this call return.
						GitSCC.Frontend(null, null);
					});
				}
				finally
				{
					Config.RecentPaths = recent;
				}
				Assert.Equal(r.Dir, shown);
				Assert.Equal(r.Dir, history);
			}
		}

		[Fact]
		public void FrontendRefusesAFolderOutsideARepository()
		{
			// A new, empty folder that lies outside any repository; it is deleted in finally.
			string dir = TempRepo.NewDir();
			List<string> texts = new List<string>();
			try
			{
				Ui.Run(delegate
				{
					Ui.When<FrontendForm>(delegate(FrontendForm f)
					{
						Ui.Find<ComboBox>(f, "cmbPath").Text = dir;
						// Set up before the click because the refusal is shown in a message box
						// inside the click handler.
						Ui.CloseMessageBox(texts);
						Ui.Find<Button>(f, "btnHistory").PerformClick();
						f.Close();
					});
					GitSCC.Frontend(null, null);
				});
			}
			finally
			{
				Directory.Delete(dir, true);
			}
			Assert.Contains("Unable to open repository.", texts);
		}

		[Fact]
		public void ErrorPathsReturnTheirCodes()
		{
			GitSCC scc = NewSession();
			using (TempRepo r = new TempRepo())
			{
				string a = r.Commit("a.txt", "a\n", "first");
				string untracked = r.Write("new.txt", "n\n");
				// A file in a separate new folder, outside the test repository; that folder is
				// deleted in finally.
				string outside = Path.Combine(TempRepo.NewDir(), "x.txt");
				File.WriteAllText(outside, "x\n");
				try
				{
					// A file outside any repository, and one git does not track.
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccDiff(null, outside, Quick, null));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccRename(null, outside, outside + "2"));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccProperties(null, outside));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccDiff(null, untracked, Quick, null));
					// A folder outside any repository is likewise not controlled.
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccDirDiff(null, Path.GetDirectoryName(outside), Quick, null));
					// A missing file or folder.
					Assert.Equal(SccRtn.SCC_E_FILENOTEXIST, scc.SccDiff(null, r.PathOf("missing.txt"), Quick, null));
					Assert.Equal(SccRtn.SCC_E_FILENOTEXIST, scc.SccDirDiff(null, r.PathOf("missing"), Quick, null));
					// A new name outside the work tree.
					Assert.Equal(SccRtn.SCC_E_INVALIDFILEPATH, scc.SccRename(null, a, outside + "2"));
					// A command or option that has no options.
					object options = null;
					SccOptValues value;
					// The SCC_OPT_USERDATA option cannot be read, and the diff command has no
					// options dialog.
					Assert.Equal(SccRtn.SCC_E_OPNOTSUPPORTED, scc.SccGetUserOption(SccOptions.SCC_OPT_USERDATA, out value));
					Assert.Equal(SccRtn.SCC_E_OPNOTSUPPORTED, scc.SccGetCommandOptions(null, SccCommand.SCC_COMMAND_DIFF, ref options));
				}
				finally
				{
					Directory.Delete(Path.GetDirectoryName(outside), true);
				}
			}
		}
	}
}
