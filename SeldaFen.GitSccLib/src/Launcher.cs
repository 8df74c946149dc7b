using System;
using System.Collections.Generic;
using System.IO;


namespace SeldaFen.GitSccLib
{
	public class Launcher
	{
		private Process2 m_Process = new Process2();
		private Stack<string> m_ArgStack = new Stack<string>();
		private bool m_CheckExitCode = true;

		public string FileName
		{
			get
			{
				return m_Process.FileName;
			}
		}

		public string Arguments
		{
			get
			{
				return m_Process.Arguments;
			}
			private set
			{
				m_Process.Arguments = value;
			}
		}

		public string WorkingDirectory
		{
			get
			{
				return m_Process.WorkingDirectory;
			}
			set
			{
				m_Process.WorkingDirectory = value;
			}
		}

		public IDictionary<string, string> EnvironmentVariables
		{
			get
			{
				return m_Process.EnvironmentVariables;
			}
		}

		public bool CheckExitCode
		{
			get
			{
				return m_CheckExitCode;
			}
			set
			{
				m_CheckExitCode = value;
			}
		}

		public bool RunMessageLoop
		{
			get
			{
				return m_Process.RunMessageLoop;
			}
			set
			{
				m_Process.RunMessageLoop = value;
			}
		}

		public string StandardInput
		{
			get
			{
				return m_Process.StandardInputText;
			}
			set
			{
				m_Process.StandardInputText = value;
			}
		}

		public byte[] BinaryOutput
		{
			get
			{
				return m_Process.StandardOutput;
			}
		}

		public string StandardOutput
		{
			get
			{
				return m_Process.StandardOutputText;
			}
		}

		public string StandardError
		{
			get
			{
				return m_Process.StandardErrorText;
			}
		}

		public int ExitCode
		{
			get
			{
				return m_Process.ExitCode;
			}
		}

		public Launcher() : this(Config.GitExePath)
		{
		}
		
		public Launcher(string fileName)
		{
			m_Process.FileName = fileName;
		}

		/// <summary>
		/// Gets FileName that was passed to the constructor and Arguments, wraps them into a process,
		/// starts it and waits for it to finish. Throws GitException if exit code is not
		/// 0, unless CheckExitCode option is set to false.
		/// </summary>
		public void Execute()
		{
			m_Process.Start();
			// When CheckExitCode is false, a nonzero exit code is left for the caller to read from
			// ExitCode.
			if (m_CheckExitCode && ExitCode != 0)
			{
				RaiseException();
			}
		}

		public void RaiseException()
		{
			// Falls back to standard output when the tool wrote nothing to standard error.
			string text = string.IsNullOrEmpty(StandardError) ? StandardOutput : StandardError;
			text = text.TrimEnd();
			text = Launcher.FixCRLF(text);
			text = Tools.ShortenString(text, 4096);
			throw new GitException(text, ExitCode);
		}

		public static string FixCRLF(string text)
		{
			// Text that already contains CRLF is returned unchanged. Only text with bare LF
			// endings is converted.
			if (text.Contains("\r\n"))
			{
				return text;
			}
			return text.Replace("\n", "\r\n");
		}

		/// <summary>
		/// When passing a path to Git, 
		/// - delete the path to working directory if present and make it relative.
		/// - if a path has a wrong case version of the real name, we need to fix it
		/// or file may not be found.
		/// </summary>
		public static string PreparePathForGit(string path, string workingDirectory, ListFilesResult hint)
		{
			if (hint != null && hint.Contains(path))
			{
				// A hint entry supplies the path as it is recorded, before it is made relative.
				path = hint[path].AbsolutePath;
			}
			path = Tools.GetRelativePath(path, workingDirectory);

			if (path == "")
			{
				// when a path to a directory equals to working directory we need
				// to deselect the directory
				return path;
			}

			string resultPath = "";
			// Walks from the last path segment up to the root, so each step fixes one name's case
			// against the disk. Example: "src/Foo.cs" becomes "Foo.cs" first, then "src".
			while (true)
			{
				string directory = Path.GetDirectoryName(path);
				string name = Path.GetFileName(path);

				// take directory that this file is in
				try
				{
					string fixed_directory = Path.Combine(workingDirectory, directory);
					string[] matches = Directory.GetFileSystemEntries(fixed_directory, name);
					// The case is only corrected when exactly one entry matches. With no match or
					// several matches, the name is kept as given.
					if (matches.Length == 1)
					{
						name = Path.GetFileName(matches[0]);
					}
				}
				catch (DirectoryNotFoundException)
				{
					// just checked, whatever
				}
				// Prepends the segment so the result is built back to front. On the first pass
				// resultPath is "", so Combine returns the name alone.
				resultPath = Path.Combine(name, resultPath);
				if (String.IsNullOrEmpty(directory))
				{
					break;
				}
				path = directory;
			}
			return resultPath;
		}

		public static string[] PreparePathForGit(string[] paths, string workingDirectory, ListFilesResult hint)
		{
			string[] fixedPaths = new string[paths.Length];
			for (int i = 0; i < paths.Length; i++)
			{
				fixedPaths[i] = PreparePathForGit(paths[i], workingDirectory, hint);
			}
			return fixedPaths;
		}

		private const int maxArgLength = 2003;

		/// <summary>
		/// Appends new argument to Arguments property, restores previous string 
		/// if connot due to the maximum allowed length
		/// </summary>
		public bool AppendArgumentNoQuote(string arg)
		{
			// The old string is kept so that a rejected argument leaves Arguments exactly as it
			// was. A false return means nothing was appended.
			string oldArguments = Arguments;
			if (Arguments.Length > 0)
			{
				Arguments += ' ';
			}
			Arguments += arg;
			// The limit counts the whole argument string, including any separating space and
			// quotes.
			if (Arguments.Length > maxArgLength)
			{
				Arguments = oldArguments;
				return false;
			}
			return true;
		}

		public bool AppendArgumentNoQuote(params string[] args)
		{
			// Appending can fail partway through. The snapshot rolls back the arguments already
			// added from this call, so the set goes in all or nothing.
			string oldArguments = Arguments;
			foreach (string arg in args)
			{
				if (!AppendArgumentNoQuote(arg))
				{
					Arguments = oldArguments;
					return false;
				}
			}
			return true;
		}

		public bool AppendArgument(string arg)
		{
			// Embedded quotes are escaped before the quoting check, so an argument containing a
			// quote but no whitespace stays unquoted.
			arg = arg.Replace("\"", "\\\"");
			if (NeedQuotes(arg))
			{
				arg = '"' + arg + '"';
			}
			return AppendArgumentNoQuote(arg);
		}

		public bool AppendArgument(params string[] args)
		{
			string oldArguments = Arguments;
			foreach (string arg in args)
			{
				if (!AppendArgument(arg))
				{
					Arguments = oldArguments;
					return false;
				}
			}
			return true;
		}

		public bool AppendLongArgument(string name, string value)
		{
			value = value.Replace("\"", "\\\"");
			if (NeedQuotes(value))
			{
				value = '"' + value + '"';
			}
			return AppendArgumentNoQuote("--" + name + "=" + value);
		}

		public void ClearArguments()
		{
			Arguments = "";
		}

		/// <summary>
		/// This one's used to add another command besides those already received before.
		/// For example, "git" => "git status" => "svn mkdir" => "svn commit" and so on.
		/// It destroys previously saved arguments, like "git" if not placed onto a stack.
		/// PushArguments saves current argument string to the stack.
		/// </summary>
		public void PushArguments()
		{
			m_ArgStack.Push(Arguments);
		}

		public void PopArguments()
		{
			// Throws if nothing was pushed. Peek restores the saved arguments but leaves them on
			// the stack for reuse.
			Arguments = m_ArgStack.Pop();
		}

		public void PeekArguments()
		{
			Arguments = m_ArgStack.Peek();
		}

		private static bool NeedQuotes(string arg)
		{
			char[] whiteSpaceChars = new char[] { ' ', '\t', '\r', '\n' };
			// An empty argument is quoted as "" so it still appears on the command line as a
			// separate, empty argument.
			return ((arg.Length == 0) || (arg.IndexOfAny(whiteSpaceChars) != -1));
		}
	}
}
