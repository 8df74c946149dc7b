namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.SVN
{
    partial class SvnManage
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
            this.lblRebase = new System.Windows.Forms.Label();
            this.rbnRebase = new System.Windows.Forms.RadioButton();
            this.lblFetch = new System.Windows.Forms.Label();
            this.rbnFetch = new System.Windows.Forms.RadioButton();
            this.lblDcommit = new System.Windows.Forms.Label();
            this.lblBranchTask = new System.Windows.Forms.Label();
            this.rbnDcommit = new System.Windows.Forms.RadioButton();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Select the task that you want to perform with a remote SVN";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblError);
            this.panBody.Controls.Add(this.lblRebase);
            this.panBody.Controls.Add(this.rbnRebase);
            this.panBody.Controls.Add(this.lblFetch);
            this.panBody.Controls.Add(this.rbnFetch);
            this.panBody.Controls.Add(this.lblDcommit);
            this.panBody.Controls.Add(this.lblBranchTask);
            this.panBody.Controls.Add(this.rbnDcommit);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblRebase
            // 
            this.lblRebase.Location = new System.Drawing.Point(60, 135);
            this.lblRebase.Name = "lblRebase";
            this.lblRebase.Size = new System.Drawing.Size(393, 13);
            this.lblRebase.TabIndex = 34;
            this.lblRebase.Text = "This works similarly to \"svn update\" or \"git pull\".";
            // 
            // rbnRebase
            // 
            this.rbnRebase.AutoSize = true;
            this.rbnRebase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnRebase.Location = new System.Drawing.Point(43, 115);
            this.rbnRebase.Name = "rbnRebase";
            this.rbnRebase.Size = new System.Drawing.Size(68, 17);
            this.rbnRebase.TabIndex = 33;
            this.rbnRebase.Text = "Rebase";
            this.rbnRebase.UseVisualStyleBackColor = true;
            // 
            // lblFetch
            // 
            this.lblFetch.Location = new System.Drawing.Point(60, 94);
            this.lblFetch.Name = "lblFetch";
            this.lblFetch.Size = new System.Drawing.Size(393, 13);
            this.lblFetch.TabIndex = 32;
            this.lblFetch.Text = "Fetch unfetched revisions from the SVN remote we are tracking.";
            // 
            // rbnFetch
            // 
            this.rbnFetch.AutoSize = true;
            this.rbnFetch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnFetch.Location = new System.Drawing.Point(43, 74);
            this.rbnFetch.Name = "rbnFetch";
            this.rbnFetch.Size = new System.Drawing.Size(57, 17);
            this.rbnFetch.TabIndex = 31;
            this.rbnFetch.Text = "Fetch";
            this.rbnFetch.UseVisualStyleBackColor = true;
            // 
            // lblDcommit
            // 
            this.lblDcommit.Location = new System.Drawing.Point(60, 53);
            this.lblDcommit.Name = "lblDcommit";
            this.lblDcommit.Size = new System.Drawing.Size(393, 13);
            this.lblDcommit.TabIndex = 30;
            this.lblDcommit.Text = "Commit difference from a specified head to the SVN repository.";
            // 
            // lblBranchTask
            // 
            this.lblBranchTask.Location = new System.Drawing.Point(40, 12);
            this.lblBranchTask.Name = "lblBranchTask";
            this.lblBranchTask.Size = new System.Drawing.Size(413, 13);
            this.lblBranchTask.TabIndex = 29;
            this.lblBranchTask.Text = "Please choose operation:";
            // 
            // rbnDcommit
            // 
            this.rbnDcommit.AutoSize = true;
            this.rbnDcommit.Checked = true;
            this.rbnDcommit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnDcommit.Location = new System.Drawing.Point(43, 33);
            this.rbnDcommit.Name = "rbnDcommit";
            this.rbnDcommit.Size = new System.Drawing.Size(73, 17);
            this.rbnDcommit.TabIndex = 28;
            this.rbnDcommit.TabStop = true;
            this.rbnDcommit.Text = "Dcommit";
            this.rbnDcommit.UseVisualStyleBackColor = true;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblError.Location = new System.Drawing.Point(43, 167);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(254, 13);
            this.lblError.TabIndex = 35;
            this.lblError.Text = "This project is not related to svn repository.";
            this.lblError.Visible = false;
            // 
            // SvnManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SvnManage";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblRebase;
        private System.Windows.Forms.RadioButton rbnRebase;
        private System.Windows.Forms.Label lblFetch;
        private System.Windows.Forms.RadioButton rbnFetch;
        private System.Windows.Forms.Label lblDcommit;
        private System.Windows.Forms.Label lblBranchTask;
        private System.Windows.Forms.RadioButton rbnDcommit;
        private System.Windows.Forms.Label lblError;

    }
}
