namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	partial class Delete
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) { if (disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }
		private void InitializeComponent()
		{
			this.lblSelect = new System.Windows.Forms.Label();
			this.lbBranches = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please choose the tag or branch for deletion. Be "
			+"careful, this operation is desctructive and it can\'t be reverted.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(149, 13);
			this.lblHeaderTitle.Text = "Deleting of branch or tag";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lbBranches);
			this.panBody.Controls.Add(this.lblSelect);
			// 
			// btnBack
			// 
			this.btnBack.TabIndex = 4;
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.TabIndex = 5;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 6;
			// 
			// lblSelect
			// 
			this.lblSelect.AutoSize = true;
			this.lblSelect.Location = new System.Drawing.Point(40, 26);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(220, 13);
			this.lblSelect.TabIndex = 11;
			this.lblSelect.Text = "Select the branch or tag you want to remove:";
			// 
			// lbBranches
			// 
			this.lbBranches.CheckBoxes = true;
			this.lbBranches.FullRowSelect = true;
			this.lbBranches.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lbBranches.Location = new System.Drawing.Point(43, 42);
			this.lbBranches.Name = "lbBranches";
			this.lbBranches.Size = new System.Drawing.Size(396, 195);
			this.lbBranches.TabIndex = 12;
			this.lbBranches.UseCompatibleStateImageBehavior = false;
			this.lbBranches.View = System.Windows.Forms.View.List;
			this.lbBranches.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lbBranches_ItemChecked);
			this.lbBranches.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbBranches_KeyDown);
			// 
			// Delete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Delete";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Label lblSelect;
		private System.Windows.Forms.ListView lbBranches;

	}
}
