/*
 * Final page of the GIT-SVN wizard. It reads the shared WizParams once, at construction, and turns
 * its Success flag and OpKind into a result message and a task list for the template to show. The
 * Next button finishes the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
	public class Complete : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.Complete
	{
		private readonly WizParams data;
		private IContainer components = null;

		public Complete(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
			// Cached once; UserData must already hold a WizParams, or the cast throws
			// InvalidCastException.
			data = (WizParams)Wizard.UserData;
		}

		protected override string GetResult()
		{
			if (data.Success)
				return "You have successfully completed the GIT-SVN Wizard.";
			return "The GIT-SVN Wizard completed with errors.";
		}

		protected override string[] GetTasks()
		{
			// On failure the page returns null rather than an empty array.
			if (!data.Success) return null;

			List<string> tasks = new List<string>();
			// Only Dcommit and Fetch are told apart; every other OpKind is reported as a rebase.
			if (data.OpKind == Kind.Dcommit)
			{
				tasks.Add("Commit to SVN repository");
			}
			else
			{
				if (data.OpKind == Kind.Fetch) tasks.Add("Fetch from SVN repository");
				else tasks.Add("Rebase SVN repository");
			}
			return tasks.ToArray();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Finish();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			((ISupportInitialize)(this.pictureArt)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Text = "Completing the Merge Wizard";
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// Complete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Complete";
			((ISupportInitialize)(this.pictureArt)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
