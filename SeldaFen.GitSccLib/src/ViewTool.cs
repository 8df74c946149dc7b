using System;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// This class describes view tool settings
	/// </summary>
	public class ViewTool
	{
		#region Structure
		
		private ViewToolKind _tool; // View tool in use
		
		private string _path;       // Absolute path to external view tool file name
		
		private string _args;       // Arguments to be passed to external view tool

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a view tool
		/// </summary>
		public ViewToolKind Tool
		{
			get { return _tool; }
			// Setting the kind reloads path and arguments from config, overwriting values set
			// through FileName or Arguments.
			set { Reload(value); }
		}

		/// <summary>
		/// Gets or sets a file name of external view tool
		/// </summary>
		public string FileName
		{
			get { return _path; }
			set { _path = value; }
		}

		/// <summary>
		/// Gets or sets a list of arguments of external view tool
		/// </summary>
		public string Arguments
		{
			get { return _args; }
			set { _args = value; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Create a default view tool descriptor
		/// </summary>
		public ViewTool()
		{
			Reload();
		}

		#endregion

		#region Public routines

		/// <summary>
		/// Reloads settings using current view tool
		/// </summary>
		public void Reload()
		{
			Reload(Config.DefaultViewTool);
		}

		/// <summary>
		/// Reloads settings using selected view tool
		/// </summary>
		public void Reload(ViewToolKind tool)
		{
			_tool = tool;

			// A kind other than BuiltIn or External changes only _tool; path and arguments keep
			// their earlier values.
			switch (tool)
			{
				case ViewToolKind.BuiltIn:
					_path = Config.BuiltInViewTool;
					_args = Config.BuiltInViewArgs;
					break;

				case ViewToolKind.External:
					_path = Config.ExternalViewTool;
					_args = Config.ExternalViewArgs;
					break;
			}
		}

		/// <summary>
		/// Start view tool for selected file
		/// </summary>
		/// <param name="file">Fully qualified name of a file</param>
		public void Start(string file)
		{
			Process2 proc = new Process2();
			proc.FileName = FileName;
			// Arguments are expanded on each start, so the stored template keeps its placeholder.
			proc.Arguments = SubstituteArgs(file);

			proc.Start();
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Substitutes symbolic names with file path
		/// </summary>
		private string SubstituteArgs(string file)
		{
			string args = Arguments;
			// %FILE% matches in any case, e.g. "%file%"; no quotes are added here, so a path with
			// spaces needs quotes in the template.
			args = Tools.Replace(args, "%FILE%", file, StringComparison.OrdinalIgnoreCase);
			return args;
		}

		#endregion
	}
}
