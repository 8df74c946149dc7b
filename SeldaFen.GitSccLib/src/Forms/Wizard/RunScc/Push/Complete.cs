/*
 * Final page of the Push wizard. It reads the shared WizParams from Wizard.UserData, reports
 * success or failure and, on success, a fixed two-item task list. Next copies the save checkbox
 * into data.Save, which Wizard.Start reads to decide whether to build a shortcut.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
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
				return "You have successfully completed the Push Wizard.";
			else
				return "The Push Wizard completed with errors.";
		}

		protected override string[] GetTasks()
		{
			// Failure returns null instead of a list.
			if(!data.Success)
				return null;

			return new string[]{
				"Sent the necessary objects",
				"Updated remote refs",
			};
		}

		protected override bool CanSaveShortcut()
		{
			// False when replaying a shortcut or after a failure.
			return !data.Shortcut && data.Success;
		}

		void btnNext_Click(object sender, System.EventArgs e)
		{
			data.Save = chkSave.Checked;
			Finish();
		}
	}
}
