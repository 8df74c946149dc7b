using System;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// External merge tool.
	/// </summary>
	public class MergeTool
	{
		//--------------------------------------------------------------

		private MergeToolKind _tool;
		/// <summary>
		/// Selected external merge tool.
		/// </summary>
		public MergeToolKind Tool
		{
			get { return _tool; }
			// Setting the tool does not just store the kind; it overwrites FileName and Arguments
			// with the configured values for that kind, discarding any edits made to them.
			set { Reload(value); }
		}

		private string _path;
		/// <summary>
		/// External merge tool executable file name.
		/// </summary>
		public string FileName
		{
			get { return _path; }
			set { _path = value; }
		}

		private string _args;
		/// <summary>
		/// External merge tool command line arguments
		/// </summary>
		public string Arguments
		{
			get { return _args; }
			set { _args = value; }
		}

		//--------------------------------------------------------------

		/// <summary>
		/// Creates external merge tool instance with tool settings from current Config.
		/// </summary>
		public MergeTool()
		{
			Reload();
		}

		/// <summary>
		/// Reloads external merge tool settings from current Config.
		/// </summary>
		public void Reload()
		{
			Reload(Config.DefaultMergeTool);
		}

		/// <summary>
		/// Reloads external merge tool settings from current Config.
		/// </summary>
		public void Reload(MergeToolKind tool)
		{
			// A kind not listed in the switch updates the stored kind but leaves the previous path
			// and arguments in place.
			_tool = tool;
			switch (tool)
			{
				case MergeToolKind.BuiltIn:
					_path = Config.BuiltInMergeTool;
					_args = Config.BuiltInMergeArgs;
					break;

				case MergeToolKind.Tortoise:
					_path = Config.TortoiseMergeTool;
					_args = Config.TortoiseMergeArgs;
					break;

				case MergeToolKind.External:
					_path = Config.ExternalMergeTool;
					_args = Config.ExternalMergeArgs;
					break;
			}
		}


		//--------------------------------------------------------------

		// Substitute %BASE%, %MINE%, %THEIRS%, and %MERGED% macros in MergeTool.Arguments
		private string SubstituteArgs(string bas, string mine, string theirs, string merged)
		{
			string args = Arguments;
			// Macros are replaced in order and case-insensitively, so a file path that itself
			// contains a later macro name such as %MERGED% would be substituted again.
			args = Tools.Replace(args, "%BASE%", bas, StringComparison.OrdinalIgnoreCase);
			args = Tools.Replace(args, "%MINE%", mine, StringComparison.OrdinalIgnoreCase);
			args = Tools.Replace(args, "%THEIRS%", theirs, StringComparison.OrdinalIgnoreCase);
			args = Tools.Replace(args, "%MERGED%", merged, StringComparison.OrdinalIgnoreCase);
			return args;
		}

		/// <summary>
		/// Run external merge tool.
		/// </summary>
		/// <param name="bas">path to the BASE version of file.</param>
		/// <param name="mine">path to the MINE version of file.</param>
		/// <param name="theirs">path to the THEIRS version of file.</param>
		/// <param name="merged">path to the merged version of file.</param>
		/// <returns>returns true if merge completed succesfully (process exit code was zero)</returns>
		/// <remarks>
		/// Arguments of MergeTool instance contains four macros:
		///   %BASE%   - full path to the BASE version of file.
		///   %MINE%   - full path to the MINE version of file.
		///   %THEIRS% - full path to the THEIRS version of file.
		///   %MERGED% - full path to the merged version of file.
		/// The macros in instance arguments will be substituted with the actual file names.
		/// For example,
		///   etm.FileName  = "diff.exe"
		///   etm.Arguments = "%BASE% %MINE% %THEIRS%"
		///   etm.Start("common.txt", "mine.txt", "theirs.txt", "merged.txt");
		/// running this code will start diff.exe with the following command line:
		///   "diff.exe common.txt mine.txt theirs.txt"
		/// </remarks>
		public bool Start(string bas, string mine, string theirs, string merged)
		{
			Process2 p = new Process2();
			p.FileName = FileName;
			p.Arguments = SubstituteArgs(bas, mine, theirs, merged);
			// Start is expected to wait for the process, since the exit code is read straight
			// afterwards; true means exit code zero, not that the file was actually merged.
			p.Start();
			return (p.ExitCode == 0);
		}
	}
}
