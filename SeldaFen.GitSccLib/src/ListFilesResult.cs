/*
 * Parses NUL-separated file-list output into entries keyed by absolute path without regard to
 * case; each record holds a status tag, mode, hash, stage and path. When a path appears more than
 * once, as the stages of an unmerged file do, MergeItem folds the later record into the stored
 * item. It ORs the status flags and fills the base, own and theirs slots by stage. A record that
 * starts with '?' carries only a path and leaves the status Unknown.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using SeldaFen.GitSccLib;

namespace SeldaFen.GitSccLib
{
    public class ListFilesResult : KeyedCollection<string, ListFilesItem>
    {
        public ListFilesResult(string data, string path) :
            base(StringComparer.OrdinalIgnoreCase)
        {
            foreach (
                string s in data.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
            {
                ListFilesItem item = new ListFilesItem(s, path);
                if (Contains(item.AbsolutePath))
                {
                    // The stored item is changed in place, so the first item for a path ends up
                    // holding every record for it.
                    this[item.AbsolutePath].MergeItem(item);
                }
                else
                {
                    Add(item);
                }
            }
        }

        protected override string GetKeyForItem(ListFilesItem item)
        {
            return item.AbsolutePath;
        }
    }

    public class ListFilesItem
    {
        [Flags]
        private enum FileStatus
        {
            Unknown = 0,
            Cached = 1,
            Modified = 2,
            Deleted = 4,
            Killed = 8,
            Unmerged = 0x10
        }

        public readonly string RelativePath;

        public readonly string AbsolutePath;

        private FileStatus Status;

        /// <summary>
        /// Three slots indexed by stage: 0 is base, 1 is own, 2 is theirs. A slot that no record
        /// filled stays null.
        /// </summary>
        private string[] mode = new string[3];

        private string[] sha1 = new string[3];

        public bool IsCached
        {
            get { return (Status & FileStatus.Cached) != 0; }
        }

        public bool IsModified
        {
            get { return (Status & FileStatus.Modified) != 0; }
        }

        public bool IsDeleted
        {
            get { return (Status & FileStatus.Deleted) != 0; }
        }

        public bool IsKilled
        {
            get { return (Status & FileStatus.Killed) != 0; }
        }

        public bool IsUnmerged
        {
            get { return (Status & FileStatus.Unmerged) != 0; }
        }

        public bool IsUnknown
        {
            get { return Status == FileStatus.Unknown; }
        }

        public string ModeBase
        {
            get { return mode[0]; }
        }

        public string Mode
        {
            get { return mode[1]; }
        }

        public string ModeTheirs
        {
            get { return mode[2]; }
        }

        public string Sha1Base
        {
            get { return sha1[0]; }
        }

        public string Sha1
        {
            get { return sha1[1]; }
        }

        public string Sha1Theirs
        {
            get { return sha1[2]; }
        }

        public ListFilesItem(string data, string path)
        {
            if (data.Length == 0)
            {
                throw new GitException("Can not parse empty file list item");
            }
            string[] parts;
            if (data[0] == '?')
            {
                // Splits only once, so a path with spaces stays whole: "? new file.txt" gives "new
                // file.txt".
                parts = data.Split(new char[] { ' ' }, 2);
                if (parts.Length != 2)
                {
                    throw new GitException("Invalid file list item format");
                }
                RelativePath = parts[1].Replace('/', '\\');
                AbsolutePath = Path.Combine(path, RelativePath);
                return;
            }
            // At most five parts are taken (tag, mode, hash, stage and path), so spaces or tabs
            // inside the path stay in the last part.
            parts = data.Split(new char[] { ' ', '\t' }, 5);
            if (parts.Length != 5)
            {
                throw new GitException("Invalid file list item format");
            }
            RelativePath = parts[4].Replace('/', '\\');
            AbsolutePath = Path.Combine(path, RelativePath);
            // A tag other than H, C, R, K or M leaves Status at Unknown.
            if (data[0] == 'H')
            {
                Status |= FileStatus.Cached;
            }
            else if (data[0] == 'C')
            {
                Status |= FileStatus.Modified;
            }
            else if (data[0] == 'R')
            {
                Status |= FileStatus.Deleted;
            }
            else if (data[0] == 'K')
            {
                Status |= FileStatus.Killed;
            }
            else if (data[0] == 'M')
            {
                Status |= FileStatus.Unmerged;
            }
            int stageNumber = int.Parse(parts[3]);
            if (stageNumber < 0 || stageNumber > 3)
            {
                throw new GitException("Invalid stage number: " + parts[3]);
            }
            // Stages 0 and 2 both map to slot 1, stage 1 maps to slot 0 and stage 3 to slot 2, so
            // a stage-3 record sets ModeTheirs and Sha1Theirs.
            int ind = stageNumber == 0 ? 1 : (stageNumber - 1);
            mode[ind] = parts[1];
            sha1[ind] = parts[2];
        }

        public void MergeItem(ListFilesItem item)
        {
            if (string.Compare(AbsolutePath, item.AbsolutePath, true) != 0)
            {
                throw new GitException("Can not merge items for the different files");
            }
            Status |= item.Status;
            for (int i = 0; i < mode.Length; i++)
            {
                // A slot filled by the other item overrides this one, and a null slot keeps the
                // current value, so merging the stage 1, 2 and 3 records fills all three slots.
                mode[i] = (item.mode[i] ?? mode[i]);
            }
            for (int j = 0; j < sha1.Length; j++)
            {
                sha1[j] = (item.sha1[j] ?? sha1[j]);
            }
        }
    }
}
