using SeldaFen.GitSccLib.Forms.Wizard;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
	partial class Manage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblManage;
		private System.Windows.Forms.RadioButton rbnDelete;
		private System.Windows.Forms.Label lblRename;
		private System.Windows.Forms.RadioButton rbnRename;
		private System.Windows.Forms.Label lblCreate;
		private System.Windows.Forms.Label lblBranchTask;
		private System.Windows.Forms.RadioButton rbnCreate;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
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
			this.lblManage = new System.Windows.Forms.Label();
			this.rbnDelete = new System.Windows.Forms.RadioButton();
			this.lblRename = new System.Windows.Forms.Label();
			this.rbnRename = new System.Windows.Forms.RadioButton();
			this.lblCreate = new System.Windows.Forms.Label();
			this.lblBranchTask = new System.Windows.Forms.Label();
			this.rbnCreate = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Select the task that you want to perform with a branch or tag";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblManage);
			this.panBody.Controls.Add(this.rbnDelete);
			this.panBody.Controls.Add(this.lblRename);
			this.panBody.Controls.Add(this.rbnRename);
			this.panBody.Controls.Add(this.lblCreate);
			this.panBody.Controls.Add(this.lblBranchTask);
			this.panBody.Controls.Add(this.rbnCreate);
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblManage
			// 
			this.lblManage.Location = new System.Drawing.Point(60, 135);
			this.lblManage.Name = "lblManage";
			this.lblManage.Size = new System.Drawing.Size(393, 13);
			this.lblManage.TabIndex = 34;
			this.lblManage.Text = "Remove existing branch or tag.";
			// 
			// rbnDelete
			// 
			this.rbnDelete.AutoSize = true;
			this.rbnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbnDelete.Location = new System.Drawing.Point(43, 115);
			this.rbnDelete.Name = "rbnDelete";
			this.rbnDelete.Size = new System.Drawing.Size(62, 17);
			this.rbnDelete.TabIndex = 33;
			this.rbnDelete.Text = "Delete";
			this.rbnDelete.UseVisualStyleBackColor = true;
			// 
			// lblRename
			// 
			this.lblRename.Location = new System.Drawing.Point(60, 94);
			this.lblRename.Name = "lblRename";
			this.lblRename.Size = new System.Drawing.Size(393, 13);
			this.lblRename.TabIndex = 32;
			this.lblRename.Text = "Rename existing branch.";
			// 
			// rbnRename
			// 
			this.rbnRename.AutoSize = true;
			this.rbnRename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbnRename.Location = new System.Drawing.Point(43, 74);
			this.rbnRename.Name = "rbnRename";
			this.rbnRename.Size = new System.Drawing.Size(71, 17);
			this.rbnRename.TabIndex = 31;
			this.rbnRename.Text = "Rename";
			this.rbnRename.UseVisualStyleBackColor = true;
			// 
			// lblCreate
			// 
			this.lblCreate.Location = new System.Drawing.Point(60, 53);
			this.lblCreate.Name = "lblCreate";
			this.lblCreate.Size = new System.Drawing.Size(393, 13);
			this.lblCreate.TabIndex = 30;
			this.lblCreate.Text = "Create new branch or tag.";
			// 
			// lblBranchTask
			// 
			this.lblBranchTask.Location = new System.Drawing.Point(40, 12);
			this.lblBranchTask.Name = "lblBranchTask";
			this.lblBranchTask.Size = new System.Drawing.Size(413, 13);
			this.lblBranchTask.TabIndex = 29;
			this.lblBranchTask.Text = "Please choose operation with tag or branch:";
			// 
			// rbnCreate
			// 
			this.rbnCreate.AutoSize = true;
			this.rbnCreate.Checked = true;
			this.rbnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbnCreate.Location = new System.Drawing.Point(43, 33);
			this.rbnCreate.Name = "rbnCreate";
			this.rbnCreate.Size = new System.Drawing.Size(62, 17);
			this.rbnCreate.TabIndex = 28;
			this.rbnCreate.TabStop = true;
			this.rbnCreate.Text = "Create";
			this.rbnCreate.UseVisualStyleBackColor = true;
			// 
			// Manage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Manage";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
