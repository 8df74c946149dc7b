using System;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
	/// <summary>
	/// Progress page that switches the working copy to data.RefName: to the branch itself, to a
	/// detached HEAD, or to the new branch data.NewBranch created there. Local changes that git
	/// refuses to carry over are merged into the new location; merge conflicts set data.Conflict
	/// and are resolved by the Conflict wizard before Complete.
	/// </summary>
	public class Progress : ProgressPage
	{
		private readonly WizParams data;

		public Progress(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
			data = (WizParams) Wizard.UserData;
		}

		/// <summary>
		/// What git checks out: the short name of a branch kept attached, the full ref name (which
		/// git checks out detached) or the revision otherwise, the new branch after creating it.
		/// </summary>
		private string GetTarget()
		{
			if (!data.IsBranch && !data.Detached)
			{
				ReportDetails("Creating new branch \"" + data.NewBranch + "\" from \"" + data.RefName + "\" …");
				GitCommand.CreateBranch(data.NewBranch, data.RefName, data.Repo.WorkTree);
				ReportDetails(" OK" + Environment.NewLine);
				ReportProgress(30);
				return data.NewBranch;
			}
			if (data.IsBranch && !data.Detached)
				return data.RefName.Substring("refs/heads/".Length);
			return data.RefName;
		}

		protected override void DoWork()
		{
			ReportProgress(0, "Switch operation started…");
			try
			{
				string target = GetTarget();
				ReportDetails("Switching to \"" + target + "\" …");
				try
				{
					GitCommand.SwitchBranch(target, data.Repo.WorkTree);
				}
				catch (GitConflictException e)
				{
					// git refused to overwrite local changes: switch again merging them.
					ReportDetails(" local changes." + Environment.NewLine);
					ReportDetails(e.Message + Environment.NewLine);
					ReportDetails("Switching with the local changes merged …");
					GitCommand.SwitchBranch(target, true, data.Repo.WorkTree);
					data.Conflict = data.Repo.HasConflicts;
				}
				ReportDetails(data.Conflict ? " conflicts." + Environment.NewLine : " OK" + Environment.NewLine);
				ReportProgress(100, data.Conflict ? "Switch operation completed with conflicts." : "Switch operation completed successfully.");
				data.Success = true;
			}
			catch (Exception e)
			{
				data.Success = false;
				ReportProgress(100, "Switch operation failed.");
				ReportDetails(" failed." + Environment.NewLine);
				ReportDetails(e.Message + Environment.NewLine);
			}
			data.Repo.GetCheckOutList().Synchronize();
		}

		protected override void Completed(Exception e)
		{
			base.Completed(e);

			if (e != null)
				GitSCC.ShowError(this, e);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (data.Success && data.Conflict)
				Conflict.Wizard.Embed(Wizard, data.Repo, new Complete(Wizard, null));
			else
				Wizard.SetPage(new Complete(Wizard, null));
		}

		#region Component Designer generated code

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
			this.lblHeaderSubtitle.Text = "Please wait while GIT switches your working copy to the selected location.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(153, 13);
			this.lblHeaderTitle.Text = "Switching to new location";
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

		#endregion
	}
}
