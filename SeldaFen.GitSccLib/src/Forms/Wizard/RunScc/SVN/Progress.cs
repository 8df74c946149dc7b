/*
 * Progress page that runs one git-svn operation. DoWork selects dcommit, fetch or rebase from
 * data.OpKind. Each command reports progress 0 and then 100, adds detail lines, and sets
 * data.Success. Exceptions from the git call are caught inside the command, so failures appear as
 * details instead of reaching Completed. Next opens a fresh completion page.
 */
using System;
using System.ComponentModel;

using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

using Stream = System.IO.Stream;
using FileStream = System.IO.FileStream;
using Directory = System.IO.Directory;
using StreamReader = System.IO.StreamReader;
using FileMode = System.IO.FileMode;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
	/// <summary>
	/// Work progress page
	/// </summary>
	public class Progress : ProgressPage
	{
		#region Local

		private IContainer components = null;

		/// <summary>
		/// Shared wizard data, read for OpKind and Repo and written with Success for the completion
		/// page.
		/// </summary>
		private readonly WizParams data;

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
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please wait while GIT finishes requested operations of SVN repository";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(153, 13);
			this.lblHeaderTitle.Text = "Manage git-svn repository";
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// Progress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Progress";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		public Progress(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();

			data = (WizParams) Wizard.UserData;

			WaitCursor.Wait();
		}

		#region Work routines

		protected override void DoWork()
		{
			// Any kind other than Dcommit or Fetch runs a rebase.
			if (data.OpKind == Kind.Dcommit) { commit();	}
			else if (data.OpKind == Kind.Fetch) { fetch(); } 
			else {rebase();}
		}

		protected override void Completed(Exception e)
		{
			// Calls the base handler first, then shows a dialog only for an exception that escaped
			// the command methods' own try blocks, such as one from their opening ReportProgress.
			base.Completed(e);
			
			if (e != null)
				GitSCC.ShowError(this, e);
		}

		#endregion

		#region Events

		private void btnNext_Click(object sender, EventArgs e)
		{
			// A new completion page is created on each click.
			Wizard.SetPage(new Complete(Wizard, null));
		}

		#endregion

		#region Commands

		private void commit()
		{
			// This first report is made outside the try block, so a failure here is not turned
			// into detail text.
			ReportProgress(0, "Commit changes to SVN repository…");

			try
			{
				ReportDetails("Commiting …");
				GitCommand.Dcommit(data.Repo.WorkTree);
				// Appended to the "Commiting …" detail so the line reads "Commiting … OK".
				ReportDetails(" OK" + Environment.NewLine);

				data.Success = true;
				ReportProgress(100, "Commit operation completed successfully.");
			}
			catch (Exception ex)
			{
				// Success is cleared so the completion page reports errors.
				data.Success = false;

			    ReportProgress(100, "Commit operation failed.");
				ReportDetails(" failed." + Environment.NewLine);

				/* if this is due to stashed changes, say it clearly */
				if (ex.Message.Contains("stash")) {
					// Any message containing "stash" (case-sensitive) is replaced by this fixed
					// explanation instead of the raw text.
					ReportDetails("Repository have uncommited changes." + Environment.NewLine);
				} else {
					ReportDetails(ex.Message + Environment.NewLine);
				}
			}
		}

		private void fetch()
		{
			ReportProgress(0, "Fetch changes from SVN repository…");

			try
			{
				ReportDetails("Fetching …");
				GitCommand.SvnFetch(data.Repo.WorkTree);
				ReportDetails(" OK" + Environment.NewLine);

				data.Success = true;
				ReportProgress(100, "Fetch operation completed successfully.");
			}
			catch (Exception ex)
			{
				data.Success = false;

				ReportProgress(100, "Fetch operation failed.");
				ReportDetails(" failed." + Environment.NewLine);
				// Unlike commit and rebase, fetch has no "stash" check and always shows the raw
				// exception message.
				ReportDetails(ex.Message + Environment.NewLine);
			}
		}

		private void rebase()
		{
			ReportProgress(0, "Rebase SVN repository…");

			try
			{
				ReportDetails("Rebase …");
				// The rebase runs in the work tree, the same folder the other two commands use.
				GitCommand.SvnRebase(data.Repo.WorkTree);
				ReportDetails(" OK" + Environment.NewLine);

				data.Success = true;
				ReportProgress(100, "Rebase operation completed successfully.");
			}
			catch (Exception ex)
			{
				data.Success = false;

				ReportProgress(100, "Rebase operation failed.");
				ReportDetails(" failed." + Environment.NewLine);

				/* if this is due to stashed changes, say it clearly */
				if (ex.Message.Contains("stash")) {
					ReportDetails("Repository have uncommited changes." + Environment.NewLine);
				} else {
					ReportDetails(ex.Message + Environment.NewLine);
				}
			}
		}
		#endregion
	}
}
