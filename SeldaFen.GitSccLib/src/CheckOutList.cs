/*
 * Keeps a saved, case-insensitive set of file paths marked as checked out, and makes those files
 * writable or read-only to match. The set lives one path per line in a file under the repository's
 * git directory. It is loaded into Items on first use and kept in memory until Refresh drops it.
 * MarkAsCheckedOut is the only code that changes the set: it updates the dictionary, rewrites or
 * deletes the file, then sets each file's ReadOnly attribute. Clear and Synchronize both work by
 * calling it.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SeldaFen.GitSccLib
{
    public class CheckOutList
    {

        private readonly string ListFile;

        private readonly string WorkTree;

        /// <summary>
        /// Null means not loaded yet. Only the keys matter; every value stored is null.
        /// </summary>
        private Dictionary<string, object> items = null;
        private Dictionary<string, object> Items 
        {
            get
            {
                if ( items == null )
                {
                    items = ReadCheckedOutList();
                }
                return items;
            }
        }

        private Dictionary<string, object> ReadCheckedOutList()
        {
            // OrdinalIgnoreCase makes "C:\A.txt" and "c:\a.txt" the same entry.
            Dictionary<string, object> result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if ( File.Exists(ListFile) )
            {
                using ( StreamReader sr = new StreamReader(ListFile) )
                {
                    while ( sr.Peek() >= 0 )
                    {
                        string line = sr.ReadLine();
                        // Each line becomes one key, blank lines included. Add throws on a line
                        // already present, which WriteCheckOutList cannot produce because it
                        // writes distinct keys.
                        result.Add(line, null);
                    }
                }

            }
            return result;
        }

        private void WriteCheckOutList()
        {
            // An empty set leaves no file rather than an empty one, and ReadCheckedOutList reads a
            // missing file as an empty set.
            if ( Items.Count == 0 )
            {
                File.Delete(ListFile);
                return;
            }
            using ( StreamWriter sw = new StreamWriter(ListFile) )
            {
                foreach ( string file in Items.Keys )
                {
                    sw.WriteLine(file);
                }
            }
        }


        public CheckOutList(Repository repo)
        {
            ListFile = Path.Combine(repo.GitDir, "checkoutlist.gitscc");
            WorkTree = repo.WorkTree;
        }

        public void MarkAsCheckedOut(string[] fileNames, bool checkedOut)
        {
            if ( checkedOut )
            {
                foreach ( string fileName in fileNames )
                {
                    // The indexer is used instead of Add, so marking a path that is already listed
                    // does nothing instead of throwing.
                    Items[fileName] = null;
                }
            }
            else
            {
                foreach ( string fileName in fileNames )
                {
                    Items.Remove(fileName);
                }
            }

            // The list is saved before any attribute changes, so a path whose file is missing is
            // still recorded or removed.
            WriteCheckOutList();

            FileAttributes a;
            foreach ( string fileName in fileNames )
            {
                try
                {
                    a = File.GetAttributes(fileName);
                    if ( checkedOut )
                    {
                        // A checked-out file loses ReadOnly so it can be edited; a checked-in file
                        // gets ReadOnly back in the else branch.
                        a = a & ~FileAttributes.ReadOnly;
                    }
                    else
                    {
                        a = a | FileAttributes.ReadOnly;
                    }
                    File.SetAttributes(fileName, a);
                }
                catch ( FileNotFoundException )
                { }
                catch ( DirectoryNotFoundException )
                { }
            }
        }

        public void MarkAsCheckedOut(string fileName, bool checkedOut)
        {
            MarkAsCheckedOut(new string[] { fileName }, checkedOut);
        }

        public bool IsCheckedOut(string file)
        {
            return Items.ContainsKey(file);
        }

        public ICollection<string> Files
        {
            get
            {
                return Items.Keys;
            }
        }

        public void Refresh()
        {
            // The next Items access rereads the file, picking up anything written to it since it
            // was loaded.
            items = null;
        }

        public void Clear()
        {
            // The keys are copied first because MarkAsCheckedOut removes them from the same
            // dictionary, and changing a dictionary while enumerating its Keys throws.
            string[] files = new string[Files.Count];
            int i = 0;
            foreach ( string file in Files )
            {
                files[i++] = file;
            }
            MarkAsCheckedOut(files, false);
        }

        public void Synchronize()
        {
            try
            {
                // Only entries reported as modified are marked, by absolute path, so this adds
                // paths but never removes any. A GitException leaves the list as it was.
                DiffStatusResult result = GitCommand.DiffStatus(DiffTarget.FilesAndTree, WorkTree);
                List<string> modifiedFiles = new List<string>();
                foreach ( DiffStatusItem item in result )
                {
                    if ( item.IsModified )
                    {
                        modifiedFiles.Add(item.AbsolutePath);
                    }
                }
                MarkAsCheckedOut(modifiedFiles.ToArray(), true);

            }
            catch ( GitException )
            {
                // ignore errors
            }

        }


    }
}
