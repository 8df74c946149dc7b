/*
 * Final page of the Merge wizard. It reads the shared WizParams from Wizard.UserData and turns
 * Success and Conflict into the result text and task list that the Templates.Complete base shows.
 * Next stores the save-shortcut checkbox in the params before finishing.
 */
using System.Collections.Generic;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
	public partial class Complete : Templates.Complete
	{
		readonly WizParams data;

		public Complete(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
			data = (WizParams)Wizard.UserData;
		}

		protected override string GetResult()
		{
			if(data.Success)
				return "You have successfully completed the Merge Wizard.";
			else
				return "The Merge Wizard completed with errors.";
		}

		protected override string[] GetTasks()
		{
			// Failure returns null instead of a list.
			if(!data.Success)
				return null;

			// A successful merge lists two tasks, or three when Conflict is set.
			List<string> list = new List<string>();
			list.Add("Merged branches");
			if(data.Conflict)
				list.Add("Resolved conflicts");
			list.Add("Commited the result of the merge");

			return list.ToArray();
		}

		protected override bool CanSaveShortcut()
		{
			// False when the wizard was replayed from a shortcut or failed, so a saved shortcut is
			// never offered twice.
			return !data.Shortcut && data.Success;
		}

		void btnNext_Click(object sender, System.EventArgs e)
		{
			data.Save = chkSave.Checked;
			Finish();
		}
	}
}
