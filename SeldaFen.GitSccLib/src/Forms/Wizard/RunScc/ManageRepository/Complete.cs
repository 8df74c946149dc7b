/*
 * Final page of the Manage Repository wizard. It reads the shared WizParams once, in its
 * constructor. GetResult and GetTasks turn Success and OpKind into the summary text, and Next ends
 * the wizard through Finish.
 */
using System;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	/// <summary>
	/// Completing wizard: tells which change was applied to the repository.
	/// </summary>
	public class Complete : Templates.Complete
	{
		private readonly WizParams data;

		public Complete(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
			// UserData must be a WizParams here, or the cast throws while the page is being built.
			data = (WizParams) Wizard.UserData;
		}

		protected override string GetResult()
		{
			if (data.Success)
				return "You have successfully completed the Manage Repository Wizard.";

			return "The Manage Repository Wizard completed with errors.";
		}

		protected override string[] GetTasks()
		{
			// A failed run returns null, so no task lines are listed.
			if (!data.Success)
				return null;

			switch (data.OpKind)
			{
				case Operat.Add:
					return new string[] { "Added remote \"" + data.Remote + "\"" };
				case Operat.Rename:
					return new string[] { "Renamed remote \"" + data.OldNameRemote + "\" to \"" + data.Remote + "\"" };
				case Operat.Delete:
					// With Remotes {"a", "b"} this gives "Deleted remotes: a, b".
					return new string[] { "Deleted remotes: " + String.Join(", ", data.Remotes) };
				default:
					// Any OpKind other than Add, Rename or Delete is reported as a user name and
					// email change; Global adds " globally".
					return new string[] { "Set user name \"" + data.Name + "\" and email \"" + data.Email + "\"" + (data.Global ? " globally" : "") };
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Finish();
		}

		#region Component Designer generated code

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(312, 48);
			this.lblTitle.Text = "Completing the Manage Repository Wizard";
			// 
			// btnNext
			// 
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
	}
}
