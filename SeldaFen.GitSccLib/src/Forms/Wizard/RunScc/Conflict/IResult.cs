/*
 * Conflict-wizard result contract exposing a settable success flag.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict {
    internal interface IResult {
        bool Success { get; set; }
    }
}
