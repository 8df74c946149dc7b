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
		const DiffOptions Quick = DiffOptions.SCC_DIFF_QD_CONTENTS;

		static GitSCC NewSession()
		{
			new TempRepo().Dispose();	// sets Config.GitExePath
			return new GitSCC(delegate(object o) { return 0; });
		}

		static Button FindButton(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && c.Text == text)
					return (Button)c;
				Button b = FindButton(c, text);
				if (b != null)
					return b;
			}
			return null;
		}

		[Fact]
		public void SessionStartsAndEndsWithNameAndCapabilities()
		{
			GitSCC scc = NewSession();
			string name, label;
			SccCaps caps;
			int checkoutLen, commentLen;
			Assert.Equal(SccRtn.SCC_OK, scc.SccInitialize(null, "Test IDE", out name, out caps, out label, out checkoutLen, out commentLen));
			Assert.Equal("GitSCC", name);
			Assert.Equal(SccCaps.SCC_CAP_RENAME | SccCaps.SCC_CAP_DIFF | SccCaps.SCC_CAP_PROPERTIES | SccCaps.SCC_CAP_GETCOMMANDOPTIONS
				| SccCaps.SCC_CAP_GETEVENTS | SccCaps.SCC_CAP_CREATESUBPROJECT | SccCaps.SCC_CAP_GETPARENTPROJECT
				| SccCaps.SCC_CAP_BATCH | SccCaps.SCC_CAP_DIRECTORYDIFF, caps);
			Assert.False(String.IsNullOrEmpty(label));
			Assert.True(checkoutLen > 0 && commentLen > 0);
			Assert.Equal(SccRtn.SCC_OK, GitSCC.SccBeginBatch());
			Assert.Equal(SccRtn.SCC_OK, GitSCC.SccEndBatch());
			Assert.Equal(SccRtn.SCC_OK, scc.SccCloseProject());
			Assert.Equal(SccRtn.SCC_OK, scc.SccUninitialize());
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
				Config.GitExePath = "/nonexistent/git";
				Ui.Run(delegate
				{
					SccCaps caps;
					int a, b;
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
			Assert.NotNull(name);
			Assert.NotNull(label);
		}

		[Fact]
		public void RenameQueuesTwoStatusEvents()
		{
			GitSCC scc = NewSession();
			using (TempRepo r = new TempRepo())
			{
				string a = r.Commit("a.txt", "a\n", "first");
				string b = r.PathOf("b.txt");
				Assert.Equal(SccRtn.SCC_OK, scc.SccRename(null, a, b));
				Assert.Equal("R100\ta.txt\tb.txt", r.Git("diff", "--cached", "--name-status", "-M"));

				string file;
				SccStatus status;
				int remaining;
				Assert.Equal(SccRtn.SCC_OK, scc.SccGetEvents(out file, out status, out remaining));
				Assert.Equal(a, file);
				Assert.Equal(SccStatus.SCC_STATUS_NOTCONTROLLED, status);
				Assert.Equal(1, remaining);
				scc.SccGetEvents(out file, out status, out remaining);
				Assert.Equal(b, file);
				Assert.Equal(SccStatus.SCC_STATUS_CONTROLLED, status);
				Assert.Equal(0, remaining);
				scc.SccGetEvents(out file, out status, out remaining);
				Assert.Equal("", file);
				Assert.Equal(0, remaining);
			}
		}

		[Fact]
		public void QuickDiffTellsChangedFromUnchanged()
		{
			GitSCC scc = NewSession();
			using (TempRepo r = new TempRepo())
			{
				string changed = r.Commit("changed.txt", "one\n", "first");
				string same = r.Commit("same.txt", "two\n", "second");
				r.Write("changed.txt", "one, edited\n");
				Assert.Equal(SccRtn.SCC_I_FILEDIFFERS, scc.SccDiff(null, changed, Quick, null));
				Assert.Equal(SccRtn.SCC_OK, scc.SccDiff(null, same, DiffOptions.SCC_DIFF_QD_TIME, null));
			}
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
				Assert.Equal(SccRtn.SCC_I_FILEDIFFERS, scc.SccDirDiff(null, r.PathOf("sub"), Quick, null));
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
						Ui.When<DiffComplexForm>(delegate(DiffComplexForm f)
						{
							Ui.When<DiffForm>(delegate(DiffForm d)
							{
								foreach (Control c in d.Controls)
									if (c is TextBox)
										text = c.Text;
								d.Close();
							});
							FindButton(f, "Go").PerformClick();
							FindButton(f, "Cancel").PerformClick();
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
						foreach (Control c in f.Controls)
							if (c is TextBox)
								text = c.Text;
						f.Close();
					});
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
						sha1 = lv.Items[5].SubItems[1].Text;
						status = lv.Items[3].SubItems[1].Text;
						f.Close();
					});
					rtn = scc.SccProperties(null, a);
				});
				Assert.Equal(SccRtn.SCC_OK, rtn);
				Assert.Equal(r.Git("rev-parse", "HEAD:a.txt"), sha1);
				Assert.Contains("SCC_STATUS_MODIFIED", status);
			}
		}

		[Fact]
		public void OptionsDialogSavesASetting()
		{
			GitSCC scc = NewSession();
			Assert.Equal(SccRtn.SCC_I_ADV_SUPPORT, scc.SccCheckCommandOptions(null, SccCommand.SCC_COMMAND_OPTIONS));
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
						shown = TypeDescriptor.GetProperties(grid.SelectedObject, new Attribute[] { BrowsableAttribute.Yes });
						// The grid lists the setting by its display name under its category.
						GridItem root = grid.SelectedGridItem;
						while (root.Parent != null)
							root = root.Parent;
						foreach (GridItem category in root.GridItems)
							foreach (GridItem item in category.GridItems)
								if (item.Label == "Trust Exit Code" && category.Label == "Merge Tool")
									item.PropertyDescriptor.SetValue(grid.SelectedObject, !old);
						FindButton(f, "OK").PerformClick();
					});
					ok = scc.SccGetCommandOptions(null, SccCommand.SCC_COMMAND_OPTIONS, ref options);
					Ui.When<OptionsForm>(delegate(OptionsForm f) { FindButton(f, "Cancel").PerformClick(); });
					cancel = scc.SccGetCommandOptions(null, SccCommand.SCC_COMMAND_OPTIONS, ref options);
				});
				Assert.Equal(SccRtn.SCC_OK, ok);
				Assert.Equal(SccRtn.SCC_I_OPERATIONCANCELED, cancel);
				Assert.Null(options);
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
		public void UserOptionAndSetOption()
		{
			GitSCC scc = NewSession();
			SccOptValues value;
			Assert.Equal(SccRtn.SCC_OK, scc.SccGetUserOption((SccOptions)SccUserOptions.SCC_USEROPT_CHECKOUT_LOCALVER, out value));
			Assert.Equal((int)SccUserOptValues.SCC_USEROPT_COLV_YES, (int)value);
			Assert.Equal(SccRtn.SCC_E_OPNOTSUPPORTED, scc.SccGetUserOption(SccOptions.SCC_OPT_USERDATA, out value));
			Assert.Equal(0, (int)value);

			Assert.Equal(SccRtn.SCC_OK, scc.SccSetOption(SccOptions.SCC_OPT_HASCANCELMODE, SccOptValues.SCC_OPT_HCM_YES));
			Assert.Equal(SccRtn.SCC_E_OPNOTSUPPORTED, scc.SccSetOption(SccOptions.SCC_OPT_NAMECHANGEPFN, 0));
			Assert.Equal(SccRtn.SCC_E_OPNOTSUPPORTED, scc.SccSetOption(SccOptions.SCC_OPT_SHARESUBPROJ, 0));
			// With the event queue off, a rename queues nothing.
			Assert.Equal(SccRtn.SCC_OK, scc.SccSetOption(SccOptions.SCC_OPT_EVENTQUEUE, SccOptValues.SCC_OPT_EQ_DISABLE));
			using (TempRepo r = new TempRepo())
			{
				string a = r.Commit("a.txt", "a\n", "first");
				Assert.Equal(SccRtn.SCC_OK, scc.SccRename(null, a, r.PathOf("b.txt")));
				string file;
				SccStatus status;
				int remaining;
				scc.SccGetEvents(out file, out status, out remaining);
				Assert.Equal("", file);
			}
		}

		[Fact]
		public void SubProjectAndParentPath()
		{
			GitSCC scc = NewSession();
			string user = "me", aux = "", path;
			Assert.Equal(SccRtn.SCC_OK, scc.SccCreateSubProject(null, ref user, @"C:\work\app", "lib", ref aux, out path));
			Assert.Equal(@"C:\work\app\lib", path);
			Assert.Equal("me", user);
			Assert.Equal(SccRtn.SCC_OK, scc.SccGetParentProjectPath(null, ref user, path, ref aux, out path));
			Assert.Equal(@"C:\work\app", path);
			scc.SccGetParentProjectPath(null, ref user, @"C:\work", ref aux, out path);
			Assert.Equal(@"C:\", path);
			scc.SccGetParentProjectPath(null, ref user, @"C:\", ref aux, out path);
			Assert.Equal(@"C:\", path);

			user = null;
			aux = null;
			Assert.Equal(SccRtn.SCC_E_UNKNOWNPROJECT, scc.SccCreateSubProject(null, ref user, "", "lib", ref aux, out path));
			Assert.Equal("", path);
			Assert.Equal("", user);
			Assert.Equal("", aux);
			Assert.Equal(SccRtn.SCC_E_PROJSYNTAXERR, scc.SccCreateSubProject(null, ref user, @"C:\work", "a:b", ref aux, out path));
			Assert.Equal(SccRtn.SCC_E_UNKNOWNPROJECT, scc.SccGetParentProjectPath(null, ref user, "", ref aux, out path));
			Assert.Equal("", path);
		}

		[Fact]
		public void InstallThenUninstall()
		{
			const string providers = @"HKEY_LOCAL_MACHINE\SOFTWARE\SourceCodeControlProvider";
			string ours = @"Software\SeldaFen Software\GitSCC";
			Registry.SetValue(providers, "ProviderRegKey", @"Software\Other");
			try
			{
				// Another default provider stays unless we are asked to be the default.
				GitSCC.Install(null, "/opt/gitscc/GitSccBridge.dll", false);
				Assert.Equal(@"Software\Other", Registry.GetValue(providers, "ProviderRegKey", null));
				Assert.Equal("/opt/gitscc/GitSccBridge.dll", Registry.GetValue(Config.GlobalKey, "SCCServerPath", null));
				Assert.Equal("GitSCC", Registry.GetValue(Config.GlobalKey, "SCCServerName", null));
				Assert.Equal(ours, Registry.GetValue(providers + @"\InstalledSCCProviders", "GitSCC", null));
				GitSCC.Uninstall(null);
				Assert.Equal(@"Software\Other", Registry.GetValue(providers, "ProviderRegKey", null));

				GitSCC.Install(null, "/opt/gitscc/GitSccBridge.dll", true);
				Assert.Equal(ours, Registry.GetValue(providers, "ProviderRegKey", null));
				GitSCC.Uninstall(null);
				Assert.Null(Registry.GetValue(providers, "ProviderRegKey", null));
				Assert.Null(Registry.GetValue(providers + @"\InstalledSCCProviders", "GitSCC", null));
				Assert.Null(Registry.GetValue(Config.GlobalKey, "SCCServerPath", null));
				Assert.Null(Registry.GetValue(Config.GlobalKey, "SCCServerName", null));
			}
			finally
			{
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
					Config.RecentPaths = new string[] { r.Dir };
					Ui.Run(delegate
					{
						Ui.When<FrontendForm>(delegate(FrontendForm f)
						{
							shown = Ui.Find<ComboBox>(f, "cmbPath").Text;
							Ui.When<HistoryForm>(delegate(HistoryForm h)
							{
								Repository repo = (Repository)typeof(HistoryForm).GetField("Repo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h);
								history = repo.WorkTree;
								h.Close();
							});
							FindButton(f, "History").PerformClick();
							f.Close();
						});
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
			string dir = TempRepo.NewDir();
			List<string> texts = new List<string>();
			try
			{
				Ui.Run(delegate
				{
					Ui.When<FrontendForm>(delegate(FrontendForm f)
					{
						Ui.Find<ComboBox>(f, "cmbPath").Text = dir;
						Ui.CloseMessageBox(texts);
						FindButton(f, "History").PerformClick();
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
				string outside = Path.Combine(TempRepo.NewDir(), "x.txt");
				File.WriteAllText(outside, "x\n");
				try
				{
					// A file outside any repository, and one git does not track.
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccDiff(null, outside, Quick, null));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccRename(null, outside, outside + "2"));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccProperties(null, outside));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccDiff(null, untracked, Quick, null));
					Assert.Equal(SccRtn.SCC_E_FILENOTCONTROLLED, scc.SccDirDiff(null, Path.GetDirectoryName(outside), Quick, null));
					// A missing file or folder.
					Assert.Equal(SccRtn.SCC_E_FILENOTEXIST, scc.SccDiff(null, r.PathOf("missing.txt"), Quick, null));
					Assert.Equal(SccRtn.SCC_E_FILENOTEXIST, scc.SccDirDiff(null, r.PathOf("missing"), Quick, null));
					// A new name outside the work tree.
					Assert.Equal(SccRtn.SCC_E_INVALIDFILEPATH, scc.SccRename(null, a, outside + "2"));
					// A command or option that has no options.
					object options = null;
					Assert.Equal(SccRtn.SCC_E_OPNOTSUPPORTED, scc.SccCheckCommandOptions(null, SccCommand.SCC_COMMAND_GET));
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
