/*
 * Wizard page that pushes the chosen remote and branches from the repository's work tree and
 * reports the start and the result through the base page's progress and details output. Its
 * settings come from the wizard's shared WizParams, which the constructor reads once. Success is
 * written back there. Next moves to the Complete page.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
	public class Progress : ProgressPage
	{
		#region Init UI

		private IContainer components;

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
			this.lblHeaderSubtitle.Text = "Please wait while GIT is copying changes to remote repository";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(220, 13);
			this.lblHeaderTitle.Text = "Pushing changes to remote repository";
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

		private WizParams data;
		
		public Progress(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
			data = (WizParams) Wizard.UserData;
		}

		#endregion

		protected override void DoWork()
		{
			ReportDetails("Pushing changes to \"" + data.Remote + "\" …");
			ReportProgress(0, "Push operation started…");
			try
			{
				GitCommand.Push(data.Remote, data.Branches, data.Repo.WorkTree);
				ReportProgress(100, "Push operation completed successfully.");
				ReportDetails(" OK." + Environment.NewLine);
				data.Success = true;
			}
			catch (Exception ex)
			{
				// Push exceptions are caught here rather than rethrown. Success stays unset, and
				// the exception message goes into the details log.
				ReportProgress(100, "Push operation failed.");
				ReportDetails(" failed." + Environment.NewLine);
				ReportDetails(ex.Message + Environment.NewLine);
			}
		}

		protected override void Completed(Exception e)
		{
			base.Completed(e);
			if (e != null)
			{
				GitSCC.ShowError(this, e);
			}
		}
		private void btnNext_Click(object sender, EventArgs e)
		{
			Wizard.SetPage(new Complete(Wizard, null));
		}
	}
}
