/*
 * Describes a push by a remote name and branch names, on top of what GitShortcut holds. Info
 * builds a readable summary. Serialize and Deserialize store the same fields after the base
 * class's, in the same order.
 */
using System;
using System.IO;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts
{
    public class PushShortcut : GitShortcut
    {
        string _remote;
        string[] _branches;

        public string Remote
        {
            get { return _remote; }
            set { _remote = value; }
        }

        public string[] Branches
        {
            get { return _branches; }
            set { _branches = value; }
        }

        public override string Info()
        {
            // For example, no repository, remote "origin" and branches {"main"} give "Repository:
            // not specified", "Remote: origin", then "Branches: " with one bulleted line "  •
            // main".
            string info =
                "Repository: " + (Repo == null ? "not specified" : Repo.WorkTree) +
                Environment.NewLine +
                "Remote: " + (Remote == null ? "not specified" : Remote) +
                Environment.NewLine +
                "Branches: ";

            if (Branches == null)
            {
                info += "not specified";
            }
            else
            {
                foreach (string b in Branches)
                {
                    info += Environment.NewLine + "  • " + (b == null ? "null" : b);
                }
            }
            return info;
        }
    
        protected override void Serialize(BinaryWriter w)
        {
            base.Serialize(w);
            // A null Remote is written as "" and reads back as "", so after a round trip Info
            // shows it empty instead of "not specified".
            w.Write(Remote == null ? "" : Remote);
            // A null Branches is written as a count of 0 and reads back as an empty array, so Info
            // then lists no branches instead of "not specified".
            int n = Branches == null ? 0 : Branches.Length;
            w.Write(n);
            for (int i=0; i<n; i++) {
                w.Write(Branches[i]);
            }
        }

        protected override void Deserialize(BinaryReader r)
        {
            base.Deserialize(r);
            Remote = r.ReadString();
            int n = r.ReadInt32();
            Branches = new string[n];
            for (int i=0; i<n; i++) {
                Branches[i] = r.ReadString();
            }
        }

    }
}
