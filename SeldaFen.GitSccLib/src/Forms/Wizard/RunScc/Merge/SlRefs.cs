/*
 * Merge reference kinds; their values differ from the Manage SlRefs enum.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge {
    public enum SlRefs {
        Local       = 0,
        Tracking    = 1,
        Tag         = 2,
        Commit      = 3,
    }
}
