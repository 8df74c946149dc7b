/*
 * Handlers receiving a sender plus progress or details event arguments.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts {
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
    public delegate void DetailsEventHandler(object sender, DetailsEventArgs e);
}
