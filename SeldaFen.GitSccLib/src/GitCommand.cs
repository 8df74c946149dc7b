using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Static wrappers that each build one git command line with Launcher, run it, and turn its
	/// output or exit code into a return value or an exception.
	/// </summary>
	public class GitCommand  
	{
		#region Init Commands

		/// <summary>
		/// Same as running git init [--bare] [path].
		/// </summary>
		/// <param name="bare">If false, a .git subdirectory is created. Otherwise only contents of that directory are created inside.</param>
		/// <param name="path">The path to create the repository in.</param>
		public static void Init(bool bare, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("init");
			if (bare)
			{
				command.AppendArgument("--bare");
			}
			command.Execute();
		}

		#endregion

		#region Query Commands

		/// <summary>
		/// Same as running git ls-files -z -v -c -d -o -s -k -m.
		/// </summary>
		/// <param name="path"> </param>
		/// <returns>An object containing the result of the operation.</returns>
		public static ListFilesResult ListFiles(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// -z gives NUL-terminated entries. -v adds status tags, and -s adds mode and hash,
			// both of which ListFilesResult parses.
			command.AppendArgument("ls-files", "-z", "-v", "-c", "-d", "-o", "-s", "-k", "-m");
			command.Execute();
			return new ListFilesResult(command.StandardOutput, path);
		}

		/// <summary>
		/// Lists the specified file in the same format as ListFiles.
		/// </summary>
		/// <param name="file">File to list. May be a directory.</param>
		/// <returns>An object containing the result of the operation.</returns>
		public static ListFilesResult StatusFile(string file, string path)
		{
			file = Launcher.PreparePathForGit(file, path, null);

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// The listing is the same as ListFiles, narrowed to one path after "--".
			command.AppendArgument("ls-files", "-z", "-v", "-c", "-d", "-o", "-s", "-k", "-m", "--", file);
			command.Execute();
			return new ListFilesResult(command.StandardOutput, path);
		}

        /// <summary>
        /// Same as running git blame -- file.
        /// </summary>
        /// <param name="file">Path to file to blame.</param>
        /// <param name="outFile">File to put the output to.</param>
        /// <param name="path"> </param>
        public static void Blame(string file, string outFile, string path)
        {
			Blame(null, file, outFile, path);
		}

		/// <summary>
		/// Same as running git blame revision -- file.
		/// </summary>
		/// <param name="revision">SHA-1 of revision to blame.</param>
		/// <param name="file">Path to file to blame.</param>
		/// <param name="outFile">File to put the output to.</param>
		/// <param name="path"> </param>
        public static void Blame(string revision, string file, string outFile, string path)
        {
			file = Launcher.PreparePathForGit(file, path, null);

            Launcher command = new Launcher();
            command.WorkingDirectory = path;
            command.AppendArgument("blame");
			if (!String.IsNullOrEmpty(revision))
			{
				command.AppendArgument(revision);
			}
			command.AppendArgument("--", file);
            command.Execute();

            // The raw bytes are written as they are, so encodings and line endings from git are
            // kept.
            using (FileStream fs = new FileStream(outFile, FileMode.Create))
                fs.Write(command.BinaryOutput, 0, command.BinaryOutput.Length);
        }

        /// <summary>
        /// Same as running git cat-file -p commit file.
        /// </summary>
        /// <param name="commit"> SHA-1 or "object" in format "sha:path/to/file" </param>
        /// <param name="fileName">Path to file to show.</param>
        /// <param name="outFile">File to put the output to.</param>
        /// <param name="path"> </param>
        public static void CatFile(string commit, string fileName, string outFile, string path)
        {
            fileName = Launcher.PreparePathForGit(fileName, path, null);

            Launcher command = new Launcher();
            command.WorkingDirectory = path;
            // git object paths always use '/', so Windows separators are converted. For example,
            // "abc123:src/a.cs".
            command.AppendArgument("cat-file", "-p", commit + ":" + fileName.Replace('\\', '/'));
            command.Execute();

            using (FileStream fs = new FileStream(outFile, FileMode.Create))
                fs.Write(command.BinaryOutput, 0, command.BinaryOutput.Length);
        }

		/// <summary>
		/// Same as running git version.
		/// </summary>
		/// <returns>Git version string.</returns>
		public static string Version()
		{
			Launcher command = new Launcher();
			command.AppendArgument("version");
			command.Execute();
			// git ends the output with a newline, which is trimmed off.
			return command.StandardOutput.TrimEnd('\n');
		}
		public static BranchInfo[] GetBranchList(String path, Boolean remote)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("branch");
			command.AppendArgument("-v");
			command.AppendArgument("--no-abbrev");
			if (remote)
			{
				command.AppendArgument("-r");//only remote branches
			}
			command.Execute();

			// Empty lines are dropped. Each remaining line is one branch from "git branch -v",
			// with full hashes because of --no-abbrev.
			string[] branches = command.StandardOutput.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			List<BranchInfo> list = new List<BranchInfo>(branches.Length);
			
			foreach (string b in branches)
			{
				list.Add(new BranchInfo(b));
			}
			return list.ToArray();
		}
		/// <summary>
		/// Same as running git rev-parse branch.
		/// </summary>
		/// <param name="branch"> </param>
		/// <param name="path"> </param>
		/// <returns>SHA-1 of object.</returns>
		public static string RevParse(string branch, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("rev-parse");
			command.AppendArgument(branch);
			command.Execute();
			return command.StandardOutput.TrimEnd('\n');
		}
		#endregion
		#region Branch Commands
		/// <summary>
		/// Same as running git checkout branch --.
		/// </summary>
		/// <param name="branch"> </param>
		/// <param name="path"> </param>
		public static void SwitchBranch(string branch, string path)
		{
			SwitchBranch(branch, false, path);
		}

		/// <summary>
		/// Same as running git checkout branch.
		/// </summary>
		/// <param name="branch">Name of branch.</param>
		/// <param name="merge">Any local changes are merged using three-way merge.</param>
		/// <param name="path"> </param>
		public static void SwitchBranch(string branch, bool merge, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("checkout");
			if (merge)
			{
				command.AppendArgument("--merge");
			}
			else
			{
				// Exit checking is turned off only without --merge. This lets a local-changes
				// refusal be raised as GitConflictException instead of a generic error.
				command.CheckExitCode = false;
			}
			command.AppendArgument(branch);
			command.AppendArgument("--");
			command.Execute();
			if (command.ExitCode != 0)
			{
				// Detection relies on git's English error wording in stderr.
				if (command.StandardError.Contains("have local changes") || command.StandardError.Contains("Your local changes"))
				{
					string message = Launcher.FixCRLF(command.StandardError);
					throw new GitConflictException(message, command.ExitCode);
				}
				else
				{
					command.RaiseException();
				}
			}
		}

		/// <summary>
		/// Same as running git branch branch [parent].
		/// </summary>
		/// <param name="branch">Name of new branch.</param>
		/// <param name="parent">Name of the other branch, the new branch refers to. May be empty.</param>
		/// <param name="path"> </param>
		public static void CreateBranch(string branch, string parent, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("branch");
			command.AppendArgument(branch);
			if (!String.IsNullOrEmpty(parent))
			{
				command.AppendArgument(parent);
			}
			command.Execute();
		}
		public static void DeleteBranch(String path, String branch)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("branch");
			command.AppendArgument("-D");
			command.AppendArgument(branch);
			command.Execute();
		}
		public static void RenameBranch(String path, String oldbranchname, String newbranchname)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("branch");
			command.AppendArgument("-m");
			command.AppendArgument(oldbranchname);
			command.AppendArgument(newbranchname);
			command.Execute();
		}
		#endregion
		#region Tag Commands
		public static string[] GetTagList(String path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("tag");
			command.Execute();
			// The trailing newline of git's output leaves no empty entry.
			return command.StandardOutput.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}
		public static void NewTag(String path, String newTag, String parent, string annotate)
		{
            Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("tag");
			// A non-blank annotation makes the tag annotated (-a) with that message. Otherwise a
			// lightweight tag is created.
			if (annotate.Trim().Length != 0)
			{
				command.AppendArgument("-m");
				command.AppendArgument(annotate);
                command.AppendArgument("-a");
			}
            command.AppendArgument(newTag);
            command.AppendArgument(parent);
			command.Execute();
		}
		public static void DeleteTag(String path, String tag)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("tag");
			command.AppendArgument("-d");
			command.AppendArgument(tag);
			command.Execute();
		}

		#endregion
		#region Commit History therefore Commit retrieving functions
	
		public static string GetLog(string sSHA1, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("log");
			// The caller joins its arguments with \" \" (RevisionConstructor: -1\" \"SHA), so the
			// text goes in quoted but unescaped, as two arguments.
			command.AppendArgumentNoQuote('"' + sSHA1 + '"');
			command.Execute();
			return command.StandardOutput;
		}

		public static string[][] GetCommitList(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("log");
			command.Execute();

			// Headers start a line; the message lines git indents, so a "commit " inside a
			// message (a revert's "This reverts commit ...") is not taken for one.
			string sep = "\ncommit ";
			int prevpos = 0;
			int currentpos = 0;
			// 1 is a first-pass marker: while nextpos is still 1, prevpos stays 0 so the first
			// entry starts at the beginning of the output.
			int nextpos = 1;
			int itemCount = 0;
			while (prevpos != -1)
			{
				itemCount++;
				// The search starts 50 characters past the last hit, so the 40-character hash
				// after "commit " is never rescanned. The loop also counts once for the final
				// miss, which covers the entry at position 0.
				prevpos = command.StandardOutput.IndexOf(sep, prevpos + 50);
			}
			// Row 0 holds the "name --> hash" labels and row 1 holds the raw log text of each
			// commit, both indexed alike.
			string[][] outArray = new string[2][];
			outArray[0] = new string[itemCount];
			outArray[1] = new string[itemCount];
			
			prevpos = itemCount = 0;
			while (nextpos != -1)
			{
				if (nextpos != 1)
					prevpos = nextpos;
				// The hash follows the header's space; the first header has no newline before it.
				currentpos = command.StandardOutput.IndexOf(' ', prevpos) + 1;
				// The search starts 40 characters past the hash start, so the hash itself is
				// skipped before looking for the next "commit ".
				nextpos = command.StandardOutput.IndexOf(sep, currentpos + 40);
				if (nextpos == -1)
					outArray[1][itemCount] = command.StandardOutput.Substring(prevpos);
				else
					outArray[1][itemCount] = command.StandardOutput.Substring(prevpos, nextpos - prevpos);
				// Reads the 40 hex characters that follow "commit ". This relies on full-length
				// SHA-1 hashes in the log header.
				string rev = command.StandardOutput.Substring(currentpos, 40);
				string name = NameRev(rev, path);
				// Each entry pairs its name-rev name with its hash, e.g. "master~2 --> 3f2a…".
				// Note that this runs one git process per commit.
				outArray[0][itemCount++] = name + " --> " + rev;
			}
			return outArray;
		}
		#endregion

		#region Change Commands



		/// <summary>
		/// Same as running git add -- file1 ... fileN.
		/// </summary>
		/// <param name="files">List of paths to given files.</param>
		/// <param name="path"> </param>
		public static void Add(string[] files, string path)
		{
			files = Launcher.PreparePathForGit(files, path, null);

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("add");
			command.AppendArgument("--");
			// Saves the fixed part of the command so every batch begins with "add --".
			command.PushArguments();

			for (int i = 0; i < files.Length; i++)
			{
				// A false return means this file was not added. The files gathered so far are run
				// as one batch, PeekArguments is called, and then the same file is appended again
				// so it goes into the next batch.
				if (!command.AppendArgument(files[i]))
				{
					command.Execute();
					command.PeekArguments();
					command.AppendArgument(files[i]);
				}
			}

			command.Execute();
		}

		/// <summary>
		/// Same as running git checkout -- file1 ... fileN.
		/// </summary>
		/// <param name="files">List of paths to given files.</param>
		/// <param name="path"> </param>
		public static void Checkout(string[] files, string path)
		{
			ListFilesResult result = ListFiles(path);
			files = Launcher.PreparePathForGit(files, path, result);

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("checkout");
			command.AppendArgument("--");
			command.PushArguments();

			for (int i = 0; i < files.Length; i++)
			{
				// Same batching as in Add: a refused file triggers a run of the current batch
				// before it is appended again.
				if (!command.AppendArgument(files[i]))
				{
					command.Execute();
					command.PeekArguments();
					command.AppendArgument(files[i]);
				}
			}

			command.Execute();
		}

		/// <summary>
		/// Same as running git commit -F messagefile --allow-empty -- file1 ... fileN.
		/// </summary>
		/// <param name="files">List of paths to given files.</param>
		/// <param name="comment">Comment to use for this commit. There has to be at least one printable ASCII character.</param>
		/// <param name="path"> </param>
		public static void Commit(string[] files, string comment, string path)
		{
			files = Launcher.PreparePathForGit(files, path, null);

			// A blank or whitespace-only comment is replaced with a placeholder because git
			// refuses an empty message.
			if (comment.Trim() == "")
			{
				comment = "No message";
			}

			// The message goes through a file passed with -F so that multi-line text and quotes
			// need no command-line escaping.
			string tmpFile = Path.GetTempFileName();
			try
			{
				using (StreamWriter sw = new StreamWriter(tmpFile))
				{
					sw.Write(comment);
				}

				Launcher command = new Launcher();
				command.WorkingDirectory = path;
				command.AppendArgument("commit");
				command.AppendArgument("-F", tmpFile);
                // --allow-empty lets a commit with no changes still succeed.
                command.AppendArgument("--allow-empty");
				command.AppendArgument("--");
				command.PushArguments();

				for (int i = 0; i < files.Length; i++)
				{
					// Same batching as in Add. Each batch is a separate commit that reuses the
					// same message file.
					if (!command.AppendArgument(files[i]))
					{

						command.Execute();
						command.PeekArguments();
						command.AppendArgument(files[i]);
					}
				}

				command.Execute();
			}
			finally
			{
				// The message file is deleted in finally, whether or not the commit succeeded.
				File.Delete(tmpFile);
			}
		}

		/// <summary>
		/// Same as running git mv source destination.
		/// </summary>
		/// <param name="source">Path to file that needs to be renamed.</param>
		/// <param name="destination">Path to the new file.</param>
		/// <param name="path"> </param>
		public static void Rename(string source, string destination, string path)
		{
			// The index listing is passed to PreparePathForGit for the source path only. The
			// destination does not exist in the index yet.
			ListFilesResult result = ListFiles(path);
			source = Launcher.PreparePathForGit(source, path, result);
			destination = Launcher.PreparePathForGit(destination, path, null);

			// Both commands use a throwaway work tree. The source is checked out there first so
			// that git mv finds it on disk, and the user's working directory is not touched by
			// these two commands.
			string tempDir = Tools.GetTempDirName();
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(tempDir, destination)));
				Launcher command = new Launcher();
				command.WorkingDirectory = path;
				command.AppendLongArgument("work-tree", tempDir);
				command.AppendArgument("checkout");
				command.AppendArgument("--");
				command.AppendArgument(source);
				command.Execute();

				command = new Launcher();
				command.WorkingDirectory = path;
				command.AppendLongArgument("work-tree", tempDir);
				command.AppendArgument("mv");
				command.AppendArgument(source, destination);
				command.Execute();
			}
			finally
			{
				// The temporary work tree is removed even if checkout or mv fails.
				Directory.Delete(tempDir, true);
			}

		}

		/// <summary>
		/// Same as running git rm -f --cached -- file1 ... fileN, unless
		/// <paramref name="dirs"/> is true, ie the command line becomes
		/// git rm -f --cached -r --ignore-unmatch -- file1 ... fileN.
		/// </summary>
		/// <param name="files">List of paths of files that need to be removed.</param>
		/// <param name="dirs">If true, '-r --ignore-unmatch' will be added to command line.</param>
		/// <param name="path"> </param>
		public static void Remove(string[] files, bool dirs, string path)
		{
			files = Launcher.PreparePathForGit(files, path, null);

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("rm", "-f", "--cached");
			if (dirs)
			{
				command.AppendArgument("-r", "--ignore-unmatch");
			}
			command.AppendArgument("--");
			command.PushArguments();

			for (int i = 0; i < files.Length; i++)
			{
				// Same batching as in Add, so a long file list becomes several rm runs.
				if (!command.AppendArgument(files[i]))
				{
					command.Execute();
					command.PeekArguments();
					command.AppendArgument(files[i]);
				}
			}

			command.Execute();
		}

		public static void GUI(string path)
		{
		    // With no path given, the user profile directory is used as the working directory.
		    if (path == null)
		        path = Environment.GetEnvironmentVariable("USERPROFILE");
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("gui");
			command.Execute();
		}

		/// <summary>
		/// Same as running git log --topo-order -z --pretty=format:... -- file1 ... fileN.
		/// </summary>
		/// <param name="files">List of paths to given files or directories to show history of.</param>
		/// <param name="showAll">If true, all branches are shown.</param>
		/// <param name="path"> </param>
		/// <returns>An object containing the result of the operation.</returns>
		public static LogResult Log(string[] files, bool showAll, string path)
		{
			files = Launcher.PreparePathForGit(files, path, null);

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// The field order, separated by LogItem.Separator, must match the order LogItem
			// parses. -z ends each commit with a NUL.
			string format = "format:" +
				"%H" + LogItem.Separator + //commit hash
				"%T" + LogItem.Separator + //tree hash
				"%P" + LogItem.Separator + //parents
				"%an" + LogItem.Separator +  //author name
				"%ae" + LogItem.Separator + //author e-mail
				"%ai" + LogItem.Separator + //author date ISO 8601
				"%cn" + LogItem.Separator + //committer name
				"%ce" + LogItem.Separator + //committer e-mail
				"%ci" + LogItem.Separator + //committer date ISO 8601
				"%e" + LogItem.Separator + //encoding
				"%s" + LogItem.Separator + //subject
				"%b"; //raw body (usually the rest of message)
			
			
			
			command.AppendArgument("log");
			command.AppendArgument("--topo-order");
			command.AppendArgument("-z");
			if (showAll)
				command.AppendArgument("--all");
			command.AppendLongArgument("pretty", format);
			// Without paths no "--" is added, so the full history is listed.
			if (files.Length > 0)
			{
				command.AppendArgument("--");
				// Here the whole file list must fit in one command line; unlike Add, there is no
				// batching.
				if (!command.AppendArgument(files))
					throw new GitException("Too many files specified.");
			}

			command.Execute();

			return new LogResult(command.StandardOutput);
		}

		/// <summary>
		/// Same as running git show object.
		/// </summary>
		/// <param name="obj">Name of object. May be SHA-1 of a commit or "commit:path" indicating a file.</param>
		/// <param name="path"> </param>
		/// <returns>Show result.</returns>
		/// <seealso cref="Show(string,string,string)"/>
		public static string Show(string obj, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("show");
			command.AppendArgument(obj);
			command.Execute();
			return command.StandardOutput;
		}

		/// <summary>
		/// Same as Show, only output is put in a file.
		/// </summary>
		/// <param name="obj">Name of object. May be SHA-1 of a commit or "commit:path" indicating a file.</param>
		/// <param name="file">File to put the output to.</param>
		/// <param name="path"> </param>
		/// <seealso cref="Show(string,string)"/>
		public static void Show(string obj, string file, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("show");
			command.AppendArgument(obj);
			command.Execute();

			// Binary output is used so that file contents shown with "commit:path" are copied byte
			// for byte.
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				fs.Write(command.BinaryOutput, 0, command.BinaryOutput.Length);
			}
		}

		/// <summary>
		/// This works analogically to Clone. It creates a Git repository in directory
		/// and fetches all files and history from repository like Clone.
		///
		/// Only, it uses git-svn clone instead of plain Clone - as this needs
		/// to know more stuff.
		/// </summary>
		public static void SvnClone(string repository, string directory)
		{
			// The parent directory is created first because git only creates the final path
			// component.
			string parentDir = Path.GetDirectoryName(directory);
			if (parentDir != null)
				Directory.CreateDirectory(parentDir);

			using (Process p = new Process())
			{
				ProcessStartInfo psi = new ProcessStartInfo(Config.GitExePath);
				// Runs git directly instead of through Launcher, so git's console output is not
				// captured. Only the exit code is checked.
				psi.Arguments = "svn clone " + QuoteArgument(repository) + " " + QuoteArgument(directory);
				p.StartInfo = psi;
				p.EnableRaisingEvents = true;

				psi.UseShellExecute = false;
				p.Start();
				p.WaitForExit();
				
				if (p.ExitCode != 0)
					throw new GitException("Failed to create a svn repository", p.ExitCode);
			}
		}

		/// <summary>
		/// Quotes a value as a single command line argument.
		/// </summary>
		private static string QuoteArgument(string value)
		{
			// Follows the Windows command-line parsing rules. Backslashes are literal unless they
			// come before a quote, so they are counted and only doubled where a quote follows.
			StringBuilder sb = new StringBuilder("\"");
			int backslashes = 0;
			// A null value becomes an empty quoted argument "".
			foreach (char ch in value ?? "")
			{
				if (ch == '\\')
				{
					backslashes++;
					continue;
				}
				if (ch == '"')
					sb.Append('\\', backslashes * 2 + 1).Append('"');
				else
					sb.Append('\\', backslashes).Append(ch);
				backslashes = 0;
			}
			// Trailing backslashes are doubled so they do not escape the closing quote. For
			// example, C:\dir\ becomes "C:\dir\\".
			sb.Append('\\', backslashes * 2).Append('"');
			return sb.ToString();
		}

		public static string GetSvnUrl(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("svn");
			command.AppendArgument("info");
			command.AppendArgument("--url");
			command.Execute();
			return command.StandardOutput.TrimEnd('\n');
		}

		public static void Dcommit(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("svn");
			command.AppendArgument("dcommit");
			command.Execute();
		}

		public static void SvnFetch(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("svn");
			command.AppendArgument("fetch");
			command.Execute();
		}

		public static void SvnRebase(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("svn");
			command.AppendArgument("rebase");
			command.Execute();
		}

		#endregion

		#region Remote commands

		/// <summary>
		/// Same as running git clone -n -- repository directory.
		/// </summary>
		/// <param name="repository">URL of the repository, may use SSH protocol.</param>
		/// <param name="directory">Directory to clone into.</param>
		public static void Clone(string repository, string directory)
		{
			string parentDir = Path.GetDirectoryName(directory);
			if (parentDir != null)
				Directory.CreateDirectory(parentDir);

			Launcher command = new Launcher();
			SetSshEnv(command);
			// -n clones without checking out a working tree. "--" keeps a repository value
			// beginning with '-' from being read as an option.
			command.AppendArgument("clone", "-n", "--", repository, directory);
			command.Execute();
		}

		/// <summary>
		/// Same as running git reset [--hard].
		/// </summary>
		/// <param name="hard">If false, the index is not modified.</param>
		/// <param name="path"> </param>
		public static void Reset(bool hard, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// -q keeps git quiet. Without --hard the index is reset but the working files are
			// kept.
			command.AppendArgument("reset", "-q");
			if (hard)
			{
				command.AppendArgument("--hard");
			}
			command.Execute();
		}

		/// <summary>
		/// Same as running git diff files and similar.
		/// </summary>
		/// <param name="path"> </param>
		/// <param name="target"> </param>
		/// <param name="commit"> </param>
		/// <param name="files">List of paths to given files.</param>
		/// <returns>Diff result.</returns>
		public static string Diff(DiffTarget target, string commit, string[] files, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			switch (target)
			{
				case DiffTarget.FilesAndIndex:
					command.AppendArgument("diff", "--no-color");
					break;
				case DiffTarget.IndexAndTree:
					command.AppendArgument("diff", "--no-color", "--cached");
					if (commit != null)
					{
						command.AppendArgument(commit);
					}
					break;
				case DiffTarget.FilesAndTree:
					// Without a commit, the working files are compared with HEAD.
					command.AppendArgument("diff", "--no-color", commit ?? "HEAD");
					break;
				case DiffTarget.TreeAndParent:
					// -m shows a merge commit's changes against each parent. --no-commit-id drops
					// the hash line so only the patch remains.
					command.AppendArgument("diff-tree", "-r", "-p", "-m", "--root", "--no-commit-id", "--no-color", commit ?? "HEAD");
					break;
			}
			command.AppendArgument("--");
			if (files != null)
			{
				files = Launcher.PreparePathForGit(files, path, null);
				for (int i = 0; i < files.Length; i++)
				{
					// The whole file list must fit in one command line. When it does not, the diff
					// is rejected instead of being split.
					if (!command.AppendArgument(files[i]))
						throw new GitException("Too many files specified.");
				}
			}
			command.Execute();
			return command.StandardOutput;
		}

		/// <summary>
		/// Same as running git diff commit1 commit2 -- files.
		/// </summary>
		/// <param name="commit1">SHA-1 of commit.</param>
		/// <param name="commit2">SHA-1 of commit.</param>
		/// <param name="files">List of paths to given files.</param>
		/// <param name="path"> </param>
		/// <returns>Diff result.</returns>
		public static string Diff(string commit1, string commit2, string[] files, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("diff", "--no-color");
			command.AppendArgument(commit1);
			command.AppendArgument(commit2);
			if (files != null)
			{
				files = Launcher.PreparePathForGit(files, path, null);
				command.AppendArgument("--");
				for (int i = 0; i < files.Length; i++)
				{
					if (!command.AppendArgument(files[i]))
						throw new GitException("Too many files specified.");
				}
			}
			command.Execute();
			return command.StandardOutput;
		}

		/// <summary>
		/// Same as running git diff --no-index file1 file2.
		/// </summary>
		/// <param name="file1">Full path to first file to compare.</param>
		/// <param name="file2">Full path to second file to compare.</param>
		/// <returns>Diff result.</returns>
		public static string Diff(string file1, string file2)
		{
			Launcher command = new Launcher();
			// --no-index does not need a repository, so the user profile directory serves as the
			// working directory.
			command.WorkingDirectory = Environment.GetEnvironmentVariable("USERPROFILE");
			command.CheckExitCode = false;
			command.AppendArgument("diff", "--no-color", "--no-index", "--", file1, file2);
			command.Execute();

			// git diff --no-index exits 0 when the files are equal and 1 when they differ. Only
			// other codes are treated as errors.
			if (command.ExitCode != 0 && //files were identical
				command.ExitCode != 1 ) //files were not identical
				command.RaiseException();

			return command.StandardOutput;
		}

		/// <summary>
		/// Same as running git checkout-index -f -a --stage=2.
		/// </summary>
		/// <param name="path"> </param>
		public static void CheckoutIndex(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// Stage 2 is "ours". -a with -f overwrites every working file with that version.
			command.AppendArgument("checkout-index", "-f", "-a", "--stage=2");
			command.Execute();
		}

		/// <summary>
		/// Same as running git --work-tree=tempDir checkout-index --stage=all -- file
		/// </summary>
		/// <param name="file">Path to file to checkout. May be a directory.</param>
		/// <param name="tempDir">Path to the directory we are extracting to. (Due to Git shortcomings.)</param>
		/// <param name="path"> </param>
		/// <returns>Extracted files in an array, whose elements are ordered by their stage number.</returns>
		public static string[] CheckoutIndex(string file, string tempDir, string path)
		{
			file = Launcher.PreparePathForGit(file, path, null);

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendLongArgument("work-tree", tempDir);
			command.AppendArgument("checkout-index");
			command.AppendArgument("--stage=all", "--", file);
			command.Execute();

			// The output has the form "stage1 stage2 stage3<TAB>file", where each stage name is a
			// temporary file under the work tree.
			int tabPos = command.StandardOutput.IndexOf('\t');
			if (tabPos == -1) throw new GitException("Invalid command output.");

			string stageInfo = command.StandardOutput.Substring(0, tabPos);
			string[] items = stageInfo.Split(' ');
			// Exactly three stage entries are expected (base, ours, theirs). Any other shape is
			// reported as invalid output.
			if (items.Length != 3) throw new GitException("Invalid command output.");

			for (int i = 0; i < items.Length; i++)
				items[i] = Path.Combine(tempDir, items[i]);

			return items;
		}

		public static string Pull(string remote, string refspec, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.CheckExitCode = false;   // needed in order to properly process git exit 1 in case of CONFLICT
			SetSshEnv(command);
			command.AppendArgument("pull", "--no-rebase");
			if (!String.IsNullOrEmpty(remote))
			{
				command.AppendArgument(remote);
				// A refspec is only used together with a remote, because git reads the first
				// positional argument as the remote.
				if (!String.IsNullOrEmpty(refspec))
				{
					command.AppendArgument(refspec);
				}
			}
			command.Execute();
			if (command.ExitCode != 0)
			{
				// A merge conflict makes git exit with 1 and print "CONFLICT" on stdout. That case
				// becomes GitConflictException, and any other failure goes through RaiseException.
				if (command.StandardOutput.Contains("CONFLICT"))
				{
					string message = Launcher.FixCRLF(command.StandardOutput);
					throw new GitConflictException(message, command.ExitCode);
				}
				else
				{
					command.RaiseException();
				}
			}
			return command.StandardOutput;
		}

		public static string Fetch(string remote, string refspec, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			SetSshEnv(command);
			command.AppendArgument("fetch");
			command.AppendArgument("-v");
			if (!String.IsNullOrEmpty(remote))
			{
				command.AppendArgument(remote);
				if (!String.IsNullOrEmpty(refspec))
				{
					command.AppendArgument(refspec);
				}
			}
			command.Execute();
			return command.StandardOutput;
		}

		/// <summary>
		/// Same as running git push remote ref1 ... refN.
		/// </summary>
		/// <param name="remote">Remote repository.</param>
		/// <param name="refs">References to update. May be empty.</param>
		/// <param name="path"> </param>
		public static void Push(string remote, string[] refs, string path)
		{ //remote is remote name or url
			Launcher command = new Launcher();
			command.WorkingDirectory = path;

			SetSshEnv(command);

			command.AppendArgument("push");
			if (!String.IsNullOrEmpty(remote))
			{
				command.AppendArgument(remote);
				// References are only passed when a remote is named, since git push needs a remote
				// before any refspec.
				if (refs != null)
				{
					foreach (string r in refs)
					{
						command.AppendArgument(r);
					}
				}
			}
			command.Execute();
		}

		/// <summary>
		/// Sets the environment variables needed to run SSH to authenticate against remote host.
		/// </summary>
		private static void SetSshEnv(Launcher command)
		{
			// ssh only uses SSH_ASKPASS for prompts when DISPLAY is set and no terminal is
			// attached. DISPLAY is therefore given a value, while values already present are kept.
			if (!command.EnvironmentVariables.ContainsKey("SSH_ASKPASS"))
				command.EnvironmentVariables["SSH_ASKPASS"] = Config.SshAskPass;
			if (!command.EnvironmentVariables.ContainsKey("DISPLAY"))
				command.EnvironmentVariables["DISPLAY"] = ":9999";
		}

		/// <summary>
		/// Same as running git diff -C --name-status [-z commit [--]], except that commit is spelled out depending on target.
		/// </summary>
		/// <param name="path"> </param>
		/// <param name="target"> </param>
		/// <returns>Result of the operation.</returns>
		public static DiffStatusResult DiffStatus(DiffTarget target, string path)
		{
			return DiffStatus(target, null, path);
		}

		/// <summary>
		/// Same as running git diff -C --name-status [-z commit [--]], except that commit is spelled out depending on target.
		/// </summary>
		/// <param name="target"> </param>
		/// <param name="commit">Commit, that together with target spell out what is what to diff with what. Defaults to "HEAD".</param>
		/// <param name="path"> </param>
		/// <returns>Result of the operation.</returns>
		public static DiffStatusResult DiffStatus(DiffTarget target, string commit, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// -z gives NUL-separated output for DiffStatusResult. -C enables copy and rename
			// detection, which changes the status letters.
			string[] args = new string[] { "--name-status", "-z", "-C" };

			switch (target)
			{
				case DiffTarget.FilesAndIndex:
					command.AppendArgument("diff");
					command.AppendArgument(args);
					break;
				case DiffTarget.IndexAndTree:
					command.AppendArgument("diff");
					command.AppendArgument(args);
					command.AppendArgument("--cached");
					// because for this operation, null commit is true git default. (ie, HEAD)
					if (commit != null)
					{
						command.AppendArgument(commit);
						command.AppendArgument("--");
					}
					break;
				case DiffTarget.FilesAndTree:
					command.AppendArgument("diff");
					command.AppendArgument(args);
					command.AppendArgument(commit ?? "HEAD");
					command.AppendArgument("--");
					break;
				case DiffTarget.TreeAndParent:
					command.AppendArgument("diff-tree");
					command.AppendArgument(args);
					command.AppendArgument("-r", "-m", "--root", "--no-commit-id");
					command.AppendArgument(commit ?? "HEAD");
					command.AppendArgument("--");
					break;
			}
			command.Execute();
			return new DiffStatusResult(command.StandardOutput, path);
		}

		/// <summary>
		/// Same as running git diff --name-status -z commit1 commit2 --.
		/// </summary>
		/// <param name="commit1">SHA-1 of a commit to diff from.</param>
		/// <param name="commit2">SHA-1 of a commit to diff to.</param>
		/// <param name="path"> </param>
		/// <returns>Result of the operation.</returns>
		public static DiffStatusResult DiffStatus(string commit1, string commit2, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("diff");
			command.AppendArgument("--name-status", "-z", commit1, commit2, "--");
			command.Execute();
			return new DiffStatusResult(command.StandardOutput, path);
		}

		/// <summary>
		/// Same as running git for-each-ref "--format=..."
		/// </summary>
		/// <param name="path"> </param>
		/// <returns>List of all references.</returns>
		public static RefListResult GetRefList(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("for-each-ref");
			// The fields are NUL-separated and their order must match how RefListResult splits
			// them.
			command.AppendLongArgument("format", "%(refname)%00" + //full ref
				"%(refname:short)%00" + //short ref
				"%(objecttype)%00" + //type of the object
				"%(objectsize)%00" + //object size
				"%(objectname)%00" + //sha1
				"%(tree)%00" + //tree SHA1, if it is a commit
				"%(parent)%00" + //parent SHA1s, if it is a commit
				"%(object)%00" + //SHA1s of destination objects, if is a tag
				"%(type)%00" + //type of destination objects, if it is a tag
				"%(tag)%00" + //tag object name, if it is a tag
				"%(authorname)%00" + //author
				"%(authoremail)%00" +
				"%(authordate:iso8601)%00" +
				"%(committername)%00" + //committer
				"%(committeremail)%00" +
				"%(committerdate:iso8601)%00" +
				"%(taggername)%00" + //tagger
				"%(taggeremail)%00" +
				"%(taggerdate:iso8601)%00" +
				"%(subject)");
			command.Execute();
			return new RefListResult(command.StandardOutput);
		}

		public static string Merge(string remote, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.CheckExitCode = false;   // needed in order to properly process git exit 1 in case of CONFLICT
			command.AppendArgument("merge", remote);
			command.Execute();
			if (command.ExitCode != 0)
			{
				// Same conflict handling as in Pull: a "CONFLICT" in stdout becomes
				// GitConflictException.
				if (command.StandardOutput.Contains("CONFLICT"))
				{
					string message = Launcher.FixCRLF(command.StandardOutput);
					throw new GitConflictException(message, command.ExitCode);
				}
				else
				{
					command.RaiseException();
				}
			}
			return command.StandardOutput;
		}

		/// <summary>
		/// Same as running git remote -v.
		/// </summary>
		/// <param name="path"> </param>
		/// <returns>List of existing remotes.</returns>
		public static RemoteListItem[] GetRemoteList(string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("remote", "-v");
			command.Execute();

			string[] lines = command.StandardOutput.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			Dictionary<string, string[]> items = new Dictionary<string, string[]>();

			foreach (string l in lines)
			{
				int tab = l.IndexOf('\t');
				if (tab != -1)
				{
					string name = l.Substring(0, tab);
					string rest = l.Substring(tab + 1);
					// The first line for a remote creates its two-slot entry. Later lines fill in
					// the other slot.
					string[] data = items.ContainsKey(name) ? items[name] : items[name] = new string[2];

					// git remote -v prints one line for fetch and one for push, keyed by remote
					// name. A line with neither suffix sets both URLs.
					if (rest.EndsWith(" (fetch)"))
						data[0] = rest.Remove(rest.Length - " (fetch)".Length);
					else if (rest.EndsWith(" (push)"))
						data[1] = rest.Remove(rest.Length - " (push)".Length);
					else
						data[0] = data[1] = rest;
				}
			}

			List<RemoteListItem> remotes = new List<RemoteListItem>(items.Count);
			foreach (KeyValuePair<string, string[]> item in items)
				remotes.Add(new RemoteListItem(item.Key, item.Value[0] ?? "", item.Value[1] ?? ""));

			return remotes.ToArray();
		}

		/// <summary>
		/// Same as running git remote add name url.
		/// </summary>
		/// <param name="name">Symbolic name of new remote.</param>
		/// <param name="url">Url of new remote. May be path.</param>
		/// <param name="path"> </param>
		public static void AddRemote(string name, string url, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("remote", "add", name, url);
			command.Execute();
		}

		/// <summary>
		/// Same as running git remote rename oldName newName.
		/// </summary>
		/// <param name="oldName">Name of existing remote.</param>
		/// <param name="newName">New name of existing remote.</param>
		/// <param name="path"> </param>
		public static void RenameRemote(string oldName, string newName, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("remote", "rename", oldName, newName);
			command.Execute();
		}

		/// <summary>
		/// Same as running git remote rm name.
		/// </summary>
		/// <param name="name">Name of existing remote.</param>
		/// <param name="path"> </param>
		public static void DeleteRemote(string name, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("remote", "rm", name);
			command.Execute();
		}

		/// <summary>
		/// Same as running git remote show [-n] name.
		/// </summary>
		/// <param name="name">Name of existing remote, url, or either with path or named portion missing.</param>
		/// <param name="local">If set to true, do not make a remote HTTP request.</param>
		/// <param name="path">Local path to the repository.</param>
		public static string ShowRemote(string name, bool local, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("remote", "show");
			// -n lists only local configuration. Without it the remote is contacted, so SSH
			// settings are applied.
			if (local)
			{
				command.AppendArgument("-n");
			}
			else
			{
				SetSshEnv(command);
			}
			command.AppendArgument(name);
			command.Execute();
			return command.StandardOutput;
		}

		/// <summary>
		/// Creates a new empty repository. If the location is local directory, it
		/// will be equal to Git.Init --bare. If it is ssh-capable location, repository
		/// will be created remotely.
		/// </summary>
		/// <param name="location">Location of repository - scheme://user@host/path (for SSH) or /path (for local).</param>
		/// <param name="delete">Delete existing directory? Dangerous!</param>
		public static void Create(string location, bool delete)
		{
			Uri uri = new Uri(location);
			string path = uri.LocalPath;

			// For file: URIs the local directory is used. It is emptied only when delete is true,
			// and a non-empty directory is rejected otherwise.
			if (uri.IsFile)
			{
				if (Directory.Exists(path) && Directory.GetFileSystemEntries(path).Length > 0)
				{
					if (delete)
						Tools.DeleteDirectory(path);
					else throw new GitException("Directory exists and is not empty.");
				}

				Directory.CreateDirectory(path);
				Init(true, path);
			}
			else if (uri.Scheme == "ssh" || uri.Scheme == "git")
			{
				Launcher command = new Launcher(Config.SshExePath);

				SetSshEnv(command);

				command.AppendArgument("-l"); // SSH Login
				// UserInfo is URL-escaped in the Uri, so it is decoded before being passed as the
				// login name.
				command.AppendArgument(Uri.UnescapeDataString(uri.UserInfo)); // username
				command.AppendArgument(uri.Host); // SSH hostname
				// Each single quote becomes '\'' (close the quote, add an escaped quote, reopen),
				// so the path stays one literal word inside the remote shell's single quotes. For
				// example, a'b becomes a'\''b.
				string shellPath = path.Replace("'", "'\\''");
				string arg = "mkdir -p '" + shellPath + "' && git --git-dir='" + shellPath + "' init --bare";
				if (delete)
				{
				        // The root guard is checked before the rm -rf prefix is added.
				        if (path == "/")
				                throw new GitException("I will not do that!");
					arg = "rm -rf '" + shellPath + "'; " + arg;
				}
				else
				{
					// The remote command only creates the repository if the path is missing or "ls
					// -A" lists nothing. Otherwise it prints a message and runs false, so ssh
					// returns a nonzero exit code and Execute can report it.
					arg = "if [ ! -e '" + shellPath + "' ] || [ -z \"`ls -A '" + shellPath + "'`\" ]; then " + arg +
					       "; else echo 'Directory exists and is not empty.'; false; fi";
				}
				command.AppendArgument(arg); // args
				command.Execute();
			}
			else
			{
				throw new GitException("Unknown scheme: " + uri.Scheme + ". You have to create a " +
					"repository manually, using some other method.");
			}
		}

		/// <summary>
		/// Same as running git config variable.
		/// </summary>
		/// <param name="name">Name of the variable.</param>
		/// <param name="path"> </param>
		/// <returns>Value of the specified variable. </returns>
		public static string GetVariable(string name, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("config", name);
			command.Execute();
			return command.StandardOutput.TrimEnd('\n');
		}

		/// <summary>
		/// Same as running git config --global variable.
		/// </summary>
		/// <param name="name">Name of the variable.</param>
		/// <returns>Value of the global variable.</returns>
		public static string GetVariable(string name)
		{
			Launcher command = new Launcher();
			command.AppendArgument("config", "--global", name);
			command.Execute();
			return command.StandardOutput.TrimEnd('\n');
		}

		/// <summary>
		/// Same as running git config [--replace-all] variable value.
		/// </summary>
		/// <param name="name">Name of the variable to set.</param>
		/// <param name="value">Value of the variable to set.</param>
		/// <param name="path"> </param>
		public static void SetVariable(string name, string value, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// --replace-all replaces every existing value of a multi-valued key with this single
			// one.
			command.AppendArgument("config", "--replace-all", name, value);
			command.Execute();
		}

		/// <summary>
		/// Same as running git config [--replace-all] --global variable value.
		/// </summary>
		/// <param name="name">Name of the variable to set.</param>
		/// <param name="value">Value of the variable to set.</param>
		public static void SetVariable(string name, string value)
		{
			Launcher command = new Launcher();
			command.AppendArgument("config", "--replace-all", "--global", name, value);
			command.Execute();
		}

        /// <summary>
        /// Gets the name of the current branch (...or otherwise throws GitException).
        /// </summary>
        public static string GetCurrentBranch(string path)
        {
            Launcher command = new Launcher();
            command.WorkingDirectory = path;
            command.AppendArgument("symbolic-ref", "HEAD");
            command.Execute();
            string headRef = command.StandardOutput.TrimEnd('\n');
            const string prefix = "refs/heads/";
            // symbolic-ref fails on a detached HEAD. A symbolic HEAD outside refs/heads is
            // rejected here.
            if (!headRef.StartsWith(prefix))
                throw new GitException("HEAD not found below refs/heads.");
            // Turns "refs/heads/feature/x" into "feature/x".
            return headRef.Substring(prefix.Length);
        }


		/// <summary>
		/// Same as running git ls-remote --.
		/// </summary>
		/// <param name="repository">URL of the repository, may use SSH protocol.</param>
		/// <returns>List of remote references.</returns>
		public static RemoteRefListItem[] GetRemoteRefList(string repository)
		{
			return GetRemoteRefList(repository, null);			
		}
	
		/// <summary>
		/// Same as running git ls-remote --.
		/// </summary>
		/// <param name="repository">URL of the repository, may use SSH protocol.</param>
		/// <param name="path"> </param>
		/// <returns>List of remote references.</returns>
		public static RemoteRefListItem[] GetRemoteRefList(string repository, string path)
		{
			// ls-remote needs no repository, so the user profile directory serves when no path is
			// given.
			if (path == null)
				path = Environment.GetEnvironmentVariable("USERPROFILE");
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			SetSshEnv(command);
			command.AppendArgument("ls-remote", repository);
			command.Execute();

			string[] lines = command.StandardOutput.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			List<RemoteRefListItem> refList = new List<RemoteRefListItem>(lines.Length);

			foreach (string l in lines)
			{
				// Each ls-remote line is "<sha1><TAB><ref>". Any other shape aborts the whole
				// listing.
				string[] parts = l.Split('\t');
				if (parts.Length != 2)
					throw new GitException("Invalid command output.");

				// The reference name comes first in the constructor, followed by the hash.
				refList.Add(new RemoteRefListItem(parts[1], parts[0]));
			}

			return refList.ToArray();
		}

		/// <summary>
		/// Same as running git ls-tree -r -l -z tree.
		/// </summary>
		/// <param name="tree">Ref designating the tree.</param>
		/// <param name="path"> </param>
		/// <returns>Result of the operation.</returns>
		public static ListTreeResult ListTree(string tree, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.AppendArgument("ls-tree", "-r", "-l", "-z", tree);
			command.Execute();

			return new ListTreeResult(command.StandardOutput, path);
		}

		/// <summary>
		/// Same as running git symbolic-ref HEAD refs/heads/branch.
		/// </summary>
		/// <param name="branch">Branch to switch to, may be basename or full name.</param>
		/// <param name="path"> </param>
		public static void SwitchHead(string branch, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;

			// Names that already start with "refs/" are used as given. Only short names get
			// "refs/heads/" added.
			if (!branch.StartsWith("refs/") && !branch.StartsWith("refs/heads/"))
				branch = "refs/heads/" + branch;

			command.AppendArgument("symbolic-ref", "HEAD", branch);
			command.Execute();
		}

		/// <summary>
		/// Same as running git update-ref --no-deref HEAD obj.
		/// </summary>
		/// <param name="obj">SHA-1 of the object to link HEAD to.</param>
		/// <param name="path"> </param>
		public static void UpdateHead(string obj, string path)
		{
			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			// HEAD takes the commit that obj names, also when obj is an annotated tag.
			command.AppendArgument("update-ref", "--no-deref", "HEAD", obj + "^{commit}");
			command.Execute();
		}

		/// <summary>
		/// Runs git name-rev on one object.
		/// </summary>
		/// <param name="revision">SHA-1 of the object to examine, may be also non-normalized ("HEAD^{tree}").</param>
		/// <param name="path"> </param>
		/// <returns></returns>
		public static string NameRev(string revision, string path)
		{
			string[] names = NameRev(new string[] { revision }, path);
			return names[0];
		}

		/// <summary>
		/// Same as running git name-rev --name-only --stdin with all passed SHA-1s on stdin.
		/// The indexes into the list remain the same.
		/// </summary>
		/// <param name="revisions">List of revisions to name.</param>
		/// <param name="path"> </param>
		/// <returns>List of names of the revisions, in the same order </returns>
		public static string[] NameRev(string[] revisions, string path)
		{
			// The capacity is 41 characters per revision: a 40-character SHA-1 plus a newline.
			StringBuilder sb = new StringBuilder(revisions.Length * 41);
			foreach (string r in revisions)
				sb.Append(r).Append('\n');

			Launcher command = new Launcher();
			command.WorkingDirectory = path;
			command.StandardInput = sb.ToString();
			command.AppendArgument("name-rev", "--stdin", "--name-only");
			command.Execute();

			string[] lines = command.StandardOutput.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			// name-rev answers one line per input line. A count mismatch would misalign names and
			// revisions, so it is raised as an error.
			if (lines.Length != revisions.Length)
				throw new GitException("Output of name-rev does not match the input.");

			return lines;
		}

		#endregion


	}
}
