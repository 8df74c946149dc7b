namespace SeldaFen.GitSccLib.Forms.Wizard
{
	partial class InteriorPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panHeader = new System.Windows.Forms.Panel();
			this.lblHeaderTitle = new System.Windows.Forms.Label();
			this.lblHeaderSubtitle = new System.Windows.Forms.Label();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.lblHeaderLine = new System.Windows.Forms.Label();
			this.panHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// panHeader
			// 
			this.panHeader.BackColor = System.Drawing.SystemColors.Window;
			this.panHeader.Controls.Add(this.lblHeaderTitle);
			this.panHeader.Controls.Add(this.lblHeaderSubtitle);
			this.panHeader.Controls.Add(this.pictureBox);
			this.panHeader.Controls.Add(this.lblHeaderLine);
			this.panHeader.Location = new System.Drawing.Point(0, 0);
			this.panHeader.Name = "panHeader";
			this.panHeader.Size = new System.Drawing.Size(497, 58);
			this.panHeader.TabIndex = 2;
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.AutoSize = true;
			this.lblHeaderTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeaderTitle.Location = new System.Drawing.Point(16, 8);
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			this.lblHeaderTitle.Size = new System.Drawing.Size(80, 13);
			this.lblHeaderTitle.TabIndex = 0;
			this.lblHeaderTitle.Text = "Wizard";
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Location = new System.Drawing.Point(32, 24);
			this.lblHeaderSubtitle.Name = "lblHeaderSubtitle";
			this.lblHeaderSubtitle.Size = new System.Drawing.Size(400, 30);
			this.lblHeaderSubtitle.TabIndex = 1;
			// 
			// pictureBox
			// 
			this.pictureBox.Location = new System.Drawing.Point(441, 5);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(48, 48);
			this.pictureBox.TabIndex = 2;
			this.pictureBox.TabStop = false;
			// 
			// lblHeaderLine
			// 
			this.lblHeaderLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHeaderLine.Location = new System.Drawing.Point(0, 56);
			this.lblHeaderLine.Name = "lblHeaderLine";
			this.lblHeaderLine.Size = new System.Drawing.Size(497, 2);
			this.lblHeaderLine.TabIndex = 3;
			// 
			// panBody
			// 
			this.panBody.Location = new System.Drawing.Point(0, 58);
			this.panBody.Size = new System.Drawing.Size(497, 254);
			// 
			// InteriorPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.panHeader);
			this.Name = "InteriorPage";
			this.panHeader.ResumeLayout(false);
			this.panHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel panHeader;
		protected System.Windows.Forms.Label lblHeaderTitle;
		protected System.Windows.Forms.Label lblHeaderSubtitle;
		protected System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label lblHeaderLine;
	}
}
