/*
 * xUnit tests that call the bridge functions directly with std::string blocks, the way a host IDE
 * would, and check return codes, out strings, git state, the registry and the log. xUnit builds a
 * new instance for each test, so each test gets its own TempRepo. A test that calls Initialize
 * also leaves a context, which Dispose uninitializes before deleting the repository. Block and
 * Text build and read the native strings, Initialize also checks the out values every initialize
 * must give, and NextEvent takes one event from the provider's queue. One test runs IdeHost.exe as
 * a child process under mono.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// The bridges of GitSccBridge called as the IDE calls them: std::string blocks (made through the
	/// msvcstl stand-in) in, return code and out values back.
	/// </summary>
	public unsafe class BridgeTests : IDisposable
	{
		/// <summary>
		/// Created again for every test, because xUnit makes a new instance for each one; Dispose
		/// deletes it.
		/// </summary>
		readonly TempRepo repo = new TempRepo();
		void* context;

		public void Dispose()
		{
			// Tests that never call Initialize, such as the install test, leave context null, so
			// no uninitialize call is made for them.
			if (context != null)
				Module1.SccUninitializeBridge(context);
			repo.Dispose();
		}

		static std.NativeBlock28* Block(string text)
		{
			std.NativeBlock28* block = (std.NativeBlock28*)Marshal.AllocHGlobal(28).ToPointer();
			for (int i = 0; i < 28; i++)
				((byte*)block)[i] = 0;
			if (text != null)
			{
				IntPtr ansi = Marshal.StringToHGlobalAnsi(text);
				Module1.NativeStringAssign(block, (sbyte*)ansi.ToPointer());
				Marshal.FreeHGlobal(ansi);
			}
			return block;
		}

		static string Text(std.NativeBlock28* block)
		{
			return new string(Module1.GetNativeStringData(block), 0, (int)Module1.NativeStringSize(block));
		}

		int Initialize(out string sccName, out SccCaps caps)
		{
			void* pContext;
			int nCaps, checkoutCommentLen, commentLen;
			std.NativeBlock28* name = Block(null);
			std.NativeBlock28* auxPathLabel = Block(null);
			// No window is passed: every test here calls the bridges with a null handle.
			int rc = Module1.SccInitializeBridge(&pContext, null, Block("BridgeTests"), name, &nCaps, auxPathLabel, &checkoutCommentLen, &commentLen);
			context = pContext;
			sccName = Text(name);
			caps = (SccCaps)nCaps;
			// Any successful initialize must give a non-empty aux path label and positive comment
			// lengths.
			Assert.NotEqual("", Text(auxPathLabel));
			Assert.True(checkoutCommentLen > 0 && commentLen > 0);
			return rc;
		}

		void Initialize()
		{
			string name;
			SccCaps caps;
			Assert.Equal(0, Initialize(out name, out caps));
		}

		string NextEvent(out SccStatus status, out int remaining)
		{
			// Filled with "left over" before the call, so an empty result proves the bridge
			// overwrote the out string and did not leave it alone.
			std.NativeBlock28* fileName = Block("left over");
			int lStatus, nRemaining;
			Assert.Equal(0, Module1.SccGetEventsBridge(context, fileName, &lStatus, &nRemaining));
			status = (SccStatus)lStatus;
			remaining = nRemaining;
			return Text(fileName);
		}

		[Fact]
		public void Initialize_GivesProviderName()
		{
			string name;
			SccCaps caps;
			Assert.Equal(0, Initialize(out name, out caps));
			Assert.Equal(Config.ProductName, name);
		}

		[Fact]
		public void Rename_MovesFileInGit_EventsReportBothNames()
		{
			string oldName = repo.Commit("old.txt", "text\n", "first");
			string newName = repo.PathOf("sub/new.txt");
			Initialize();

			Assert.Equal(0, Module1.SccRenameBridge(context, null, Block(oldName), Block(newName)));

			// Git reports a staged rename with identical content, so the rename was made in the
			// index and not only on disk.
			Assert.Equal("R100\told.txt\tsub/new.txt", repo.Git("diff", "--cached", "--name-status", "-M"));
			SccStatus status;
			int remaining;
			// One rename queues two events. The old name comes first as not controlled with 1
			// remaining, then the new name as controlled with 0 remaining. A third call on the
			// empty queue still returns 0, with an empty name.
			Assert.Equal(oldName, NextEvent(out status, out remaining));
			Assert.Equal(SccStatus.SCC_STATUS_NOTCONTROLLED, status);
			Assert.Equal(1, remaining);
			Assert.Equal(newName, NextEvent(out status, out remaining));
			Assert.Equal(SccStatus.SCC_STATUS_CONTROLLED, status);
			Assert.Equal(0, remaining);
			Assert.Equal("", NextEvent(out status, out remaining));
			Assert.Equal(0, remaining);
		}

		[Fact]
		public void IdeHost_RenamesTheFileOnDisk_ReadsAUserOption()
		{
			string file = repo.Commit("a.txt", "text\n", "first");
			// Through the library's Process2: Mono's own Process would take over reaping the children
			// that the kernel32 stand-in waits for.
			Process2 host = new Process2();
			// Runs mono IdeHost.exe from the test assembly's folder with a rename followed by a
			// user option read. The asserts need IdeHost to have printed value 1, exited with 0,
			// and moved the file, since git's status then shows a staged rename.
			host.FileName = "mono";
			host.Arguments = String.Format("IdeHost.exe --git {0} rename {1} {2} useroption SCC_USEROPT_CHECKOUT_LOCALVER",
				Config.GitExePath, file, repo.PathOf("b.txt"));
			host.WorkingDirectory = Path.GetDirectoryName(typeof(BridgeTests).Assembly.Location);
			host.Start();
			Assert.Contains("useroption: 0 value=1", host.StandardOutputText);
			Assert.Equal(0, host.ExitCode);
			Assert.Equal("R  a.txt -> b.txt", repo.Git("status", "--porcelain"));
		}

		[Fact]
		public void QuickDiff_FileAndDirectory_ReportTheChange()
		{
			string file = repo.Commit("sub/a.txt", "one\n", "first");
			repo.Write("sub/a.txt", "two\n");
			Initialize();

			// Both the file and its folder must give the same code for a quick diff of a changed
			// file; a file that was never in the repository must give a different, negative code.
			Assert.Equal(6, Module1.SccDiffBridge(context, null, Block(file), (int)DiffOptions.SCC_DIFF_QUICK_DIFF, null));
			Assert.Equal(6, Module1.SccDirDiffBridge(context, null, Block(repo.PathOf("sub")), (int)DiffOptions.SCC_DIFF_QUICK_DIFF, null));
			Assert.Equal(-28, Module1.SccDiffBridge(context, null, Block(repo.PathOf("missing.txt")), (int)DiffOptions.SCC_DIFF_QUICK_DIFF, null));
		}

		[Fact]
		public void OptionCalls_AnswerAsTheIdeExpects()
		{
			string file = repo.Commit("a.txt", "text\n", "first");
			Initialize();
			int value;

			// These exact codes and values are what the IDE sees for a supported command, an
			// unsupported command, the check-out-local-version user option, and an option the
			// provider refuses.
			Assert.Equal(1, Module1.SccCheckCommandBridge(context, null, SccCommand.SCC_COMMAND_OPTIONS));
			Assert.Equal(-14, Module1.SccCheckCommandBridge(context, null, SccCommand.SCC_COMMAND_GET));
			Assert.Equal(0, Module1.SccGetUserOptionBridge(context, (int)SccUserOptions.SCC_USEROPT_CHECKOUT_LOCALVER, &value));
			Assert.Equal((int)SccUserOptValues.SCC_USEROPT_COLV_YES, value);
			Assert.Equal(-14, Module1.SccSetOptionBridge(context, (int)SccOptions.SCC_OPT_NAMECHANGEPFN, 0));

			// With the event queue turned off a rename queues nothing.
			Assert.Equal(0, Module1.SccSetOptionBridge(context, (int)SccOptions.SCC_OPT_EVENTQUEUE, (int)SccOptValues.SCC_OPT_EQ_DISABLE));
			Assert.Equal(0, Module1.SccRenameBridge(context, null, Block(file), Block(repo.PathOf("b.txt"))));
			SccStatus status;
			int remaining;
			Assert.Equal("", NextEvent(out status, out remaining));
		}

		[Fact]
		public void OptionsDialog_Cancelled_GivesOperationCanceled()
		{
			Initialize();
			string tool = Config.ExternalDiffTool;
			int rc = 0;
			// Starts non-null so that the null check after the call proves the bridge wrote the
			// out value.
			void* options = (void*)1;
			// The action given to Ui.When changes ExternalDiffTool on the OptionsForm and then
			// cancels it. The asserts that follow need rc 2, null options, and the old tool both
			// in Config and in the registry.
			Ui.Run(delegate
			{
				Ui.When<OptionsForm>(delegate(OptionsForm f)
				{
					Config.ExternalDiffTool = "/usr/bin/changed";
					f.DialogResult = DialogResult.Cancel;
				});
				void* pv;
				rc = Module1.SccGetCommandOptionsBridge(context, null, SccCommand.SCC_COMMAND_OPTIONS, &pv);
				options = pv;
			});
			Assert.Equal(2, rc);
			Assert.True(options == null);
			// Cancel puts the changed setting back.
			Assert.Equal(tool, Config.ExternalDiffTool);
			// If the value is missing under an existing key, GetValue returns the default passed
			// to it (the old tool), so that case passes too; a missing key gives null and fails.
			Assert.Equal(tool, Registry.GetValue(Config.UserKey + @"\GIT", "ExternalDiffTool", tool));
		}

		[Fact]
		public void SubProjectAndParent_BuildPathsAndKeepInOutStrings()
		{
			Initialize();
			std.NativeBlock28* user = Block("user");
			// The user string and the empty aux path go in set and must come back unchanged, while
			// path starts unassigned and receives the result.
			std.NativeBlock28* aux = Block("");
			std.NativeBlock28* path = Block(null);

			// The subproject path is the parent joined with the name by a backslash, and the
			// parent path is that path without its last part.
			Assert.Equal(0, Module1.SccCreateSubProjectBridge(context, null, user, Block(@"C:\Projects\Main"), Block("Sub"), aux, path));
			Assert.Equal(@"C:\Projects\Main\Sub", Text(path));
			Assert.Equal("user", Text(user));
			Assert.Equal("", Text(aux));

			Assert.Equal(0, Module1.SccGetParentProjectPathBridge(context, null, user, Block(@"C:\Projects\Main\Sub"), aux, path));
			Assert.Equal(@"C:\Projects\Main", Text(path));
			Assert.Equal("user", Text(user));
		}

		[Fact]
		public void InstallThenUninstall_RegisterAndRemoveTheProvider()
		{
			string dll = repo.PathOf("GitSccProvider.dll");
			string providerKey = @"Software\" + Config.CompanyName + @"\" + Config.ProductName;
			// Install with setAsDefault true must write the server path and name under
			// Config.GlobalKey, the provider's entry in the installed providers list, and
			// ProviderRegKey. Uninstall must remove all of them except the server name, which is
			// not checked afterwards.
			string installed = @"HKEY_LOCAL_MACHINE\SOFTWARE\SourceCodeControlProvider\InstalledSCCProviders";

			Module1.SccInstallBridge(null, Block(dll), true);
			Assert.Equal(dll, Registry.GetValue(Config.GlobalKey, "SCCServerPath", null));
			Assert.Equal(Config.ProductName, Registry.GetValue(Config.GlobalKey, "SCCServerName", null));
			Assert.Equal(providerKey, Registry.GetValue(installed, Config.ProductName, null));
			Assert.Equal(providerKey, Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SourceCodeControlProvider", "ProviderRegKey", null));

			Module1.SccUninstallBridge(null);
			Assert.Null(Registry.GetValue(Config.GlobalKey, "SCCServerPath", null));
			Assert.Null(Registry.GetValue(installed, Config.ProductName, null));
			Assert.Null(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SourceCodeControlProvider", "ProviderRegKey", null));
		}

		[Fact]
		public void Log_WritesTheNativeMessageToTheLibraryLog()
		{
			Initialize();
			// A fresh GUID makes the message unique, so the match cannot come from an earlier
			// run's log lines.
			string message = "bridge message " + Guid.NewGuid().ToString("N");

			Module1.LogSccMessage(Block(message));

			// The message must reach the library log on a line where it follows " D ".
			Assert.Contains(" D " + message, File.ReadAllText(Log.LogFile));
		}
	}
}
