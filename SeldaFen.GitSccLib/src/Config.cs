/*
 * Keeps the plug-in's settings in the Windows registry and exposes each one as a static property.
 * Most getters read a value once through GetString, GetInteger, GetBoolean, GetMultiString or
 * GetBinary. They cache it in a private static field, where null means "not yet read", and fall
 * back to a built-in default. Setters update that field and write straight through SetValue. Reads
 * go to the machine-wide or the per-user key depending on the key name, while writes always go to
 * the per-user key. Form positions and states are kept as strings under the "Forms" subkey, which
 * the ResetWindowLayot setter can delete as a whole.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using Microsoft.Win32;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The configuration properties for the plugin and the SCC package.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Each cache field stays null until its getter first runs. After that the getter returns
		/// the field without touching the registry, so a value changed in the registry by another
		/// process is not seen here; only this process's setters refresh it.
		/// </summary>
		private static string installPath;
		private static string gitExePath;
		private static string sshExePath;
		private static string sshAskPass;
		private static string builtInMergeTool;
		private static string builtInMergeArgs;
		private static string tortoiseMergeTool;
		private static string tortoiseMergeArgs;
		private static string externalMergeTool;
		private static string externalMergeArgs;
		private static string defaultComment;
		private static string builtInViewTool;
		private static string builtInViewArgs;
		private static string externalViewTool;
		private static string externalViewArgs;
		private static string builtInDiffTool;
		private static string builtInDiffArgs;
		private static string tortoiseDiffTool;
		private static string tortoiseDiffArgs;
		private static string tortoiseDiff3Args;
		private static string externalDiffTool;
		private static string externalDiffArgs;
		private static string externalDiff3Args;
		/// <summary>
		/// The getters hand these arrays out by reference. Editing an element in place changes the
		/// cached copy but not the registry; only assigning through the setter persists the change.
		/// </summary>
		private static string[] recentRepositories, recentPaths, recentComments, recentPull, recentFetch, recentPush, recentPublish;

		/// <summary>
		/// Set once by the static constructor and used to build every registry key and data folder
		/// path below.
		/// </summary>
		public static readonly string CompanyName;
		public static readonly string ProductName;
		public static readonly string ApplicationData;
		public static readonly string LocalApplicationData;
		public static readonly string UserKey;
		public static readonly string GlobalKey;

		/// <summary>
		/// Runs before any other member of the class is used, so UserKey and GlobalKey are ready by
		/// the time GetValue, SetValue or DelKeyCurrentUser join them with subkey names.
		/// </summary>
		static Config()
		{
			CompanyName = "SeldaFen Software";
			ProductName = "GitSCC";
			// This is the roaming per-user folder. The local, non-roaming folder is read separately
			// below.
			var roamingAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			ApplicationData = Tools.PathCombine(roamingAppData, CompanyName, ProductName);
			var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			LocalApplicationData = Tools.PathCombine(localAppData, CompanyName, ProductName);
			// With the names above this gives HKEY_CURRENT_USER\Software\SeldaFen Software\GitSCC,
			// and GlobalKey is the same path under HKEY_LOCAL_MACHINE. Registry.GetValue and
			// Registry.SetValue take such full names, root hive included.
			UserKey = @"HKEY_CURRENT_USER\Software\" + CompanyName + @"\" + ProductName;
			GlobalKey = @"HKEY_LOCAL_MACHINE\Software\" + CompanyName + @"\" + ProductName;
		}

		/// <summary>
		/// Resolved lazily and never written back. The key name "\" makes GetValue read from
		/// GlobalKey itself, so this comes from the machine-wide key rather than the per-user one.
		/// A trailing backslash is trimmed, so "C:\Tools\GitSCC\" is kept as "C:\Tools\GitSCC".
		/// </summary>
		[Browsable(false)]
		[Description("The path where the plug-in is installed.")]
		[Category("Environment")]
		[DisplayName("Installation path")]
		public static string InstallPath
		{
			get
			{
				if (installPath == null)
				{
					installPath = GetString("\\", "Directory", "").TrimEnd('\\');
					// When Directory is missing or empty, the folder of the SCCServerPath value is
					// used instead. For example, "C:\Tools\GitSCC\Server.dll" gives
					// "C:\Tools\GitSCC".
					if (String.IsNullOrEmpty(installPath))
					{
						installPath = Path.GetDirectoryName(GetString("\\", "SCCServerPath", ""));
					}
				}
				return installPath;
			}
		}

		/// <summary>
		/// The default applies only when the per-user GIT subkey has no GitExePath value. It is
		/// built from InstallPath, so the first read here also triggers that lookup; the SSH and
		/// askpass paths below follow the same pattern.
		/// </summary>
		[DisplayName("Git executable")]
		[Category("Environment")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[Description("Path to the Git executable file (git.exe).")]
		public static string GitExePath
		{
			get
			{
				if (gitExePath == null)
				{
					// Example: an InstallPath of C:\Tools\GitSCC gives
					// C:\Tools\GitSCC\Git\bin\git.exe as the default.
					gitExePath = GetString("GIT", "GitExePath", Path.Combine(InstallPath, @"Git\bin\git.exe"));
				}
				return gitExePath;
			}
			set
			{
				gitExePath = value;
				SetString("GIT", "GitExePath", gitExePath);
			}
		}

		[Description("Path to the SSH executable file.")]
		[Category("Environment")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[DisplayName("SSH executable")]
		public static string SshExePath
		{
			get
			{
				if (sshExePath == null)
				{
					sshExePath = GetString("GIT", "SshExePath", Path.Combine(InstallPath, @"Git\bin\ssh.exe"));
				}
				return sshExePath;
			}
			set
			{
				sshExePath = value;
				SetString("GIT", "SshExePath", sshExePath);
			}
		}

		[Description("Path to the graphical SSH passphrase dialog handler.")]
		[DisplayName("SSH askpass utility")]
		[Category("Environment")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		public static string SshAskPass
		{
			get
			{
				if (sshAskPass == null)
				{
					sshAskPass = GetString("GIT", "SshAskPass", Path.Combine(InstallPath, @"Git\libexec\git-core\git-gui--askpass"));
				}
				return sshAskPass;
			}
			set
			{
				sshAskPass = value;
				SetString("GIT", "SshAskPass", sshAskPass);
			}
		}

		/// <summary>
		/// Enum settings are not cached, so each read goes to the registry. The stored integer is
		/// cast straight to the enum with no range check, so a number with no matching member comes
		/// back as that raw value. A missing or non-integer value gives BuiltIn.
		/// </summary>
		[Category("Merge Tool")]
		[DisplayName("Default merge tool")]
		[Description("Determines which merge tool should be used by default.")]
		[TypeConverter(typeof(EnumTypeConverter))]
		public static MergeToolKind DefaultMergeTool
		{
			get
			{
				return (MergeToolKind)GetInteger("GIT", "DefaultMergeTool", (int)MergeToolKind.BuiltIn);
			}
			set
			{
				SetInteger("GIT", "DefaultMergeTool", (int)value);
			}
		}

		/// <summary>
		/// ReadOnly only changes how a property editor shows this setting; the setter below still
		/// writes the registry.
		/// </summary>
		[Description("Path to the executable file of the built-in merge tool.")]
		[ReadOnly(true)]
		[DisplayName("Built-in merge tool")]
		[Category("Merge Tool")]
		public static string BuiltInMergeTool
		{
			get
			{
				if (builtInMergeTool == null)
				{
					builtInMergeTool = GetString("GIT", "BuiltInMergeTool", Path.Combine(InstallPath, "CvsConflictEditor.exe"));
				}
				return builtInMergeTool;
			}
			set
			{
				builtInMergeTool = value;
				SetString("GIT", "BuiltInMergeTool", builtInMergeTool);
			}
		}

		/// <summary>
		/// The %NAME% tokens are kept as literal text; nothing in this class replaces them.
		/// </summary>
		[Category("Merge Tool")]
		[Description("The command line arguments to pass to the built-in merge tool.")]
		[ReadOnly(true)]
		[DisplayName("Built-in merge tool arguments")]
		public static string BuiltInMergeArgs
		{
			get
			{
				if (builtInMergeArgs == null)
				{
					builtInMergeArgs = GetString("GIT", "BuiltInMergeArgs", "\"%MERGED%\" \"%THEIRS%\"");
				}
				return builtInMergeArgs;
			}
			set
			{
				builtInMergeArgs = value;
				SetString("GIT", "BuiltInMergeArgs", builtInMergeArgs);
			}
		}

		[Description("Path to the executable file of the Tortoise merge tool.")]
		[Category("Merge Tool")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[DisplayName("Tortoise merge tool")]
		public static string TortoiseMergeTool
		{
			get
			{
				if (tortoiseMergeTool == null)
				{
					// This default is a fixed absolute path, not derived from InstallPath, and
					// applies only while no TortoiseMergeTool value exists.
					tortoiseMergeTool = GetString("GIT", "TortoiseMergeTool", @"C:\Program Files\TortoiseGIT\bin\TortoiseMerge.exe");
				}
				return tortoiseMergeTool;
			}
			set
			{
				tortoiseMergeTool = value;
				SetString("GIT", "TortoiseMergeTool", tortoiseMergeTool);
			}
		}

		[Description("The command line arguments to pass to the Tortoise merge tool.")]
		[Category("Merge Tool")]
		[DisplayName("Tortoise merge tool arguments")]
		public static string TortoiseMergeArgs
		{
			get
			{
				if (tortoiseMergeArgs == null)
				{
					tortoiseMergeArgs = GetString("GIT", "TortoiseMergeArgs", "/base:\"%BASE%\" /mine:\"%MINE%\" /theirs:\"%THEIRS%\" /merged:\"%MERGED%\"");
				}
				return tortoiseMergeArgs;
			}
			set
			{
				tortoiseMergeArgs = value;
				SetString("GIT", "TortoiseMergeArgs", tortoiseMergeArgs);
			}
		}

		[DisplayName("External merge tool")]
		[Description("Path to the executable file of the external merge tool.")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[Category("Merge Tool")]
		public static string ExternalMergeTool
		{
			get
			{
				if (externalMergeTool == null)
				{
					// An empty default is cached like any other value, because the check is for
					// null. Later reads therefore skip the registry even when nothing is
					// configured.
					externalMergeTool = GetString("GIT", "ExternalMergeTool", "");
				}
				return externalMergeTool;
			}
			set
			{
				externalMergeTool = value;
				SetString("GIT", "ExternalMergeTool", externalMergeTool);
			}
		}

		[Category("Merge Tool")]
		[DisplayName("External merge tool arguments")]
		[Description("The command line arguments to pass to the external merge tool.")]
		public static string ExternalMergeArgs
		{
			get
			{
				if (externalMergeArgs == null)
				{
					externalMergeArgs = GetString("GIT", "ExternalMergeArgs", "\"%BASE%\" \"%MINE%\" \"%THEIRS%\" \"%MERGED%\"");
				}
				return externalMergeArgs;
			}
			set
			{
				externalMergeArgs = value;
				SetString("GIT", "ExternalMergeArgs", externalMergeArgs);
			}
		}

		/// <summary>
		/// SetBoolean stores this as an integer 0 or 1. GetBoolean treats any nonzero number as
		/// true, so a hand-entered 2 also reads as true.
		/// </summary>
		[Category("Merge Tool")]
		[Description("Specify whether the exit code of the merge command can be used to determine whether the merge was successful.")]
		[DisplayName("Trust Exit Code")]
		public static bool TrustExitCode
		{
			get
			{
				return GetBoolean("GIT", "TrustExitCode", false);
			}
			set
			{
				SetBoolean("GIT", "TrustExitCode", value);
			}
		}

		/// <summary>
		/// Lives under the DIALOG subkey, unlike the tool settings, which live under GIT.
		/// </summary>
		[DisplayName("Ask for comment")]
		[Description("Determines in which cases the plugin should display its own window asking for comment.")]
		[TypeConverter(typeof(EnumTypeConverter))]
		[Category("Misc")]
		public static AskCommentBehaviour AskForComment
		{
			get
			{
				return (AskCommentBehaviour)GetInteger("DIALOG", "AskForComment", (int)AskCommentBehaviour.IfSingleFileSelected);
			}
			set
			{
				SetInteger("DIALOG", "AskForComment", (int)value);
			}
		}

		[Category("Misc")]
		[Description("The message that will be used if the user does not enter a comment. Please note that Git does not allow empty commit messages.")]
		[DisplayName("Default comment message")]
		public static string DefaultComment
		{
			get
			{
				if (defaultComment == null)
				{
					defaultComment = GetString("DIALOG", "DefaultComment", "No message");
				}
				return defaultComment;
			}
			set
			{
				// A null or empty value is replaced before it is cached and written, so setting ""
				// stores "No message". The getter has no such check, so an empty string already in
				// the registry is returned as it is.
				defaultComment = (String.IsNullOrEmpty(value) ? "No message" : value);
				SetString("DIALOG", "DefaultComment", defaultComment);
			}
		}

		[DisplayName("Default view tool")]
		[TypeConverter(typeof(EnumTypeConverter))]
		[Description("Determines which tool will be used for viewing files.")]
		[Category("View Tool")]
		public static ViewToolKind DefaultViewTool
		{
			get
			{
				return (ViewToolKind)GetInteger("GIT", "DefaultViewTool", (int)ViewToolKind.BuiltIn);
			}
			set
			{
				SetInteger("GIT", "DefaultViewTool", (int)value);
			}
		}

		[Category("View Tool")]
		[ReadOnly(true)]
		[DisplayName("Built-in view tool")]
		[Description("Path to the executable file of the built-in view tool.")]
		public static string BuiltInViewTool
		{
			get
			{
				if (builtInViewTool == null)
				{
					builtInViewTool = GetString("GIT", "BuiltInViewTool", Path.Combine(InstallPath, "CvsConflictEditor.exe"));
				}
				return builtInViewTool;
			}
			set
			{
				builtInViewTool = value;
				SetString("GIT", "BuiltInViewTool", builtInViewTool);
			}
		}

		[DisplayName("Built-in view tool arguments")]
		[Category("View Tool")]
		[ReadOnly(true)]
		[Description("The command line arguments to pass to the view tool.")]
		public static string BuiltInViewArgs
		{
			get
			{
				if (builtInViewArgs == null)
				{
					builtInViewArgs = GetString("GIT", "BuiltInViewArgs", "\"%FILE%\"");
				}
				return builtInViewArgs;
			}
			set
			{
				builtInViewArgs = value;
				SetString("GIT", "BuiltInViewArgs", builtInViewArgs);
			}
		}

		[Category("View Tool")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[DisplayName("View tool")]
		[Description("Path to the executable file of the external view tool.")]
		public static string ExternalViewTool
		{
			get
			{
				if (externalViewTool == null)
				{
					externalViewTool = GetString("GIT", "ExternalViewTool", "");
				}
				return externalViewTool;
			}
			set
			{
				externalViewTool = value;
				SetString("GIT", "ExternalViewTool", externalViewTool);
			}
		}

		[Category("View Tool")]
		[Description("The command line arguments to pass to the view tool.")]
		[DisplayName("External view tool arguments")]
		public static string ExternalViewArgs
		{
			get
			{
				if (externalViewArgs == null)
				{
					externalViewArgs = GetString("GIT", "ExternalViewArgs", "\"%FILE%\"");
				}
				return externalViewArgs;
			}
			set
			{
				externalViewArgs = value;
				SetString("GIT", "ExternalViewArgs", externalViewArgs);
			}
		}

		/// <summary>
		/// The registry value name differs from the property name: this setting is stored as
		/// DiffEditFormEnabler.
		/// </summary>
		[DisplayName("Displaying only with shift key")]
		[Description("Display only if shift key is down")]
		[Category("Diff Tool")]
		public static bool DiffShift
		{
			get
			{
				return GetBoolean("GIT", "DiffEditFormEnabler", false);
			}
			set
			{
				SetBoolean("GIT", "DiffEditFormEnabler", value);
			}
		}

		[Description("Determines which diff tool should be used by default.")]
		[DisplayName("Default diff tool")]
		[TypeConverter(typeof(EnumTypeConverter))]
		[Category("Diff Tool")]
		public static DiffToolKind DefaultDiffTool
		{
			get
			{
				return (DiffToolKind)GetInteger("GIT", "DefaultDiffTool", (int)DiffToolKind.BuiltIn);
			}
			set
			{
				SetInteger("GIT", "DefaultDiffTool", (int)value);
			}
		}

		[DisplayName("Built-in diff tool path")]
		[Description("Path to the executable file of the built-in diff tool.")]
		[ReadOnly(true)]
		[Category("Diff Tool")]
		public static string BuiltInDiffTool
		{
			get
			{
				if (builtInDiffTool == null)
				{
					builtInDiffTool = GetString("GIT", "BuiltInDiffTool", Path.Combine(InstallPath, "CvsConflictEditor.exe"));
				}
				return builtInDiffTool;
			}
			set
			{
				builtInDiffTool = value;
				SetString("GIT", "BuiltInDiffTool", builtInDiffTool);
			}
		}

		[ReadOnly(true)]
		[Category("Diff Tool")]
		[DisplayName("Built-in tool diff arguments")]
		[Description("The command line arguments to pass to the built-in diff tool.")]
		public static string BuiltInDiffArgs
		{
			get
			{
				if (builtInDiffArgs == null)
				{
					builtInDiffArgs = GetString("GIT", "BuiltInDiffArgs", "\"%SECOND%\" \"%FIRST%\"");
				}
				return builtInDiffArgs;
			}
			set
			{
				builtInDiffArgs = value;
				SetString("GIT", "BuiltInDiffArgs", builtInDiffArgs);
			}
		}

		[DisplayName("Tortoise diff tool path")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[Category("Diff Tool")]
		[Description("Path to the executable file of the Tortoise diff tool.")]
		public static string TortoiseDiffTool
		{
			get
			{
				if (tortoiseDiffTool == null)
				{
					tortoiseDiffTool = GetString("GIT", "TortoiseDiffTool", @"C:\Program Files\TortoiseGIT\bin\TortoiseMerge.exe");
				}
				return tortoiseDiffTool;
			}
			set
			{
				tortoiseDiffTool = value;
				SetString("GIT", "TortoiseDiffTool", tortoiseDiffTool);
			}
		}

		[Description("The command line arguments to pass to the Tortoise diff tool.")]
		[Category("Diff Tool")]
		[DisplayName("Tortoise 2-way diff arguments")]
		public static string TortoiseDiffArgs
		{
			get
			{
				if (tortoiseDiffArgs == null)
				{
					tortoiseDiffArgs = GetString("GIT", "TortoiseDiffArgs", "/base:\"%SECOND%\" /mine:\"%FIRST%\"");
				}
				return tortoiseDiffArgs;
			}
			set
			{
				tortoiseDiffArgs = value;
				SetString("GIT", "TortoiseDiffArgs", tortoiseDiffArgs);
			}
		}

		[Category("Diff Tool")]
		[Description("The command line arguments to pass to the Tortoise diff tool.")]
		[DisplayName("Tortoise 3-way diff arguments")]
		public static string TortoiseDiff3Args
		{
			get
			{
				if (tortoiseDiff3Args == null)
				{
					tortoiseDiff3Args = GetString("GIT", "TortoiseDiff3Args", "/base:\"%ANCESTOR%\" /theirs:\"%SECOND%\" /mine:\"%FIRST%\"");
				}
				return tortoiseDiff3Args;
			}
			set
			{
				tortoiseDiff3Args = value;
				SetString("GIT", "TortoiseDiff3Args", tortoiseDiff3Args);
			}
		}

		[DisplayName("External diff tool path")]
		[Editor(typeof(ExeFileEditor), typeof(UITypeEditor))]
		[Category("Diff Tool")]
		[Description("Path to the executable file of the external diff tool.")]
		public static string ExternalDiffTool
		{
			// Unlike the other cached getters, this one reads the registry on every call and
			// overwrites the field. A change made outside the process is therefore picked up at
			// the next read.
			get
			{
				externalDiffTool = GetString("GIT", "ExternalDiffTool", "");
				return externalDiffTool;
			}
			set
			{
				externalDiffTool = value;
				SetString("GIT", "ExternalDiffTool", externalDiffTool);
			}
		}

		[DisplayName("External 2-way diff arguments")]
		[Description("The command line arguments to pass to the external diff tool.")]
		[Category("Diff Tool")]
		public static string ExternalDiffArgs
		{
			get
			{
				if (externalDiffArgs == null)
				{
					externalDiffArgs = GetString("GIT", "ExternalDiffArgs", "\"%SECOND%\" \"%FIRST%\"");
				}
				return externalDiffArgs;
			}
			set
			{
				externalDiffArgs = value;
				SetString("GIT", "ExternalDiffArgs", externalDiffArgs);
			}
		}

		[DisplayName("External 3-way diff arguments")]
		[Category("Diff Tool")]
		[Description("The command line arguments to pass to the external 3-way diff tool.")]
		public static string ExternalDiff3Args
		{
			get
			{
				if (externalDiff3Args == null)
				{
					externalDiff3Args = GetString("GIT", "ExternalDiff3Args", "\"%ANCESTOR%\" \"%SECOND%\" \"%FIRST%\"");
				}
				return externalDiff3Args;
			}
			set
			{
				externalDiff3Args = value;
				SetString("GIT", "ExternalDiff3Args", externalDiff3Args);
			}
		}

		[TypeConverter(typeof(EnumTypeConverter))]
		[Category("Diff Tool")]
		[DisplayName("Default revision selection dialog")]
		[Description("Determines if you use \"Revision Builder Dialog\" or \"History dialog\"")]
		public static DefaultRevSelect DefRevSel
		{
			get
			{
				// Stored under the value name DefRevSel and read fresh each time; RevBuild is
				// returned when the value is missing.
				return (DefaultRevSelect)GetInteger("GIT", "DefRevSel", (int)DefaultRevSelect.RevBuild);
			}
			set
			{
				SetInteger("GIT", "DefRevSel", (int)value);
			}
		}

		[Description("")]
		[DisplayName("Reset GitSCC windows layout")]
		[Category("Service")]
		public static ResetWindowLayotBehaviour ResetWindowLayot
		{
			// The getter always reports No, so the property never holds Yes. Assigning Yes works
			// as a one-time command that deletes the whole per-user Forms subkey, which drops
			// every saved form's coords and state. Any other value does nothing.
			get
			{
				return ResetWindowLayotBehaviour.No;
			}
			set
			{
				if (value == ResetWindowLayotBehaviour.Yes)
				{
					DelKeyCurrentUser(@"Forms");
				}
			}
		}

		[Browsable(false)]
		public static String[] RecentRepositories
		{
			get
			{
				// A missing value yields a fresh empty array, which is then cached like a real
				// list. A value of another registry kind fails the string[] test in GetMultiString
				// and also falls back to empty. The other recent lists below work the same way.
				if (recentRepositories == null)
				{
					recentRepositories = GetMultiString("DIALOG", "RecentRepositories", new string[0]);
				}
				return recentRepositories;
			}
			set
			{
				recentRepositories = value;
				SetMultiString("DIALOG", "RecentRepositories", recentRepositories);
			}
		}

		/// <summary>
		/// The shortcuts the front end keeps, as it writes them; read each time.
		/// </summary>
		[Browsable(false)]
		public static byte[] Shortcuts
		{
			get
			{
				return GetBinary("DIALOG", "Shortcuts", new byte[0]);
			}
			set
			{
				// The bytes are written unchanged into a binary registry value; this class does
				// not interpret them.
				SetBinary("DIALOG", "Shortcuts", value);
			}
		}

		[Browsable(false)]
		public static string[] RecentPaths
		{
			get
			{
				if (recentPaths == null)
				{
					recentPaths = GetMultiString("DIALOG", "RecentPaths", new string[0]);
				}
				return recentPaths;
			}
			set
			{
				recentPaths = value;
				SetMultiString("DIALOG", "RecentPaths", recentPaths);
			}
		}

		[Browsable(false)]
		public static string[] RecentComments
		{
			get
			{
				if (recentComments == null)
				{
					recentComments = GetMultiString("DIALOG", "RecentComments", new string[0]);
				}
				return recentComments;
			}
			set
			{
				recentComments = value;
				SetMultiString("DIALOG", "RecentComments", recentComments);
			}
		}

		[Browsable(false)]
		public static string[] RecentPull
		{
			get
			{
				if (recentPull == null)
				{
					recentPull = GetMultiString("DIALOG", "RecentPull", new string[0]);
				}
				return recentPull;
			}
			set
			{
				recentPull = value;
				SetMultiString("DIALOG", "RecentPull", recentPull);
			}
		}

		[Browsable(false)]
		public static string[] RecentFetch
		{
			get
			{
				if (recentFetch == null)
				{
					recentFetch = GetMultiString("DIALOG", "RecentFetch", new string[0]);
				}
				return recentFetch;
			}
			set
			{
				recentFetch = value;
				SetMultiString("DIALOG", "RecentFetch", recentFetch);
			}
		}

		[Browsable(false)]
		public static string[] RecentPush
		{
			get
			{
				if (recentPush == null)
				{
					recentPush = GetMultiString("DIALOG", "RecentPush", new string[0]);
				}
				return recentPush;
			}
			set
			{
				recentPush = value;
				SetMultiString("DIALOG", "RecentPush", recentPush);
			}
		}

		[Browsable(false)]
		public static string[] RecentPublish
		{
			get
			{
				if (recentPublish == null)
				{
					recentPublish = GetMultiString("DIALOG", "RecentPublish", new string[0]);
				}
				return recentPublish;
			}
			set
			{
				recentPublish = value;
				SetMultiString("DIALOG", "RecentPublish", recentPublish);
			}
		}

		/// <summary>
		/// The value name is the form's name plus a suffix. A form whose GetName returns "Commit"
		/// is stored as "Commit coords" under the per-user Forms subkey, next to "Commit state".
		/// </summary>
		public static void SaveFormCoords(IPersistCoord form)
		{
			SetString("Forms", form.GetName() + " coords", form.GetCoords());
		}

		public static void LoadFormCoord(IPersistCoord form)
		{
			// When no coords were saved, null is passed on to SetCoords rather than skipped, so
			// the form has to accept null here.
			string coords = GetString("Forms", form.GetName() + " coords", null);
			form.SetCoords(coords);
		}

		public static void SaveFormState(IPersistCoord form)
		{
			SetString("Forms", form.GetName() + " state", form.GetState());
		}

		public static void LoadFormState(IPersistCoord form)
		{
			string state = GetString("Forms", form.GetName() + " state", null);
			// A missing state leaves the form untouched, unlike LoadFormCoord, which always calls
			// the form.
			if (state != null)
			{
				form.SetState(state);
			}
		}

		/// <summary>
		/// Get registry value
		/// </summary>
		/// <param name="keyName">registry key name, if null it equals to corp\application name key</param>
		/// <param name="valueName">registry value name</param>
		/// <param name="defaultValue">value return if some issues appear</param>
		private static object GetValue(string keyName, string valueName, object defaultValue)
		{
			// The key name decides where a read goes. Null or empty goes to UserKey, exactly "\"
			// goes to GlobalKey, and a leading "\" goes to a subkey of GlobalKey, so "\Sub" gives
			// GlobalKey + "\Sub". Anything else, such as "GIT", goes to UserKey + "\GIT".
			if (String.IsNullOrEmpty(keyName))
			{
				keyName = UserKey;
			}
			else if (keyName == @"\")
			{
				keyName = GlobalKey;
			}
			else if (keyName.StartsWith(@"\"))
			{
				keyName = GlobalKey + keyName;
			}
			else
			{
				keyName = UserKey + @"\" + keyName;
			}
			try
			{
				// Registry.GetValue returns null when the key itself does not exist, and
				// defaultValue when only the value name is missing. The ?? covers the first case,
				// so callers get defaultValue for anything absent. The catch returns the default
				// in the same way on any exception, such as denied access.
				object value = Registry.GetValue(keyName, valueName, defaultValue);
				return value ?? defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}

		private static void SetValue(string keyName, string valueName, object value)
		{
			// Writes have only the per-user branch: every key name lands under UserKey.
			// Registry.SetValue creates missing keys and picks the registry kind from the .NET
			// type: string becomes REG_SZ, string[] REG_MULTI_SZ, int REG_DWORD and byte[]
			// REG_BINARY. Nothing here catches its exceptions, so a failed write reaches the
			// caller of the property setter.
			if (String.IsNullOrEmpty(keyName))
			{
				keyName = UserKey;
			}
			else
			{
				keyName = UserKey + @"\" + keyName;
			}
			Registry.SetValue(keyName, valueName, value);
		}

		private static string GetString(string keyName, string valueName, string defaultValue)
		{
			object value = GetValue(keyName, valueName, defaultValue);
			// The "as string" test turns a value of another registry kind, such as a DWORD, into
			// null, which then gives defaultValue.
			return (value as string) ?? defaultValue;
		}

		private static void SetString(string keyName, string valueName, string value)
		{
			SetValue(keyName, valueName, value);
		}

		private static string[] GetMultiString(string keyName, string valueName, string[] defaultValue)
		{
			var value = GetValue(keyName, valueName, defaultValue);
			return (value as string[]) ?? defaultValue;
		}

		private static void SetMultiString(string keyName, string valueName, string[] value)
		{
			SetValue(keyName, valueName, value);
		}

		private static int GetInteger(string keyName, string valueName, int defaultValue)
		{
			try
			{
				// Unboxing throws unless the stored object is an int, which means a REG_DWORD
				// value. A REG_SZ "1", for example, ends up as defaultValue through the catch.
				return (int)GetValue(keyName, valueName, defaultValue);
			}
			catch
			{
				return defaultValue;
			}
		}

		private static void SetInteger(string keyName, string valueName, int value)
		{
			SetValue(keyName, valueName, value);
		}

		private static bool GetBoolean(string keyName, string valueName, bool defaultValue)
		{
			// Goes through GetInteger, so a missing or non-DWORD value gives the default, and any
			// nonzero DWORD counts as true.
			return GetInteger(keyName, valueName, defaultValue ? 1 : 0) != 0;
		}

		private static void SetBoolean(string keyName, string valueName, bool value)
		{
			SetInteger(keyName, valueName, value ? 1 : 0);
		}

		private static byte[] GetBinary(string keyName, string valueName, byte[] defaultValue)
		{
			var value = GetValue(keyName, valueName, defaultValue);
			// Only a REG_BINARY value comes back as byte[]; any other kind gives defaultValue.
			return (value as byte[]) ?? defaultValue;
		}

		private static void SetBinary(string keyName, string valueName, byte[] value)
		{
			SetValue(keyName, valueName, value);
		}

		private static void DelKeyCurrentUser(string keyName)
		{
			// The path must match the per-user key that SetValue builds, so it has to stay in step
			// with UserKey. A key that was never written is nothing to delete.
			Registry.CurrentUser.DeleteSubKey(@"Software\" + CompanyName + @"\" + ProductName + @"\" + keyName, false);
		}

	}
}
