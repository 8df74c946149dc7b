/*
 * Publishes the local repository to a new location as one ordered sequence inside a single try. It
 * creates a repository at RemoteURI, optionally removes an existing remote called RemoteName, and
 * registers RemoteName for that URI. It then binds the current branch to the new remote and pushes
 * Branches. The first step that throws skips every later step, sets Success to false and logs the
 * message. Progress moves through 0, 30, 50, 60, 70 and 100.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	public class Progress : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.ProgressPage
	{
		private System.ComponentModel.IContainer components;
		private readonly WizParams data;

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
			this.lblHeaderSubtitle.Text = "Please wait while GIT publish your repository to new location";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(170, 13);
			this.lblHeaderTitle.Text = "Publishing of local repository";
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

		public Progress(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
			// Needs InitializeComponent first; the cast throws if Wizard.UserData is not a
			// WizParams.
			data = (WizParams)Wizard.UserData;
		}

		protected override void DoWork()
		{
			ReportProgress(0, "Publish repository operation started…");
			try
			{
				ReportDetails("Create a new repository in \"" + data.RemoteURI + "\" …");
				GitCommand.Create(data.RemoteURI, data.Erase);
				ReportProgress(30);

				// With Overwrite set, the remote of the same name is removed before AddRemote
				// registers RemoteName for the new URI.
				if (data.Overwrite)
				{
					GitCommand.DeleteRemote(data.RemoteName, data.Repo.WorkTree);
				}

				GitCommand.AddRemote(data.RemoteName, data.RemoteURI, data.Repo.WorkTree);
				ReportDetails(" Ok." + Environment.NewLine);
				ReportProgress(50);

				// With Current null no binding is written and progress jumps from 50 to the final
				// 100; with Current "master" the config gets branch.master.remote = RemoteName and
				// branch.master.merge = refs/heads/master.
				if (data.Current != null)
				{
					ReportDetails("Setting the bindings to the upstream repository …");
					GitCommand.SetVariable("branch." + data.Current + ".remote", data.RemoteName, data.Repo.WorkTree);
					ReportProgress(60);
					GitCommand.SetVariable("branch." + data.Current + ".merge", "refs/heads/" + data.Current, data.Repo.WorkTree);
					ReportDetails(" Ok." + Environment.NewLine);
					ReportProgress(70);
				}

				ReportDetails("Pushing changes to \"" + data.RemoteName + "\" …");
				GitCommand.Push(data.RemoteName, data.Branches, data.Repo.WorkTree);
				// Success is set only once Push returns, after all earlier steps have succeeded.
				data.Success = true;
				ReportDetails(" Ok." + Environment.NewLine);

				ReportProgress(100, "Publish repository operation completed successfully.");
			}
			catch (Exception x)
			{
				// Success is set to false explicitly, so a failed run never keeps a true value.
				data.Success = false;
				ReportProgress(100, "Publish repository operation failed.");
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
	}
}
