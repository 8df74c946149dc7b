namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	/// <summary>
	/// Starts the wizard for managing tags and branches
	/// </summary>
	internal class Wizard
	{
		public static void Start(Repository repo)
		{
			WizParams data = new WizParams();
			data.Repo = repo;

			// The manager is disposed as soon as Start returns, so the dialog lives only for that
			// call.
			using (WizardManager dialog = new WizardManager(data))
			{
				dialog.Text = "Manage tags & branches Wizard";
				dialog.Start(new Manage(dialog, null));
			}
		}
	}
}
