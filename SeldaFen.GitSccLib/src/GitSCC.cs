/*
 * Answers the IDE's source-control calls for files in git work trees. Each file operation first
 * resolves its path with OpenControlled, which yields null outside a work tree or for a file the
 * index does not know, and then runs a git command or opens a dialog. SccRename records its effect
 * as status changes in the events queue, and SccGetEvents hands them out one at a time. That queue
 * and the eventQueue flag are the only instance state shared between calls. Failures are logged
 * and shown through ShowError and turned into MSSCCI return codes, while Install and Uninstall
 * write and remove the registry values a host reads to find the provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The provider's central class: every call of the IDE lands here through the bridge. A
	/// member never lets an exception out; it returns the MSSCCI code instead, and every string
	/// it hands back is non-null, because the bridge copies them unguarded.
	/// </summary>
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public class GitSCC
	{
		/// <summary>
		/// The bridge's callback into the IDE side (CApiHelper.ApiCall). It is not called.
		/// </summary>
		public delegate int ApiDelegate(object ObjectData);

		/// <summary>
		/// Reported to the IDE as the limit for both check-out and check-in comments.
		/// </summary>
		private const int CommentLength = 1024;
		private const string AuxPathLabel = "Git repository";
		/// <summary>
		/// Shared MSSCCI location: InstalledProvidersKey lists providers by name, and the
		/// ProviderRegKey value here selects the active one.
		/// </summary>
		private const string ProvidersKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\SourceCodeControlProvider";
		private const string InstalledProvidersKey = ProvidersKey + @"\InstalledSCCProviders";
		/// <summary>
		/// Both separators are accepted when walking up a project path.
		/// </summary>
		private static readonly char[] Separators = new char[] { '\\', '/' };
		/// <summary>
		/// A sub-project name holding any of these could add a path level or name a file Windows
		/// refuses.
		/// </summary>
		private static readonly char[] InvalidNameChars = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

		/// <summary>
		/// Pending status changes in first-in, first-out order; only SccRename adds to it, and only
		/// while eventQueue is true.
		/// </summary>
		private Queue<KeyValuePair<string, SccStatus>> events = new Queue<KeyValuePair<string, SccStatus>>();
		/// <summary>
		/// SccSetOption switches it, and SccUninitialize turns it back on.
		/// </summary>
		private bool eventQueue = true;

		/// <summary>
		/// The api argument is not kept.
		/// </summary>
		public GitSCC(ApiDelegate api)
		{
		}

		public SccRtn SccInitialize(IWin32Window owner, string callerName, out string sccName, out SccCaps caps, out string auxPathLabel, out int checkoutCommentLen, out int commentLen)
		{
			// These outputs are set before the try so they are assigned even when initialization
			// fails.
			sccName = Config.ProductName;
			auxPathLabel = AuxPathLabel;
			// Each flag here has a matching method in this class.
			caps = SccCaps.SCC_CAP_RENAME | SccCaps.SCC_CAP_DIFF | SccCaps.SCC_CAP_PROPERTIES
				| SccCaps.SCC_CAP_GETCOMMANDOPTIONS | SccCaps.SCC_CAP_GETEVENTS | SccCaps.SCC_CAP_CREATESUBPROJECT
				| SccCaps.SCC_CAP_GETPARENTPROJECT | SccCaps.SCC_CAP_BATCH | SccCaps.SCC_CAP_DIRECTORYDIFF;
			checkoutCommentLen = CommentLength;
			commentLen = CommentLength;
			try
			{
				// Creating the data folder and asking git for its version both sit in the try, so
				// if either throws the user sees the message and gets SCC_E_INITIALIZEFAILED.
				Directory.CreateDirectory(Config.LocalApplicationData);
				Log.Info("{0} initialized by {1}, {2}", Config.ProductName, callerName, GitCommand.Version());
				return SccRtn.SCC_OK;
			}
			catch (Exception e)
			{
				ShowError(owner, e);
				return SccRtn.SCC_E_INITIALIZEFAILED;
			}
		}

		public SccRtn SccUninitialize()
		{
			// Back to the state a new instance starts in: empty queue, queueing on.
			events.Clear();
			eventQueue = true;
			return SccRtn.SCC_OK;
		}

		public SccRtn SccCloseProject()
		{
			// Queued events are dropped, but the eventQueue setting is kept.
			events.Clear();
			return SccRtn.SCC_OK;
		}

		/// <summary>
		/// Batch begin and end do nothing and always succeed.
		/// </summary>
		public static SccRtn SccBeginBatch()
		{
			return SccRtn.SCC_OK;
		}

		public static SccRtn SccEndBatch()
		{
			return SccRtn.SCC_OK;
		}

		public SccRtn SccRename(IWin32Window owner, string fileName, string newName)
		{
			try
			{
				Repository repo = OpenControlled(fileName);
				if (repo == null)
					return SccRtn.SCC_E_FILENOTCONTROLLED;
				// A rename may not move a file out of its repository's work tree.
				if (!IsInside(newName, repo.WorkTree))
					return SccRtn.SCC_E_INVALIDFILEPATH;
				GitCommand.Rename(fileName, newName, repo.WorkTree);
				// The old name is queued first, so the IDE hears it is no longer controlled before
				// it hears the new name is.
				if (eventQueue)
				{
					events.Enqueue(new KeyValuePair<string, SccStatus>(fileName, SccStatus.SCC_STATUS_NOTCONTROLLED));
					events.Enqueue(new KeyValuePair<string, SccStatus>(newName, SccStatus.SCC_STATUS_CONTROLLED));
				}
				return SccRtn.SCC_OK;
			}
			catch (Exception e)
			{
				ShowError(owner, e);
				return SccRtn.SCC_E_NONSPECIFICERROR;
			}
		}

		public SccRtn SccDiff(IWin32Window owner, string fileName, DiffOptions flags, object options)
		{
			try
			{
				// Checked before OpenControlled so a missing file reports FILENOTEXIST, not
				// FILENOTCONTROLLED.
				if (!File.Exists(fileName))
					return SccRtn.SCC_E_FILENOTEXIST;
				Repository repo = OpenControlled(fileName);
				if (repo == null)
					return SccRtn.SCC_E_FILENOTCONTROLLED;
				// A quick diff only asks whether the file appears among the changed files;
				// SamePath lets separator and case differences pass.
				if ((flags & DiffOptions.SCC_DIFF_QUICK_DIFF) != 0)
				{
					foreach (DiffStatusItem item in GitCommand.DiffStatus(DiffTarget.FilesAndTree, repo.WorkTree))
					{
						if (SamePath(item.AbsolutePath, fileName))
							return SccRtn.SCC_I_FILEDIFFERS;
					}
					return SccRtn.SCC_OK;
				}
				using (DiffComplexForm form = new DiffComplexForm(fileName, repo))
				{
					form.ShowDialog(owner);
				}
				return SccRtn.SCC_OK;
			}
			catch (Exception e)
			{
				ShowError(owner, e);
				return SccRtn.SCC_E_NONSPECIFICERROR;
			}
		}

		public SccRtn SccDirDiff(IWin32Window owner, string dirName, DiffOptions flags, object options)
		{
			try
			{
				if (!Directory.Exists(dirName))
					return SccRtn.SCC_E_FILENOTEXIST;
				Repository repo = OpenControlled(dirName);
				if (repo == null)
					return SccRtn.SCC_E_FILENOTCONTROLLED;
				// The whole work tree is diffed without a path, as git refuses an empty one.
				string[] files = SamePath(dirName, repo.WorkTree) ? null : new string[] { dirName };
				string text = GitCommand.Diff(DiffTarget.FilesAndTree, null, files, repo.WorkTree);
				// The diff is computed before the flag is tested, so both modes share it; any
				// output at all counts as a difference.
				if ((flags & DiffOptions.SCC_DIFF_QUICK_DIFF) != 0)
					return text.Length > 0 ? SccRtn.SCC_I_FILEDIFFERS : SccRtn.SCC_OK;
				using (DiffForm form = new DiffForm(text, "HEAD:" + dirName + " - " + dirName))
				{
					form.ShowDialog(owner);
				}
				return SccRtn.SCC_OK;
			}
			catch (Exception e)
			{
				ShowError(owner, e);
				return SccRtn.SCC_E_NONSPECIFICERROR;
			}
		}

		public SccRtn SccProperties(IWin32Window owner, string fileName)
		{
			try
			{
				Repository repo = OpenControlled(fileName);
				if (repo == null)
					return SccRtn.SCC_E_FILENOTCONTROLLED;
				using (PropertiesForm form = new PropertiesForm(fileName, repo))
				{
					form.ShowDialog(owner);
				}
				return SccRtn.SCC_OK;
			}
			catch (Exception e)
			{
				ShowError(owner, e);
				return SccRtn.SCC_E_NONSPECIFICERROR;
			}
		}

		/// <summary>
		/// Always SCC_OK. After one rename, the first call gives the old name with remaining 1 and
		/// the second the new name with remaining 0; on an empty queue it gives "", NOTCONTROLLED
		/// and 0.
		/// </summary>
		public SccRtn SccGetEvents(out string fileName, out SccStatus status, out int remaining)
		{
			fileName = "";
			status = SccStatus.SCC_STATUS_NOTCONTROLLED;
			remaining = 0;
			if (events.Count > 0)
			{
				KeyValuePair<string, SccStatus> e = events.Dequeue();
				fileName = e.Key ?? "";
				status = e.Value;
				remaining = events.Count;
			}
			return SccRtn.SCC_OK;
		}

		public SccRtn SccCheckCommandOptions(IWin32Window owner, SccCommand command)
		{
			// Only the Options command claims advanced support.
			if (command == SccCommand.SCC_COMMAND_OPTIONS)
				return SccRtn.SCC_I_ADV_SUPPORT;
			return SccRtn.SCC_E_OPNOTSUPPORTED;
		}

		public SccRtn SccGetCommandOptions(IWin32Window owner, SccCommand command, ref object options)
		{
			if (command != SccCommand.SCC_COMMAND_OPTIONS)
				return SccRtn.SCC_E_OPNOTSUPPORTED;
			try
			{
				// Cancelling the dialog maps to SCC_I_OPERATIONCANCELED; options is left as
				// passed.
				return ShowOptions(owner) == DialogResult.OK ? SccRtn.SCC_OK : SccRtn.SCC_I_OPERATIONCANCELED;
			}
			catch (Exception e)
			{
				ShowError(owner, e);
				return SccRtn.SCC_E_NONSPECIFICERROR;
			}
		}

		public SccRtn SccGetUserOption(SccOptions option, out SccOptValues value)
		{
			// Compared as ints because the option arrives as a different enum; only the
			// check-out-local-version option is answered, always with yes.
			if ((int)option == (int)SccUserOptions.SCC_USEROPT_CHECKOUT_LOCALVER)
			{
				value = (SccOptValues)SccUserOptValues.SCC_USEROPT_COLV_YES;
				return SccRtn.SCC_OK;
			}
			value = 0;
			return SccRtn.SCC_E_OPNOTSUPPORTED;
		}

		public SccRtn SccSetOption(SccOptions option, SccOptValues value)
		{
			switch (option)
			{
				case SccOptions.SCC_OPT_EVENTQUEUE:
					// Any value other than enable turns queueing off.
					eventQueue = (value == SccOptValues.SCC_OPT_EQ_ENABLE);
					return SccRtn.SCC_OK;
				// Accepted and ignored.
				case SccOptions.SCC_OPT_USERDATA:
				case SccOptions.SCC_OPT_HASCANCELMODE:
				case SccOptions.SCC_OPT_SCCCHECKOUTONLY:
					return SccRtn.SCC_OK;
			}
			return SccRtn.SCC_E_OPNOTSUPPORTED;
		}

		public SccRtn SccCreateSubProject(IWin32Window owner, ref string user, string parentProjPath, string subProjName, ref string auxProjPath, out string subProjPath)
		{
			// The ref strings are made non-null before any early return.
			user = user ?? "";
			auxProjPath = auxProjPath ?? "";
			subProjPath = "";
			if (String.IsNullOrEmpty(parentProjPath))
				return SccRtn.SCC_E_UNKNOWNPROJECT;
			if (subProjName == null || subProjName.IndexOfAny(InvalidNameChars) >= 0)
				return SccRtn.SCC_E_PROJSYNTAXERR;
			// "C:\Proj" and "Sub" give "C:\Proj\Sub"; nothing is created on disk.
			subProjPath = parentProjPath + @"\" + subProjName;
			return SccRtn.SCC_OK;
		}

		public SccRtn SccGetParentProjectPath(IWin32Window owner, ref string user, string projPath, ref string auxProjPath, out string parentProjPath)
		{
			user = user ?? "";
			auxProjPath = auxProjPath ?? "";
			parentProjPath = "";
			if (String.IsNullOrEmpty(projPath))
				return SccRtn.SCC_E_UNKNOWNPROJECT;
			// "C:\Proj\Sub\" trims to "C:\Proj\Sub", the last separator is at 7, and the parent is
			// "C:\Proj". "C:\Proj" cuts to "C:", which ends in ':', so it becomes "C:\". "/src"
			// cuts to "", so it becomes "/". "C:\" trims to "C:", finds no separator, and returns
			// "C:\" itself.
			string path = projPath.TrimEnd(Separators);
			int i = path.LastIndexOfAny(Separators);
			if (i < 0)
			{
				// At the root: it is its own parent.
				parentProjPath = projPath;
			}
			else
			{
				// A root ("C:\", "/") keeps its separator.
				parentProjPath = path.Substring(0, i);
				if (parentProjPath.Length == 0 || parentProjPath.EndsWith(":"))
					parentProjPath = path.Substring(0, i + 1);
			}
			return SccRtn.SCC_OK;
		}

		/// <summary>
		/// Registers the provider the MSSCCI way: our key names the server, the installed
		/// providers list points at our key, and so does ProviderRegKey when asked or unset.
		/// </summary>
		public static void Install(IWin32Window owner, string pathToDll, bool setAsDefault)
		{
			try
			{
				// The same key is entered in the installed list and, when chosen, as
				// ProviderRegKey.
				string key = ProductKey;
				Registry.SetValue(Config.GlobalKey, "SCCServerName", Config.ProductName);
				Registry.SetValue(Config.GlobalKey, "SCCServerPath", pathToDll);
				Registry.SetValue(InstalledProvidersKey, Config.ProductName, key);
				// Without setAsDefault an existing default provider is left in place.
				if (setAsDefault || Registry.GetValue(ProvidersKey, "ProviderRegKey", null) == null)
					Registry.SetValue(ProvidersKey, "ProviderRegKey", key);
			}
			catch (Exception e)
			{
				ShowError(owner, e);
			}
		}

		public static void Uninstall(IWin32Window owner)
		{
			try
			{
				string key = ProductKey;
				// DeleteValue is given false and missing keys are skipped, so uninstalling twice
				// raises no error.
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SourceCodeControlProvider\InstalledSCCProviders", true))
				{
					if (k != null)
						k.DeleteValue(Config.ProductName, false);
				}
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SourceCodeControlProvider", true))
				{
					// ProviderRegKey is removed only when it still names this product, compared
					// without case, so another provider's default survives.
					if (k != null && String.Equals(k.GetValue("ProviderRegKey") as string, key, StringComparison.OrdinalIgnoreCase))
						k.DeleteValue("ProviderRegKey", false);
				}
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key, true))
				{
					if (k != null)
					{
						k.DeleteValue("SCCServerName", false);
						k.DeleteValue("SCCServerPath", false);
					}
				}
			}
			catch (Exception e)
			{
				ShowError(owner, e);
			}
		}

		/// <summary>
		/// Opens the library's front end.
		/// </summary>
		public static void Frontend(IWin32Window owner, ApiDelegate api)
		{
			try
			{
				// The api argument is not used; the form is modal.
				using (FrontendForm form = new FrontendForm())
				{
					form.ShowDialog(owner);
				}
			}
			catch (Exception e)
			{
				ShowError(owner, e);
			}
		}

		/// <summary>
		/// The options dialog: Config's settings in a property grid, each change saved at once.
		/// </summary>
		internal static DialogResult ShowOptions(IWin32Window owner)
		{
			using (OptionsForm form = new OptionsForm())
			{
				return form.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Shows an error message box with the product name as caption and logs it.
		/// </summary>
		public static void ShowError(IWin32Window owner, string message)
		{
			Log.Error(message);
			ShowErrorBox(owner, message);
		}

		public static void ShowError(IWin32Window owner, Exception e)
		{
			// The log gets the full exception with its stack, and the box only its message.
			Log.Error(e.ToString());
			ShowErrorBox(owner, e.Message);
		}

		private static void ShowErrorBox(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, Config.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>Our key under HKLM, as the MSSCCI lists name it.</summary>
		private static string ProductKey
		{
			get { return @"Software\" + Config.CompanyName + @"\" + Config.ProductName; }
		}

		/// <summary>
		/// The repository of a file or folder the index knows, or null when it lies outside any
		/// repository or git does not track it.
		/// </summary>
		private static Repository OpenControlled(string path)
		{
			Repository repo;
			try
			{
				// A GitException means the path is not in a repository; any other exception goes
				// to the caller's catch.
				repo = new Repository(path, false);
			}
			catch (GitException)
			{
				return null;
			}
			if (!IsInside(path, repo.WorkTree))
				return null;
			// The work tree root counts as controlled without asking git.
			if (SamePath(path, repo.WorkTree))
				return repo;
			// The path counts as controlled when any status entry has at least one of the three
			// hashes set.
			foreach (ListFilesItem item in GitCommand.StatusFile(path, repo.WorkTree))
			{
				if (item.Sha1 != null || item.Sha1Base != null || item.Sha1Theirs != null)
					return repo;
			}
			return null;
		}

		private static bool IsInside(string path, string workTree)
		{
			try
			{
				// The result is discarded; only whether an ArgumentException is thrown matters.
				Tools.GetRelativePath(path, workTree);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		/// <summary>Compares two paths the Windows way: either separator, any case.</summary>
		internal static bool SamePath(string a, string b)
		{
			// "C:/Repo/" becomes "C:\Repo" and "c:\repo" stays as it is; they match ignoring case,
			// so a folder with and without its trailing separator is the same.
			return String.Equals(a.Replace('/', '\\').TrimEnd('\\'), b.Replace('/', '\\').TrimEnd('\\'), StringComparison.OrdinalIgnoreCase);
		}
	}
}
