/*
 * Static helpers shared across the library: path joining and relative-path conversion, temporary
 * folder creation, string shortening and replacing, read-only attribute handling, recursive folder
 * deletion, a most-recent-first list, and checks for URIs and ref names. The methods keep no state
 * and call each other only through their overloads or by recursion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace SeldaFen.GitSccLib
{
	class Tools
	{
		/// <summary>
		/// Folds Path.Combine over the parts left to right: ("C:\a", "b", "c.txt") gives
		/// "C:\a\b\c.txt"; a rooted later part replaces what came before, as Path.Combine does.
		/// </summary>
		public static string PathCombine(params string[] paths)
		{
			if (paths == null || paths.Length == 0)
				throw new ArgumentException("You should specify at least one path", "paths");

			string result = paths[0];
			for (int i = 1; i < paths.Length; i++)
				result = Path.Combine(result, paths[i]);
			return result;
		}

		public static string GetRelativePath(string path, string root)
		{
			if (!Path.IsPathRooted(path))
				throw new ArgumentException("\"" + path + "\" is not an absolute path", "path");
			if (!Path.IsPathRooted(root))
				throw new ArgumentException("\"" + root + "\" is not an absolute path", "root");

			// Both paths are normalised so that segments like ".." do not defeat the prefix test.
			// The test is case-insensitive, and whole folder names are compared: "C:\repo2" is
			// not under "C:\repo".
			path = Path.GetFullPath(path);
			root = Path.GetFullPath(root);

			if (!(path + Path.DirectorySeparatorChar).StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("\"" + path + "\" located outside of \"" + root + "\"", "path");

			// Cuts the root's length off the full path and trims separators from both ends, so a
			// root given with or without a trailing separator gives the same result:
			// "C:\repo\src\x.cs" under "C:\repo" gives "src\x.cs", and a path equal to the root
			// gives an empty string.
			path = path.Substring(root.Length);
		    char[] trims = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			return path.Trim(trims);
		}

		public static string GetTempDirName()
		{
			string dir;
			// Random names are tried until one is not already present; that folder is then created
			// and its path returned.
			do
			{
				dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			} while (Directory.Exists(dir));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string ShortenString(string text, int limit)
		{
			return ShortenString(text, limit, " ... ");
		}

		public static string ShortenString(string text, int limit, string ellipsis)
		{
			// Limits too small to fit the ellipsis plus one character per side return the text
			// unchanged.
			if (text == null || limit < ellipsis.Length + 2)
				return text;

			if (text.Length <= limit)
				return text;

			// Keeps equal halves from each end around the ellipsis: a 30-character text with limit
			// 15 and the 5-character default ellipsis keeps 5 + 5 characters, 15 in all; an odd
			// remainder rounds down, so the result can be one under the limit.
			int length = (limit - ellipsis.Length) / 2;
			return text.Substring(0, length) + ellipsis + text.Substring(text.Length - length);
		}

		public static string[] GetReadOnlyFiles(string path)
		{
			List<string> files = new List<string>();
			// Walks the tree depth-first; a file whose attributes cannot be read is skipped, while
			// errors listing a folder are not caught.
			foreach (string file in Directory.GetFiles(path))
			{
				try
				{
					if ((File.GetAttributes(file) & FileAttributes.ReadOnly) != 0)
						files.Add(file);
				}
				catch { }
			}
			foreach (string dir in Directory.GetDirectories(path))
				files.AddRange(GetReadOnlyFiles(dir));
			return files.ToArray();
		}

		/// <summary>
		/// Adds the readonly attribute to each file in an array.
		/// </summary>
		/// <param name="files">The files that should have the readonly attribute applied.</param>
		public static void SetReadOnlyFiles(string[] files)
		{
			foreach (string file in files)
			{
				try
				{
					FileAttributes attributes = File.GetAttributes(file);
					if ((attributes & FileAttributes.ReadOnly) == 0)
						File.SetAttributes(file, attributes | FileAttributes.ReadOnly);
				}
				catch { }
			}
		}

		public static string[] UpdateRecentList(IEnumerable items, string newItem, int maxItems)
		{
			List<string> recentList = new List<string>();

			// Every item must be a string, since the foreach casts each element.
			foreach (string path in items)
				recentList.Add(path);

			// The new item moves to the front, earlier copies are removed and the list is cut to
			// maxItems: a, b, c with new item b and max 2 gives b, a. With no new item the list
			// comes back unchanged, even if longer than maxItems.
			if (!String.IsNullOrEmpty(newItem))
			{
				recentList.RemoveAll(delegate(string s) { return (s == newItem); });
				recentList.Insert(0, newItem);
				if (recentList.Count > maxItems)
					recentList.RemoveRange(maxItems, recentList.Count - maxItems);
			}

			return recentList.ToArray();
		}

		public static bool IsUri(string uri)
		{
			try
			{
				// The single-string Uri constructor accepts only absolute URIs, so relative paths
				// and null give false.
				new Uri(uri);
				return true;
			}
			catch { return false; }
		}

        public static bool CheckUri(IWin32Window owner, string uri)
        {
            try
            {
                // Only a check: this throws if the uri is not valid.
                GitCommand.GetRemoteRefList(uri);
                return true;
            }
            catch (Exception e)
            {
                // Without an owner the failure shows only in the return value.
                if (owner != null)
                    MessageBox.Show(owner, "The path or address that you have entered is unavailable.\r\n" +
                        "Git returned the following message:\r\n\r\n" + e.Message + "\r\n\r\n" +
                        "Please check that the data is entered correctly.", "Invalid path or URL",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
		
		public static void DeleteDirectory(string path)
		{
			DeleteDirectory(new DirectoryInfo(path));
		}

		public static void DeleteDirectory(DirectoryInfo dir)
		{
			foreach (FileInfo file in dir.GetFiles())
			{
				FileAttributes attr = file.Attributes;
				if ((attr & FileAttributes.ReadOnly) != 0)
					file.Attributes = attr & ~FileAttributes.ReadOnly;
				file.Delete();
			}
			// A link to a folder is removed itself; what it points at is left alone.
			foreach (DirectoryInfo subdir in dir.GetDirectories())
				if ((subdir.Attributes & FileAttributes.ReparsePoint) != 0)
					subdir.Delete();
				else
					DeleteDirectory(subdir);
			// A folder with no parent, a drive root, is emptied but not itself deleted.
			if (dir.Parent != null)
			{
				FileAttributes attr = dir.Attributes;
				if ((attr & FileAttributes.ReadOnly) != 0)
					dir.Attributes = attr & ~FileAttributes.ReadOnly;
				dir.Delete();
			}
		}

		public static string RemovePrefix(string prefix, string text)
		{
			// For example prefix "refs/heads/" on "refs/heads/main" gives "main"; text without the
			// prefix is returned as is.
			if (text.StartsWith(prefix))
				return text.Substring(prefix.Length);
			return text;
		}

		// Avoid adding '.' or '/' or '..' or '/.'. Can't test for full antipattern since fetch might bring new things in
		public static bool IsValidBranchName(string name)
		{
			// Rejects null or empty names and any name holding one of the listed characters:
			// "feature-1" passes, "v1.0" and "my branch" fail.
			return ((!String.IsNullOrEmpty(name))
                    && (name.IndexOfAny(new char[] { ' ', ':', '/', '\\', '?', '*', '.', '~', '\"', '^' }) == -1));
		}

        public static bool IsValidRemoteName(string name)
        {
            return ((!String.IsNullOrEmpty(name))
                    && (name.IndexOfAny(new char[] { ' ', ':', '/', '\\', '?', '*', '.', '~', '\"', '^' }) == -1));
        }

		// Works like string.Replace, but with an StringComparisonType.
		public static string Replace(string text, string oldValue, string newValue, StringComparison comparisonType)
		{
			StringBuilder sb = new StringBuilder();
			int oldPos = 0, newPos = 0;
			while (true)
			{
				// Each search starts just past the previous match, so inserted text is never
				// rescanned: "aXbxc" with "x" to "-" under OrdinalIgnoreCase gives "a-b-c".
				newPos = text.IndexOf(oldValue, oldPos, comparisonType);
				if (newPos == -1)
				{
					sb.Append(text.Substring(oldPos));
					break;
				}
				sb.Append(text.Substring(oldPos, newPos - oldPos));
				sb.Append(newValue);
				oldPos = newPos + oldValue.Length;
			}
			return sb.ToString();
		}
	}
}
