using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// A repository in a new temporary folder, made by the library with this machine's git.
	/// </summary>
	public class TempRepo : IDisposable
	{
		public readonly string Dir;
		public readonly Repository Repo;

		static TempRepo()
		{
			// Points the library at this machine's git through its own setting.
			Config.GitExePath = Environment.GetEnvironmentVariable("GIT_EXE") ?? "/usr/bin/git";
		}

		public TempRepo() : this(false)
		{
		}

		public TempRepo(bool bare)
		{
			Dir = NewDir();
			if (bare)
			{
				GitCommand.Init(true, Dir);
				return;
			}
			Repo = new Repository(Dir, true);
			GitCommand.SetVariable("user.name", "Test User", Dir);
			GitCommand.SetVariable("user.email", "test@example.com", Dir);
		}

		public static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "gitscc-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public string PathOf(string name)
		{
			return Path.Combine(Dir, name);
		}

		public string Write(string name, string text)
		{
			string file = PathOf(name);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, text);
			return file;
		}

		/// <summary>Writes the file, adds and commits it.</summary>
		public string Commit(string name, string text, string message)
		{
			string file = Write(name, text);
			GitCommand.Add(new string[] { file }, Dir);
			GitCommand.Commit(new string[] { file }, message, Dir);
			return file;
		}

		/// <summary>Runs git directly, outside the library, to check what the library did.</summary>
		public string Git(params string[] args)
		{
			Launcher l = new Launcher();
			l.WorkingDirectory = Dir;
			l.AppendArgument(args);
			l.Execute();
			return l.StandardOutput.Trim();
		}

		public void Dispose()
		{
			try
			{
				foreach (string f in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories))
					File.SetAttributes(f, FileAttributes.Normal);
				Directory.Delete(Dir, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
