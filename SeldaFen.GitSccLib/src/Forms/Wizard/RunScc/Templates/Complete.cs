using System;
using System.Text;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	/// <summary>
	/// The last page of a wizard: the result, the tasks done and, where the wizard offers it,
	/// the choice to save a shortcut. Subclasses wire Next to Finish().
	/// </summary>
	public partial class Complete : WizardPage
	{
		public Complete()
		{
			InitializeComponent();
		}

		public Complete(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		protected virtual string GetResult()
		{
			return "";
		}

		/// <summary>
		/// The tasks done, or null for none.
		/// </summary>
		protected virtual string[] GetTasks()
		{
			return null;
		}

		protected virtual bool CanSaveShortcut()
		{
			return false;
		}

		public override void Init()
		{
			base.Init();
			lblResult.Text = GetResult();
			string[] tasks = GetTasks();
			if (tasks != null)
			{
				StringBuilder text = new StringBuilder();
				foreach (string task in tasks)
				{
					text.Append("• " + task + Environment.NewLine);
				}
				lblTasks.Text = text.ToString();
			}
			lblTasksHeader.Visible = tasks != null;
			lblTasks.Visible = tasks != null;
			chkSave.Visible = CanSaveShortcut();
			btnNext.Text = "Finish";
			btnCancel.Enabled = false;
		}
	}
}
