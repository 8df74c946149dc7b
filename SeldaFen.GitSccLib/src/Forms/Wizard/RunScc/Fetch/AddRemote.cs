using System;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
	/// <summary>
	/// Page for creating a new remote to fetch changes from
	/// </summary>
	public class AddRemote : Forms.Wizard.RunScc.Templates.AddRemote
	{
		/// <summary>
		/// Creates the page
		/// </summary>
		public AddRemote(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		protected override string[] GetRecentUrls()
		{
			// Recent URLs are read from and written back to the same RecentFetch setting.
			return Config.RecentFetch;
		}

		protected override void SaveRecentUrls(string[] lines)
		{
			Config.RecentFetch = lines;
		}

		protected override Repository GetRepository()
		{
			// UserData must be this wizard's WizParams; any other type makes this cast throw.
			WizParams data = (WizParams) Wizard.UserData;
			return data.Repo;
		}

		protected override WizardPage Next(string remote)
		{
			WizParams data = (WizParams) Wizard.UserData;
			// The remote name goes into the shared params before the next page is built.
			data.Remote = remote;
			return new Progress(Wizard, null);
		}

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
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "When getting changes from new remote you have to specify unique remote name and repository URL";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(223, 13);
			this.lblHeaderTitle.Text = "Creating new remote to fetch changes";
			// 
			// AddRemote
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "AddRemote";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
