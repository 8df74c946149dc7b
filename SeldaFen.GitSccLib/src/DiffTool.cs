/*
 * Holds the executable and argument templates for the configured diff tool and launches it on two
 * or three files. Reload fills the path and both templates from Config for a DiffToolKind;
 * SubstituteArgs fills the %FIRST%, %SECOND% and %ANCESTOR% placeholders, and Start runs the
 * result from the temp directory.
 */
using System;
using System.IO;

namespace SeldaFen.GitSccLib
{
	public class DiffTool
	{
		private DiffToolKind _tool;
		private string _path;
		private string _args;
		private string _args3;

		/// <summary>
		/// Setting Tool reloads FileName and both argument templates from Config, so custom values
		/// must be assigned after Tool, not before.
		/// </summary>
		public DiffToolKind Tool { get { return _tool; } set { Reload(value); } }
		public string FileName { get { return _path; } set { _path = value; } }
		public string Arguments { get { return _args; } set { _args = value; } }
		public string Arguments3Way { get { return _args3; } set { _args3 = value; } }

		public bool Is3Way { get { return Tool == DiffToolKind.Tortoise || Tool == DiffToolKind.External; } }
		public bool IsExternal { get { return Tool != DiffToolKind.Simple; } }

		public DiffTool()
		{
			Reload();
		}

		public void Reload() { Reload(Config.DefaultDiffTool); }

		public void Reload(DiffToolKind tool)
		{
			_tool = tool;
			switch (tool)
			{
				case DiffToolKind.BuiltIn: _path = Config.BuiltInDiffTool; _args = Config.BuiltInDiffArgs; _args3 = Config.BuiltInDiffArgs; break;
				case DiffToolKind.Simple: _path = ""; _args = ""; _args3 = ""; break;
				case DiffToolKind.Tortoise: _path = Config.TortoiseDiffTool; _args = Config.TortoiseDiffArgs; _args3 = Config.TortoiseDiff3Args; break;
				case DiffToolKind.External: _path = Config.ExternalDiffTool; _args = Config.ExternalDiffArgs; _args3 = Config.ExternalDiff3Args; break;
			}
		}

		private string SubstituteArgs(string first, string second, string ancestor)
		{
			// A null ancestor selects the two-way template; e.g. Arguments "%first% %SECOND%" with
			// a.txt and b.txt yields "a.txt b.txt", with placeholders matched ignoring case.
			var s = ancestor == null ? Arguments : Arguments3Way;
			s = Tools.Replace(s, "%FIRST%", first, StringComparison.OrdinalIgnoreCase);
			s = Tools.Replace(s, "%SECOND%", second, StringComparison.OrdinalIgnoreCase);
			if (ancestor != null) s = Tools.Replace(s, "%ANCESTOR%", ancestor, StringComparison.OrdinalIgnoreCase);
			return s;
		}

		public void Start(string first, string second, string ancestor)
		{
			// The Simple kind has an empty path and empty templates, so it cannot be launched
			// here.
			if (!IsExternal) throw new InvalidOperationException("This method is not designed to run the Simple diff tool");
			var process = new Process2 { WorkingDirectory = Path.GetTempPath(), FileName = FileName, Arguments = SubstituteArgs(first, second, ancestor) };
			process.Start();
		}

		public void Start(string first, string second)
		{
			Start(first, second, null);
		}
	}
}
