using SeldaFen.GitSccLib.Forms.Wizard;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	partial class Current
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.Label lblAttention;
		private System.Windows.Forms.PictureBox pbAttension;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Current));
			this.lblUrl = new System.Windows.Forms.Label();
			this.lblAttention = new System.Windows.Forms.Label();
			this.pbAttension = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbAttension)).BeginInit();
			this.SuspendLayout();
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.pbAttension);
			this.panBody.Controls.Add(this.lblAttention);
			this.panBody.Controls.Add(this.lblUrl);
			this.panBody.Size = new System.Drawing.Size(497, 254);
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblUrl
			// 
			this.lblUrl.Location = new System.Drawing.Point(98, 42);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(359, 78);
			this.lblUrl.TabIndex = 9;
			this.lblUrl.Text = resources.GetString("lblUrl.Text");
			// 
			// lblAttention
			// 
			this.lblAttention.AutoSize = true;
			this.lblAttention.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblAttention.Location = new System.Drawing.Point(98, 23);
			this.lblAttention.Name = "lblAttention";
			this.lblAttention.Size = new System.Drawing.Size(58, 13);
			this.lblAttention.TabIndex = 10;
			this.lblAttention.Text = "Attention";
			// 
			// pbAttension
			// 
			this.pbAttension.ErrorImage = null;
			this.pbAttension.Image = global::SeldaFen.GitSccLib.Properties.Resources.git;
			this.pbAttension.InitialImage = null;
			this.pbAttension.Location = new System.Drawing.Point(40, 48);
			this.pbAttension.Name = "pbAttension";
			this.pbAttension.Size = new System.Drawing.Size(49, 55);
			this.pbAttension.TabIndex = 11;
			this.pbAttension.TabStop = false;
			// 
			// Current
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Current";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbAttension)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
