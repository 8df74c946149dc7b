namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
    /// <summary>
    /// That object will be passed between pages using UserData
    /// </summary>
    public class WizParams
    {
        public Repository Repo;
        public string Remote;
        public string[] Branches;

        public bool Success;
        public bool Shortcut;
        public bool Save;
    }

}
