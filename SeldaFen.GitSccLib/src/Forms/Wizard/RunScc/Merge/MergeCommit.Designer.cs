namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
	partial class MergeCommit
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) { if (disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }
		private void InitializeComponent()
		{
			this.btnArbitCom = new System.Windows.Forms.Button();
			this.tbArbitCom = new System.Windows.Forms.TextBox();
			this.lblSelect = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please select arbitrary revision for merge. You "
			+"can type it manually or use hisotry or revision builder dialog.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(229, 13);
			this.lblHeaderTitle.Text = "Choosing of arbitrary revision for merge";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblSelect);
			this.panBody.Controls.Add(this.btnArbitCom);
			this.panBody.Controls.Add(this.tbArbitCom);
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// btnBack
			// 
			this.btnBack.TabIndex = 2;
			// 
			// btnNext
			// 
			this.btnNext.TabIndex = 3;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 4;
			// 
			// btnArbitCom
			// 
			this.btnArbitCom.Location = new System.Drawing.Point(415, 28);
			this.btnArbitCom.Name = "btnArbitCom";
			this.btnArbitCom.Size = new System.Drawing.Size(24, 20);
			this.btnArbitCom.TabIndex = 1;
			this.btnArbitCom.Text = "…";
			this.btnArbitCom.UseVisualStyleBackColor = true;
			this.btnArbitCom.Click += new System.EventHandler(this.btnArbitCom_Click);
			// 
			// tbArbitCom
			// 
			this.tbArbitCom.Location = new System.Drawing.Point(43, 28);
			this.tbArbitCom.Name = "tbArbitCom";
			this.tbArbitCom.ReadOnly = true;
			this.tbArbitCom.Size = new System.Drawing.Size(366, 20);
			this.tbArbitCom.TabIndex = 0;
			this.tbArbitCom.Text = "HEAD";
			// 
			// lblSelect
			// 
			this.lblSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSelect.Location = new System.Drawing.Point(40, 12);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(413, 13);
			this.lblSelect.TabIndex = 15;
			this.lblSelect.Text = "Select the arbitary commit:";
			// 
			// MergeCommit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "MergeCommit";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button btnArbitCom;
		private System.Windows.Forms.TextBox tbArbitCom;
		private System.Windows.Forms.Label lblSelect;
	}
}
