/*
 * Final page of the Pull wizard. Results and tasks are built from the shared WizParams: the
 * conflict flag adds two extra steps to the summary. Saving a shortcut is offered only after a
 * successful run that was not itself started from a shortcut, and Next copies the checkbox choice
 * into the data before calling Finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
	/// <summary>
	/// Completing wizard
	/// </summary>
	public class Complete : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.Complete
	{
		private readonly WizParams data;

		/// <summary>
		/// Creates the page
		/// </summary>
		public Complete(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();

			data = (WizParams) Wizard.UserData;
		}

		protected override string GetResult()
		{
			if (data.Success)
				return "You have successfully completed the Pull Wizard.";

			return "The Pull Wizard completed with errors.";
		}

		protected override string[] GetTasks()
		{
			// A failed pull returns null, so no task list is produced.
			if (!data.Success)
				return null;

			List<string> tasks = new List<string>();
			tasks.Add("Fetched data");
			tasks.Add("Merged branches");

			// With a conflict the list has four entries; without one it has two.
			if (data.Conflict)
			{
				tasks.Add("Resolved conflicts");
				tasks.Add("Commited the result of the merge");
			}

			return tasks.ToArray();
		}

		#region Event handlers

		protected override bool CanSaveShortcut()
		{
			// Saving is offered only when the run succeeded and data.Shortcut is false.
			return !data.Shortcut && data.Success;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// The checkbox value is copied into the shared data before Finish so it is already
			// stored when the wizard ends.
			data.Save = chkSave.Checked;
			Finish();
		}

		#endregion

		#region Local

		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			this.lblTitle.Text = "Completing the Pull Wizard";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// Complete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Complete";
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
