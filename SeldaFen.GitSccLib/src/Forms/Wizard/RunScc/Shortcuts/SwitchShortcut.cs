/*
 * Adds a ref name and a detach flag to the base shortcut data, describes them in Info, and writes
 * and reads them in binary form after the base fields.
 */
using System;
using System.IO;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts
{
    public class SwitchShortcut : GitShortcut
    {
        #region Properties

        private string _refName;
        public string RefName
        {
            get { return _refName; }
            set { _refName = value; }
        }
        private bool _detach;
        public bool Detach
        {
            get { return _detach; }
            set { _detach = value; }
        }
        #endregion

        #region Interface implementation

        override public string Info()
        {
            return "Repository: " + (Repo != null ? Repo.WorkTree : "not specified") + Environment.NewLine +
                "Ref: " + (RefName ?? "not specified") + Environment.NewLine +
                "Detach: " + (Detach ? "Yes" : "No"); 
        }

        #endregion

        #region RepositoryItem overrides

        protected override void Serialize(BinaryWriter w)
        {
            base.Serialize(w);
            // Fields are written after the base data in the same order Deserialize reads them; a
            // null RefName is written as an empty string, so it reads back as empty rather than
            // null.
            w.Write(RefName ?? "");
            w.Write(Detach);
        }

        protected override void Deserialize(BinaryReader r)
        {
            base.Deserialize(r);
            RefName = r.ReadString();
            Detach = r.ReadBoolean();
        }
        #endregion
    }
}
