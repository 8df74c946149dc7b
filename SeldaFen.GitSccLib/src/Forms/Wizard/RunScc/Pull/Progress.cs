/*
 * Runs git pull for the remote and branch held in the shared WizParams, reporting progress and
 * detail text as it goes. A conflict counts as partial success: the index is checked out into the
 * work tree, the changed files are marked checked out, and both Conflict and Success are set. Any
 * other failure is only reported. The checkout list is synchronized after every outcome. Next
 * embeds the conflict wizard when a merge is left incomplete, and goes to the Complete page
 * otherwise.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
	public class Progress : Templates.ProgressPage
	{
		private WizParams data;
		private System.ComponentModel.IContainer components = null;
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
						((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please wait while GIT is getting and merging changes from remote repository";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(173, 13);
			this.lblHeaderTitle.Text = "Getting and merging changes";
			// 
			// panBody
			// 
			this.panBody.Size = new System.Drawing.Size(497, 300);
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
		public Progress(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
			// DoWork and btnNext_Click both use this object, so it is captured once here.
			data = (WizParams)Wizard.UserData;
		}
		/// <summary>
		/// Runs only after a conflicting pull. Any exception it throws is not caught by the
		/// conflict handler, so it reaches the outer catch in DoWork and is reported as a failure.
		/// </summary>
		private void AfterConflict()
		{
			this.ReportProgress(80, "Cleaning up the working copy…");
			this.ReportDetails("Cleaning up the working copy after conflict …");
			GitCommand.CheckoutIndex(data.Repo.WorkTree);
			this.ReportDetails(" OK" + Environment.NewLine);
			this.ReportProgress(90, "Updating status…");
			this.ReportDetails("Updating status of the files …");
			// The array is sized to diff.Count, so it holds exactly one absolute path per changed
			// entry, and none when the diff is empty.
			var diff = SeldaFen.GitSccLib.GitCommand.DiffStatus(DiffTarget.IndexAndTree, data.Repo.WorkTree);
			string[] files = new string[diff.Count];
			for (int i = 0; i < diff.Count; i++)
				files[i] = diff[i].AbsolutePath;
			data.Repo.GetCheckOutList().MarkAsCheckedOut(files, true);
			this.ReportDetails(" OK" + Environment.NewLine);
			this.ReportProgress(100, "Pull operation completed with conflicts.");
			// Setting Success lets btnNext_Click hand an incomplete merge to the conflict wizard.
			data.Success = true;
		}
		protected override void DoWork()
		{
			if (!string.IsNullOrEmpty(data.Remote))
				this.ReportDetails("Pulling changes from \"" + data.Remote + "\" …");
			else
				this.ReportDetails("Pulling changes from the default remote …");
			this.ReportProgress(0, "Pull operation started…");
			try
			{
				try
				{
					GitCommand.Pull(data.Remote, data.Branch, data.Repo.WorkTree);
					this.ReportProgress(100, "Pull operation completed successfully.");
					this.ReportDetails(" OK" + Environment.NewLine);
					data.Success = true;
				}
				catch (GitConflictException e)
				{
					this.ReportDetails(" conflicts." + Environment.NewLine);
					this.ReportDetails(e.Message + Environment.NewLine);
					data.Conflict = true;
					AfterConflict();
				}
			}
			catch (Exception e)
			{
				this.ReportProgress(100, "Pull operation failed.");
				this.ReportDetails(" failed." + Environment.NewLine);
				this.ReportDetails(e.Message + Environment.NewLine);
			}
			// Runs after success, conflict or reported failure alike, because every exception is
			// caught above.
			data.Repo.GetCheckOutList().Synchronize();
		}
		protected override void Completed(Exception e)
		{
			base.Completed (e);
			if (e != null)
				GitSCC.ShowError(this, e);
		}
		private void btnNext_Click(object sender, EventArgs e)
		{
			// Success stays false after a failed pull, so a failure always goes straight to the
			// Complete page.
			if (data.Success && data.Repo.IsIncompleteMerge)
				Conflict.Wizard.Embed(Wizard, data.Repo, new Complete(Wizard, null));
			else
				Wizard.SetPage(new Complete(Wizard, null));
		}
	}
}
