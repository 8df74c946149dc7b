using System;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge
{
    partial class Merge
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		void InitializeComponent()
        {
            this.rbnTag = new System.Windows.Forms.RadioButton();
            this.rbnTracking = new System.Windows.Forms.RadioButton();
            this.rbnLocal = new System.Windows.Forms.RadioButton();
            this.lblLocal = new System.Windows.Forms.Label();
            this.lblTracking = new System.Windows.Forms.Label();
            this.lblBranchTask = new System.Windows.Forms.Label();
            this.lblTag = new System.Windows.Forms.Label();
            this.rbnComm = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "You can merge your current branch with another branch, tag or arbitrary commit. P" +
                "lease make the selection.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(161, 13);
            this.lblHeaderTitle.Text = "Choosing location to merge";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.label1);
            this.panBody.Controls.Add(this.rbnComm);
            this.panBody.Controls.Add(this.lblTag);
            this.panBody.Controls.Add(this.lblBranchTask);
            this.panBody.Controls.Add(this.lblTracking);
            this.panBody.Controls.Add(this.lblLocal);
            this.panBody.Controls.Add(this.rbnTag);
            this.panBody.Controls.Add(this.rbnLocal);
            this.panBody.Controls.Add(this.rbnTracking);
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
            // rbnTag
            // 
            this.rbnTag.AutoSize = true;
            this.rbnTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnTag.Location = new System.Drawing.Point(43, 136);
            this.rbnTag.Name = "rbnTag";
            this.rbnTag.Size = new System.Drawing.Size(47, 17);
            this.rbnTag.TabIndex = 5;
            this.rbnTag.Text = "Tag";
            this.rbnTag.UseVisualStyleBackColor = true;
            // 
            // rbnTracking
            // 
            this.rbnTracking.AutoSize = true;
            this.rbnTracking.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnTracking.Location = new System.Drawing.Point(43, 88);
            this.rbnTracking.Name = "rbnTracking";
            this.rbnTracking.Size = new System.Drawing.Size(118, 17);
            this.rbnTracking.TabIndex = 3;
            this.rbnTracking.Text = "Tracking branch";
            this.rbnTracking.UseVisualStyleBackColor = true;
            // 
            // rbnLocal
            // 
            this.rbnLocal.AutoSize = true;
            this.rbnLocal.Checked = true;
            this.rbnLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnLocal.Location = new System.Drawing.Point(43, 40);
            this.rbnLocal.Name = "rbnLocal";
            this.rbnLocal.Size = new System.Drawing.Size(99, 17);
            this.rbnLocal.TabIndex = 1;
            this.rbnLocal.TabStop = true;
            this.rbnLocal.Text = "Local branch";
            this.rbnLocal.UseVisualStyleBackColor = true;
            // 
            // lblLocal
            // 
            this.lblLocal.Location = new System.Drawing.Point(59, 60);
            this.lblLocal.Name = "lblLocal";
            this.lblLocal.Size = new System.Drawing.Size(381, 25);
            this.lblLocal.TabIndex = 2;
            this.lblLocal.Text = "The branch located in the repository";
            // 
            // lblTracking
            // 
            this.lblTracking.Location = new System.Drawing.Point(59, 108);
            this.lblTracking.Name = "lblTracking";
            this.lblTracking.Size = new System.Drawing.Size(381, 25);
            this.lblTracking.TabIndex = 4;
            this.lblTracking.Text = "Tracking branch in Git is a local branch is connected to the remote branch.";
            // 
            // lblBranchTask
            // 
            this.lblBranchTask.Location = new System.Drawing.Point(40, 14);
            this.lblBranchTask.Name = "lblBranchTask";
            this.lblBranchTask.Size = new System.Drawing.Size(413, 13);
            this.lblBranchTask.TabIndex = 0;
            this.lblBranchTask.Text = "Select what you want for merge with the current branch:";
            // 
            // lblTag
            // 
            this.lblTag.Location = new System.Drawing.Point(59, 156);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(381, 25);
            this.lblTag.TabIndex = 6;
            this.lblTag.Text = "Tag is mark a specific commit as special in some way.";
            // 
            // rbnComm
            // 
            this.rbnComm.AutoSize = true;
            this.rbnComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnComm.Location = new System.Drawing.Point(43, 184);
            this.rbnComm.Name = "rbnComm";
            this.rbnComm.Size = new System.Drawing.Size(111, 17);
            this.rbnComm.TabIndex = 7;
            this.rbnComm.Text = "Arbitary commit";
            this.rbnComm.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(59, 204);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(381, 25);
            this.label1.TabIndex = 8;
            this.label1.Text = "Any commit.";
            // 
            // Merge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Merge";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.RadioButton rbnTag;
        private System.Windows.Forms.RadioButton rbnTracking;
        private System.Windows.Forms.RadioButton rbnLocal;
        private System.Windows.Forms.Label lblLocal;
        private System.Windows.Forms.Label lblTracking;
        private System.Windows.Forms.Label lblBranchTask;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.RadioButton rbnComm;
        private System.Windows.Forms.Label label1;
    }
}
