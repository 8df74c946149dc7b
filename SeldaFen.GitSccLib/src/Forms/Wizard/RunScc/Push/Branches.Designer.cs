namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
	public partial class Branches : Templates.Branches
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) { if (disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "It is normal to push one or more branches to "
			+"remote repository. Usually you choose the branches, which have the changes mad"
			+"e by you.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(161, 13);
			this.lblHeaderTitle.Text = "Choosing branches to push";
			// 
			// panBody
			// 
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// Branches
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Branches";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
