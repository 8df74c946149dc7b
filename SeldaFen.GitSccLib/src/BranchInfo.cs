using System;

namespace SeldaFen.GitSccLib
{
    /// <summary>
    /// Represents information about a branch.
    /// </summary>
    public class BranchInfo
    {
        /// <summary>
        /// Placeholder name that appears in branch output in place of a branch name when HEAD is
        /// detached; newer git writes "(HEAD detached at ...)" or "(HEAD detached from ...)", and
        /// "(no branch, rebasing ...)" during a rebase, which are read as the same placeholder.
        /// </summary>
        private const string NoBranch = "(no branch)";

        public readonly bool IsCurrent;

        public readonly string Name;
        public readonly string Sha1;
        public readonly string Comment;

        /// <summary>
        /// Parses a single line of the branch list from <paramref name="data"/>.
        /// </summary>
        public BranchInfo(string data)
        {
            // The "* " prefix marks the checked-out branch and is removed before parsing the rest.
            if (data.StartsWith("* ")) {
                IsCurrent = true;
                data = data.Substring(2);
            }

            if (data.StartsWith("(no branch") || data.StartsWith("(HEAD detached ")) {
                Name = NoBranch;
                // Skips the placeholder up to its ")" and the column padding after it. The next
                // space-delimited word is the sha1, and the remainder is the comment.
                data = data.Substring(data.IndexOf(')') + 1).TrimStart(' ');
                int index = data.IndexOf(' ');
                if (index == -1) {
                    throw new GitException("Invalid branch list item format.");
                }
                Sha1 = data.Substring(0, index);
                Comment = data.Substring(index + 1);
            } else {
                // Empty entries are removed, so runs of padding spaces between columns do not
                // produce extra fields.
                string[] parts = data.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 3) {
                    throw new GitException("Invalid branch list item format.");
                }
                Name = parts[0];
                // Only a full 40-character id is kept; anything shorter becomes an empty string.
                Sha1 = parts[1].Length == 40 ? parts[1] : "";
                Comment = parts[2];
            }

            // The text is turned back into bytes with the system code page and read again as
            // UTF-8. This changes the result only when the output was UTF-8 but was decoded with
            // the system code page.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(Comment);
            Comment = System.Text.Encoding.UTF8.GetString(bytes);
        }

        public override string ToString()
        {
            return (IsCurrent ? "* " : "") + Name;
        }
    }
}
