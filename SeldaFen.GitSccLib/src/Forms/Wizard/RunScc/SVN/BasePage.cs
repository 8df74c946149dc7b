namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
	/// <summary>
	/// Base of the git-svn wizard's own pages: the header and body size they share, and the
	/// wizard's WizParams as Data.
	/// </summary>
	public class BasePage : InteriorPage
	{
		protected readonly WizParams Data;

		private System.ComponentModel.IContainer components;

		public BasePage()
		{
			InitializeComponent();
		}

		public BasePage(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
			Data = (WizParams)Wizard.UserData;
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
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(153, 13);
			this.lblHeaderTitle.Text = "Manage git-svn repository";
			// 
			// panBody
			// 
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// BasePage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "BasePage";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
