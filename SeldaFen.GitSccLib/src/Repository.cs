/*
 * Locates a repository by walking up from a path to the nearest .git directory, or creates one
 * there when asked. GitDir and WorkTree are fixed after construction; the other members query git
 * state each time they are read.
 */
using System;
using System.IO;

namespace SeldaFen.GitSccLib
{
	public class Repository
	{
		string gitDir;
		string workTree;

		public string GitDir { get { return gitDir; } }
		public string WorkTree { get { return workTree; } }
		public readonly bool IsNew;

		static string SearchForGitDir(string path)
		{
			try
			{
				// Each loop checks path/.git and then moves to the parent; GetDirectoryName
				// returns null at the root, which ends the search. A .git that is a file, not a
				// directory, is not matched.
				while(!string.IsNullOrEmpty(path))
				{
					string name = Path.Combine(path, ".git");
					if(Directory.Exists(name))
						return name;

					path = Path.GetDirectoryName(path);
				}
			}
			catch(ArgumentException)
			{
			}
			return null;
		}

		public Repository(string path, bool create)
		{
			gitDir = SearchForGitDir(path);
			// Not found: with create, git init runs in path itself, which becomes the work tree;
			// without it, opening fails with GitException.
			if(gitDir == null)
			{
				if(create)
				{
					GitCommand.Init(false, path);
					IsNew = true;
					gitDir = Path.Combine(path, ".git");
					workTree = path;
				}
				else
				{
					throw new GitException("Unable to open repository.");
				}
			}
			else
			{
				// The work tree is the folder that contains the .git directory found.
				workTree = Path.GetDirectoryName(gitDir);
			}
		}

		public bool IsIncompleteMerge
		{
			get
			{
				// A MERGE_HEAD file in the git directory marks a merge that has not been
				// committed.
				string path = Path.Combine(GitDir, "MERGE_HEAD");
				return File.Exists(path);
			}
		}

		public bool HasConflicts
		{
			get
			{
				// Runs a git file listing on every read, so repeated reads cost one command each.
				ListFilesResult result = GitCommand.ListFiles(WorkTree);
				foreach(ListFilesItem item in result)
				{
					if(item.IsUnmerged)
						return true;
				}
				return false;
			}
		}

		public string GetMergeMessage()
		{
			string path = Path.Combine(GitDir, "MERGE_MSG");
			try
			{
				using(TextReader reader = new StreamReader(path))
				{
					return Launcher.FixCRLF(reader.ReadToEnd());
				}
			}
			catch
			{
				// A missing or unreadable MERGE_MSG gives an empty message.
				return "";
			}
		}

		public CheckOutList GetCheckOutList()
		{
			return new CheckOutList(this);
		}

	}
}
