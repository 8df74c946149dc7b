/*
 * Shortcut that adds a head name to the base shortcut data; it writes the head after the base
 * fields and reads it back in the same order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SeldaFen.GitSccLib;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts
{
    public class MergeShortcut : GitShortcut
    {
        private string _head;

        public MergeShortcut() : base()
        { }

        public string Head
        {
            get { return _head; }
            set { _head = value; }
        }

        public override string Info()
        {
            return "Repository: " + (Repo != null ? Repo.WorkTree : "not specified") + Environment.NewLine + 
                   "Head: " + (Head ?? "not specified");
        }

        protected override void Serialize(BinaryWriter w)
        {
            base.Serialize(w);
            // A null head is written as an empty string, so after reading back Head is "" and Info
            // shows an empty value rather than "not specified".
            w.Write(Head ?? "");
        }

        protected override void Deserialize(BinaryReader r)
        {
                base.Deserialize(r);
                Head = r.ReadString();
        }

    }

}
