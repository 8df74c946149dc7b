/*
 * Parses NUL-separated name-status diff output into one entry per file, keyed by absolute path
 * without regard to case. The result constructor walks the tokens. It hands each plain status with
 * its one path, or each copy or rename status with its two paths, to a DiffStatusItem constructor,
 * which maps the letter to a flag and builds backslash paths under the given root. When a path
 * repeats, the stored item is replaced by the two items joined with the + operator, so one entry
 * carries every status seen for that file.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using SeldaFen.GitSccLib;

namespace SeldaFen.GitSccLib
{
    public class DiffStatusResult : KeyedCollection<string, DiffStatusItem>
    {
        public DiffStatusResult(string data, string path) :
            base(StringComparer.OrdinalIgnoreCase)
        {
            // The tokens alternate between a status and its paths; RemoveEmptyEntries drops the
            // empty piece left after a trailing '\0'.
            string[] split = data.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < split.Length;) {
                DiffStatusItem item;
                // A copy or rename record has a score after its letter, then a source path and a
                // destination path. For example "R087", "a.txt", "b.txt" is read as one record,
                // and i moves on by 3.
                if (split[i].StartsWith("C") || split[i].StartsWith("R")) {
                    item = new DiffStatusItem(split[i], split[i + 1], split[i + 2], path);
                    i += 3;
                } else {
                    item = new DiffStatusItem(split[i], split[i + 1], path);
                    i += 2;
                }

                // Items are immutable, so a repeated path is handled by removing the stored item
                // and adding a new merged one instead of changing it in place.
                if (Contains(item.AbsolutePath)) {
                    DiffStatusItem first = this[item.AbsolutePath];
                    Remove(first);
                    DiffStatusItem merged = first + item;
                    Add(merged);
                } else {
                    Add(item);
                }
            }
        }

        protected override string GetKeyForItem(DiffStatusItem item)
        {
            return item.AbsolutePath;
        }
    }

    public class DiffStatusItem
    {
        [Flags]
        protected enum FileStatus
        {
            Added = 1,
            Copied = 2,
            Deleted = 4,
            Modified = 8,
            Renamed = 0x10,
            TypeChanged = 0x20,
            Unmerged = 0x40,
            UnknownChange = 0x80
        }

        public readonly string RelativePath;

        public readonly string AbsolutePath;

        public readonly string SrcRelativePath;

        public readonly string SrcAbsolutePath;

        public readonly int Score;

        protected readonly FileStatus status;

        public bool IsAdded
        {
            get { return (status & FileStatus.Added) != 0; }
        }

        public bool IsCopied
        {
            get { return (status & FileStatus.Copied) != 0; }
        }

        public bool IsDeleted
        {
            get { return (status & FileStatus.Deleted) != 0; }
        }

        public bool IsModified
        {
            get { return (status & FileStatus.Modified) != 0; }
        }

        public bool IsRenamed
        {
            get { return (status & FileStatus.Renamed) != 0; }
        }

        public bool IsTypeChanged
        {
            get { return (status & FileStatus.TypeChanged) != 0; }
        }

        public bool IsUnmerged
        {
            get { return (status & FileStatus.Unmerged) != 0; }
        }

        public bool IsUnknownChange
        {
            // This uses equality rather than a bit test, so it is true only when no other status
            // was merged in; "X" joined with "M" gives false.
            get { return status == FileStatus.UnknownChange; }
        }

        public DiffStatusItem(string status, string file, string path)
        {
            if (status == "A") {
                this.status = FileStatus.Added;
            } else if (status.StartsWith("C")) {
                this.status = FileStatus.Copied;
                // The text after the letter is the score, so "C100" gives 100.
                Score = int.Parse(status.Substring(1));
            } else if (status == "D") {
                this.status = FileStatus.Deleted;
            } else if (status == "M") {
                this.status = FileStatus.Modified;
            } else if (status.StartsWith("R")) {
                this.status = FileStatus.Renamed;
                Score = int.Parse(status.Substring(1));
            } else if (status == "T") {
                this.status = FileStatus.TypeChanged;
            } else if (status == "U") {
                this.status = FileStatus.Unmerged;
            } else if (status == "X") {
                this.status = FileStatus.UnknownChange;
            } else {
                throw new GitException("Invalid file status in the diff output: " + status + " " + file);
            }
            // Slashes become backslashes before the join, so "src/a.cs" under "C:\repo" gives
            // "C:\repo\src\a.cs".
            RelativePath = file.Replace('/', '\\');
            AbsolutePath = Path.Combine(path, RelativePath);
        }

        /// <summary>
        /// The status applies to the destination, which fills RelativePath and AbsolutePath; the
        /// source fills only the Src fields.
        /// </summary>
        public DiffStatusItem(string status, string src, string dst, string path)
            : this(status, dst, path)
        {
            SrcRelativePath = src.Replace('/', '\\');
            SrcAbsolutePath = Path.Combine(path, SrcRelativePath);
        }

        protected DiffStatusItem(string relativePath, string absolutePath, string srcRelativePath, string srcAbsolutePath, int score, FileStatus status)
        {
            RelativePath = relativePath;
            AbsolutePath = absolutePath;
            SrcRelativePath = srcRelativePath;
            SrcAbsolutePath = srcAbsolutePath;
            Score = score;
            this.status = status;
        }

        /// <summary>
        /// Keeps the first item's paths, takes source paths from whichever item has them, takes the
        /// first non-zero score, and ORs the flags. "M" plus "T" for one file yields an item where
        /// IsModified and IsTypeChanged are both true.
        /// </summary>
        public static DiffStatusItem operator +(DiffStatusItem s1, DiffStatusItem s2)
        {
            // Paths are compared without regard to case, as the result collection keys them.
            if (string.Compare(s1.AbsolutePath, s2.AbsolutePath, true) != 0)
            {
                throw new GitException("Can not merge items for the different files: " + s1.AbsolutePath + " and " + s2.AbsolutePath);
            }
            return new DiffStatusItem(s1.RelativePath,
                s1.AbsolutePath,
                s1.SrcRelativePath ?? s2.SrcRelativePath,
                s1.SrcAbsolutePath ?? s2.SrcAbsolutePath,
                s1.Score == 0 ? s2.Score : s1.Score,
                s1.status | s2.status);
        }
    }
}
