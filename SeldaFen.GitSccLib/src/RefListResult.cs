/*
 * Parses git-for-each-ref output written with RefListItem.Format. There is one ref per line, and
 * the item constructor splits each line on '\0'. RefListResult keys items by full ref name. Its
 * Get methods return new collections holding the same item objects whose names start with
 * refs/heads/, refs/remotes/ or refs/tags/. Each RefListItem fills CommitHeader or TagHeader by
 * object type, builds three AuthorInfo values from the person fields, and re-encodes the subject.
 */
using System;
using System.Collections.ObjectModel;

namespace SeldaFen.GitSccLib
{
    public class RefListResult : KeyedCollection<string, RefListItem>
    {
        public RefListResult(string data)
        {
            // Each non-empty line is one ref; the default key comparer is case-sensitive, and Add
            // throws if a ref name repeats.
            foreach (string item in data.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
                Add(new RefListItem(item));
            }
        }

        /// <summary>
        /// Filters by name prefix; the items themselves are shared with the source list, not
        /// copied.
        /// </summary>
        private RefListResult(RefListResult list, string prefix) {
            foreach (RefListItem item in list) {
                if (item.Name.StartsWith(prefix)) {
                    Add(item);
                }
            }
        }

        public RefListResult GetLocalBranches() {
            return new RefListResult(this, "refs/heads/");
        }

        public RefListResult GetRemoteBranches() {
            return new RefListResult(this, "refs/remotes/");
        }

        public RefListResult GetTags() {
            return new RefListResult(this, "refs/tags/");
        }

        protected override string GetKeyForItem(RefListItem item)
        {
            return item.Name;
        }
    }

    /// <summary>
    /// Stores author information.
    /// </summary>
    public class AuthorInfo
    {
        public readonly string Name;

        public readonly string Email;

        public readonly DateTime Date;

        /// <summary>
        /// An empty date field gives DateTime.MinValue instead of a parse exception.
        /// </summary>
        public AuthorInfo(string name, string email, string date)
        {
            Name = name;
            Email = email;
            Date = date.Length > 0 ? DateTime.Parse(date) : DateTime.MinValue;
        }

        public override string ToString()
        {
            // A person with neither name nor email prints as an empty string instead of spaces and
            // a MinValue date.
            if (Name == "" && Email == "")
                return "";
            return Name + " " + Email + " (" + Date.ToString() + ")";
        }
    }

    /// <summary>
    /// Contains information parsed from the commit object.
    /// </summary>
    public class CommitInfo
    {
        public readonly string Tree;
        public readonly string[] Parents;

        public CommitInfo(string tree, string parents)
        {
            Tree = tree;
            // The parent hashes are space-separated; an empty string gives an empty array.
            Parents = parents.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// Contains tag information.
    /// </summary>
    public class TagInfo
    {
        public readonly string Sha1;

        public readonly ObjectType Type;

        public readonly string Tag;

        public TagInfo(string sha1, ObjectType type, string tag)
        {
            Sha1 = sha1;
            Type = type;
            Tag = tag;
        }
    }

    /// <summary>
    /// Represents a single entry from <c>git-for-each-ref</c>.
    /// </summary>
    public class RefListItem
    {
        /// <summary>
        /// Separator used by the parser.
        /// </summary>
        private const string Sep = "%00";

        /// <summary>
        /// Format argument for the <c>--format</c> option of <c>git-for-each-ref</c>.
        /// </summary>
        public const string Format =
            "%(refname)" + Sep +
            "%(refname:short)" + Sep +
            "%(objecttype)" + Sep +
            "%(objectsize)" + Sep +
            "%(objectname)" + Sep +
            "%(tree)" + Sep +
            "%(parent)" + Sep +
            "%(object)" + Sep +
            "%(type)" + Sep +
            "%(tag)" + Sep +
            "%(authorname)" + Sep +
            "%(authoremail)" + Sep +
            "%(authordate:iso8601)" + Sep +
            "%(committername)" + Sep +
            "%(committeremail)" + Sep +
            "%(committerdate:iso8601)" + Sep +
            "%(taggername)" + Sep +
            "%(taggeremail)" + Sep +
            "%(taggerdate:iso8601)" + Sep +
            "%(subject)";

        /// <summary>
        /// Full ref name such as "refs/heads/master"; it is the collection key.
        /// </summary>
        public readonly string Name;

        /// <summary>
        /// Short form such as "master", which ToString returns.
        /// </summary>
        public readonly string ShortName;

        public readonly ObjectType Type;

        public readonly int Size;

        public readonly string Sha1;


        public readonly CommitInfo CommitHeader;

        public readonly TagInfo TagHeader;


        public readonly AuthorInfo Author;

        public readonly AuthorInfo Committer;

        public readonly AuthorInfo Tagger;

        public readonly string Subject;

        private static ObjectType GetRefType(string type)
        {
            if (type == "blob") {
                return ObjectType.Blob;
            } else if (type == "tree") {
                return ObjectType.Tree;
            } else if (type == "commit") {
                return ObjectType.Commit;
            } else if (type == "tag") {
                return ObjectType.Tag;
            } else {
                throw new GitException("Invalid object type in ref list.");
            }
        }

        public RefListItem(string data)
        {
            // Fields are indexed by their place in Format: 0-4 are name, short name, type, size
            // and hash; 5-6 are the commit tree and parents; 7-9 are the tag target, type and
            // name; 10-18 are the author, committer and tagger name, email and date; 19 is the
            // subject.
            string[] fields = data.Split(new char[] { '\0' });
            Name = fields[0];
            ShortName = fields[1];
            // Only blob, tree, commit and tag are accepted; any other type text throws.
            Type = GetRefType(fields[2]);
            if (!int.TryParse(fields[3], out Size)) {
                throw new GitException("Invalid object size in ref list.");
            }
            Sha1 = fields[4];
            // At most one header is set and the other stays null; blob and tree refs get neither.
            if (Type == ObjectType.Commit) {
                CommitHeader = new CommitInfo(fields[5], fields[6]);
            } else if (Type == ObjectType.Tag) {
                TagHeader = new TagInfo(fields[7], GetRefType(fields[8]), fields[9]);
            }
            Author = new AuthorInfo(fields[10], fields[11], fields[12]);
            Committer = new AuthorInfo(fields[13], fields[14], fields[15]);
            Tagger = new AuthorInfo(fields[16], fields[17], fields[18]);
            // Same re-encoding as the other parsers: the subject is turned back into bytes with
            // Encoding.Default and read as UTF-8.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(fields[19]);
            Subject = System.Text.Encoding.UTF8.GetString(bytes);
        }

        public override string ToString()
        {
            return ShortName;
        }
    }

    /// <summary>
    /// Represents information about a remote.
    /// </summary>
    public class RemoteListItem
    {
        public readonly string Name;
        public readonly string FetchUrl;
        public readonly string PushUrl;

        public RemoteListItem(string name, string fetch, string push)
        {
            Name = name;
            FetchUrl = fetch;
            PushUrl = push;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Represents a ref on the remote.
    /// </summary>
    public class RemoteRefListItem
    {
        public readonly string Name;
        public readonly string Sha1;

        public RemoteRefListItem(string name, string sha1)
        {
            Name = name;
            Sha1 = sha1;
        }
    }
}
