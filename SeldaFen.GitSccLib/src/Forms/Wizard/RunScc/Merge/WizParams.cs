/*
 * Holds a repository, refs, the current HEAD and three plain flags, plus a Success outcome exposed
 * through IResult. Every member is a read-write field or property with no checks.
 */
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
    public class WizParams : IResult
    {
        public Repository Repo;
        public SlRefs Refs;
        public string Head; // the current HEAD
        public bool Shortcut; // true if wizard is using shortcuts
        public bool Conflict;
        public bool Save;

        // the result
        bool _success;
        public bool Success
        {
            get
            {
                return _success;
            }
            set
            {
                _success = value;
            }
        }
    }
}
