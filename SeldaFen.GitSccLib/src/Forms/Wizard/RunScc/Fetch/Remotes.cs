/*
 * Wizard page for picking the remote to fetch from, built on the shared remotes template. It reads
 * the repository and any earlier choice of remote from the wizard's shared WizParams, writes the
 * chosen remote back there, and moves on to a Progress page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
	public class Remotes : Templates.Remotes
	{
		private IContainer components = null;

		public Remotes(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		protected override Repository GetRepository()
		{
			WizParams wp = (WizParams)Wizard.UserData;
			return wp.Repo;
		}

		protected override bool IsPush()
		{
			// Tells the template this page serves a fetch, not a push.
			return false;
		}

		protected override WizardPage Next(string remote)
		{
			WizParams wp = (WizParams)Wizard.UserData;
			wp.Remote = remote;
			return new Progress(this.Wizard, null);
		}

		protected override string GetDefaultRemote(string path)
		{
			WizParams wp = (WizParams)Wizard.UserData;
			// Falls back to "origin" when WizParams holds no remote yet.
			return wp.Remote ?? "origin";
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
			((ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTask
			// 
			this.lblTask.Text = "Select a remote from which you want to fetch.";
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please choose one of existing remotes that are available for your working copy.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(255, 13);
			this.lblHeaderTitle.Text = "Choosing an existing remote to get changes";
			// 
			// panBody
			// 
			this.panBody.Size = new System.Drawing.Size(497, 254);
			// 
			// Remotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Remotes";
			((ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
