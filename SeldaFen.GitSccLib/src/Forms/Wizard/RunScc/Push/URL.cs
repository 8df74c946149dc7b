/*
 * Push-wizard page where the user enters an arbitrary path or URL as the push target. The base URL
 * template supplies the input. The recent entries are read from and written back to
 * Config.RecentPush. The chosen value is stored as Remote in the shared WizParams, and the page
 * then moves on to the Branches page, with this page passed as its previous page.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
	public class URL : Templates.URL
	{
        private System.ComponentModel.IContainer components;
		public URL(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }
		protected override string[] GetRecentUrls()
		{
			return Config.RecentPush;
		}
		/// <summary>
		/// The whole stored list is replaced by the lines the template passes in.
		/// </summary>
		protected override void SaveRecentUrls(string[] lines)
		{
			Config.RecentPush = lines;
		}
		/// <summary>
		/// The remote is kept for the branch page, which always follows.
		/// </summary>
		protected override WizardPage Next(string remote)
		{
			((WizParams)Wizard.UserData).Remote = remote;
			return new Branches(Wizard, this);
		}
		
        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTask
			// 
			this.lblTask.Text = "Enter a path or URL to the repository to which you want to push:";
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "You selected to use arbitrary URL for destination. This is normal for one time de" +
	"stination. In case of regular use please consider creation of remote for it.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(231, 13);
			this.lblHeaderTitle.Text = "Using of arbitrary URL to push changes";
			// 
			// URL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "URL";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
