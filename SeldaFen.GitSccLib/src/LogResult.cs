/*
 * Parses NUL-separated log records into items keyed case-sensitively by commit hash, so a repeated
 * hash makes Add throw. Each record must hold exactly twelve fields split on char 0x1, in the
 * order the constructor assigns them. The subject and body are re-encoded and then passed through
 * Launcher.FixCRLF.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace SeldaFen.GitSccLib
{
    public class LogResult : KeyedCollection<string, LogItem>
    {
        public LogResult(string data)
        {
            string[] entries = data.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string entry in entries) {
                Add(new LogItem(entry));
            }
        }

        protected override string GetKeyForItem(LogItem item)
        {
            return item.commit;
        }
    }

    public class LogItem
    {
        public static readonly char Separator = (char)0x1;

        public readonly string commit;

        public readonly string tree;

        public readonly string[] parents;

        public readonly string authorName;

        public readonly string authorMail;

        public readonly DateTime authorDate;

        public readonly string committerName;

        public readonly string committerMail;

        public readonly DateTime committerDate;

        public readonly string encoding;

        public readonly string subject;

        public readonly string body;

        public string author
        {
            get { return authorName + " <" + authorMail + ">"; }
        }

        public string committer
        {
            get { return committerName + " <" + committerMail + ">"; }
        }

        public LogItem(string data)
        {
            string[] split = data.Split(Separator);
            if (split.Length != 12) {
                throw new GitException("Invalid log item format");
            }

            commit = split[0];
            tree = split[1];
            // A root commit has an empty parents field, which gives an empty array.
            parents = split[2].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            authorName = split[3];
            authorMail = split[4];
            // DateTime.Parse uses the current culture, so a date in a form it rejects makes the
            // constructor throw.
            authorDate = DateTime.Parse(split[5]);
            committerName = split[6];
            committerMail = split[7];
            committerDate = DateTime.Parse(split[8]);
            encoding = split[9];
            subject = Launcher.FixCRLF(ReEncodeString(split[10]));
            body = Launcher.FixCRLF(ReEncodeString(split[11]));
        }

        /// <summary>
        /// Turns the string back into bytes with Encoding.Default and decodes those bytes as UTF-8,
        /// so UTF-8 text that was read with the default encoding comes out as its UTF-8 characters.
        /// </summary>
        private static string ReEncodeString(string data)
        {
            byte[] bytes = Encoding.Default.GetBytes(data);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
