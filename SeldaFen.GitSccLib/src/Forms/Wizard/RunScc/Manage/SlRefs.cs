/*
 * Reference kinds with explicit values; unnumbered Tracking takes 4.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage {
    public enum SlRefs        { Branch =0, Tag= 1, AnnTag=2, Local=3,Tracking, Commit=5}
}
