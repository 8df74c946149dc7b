using System;
using System.Reflection;
using System.ComponentModel;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// AUTO is 0 and means that no file-type bit is set. HasFlag(SCC_FILETYPE_AUTO) is true for
	/// every value.
	/// </summary>
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum AddOptions : int
	{
		SCC_KEEP_CHECKEDOUT = 0x1000,
		SCC_ADD_STORELATEST = 0x4,
		SCC_FILETYPE_AUTO = 0,
		SCC_FILETYPE_TEXT = 1,
		SCC_FILETYPE_BINARY = 2,
		SCC_FILETYPE_TEXT_ANSI = 8,
		SCC_FILETYPE_UTF8 = 0x10,
		SCC_FILETYPE_UTF16LE = 0x20,
		SCC_FILETYPE_UTF16BE = 0x40,
	}

	/// <summary>
	/// Never is 0, so an unset field of this type means Never.
	/// </summary>
	public enum AskCommentBehaviour
	{
		[Description("Never")]
		Never,
		[Description("When empty")]
		Empty,
		[Description("Always")]
		Always,
		[Description("If a single file is selected")]
		IfSingleFileSelected
	}

	// Options for checkin operation
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum CheckinOptions : int
	{
		/// <summary>
		/// Same bit, 0x1000, as AddOptions.SCC_KEEP_CHECKEDOUT.
		/// </summary>
		SCC_KEEP_CHECKEDOUT = 0x1000,
	}

	// Options for checkout operation
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum CheckoutOptions : int
	{
		SCC_CHECKOUT_LOCALVER = 0x2
	}

	/// <summary>
	/// HistDialog is 0 and so the default.
	/// </summary>
	public enum DefaultRevSelect
	{
		[Description("History dialog")]
		HistDialog,
		[Description("Revision Builder Dialog")]
		RevBuild
	}

	// Options for diff operation
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum DiffOptions : int
	{
		SCC_DIFF_IGNORECASE = 0x2,
		SCC_DIFF_IGNORESPACE = 0x4,
		SCC_DIFF_QD_CONTENTS = 0x10,
		SCC_DIFF_QD_CHECKSUM = 0x20,
		SCC_DIFF_QD_TIME = 0x40,
		/// <summary>
		/// 0x10 | 0x20 | 0x40 = 0x70, so masking with this finds any of the three quick-diff modes.
		/// </summary>
		SCC_DIFF_QUICK_DIFF = (SCC_DIFF_QD_CONTENTS | SCC_DIFF_QD_CHECKSUM | SCC_DIFF_QD_TIME),
	}

	public enum DiffTarget
	{
		FilesAndIndex,
		IndexAndTree,
		FilesAndTree,
		TreeAndParent
	}

	/// <summary>
	/// BuiltIn is 0 and so the default. DiffTool.Reload loads a path from Config for every kind
	/// except Simple.
	/// </summary>
	public enum DiffToolKind
	{
		[Description("Conflict editor (built-in)")]
		BuiltIn,
		[Description("Show unified diff (built-in)")]
		Simple,
		[Description("Tortoise Merge")]
		Tortoise,
		[Description("External tool")]
		External
	}

	// Constants describing modification types for a file
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum FileChangeType : int
	{
		/// <summary>
		/// Values count from 0 in declaration order, so inserting or reordering members changes
		/// their numbers.
		/// </summary>
		SCC_CHANGE_UNKNOWN,
		SCC_CHANGE_UNCHANGED,
		SCC_CHANGE_DIFFERENT,
		SCC_CHANGE_NONEXISTENT,
		SCC_CHANGE_DATABASE_DELETED,
		SCC_CHANGE_LOCAL_DELETED,
		SCC_CHANGE_DATABASE_ADDED,
		SCC_CHANGE_LOCAL_ADDED,
		SCC_CHANGE_RENAMED_TO,
		SCC_CHANGE_RENAMED_FROM
	}

	// Options for the get operation
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum GetOptions : int
	{
		SCC_GET_ALL = 0x1,
		SCC_GET_RECURSIVE = 0x2,
		SCC_GET_OVERWRITE = 0x4,
	}

	public interface IPersistCoord
	{
		string GetName();
		string GetCoords();
		string GetState();
		void SetCoords(string c);
		void SetState(string s);
	}

	/// <summary>
	/// Numbers rise with severity, from Debug 0 to Error 3.
	/// </summary>
	public enum LogLevel
	{
		Debug,
		Info,
		Warning,
		Error,
	}

	public enum MergeToolKind
	{
		[Description("Conflict editor (built-in)")]
		BuiltIn,
		[Description("Tortoise Merge")]
		Tortoise,
		[Description("External tool")]
		External
	}

	public enum ObjectType
	{
		Blob,
		Tree,
		Commit,
		Tag
	}

	// Options for the OpenProject method
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum OpenProjectOptions : int
	{
		SCC_OP_CREATEIFNEW = 0x01,
		SCC_OP_SILENTOPEN = 0x02
	}

	// Options for the populate dir list operation
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum PopulateDirListOptions : int
	{
		/// <summary>
		/// ONELEVEL is 0, so it is just the absence of RECURSIVE and cannot be tested as a bit.
		/// </summary>
		SCC_PDL_ONELEVEL = 0x0,
		SCC_PDL_RECURSIVE = 0x1,
		SCC_PDL_INCLUDEFILES = 0x2
	}

	// Bit-mapped options for the SccPopulateList command
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum PopulateListOptions : int
	{
		SCC_PL_DIR = 0x01
	}

	// Options for the remove dir operation
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum RemoveDirOptions : int
	{
		/// <summary>
		/// DEFAULT is 0, meaning no option bit is set.
		/// </summary>
		SCC_RD_DEFAULT = 0x00,
		SCC_RD_EMPTYTREE = 0x1,
	}

	/// <summary>
	/// Yes is 0, so an unset field of this type means Yes.
	/// </summary>
	public enum ResetWindowLayotBehaviour
	{
		[Description("Yes")]
		Yes,
		[Description("No")]
		No,
	}

	// Bit-mapped values of capabilities returned by Provider from ProviderCapabilities method
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum SccCaps : uint
	{
		SCC_CAP_REMOVE = (0x00000001),
		SCC_CAP_RENAME = (0x00000002),
		SCC_CAP_DIFF = (0x00000004),
		SCC_CAP_HISTORY = (0x00000008),
		SCC_CAP_PROPERTIES = (0x00000010),
		SCC_CAP_RUNSCC = (0x00000020),
		SCC_CAP_GETCOMMANDOPTIONS = (0x00000040),
		SCC_CAP_QUERYINFO = (0x00000080),
		SCC_CAP_GETEVENTS = (0x00000100),
		SCC_CAP_GETPROJPATH = (0x00000200),
		SCC_CAP_ADDFROMSCC = (0x00000400),
		SCC_CAP_COMMENTCHECKOUT = (0x00000800),
		SCC_CAP_COMMENTCHECKIN = (0x00001000),
		SCC_CAP_COMMENTADD = (0x00002000),
		SCC_CAP_COMMENTREMOVE = (0x00004000),
		SCC_CAP_TEXTOUT = (0x00008000),
		SCC_CAP_CREATESUBPROJECT = (0x00010000),
		SCC_CAP_GETPARENTPROJECT = (0x00020000),
		SCC_CAP_BATCH = (0x00040000),
		SCC_CAP_DIRECTORYSTATUS = (0x00080000),  //v1.1
		SCC_CAP_DIRECTORYDIFF = (0x00100000),	 //v1.1
		SCC_CAP_ADD_STORELATEST = (0x00200000),  //v1.1
		SCC_CAP_HISTORY_MULTFILE = (0x00400000), //v1.1
		SCC_CAP_IGNORECASE = (0x00800000),		 //v1.1
		SCC_CAP_IGNORESPACE = (0x01000000),		 //v1.1
		SCC_CAP_POPULATELIST = (0x02000000),	 //v1.1
		SCC_CAP_COMMENTPROJECT = (0x04000000),	 //v1.1
		SCC_CAP_MULTICHECKOUT = (0x08000000),	 //v1.1
		SCC_CAP_DIFFALWAYS = (0x10000000),	     //v1.1
		SCC_CAP_GET_NOUI = (0x20000000),	     //v1.1
		SCC_CAP_REENTRANT = (0x40000000),	     //v1.1
		/// <summary>
		/// 0x80000000 is above int.MaxValue, which is why the enum is based on uint.
		/// </summary>
		SCC_CAP_SCCFILE = (0x80000000),	         //v1.1
	};

	// SCC Commands
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum SccCommand : int
	{
		/// <summary>
		/// Numbered from 0 in declaration order, so the order of members fixes each command's
		/// value.
		/// </summary>
		SCC_COMMAND_GET,		// SCC --get (checkout unmodified files)
		SCC_COMMAND_CHECKOUT,	// SCC --checkout (make file(s) editable)
		SCC_COMMAND_CHECKIN,	// SCC --checkin (check-in files)
		SCC_COMMAND_UNCHECKOUT,	// SCC --uncheckout (cancel checkout)
		SCC_COMMAND_ADD,		// SCC --add (put file(s) under source control)
		SCC_COMMAND_REMOVE,		// SCC --remove (remove file from source control)
		SCC_COMMAND_DIFF,		// SCC --diff (diff the sccfile with the local working copy)
		SCC_COMMAND_HISTORY,	// SCC --history (view version history of a file)
		SCC_COMMAND_RENAME,		// SCC --rename (rename a file)
		SCC_COMMAND_PROPERTIES,	// SCC --properties (view misc properties of a file)
		SCC_COMMAND_OPTIONS		// SCC --options (set user-specific options)
	}

	// Return codes of the SCC functions, passed to the IDE unchanged by the bridge
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum SccRtn : int
	{
		SCC_OK = 0,
		SCC_I_ADV_SUPPORT = 1,
		SCC_I_OPERATIONCANCELED = 2,
		SCC_I_FILEDIFFERS = 6,
		SCC_E_INITIALIZEFAILED = -1,
		SCC_E_UNKNOWNPROJECT = -2,
		SCC_E_FILENOTCONTROLLED = -11,
		SCC_E_OPNOTSUPPORTED = -14,
		SCC_E_NONSPECIFICERROR = -15,
		SCC_E_PROJSYNTAXERR = -23,
		SCC_E_INVALIDFILEPATH = -24,
		SCC_E_FILENOTEXIST = -28
	}

	// SCCGetProjDirStatus return values
	[Flags, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum SccDirStatus : int
	{
		SCC_DIRSTATUS_INVALID = -1, /* Function not supported */
		SCC_DIRSTATUS_NOTCONTROLLED = 0, /* folder not controlled by SCC */
		SCC_DIRSTATUS_CONTROLLED = 1, /* is SCC controlled (but might still be empty)*/
		SCC_DIRSTATUS_EMPTYPROJ = 2, /* is empty and controlled by SCC*/
	}

	// Extended capabilities of SCC. New in version 1.1. These are used with the 
	// SCCGetProviderLayer, SCCPopulateList, and SCCQueryInfo methods.
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public enum SccExCaps : int
	{
		/// <summary>
		/// Plain numbers, not bits, so they must not be combined. For example, 1 | 2 gives 3, which
		/// is SCC_EXCAP_ENUM_CHANGED_FILES.
		/// </summary>
		SCC_EXCAP_CHECKOUT_LOCALVER = 1,    // Add SCC_CHECKOUT_LOCALVER flag to Checkout Dialog Box
		SCC_EXCAP_BACKGROUND_GET = 2,    // Supports SCCBeginBackgroundOperation and SCCEndBackground Operation
		SCC_EXCAP_ENUM_CHANGED_FILES = 3,    // Supports SCCEnumChangedFiles
		SCC_EXCAP_POPULATELIST_DIR = 4,    // Supports SCCPopulateList with SCC_PL_DIR
		SCC_EXCAP_QUERYCHANGES = 5,    // Supports SCCGetProjDirStatus
		SCC_EXCAP_ADD_FILES_FROM_SCC = 6,    // Supports Add files from source control 
		SCC_EXCAP_GET_USER_OPTIONS = 7,    // Supports SCCGetUserOptions
		SCC_EXCAP_THREADSAFE_QUERY_INFO = 8,    // SCCQueryInfo is threadsafe
		SCC_EXCAP_REMOVE_DIR = 9,    // Supports SCCRemoveDir
		SCC_EXCAP_DELETE_CHECKEDOUT = 10,   // Supports SCCDeleteWithOptions with SCC_DELETE_CHECKEDOUT flag
		SCC_EXCAP_RENAME_CHECKEDOUT = 11    // Supports SCCRenameWithOptions with SCC_RENAME_CHECKEDOUT flag
	}
}
