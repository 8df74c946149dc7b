/*
 * Runs a git fetch from a wizard page and reports its progress. The constructor takes the shared
 * WizParams from Wizard.UserData. DoWork writes progress and detail text around GitCommand.Fetch,
 * and it sets Success only when the fetch returns without throwing. The Next button moves the
 * wizard to the Complete page.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
	public class Progress : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.ProgressPage
	{
		private WizParams data;
		private System.ComponentModel.IContainer components;

		public Progress(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
			// Needs InitializeComponent to have run first; the cast throws if UserData holds
			// anything other than a WizParams.
			data = (WizParams)Wizard.UserData;
		}

		protected override void DoWork()
		{
			// A null or empty Remote only changes the message; Remote is still passed to Fetch
			// unchanged.
			if (!String.IsNullOrEmpty(data.Remote))
			{
				ReportDetails("Fetching changes from \"" + data.Remote + "\" …");
			}
			else
			{
				ReportDetails("Fetching changes from the default remote …");
			}

			ReportProgress(0, "Fetch operation started…");
			try
			{
				GitCommand.Fetch(data.Remote, data.Refspec, data.Repo.WorkTree);
				ReportProgress(100, "Fetch operation completed successfully.");
				ReportDetails(" OK" + Environment.NewLine);
				data.Success = true;
			}
			catch (Exception x)
			{
				// Fetch exceptions are caught here and logged as details, so they never reach
				// Completed; Success keeps its previous value.
				ReportProgress(100, "Fetch operation failed.");
				ReportDetails(" failed." + Environment.NewLine);
				ReportDetails(x.Message + Environment.NewLine);
			}
		}

		protected override void Completed(Exception e)
		{
			base.Completed(e);
			if (e != null)
				GitSCC.ShowError(this, e);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Wizard.SetPage(new Complete(Wizard, null));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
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
	}
}
