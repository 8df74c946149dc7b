namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
    partial class URL
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btnSelect = new System.Windows.Forms.Button();
            this.chkCheck = new System.Windows.Forms.CheckBox();
            this.cmbUrl = new System.Windows.Forms.ComboBox();
            this.lblTask = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.btnSelect);
            this.panBody.Controls.Add(this.chkCheck);
            this.panBody.Controls.Add(this.cmbUrl);
            this.panBody.Controls.Add(this.lblTask);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(431, 37);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(22, 22);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "…";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // chkCheck
            // 
            this.chkCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCheck.Checked = true;
            this.chkCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCheck.Location = new System.Drawing.Point(43, 64);
            this.chkCheck.Name = "chkCheck";
            this.chkCheck.Size = new System.Drawing.Size(410, 20);
            this.chkCheck.TabIndex = 3;
            this.chkCheck.Text = "Check that the repository is accessible when you click \"Next\".";
            this.chkCheck.UseVisualStyleBackColor = true;
            // 
            // cmbUrl
            // 
            this.cmbUrl.FormattingEnabled = true;
            this.cmbUrl.Location = new System.Drawing.Point(43, 37);
            this.cmbUrl.Name = "cmbUrl";
            this.cmbUrl.Size = new System.Drawing.Size(382, 21);
            this.cmbUrl.TabIndex = 1;
            this.cmbUrl.TextChanged += new System.EventHandler(this.cmbUrl_TextChanged);
            // 
            // lblTask
            // 
            this.lblTask.Location = new System.Drawing.Point(40, 12);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(413, 13);
            this.lblTask.TabIndex = 0;
            this.lblTask.Text = "Enter a path or URL to the repository from which you want to pull:";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // URL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "URL";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.CheckBox chkCheck;
        private System.Windows.Forms.ComboBox cmbUrl;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        protected System.Windows.Forms.Label lblTask;
    }
}
