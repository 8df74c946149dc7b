/*
 * Parses NUL-separated tree listings into items keyed by absolute path without regard to case.
 * Each listing is "mode type hash size", a tab, then a path. Add throws if a path repeats.
 */
using System;
using System.Collections.ObjectModel;

namespace SeldaFen.GitSccLib
{
    public class ListTreeResult : KeyedCollection<string, ListTreeItem>
    {
        public ListTreeResult(string data, string path)
            : base(StringComparer.OrdinalIgnoreCase)
        {
            string[] split = data.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < split.Length; i++) {
                Add(new ListTreeItem(split[i], path));
            }
        }

        protected override string GetKeyForItem(ListTreeItem item)
        {
            return item.AbsolutePath;
        }
    }

    public class ListTreeItem
    {
        public readonly string RelativePath;
        public readonly string AbsolutePath;
        public readonly string Mode;
        public readonly string Sha1;
        public readonly int Size;

        public ListTreeItem(string data, string path)
        {
            int index = data.IndexOf('\t');
            if (index == -1) {
                throw new GitException("Invalid tree list item format.");
            }
            // Splitting at the first tab keeps any spaces or tabs inside the path; slashes become
            // backslashes before the join to the root.
            RelativePath = data.Substring(index + 1).Replace('/', '\\');
            AbsolutePath = System.IO.Path.Combine(path, RelativePath);
            // RemoveEmptyEntries lets the padding before a right-aligned size count as one
            // separator; the second part, the object type, is not kept.
            string[] parts = data.Substring(0, index).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 4) {
                throw new GitException("Invalid tree list item format.");
            }
            Mode = parts[0];
            Sha1 = parts[2];
            // Entries without a size (a submodule's "-") keep 0.
            int.TryParse(parts[3], out Size);
        }
    }
}
