namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
    partial class PushSource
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
            this.lblCreate = new System.Windows.Forms.Label();
            this.rbnCreate = new System.Windows.Forms.RadioButton();
            this.lblRemote = new System.Windows.Forms.Label();
            this.lblTask = new System.Windows.Forms.Label();
            this.rbnRemote = new System.Windows.Forms.RadioButton();
            this.lblUrl = new System.Windows.Forms.Label();
            this.rbnUrl = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please select destination by providing the URL of repository. You might specify " +
                "arbitrary URL or one of previously stored, reffered as \"remotes\"";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(216, 13);
            this.lblHeaderTitle.Text = "Select destination to submit changes";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblUrl);
            this.panBody.Controls.Add(this.rbnUrl);
            this.panBody.Controls.Add(this.lblCreate);
            this.panBody.Controls.Add(this.lblTask);
            this.panBody.Controls.Add(this.rbnCreate);
            this.panBody.Controls.Add(this.rbnRemote);
            this.panBody.Controls.Add(this.lblRemote);
            this.panBody.Size = new System.Drawing.Size(497, 300);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblCreate
            // 
            this.lblCreate.Location = new System.Drawing.Point(60, 107);
            this.lblCreate.Name = "lblCreate";
            this.lblCreate.Size = new System.Drawing.Size(393, 26);
            this.lblCreate.TabIndex = 9;
            this.lblCreate.Text = "Create a new item in the list of remotes and use it as a source repository for th" +
                "e push operation.";
            // 
            // rbnCreate
            // 
            this.rbnCreate.AutoSize = true;
            this.rbnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnCreate.Location = new System.Drawing.Point(43, 87);
            this.rbnCreate.Name = "rbnCreate";
            this.rbnCreate.Size = new System.Drawing.Size(142, 17);
            this.rbnCreate.TabIndex = 8;
            this.rbnCreate.Text = "Create a new remote";
            this.rbnCreate.UseVisualStyleBackColor = true;
            // 
            // lblRemote
            // 
            this.lblRemote.Location = new System.Drawing.Point(60, 53);
            this.lblRemote.Name = "lblRemote";
            this.lblRemote.Size = new System.Drawing.Size(393, 26);
            this.lblRemote.TabIndex = 7;
            this.lblRemote.Text = "Remote is a named repository. On the next step you can select one of the remotes" +
                " from the list.";
            // 
            // lblTask
            // 
            this.lblTask.Location = new System.Drawing.Point(40, 12);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(413, 13);
            this.lblTask.TabIndex = 5;
            this.lblTask.Text = "Select a repository from which you want to push.";
            // 
            // rbnRemote
            // 
            this.rbnRemote.AutoSize = true;
            this.rbnRemote.Checked = true;
            this.rbnRemote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnRemote.Location = new System.Drawing.Point(43, 33);
            this.rbnRemote.Name = "rbnRemote";
            this.rbnRemote.Size = new System.Drawing.Size(136, 17);
            this.rbnRemote.TabIndex = 6;
            this.rbnRemote.TabStop = true;
            this.rbnRemote.Text = "Use existing remote";
            this.rbnRemote.UseVisualStyleBackColor = true;
            // 
            // lblUrl
            // 
            this.lblUrl.Location = new System.Drawing.Point(60, 159);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(393, 26);
            this.lblUrl.TabIndex = 11;
            this.lblUrl.Text = "You can enter an arbitrary URL to a repository. However, if you frequently use th" +
                "is repository, it is recommended to create a new remote for it.";
            // 
            // rbnUrl
            // 
            this.rbnUrl.AutoSize = true;
            this.rbnUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnUrl.Location = new System.Drawing.Point(43, 139);
            this.rbnUrl.Name = "rbnUrl";
            this.rbnUrl.Size = new System.Drawing.Size(126, 17);
            this.rbnUrl.TabIndex = 10;
            this.rbnUrl.Text = "Use arbitrary URL";
            this.rbnUrl.UseVisualStyleBackColor = true;
            // 
            // PushSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PushSource";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCreate;
        private System.Windows.Forms.RadioButton rbnCreate;
        private System.Windows.Forms.Label lblRemote;
        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.RadioButton rbnRemote;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.RadioButton rbnUrl;
    }
}
