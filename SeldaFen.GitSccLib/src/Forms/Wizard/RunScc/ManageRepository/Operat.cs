/*
 * Repository operations, numbered 0 to 3, User through Delete.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository {
    public enum Operat { User, Add, Rename, Delete }
}
