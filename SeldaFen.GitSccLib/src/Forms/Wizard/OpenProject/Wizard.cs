/*
 * Opens the "Open from Source Control" wizard on the OpenProject page, seeded with the given user
 * and project name. It returns the dialog result together with the user, project name and local
 * path that the pages leave in the shared WizParams.
 */
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject
{
	class Wizard
	{
		public class Result
		{
			public DialogResult DialogResult;
			public string user;
			public string projName;
			public string local;
		}
		public static Result Start(string user, string projName)
		{
			var param = new WizParams();
			param.User = user;
			param.ProjName = projName;
			using (WizardManager wizard = new WizardManager(param))
			{
				wizard.Text = "Open from Source Control Wizard";
				// Object initializers run in order, so wizard.Start finishes before the param
				// fields are read, and those fields hold the values the pages wrote.
				return new Wizard.Result
				{
					DialogResult = wizard.Start(new OpenProject(wizard, null)),
					user = param.User,
					projName = param.ProjName,
					local = param.Local
				};
			}
		}
	}
}
