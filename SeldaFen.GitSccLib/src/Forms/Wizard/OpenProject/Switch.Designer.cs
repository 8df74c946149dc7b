namespace SeldaFen.GitSccLib.Forms.Wizard.OpenProject
{
    partial class Switch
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
            this.components = new System.ComponentModel.Container();
            this.tbRevision = new System.Windows.Forms.TextBox();
            this.btnRevConstr = new System.Windows.Forms.Button();
            this.cbTracBranch = new System.Windows.Forms.ComboBox();
            this.cbTag = new System.Windows.Forms.ComboBox();
            this.rbnTracBranch = new System.Windows.Forms.RadioButton();
            this.rbnLocBranch = new System.Windows.Forms.RadioButton();
            this.rbnTag = new System.Windows.Forms.RadioButton();
            this.rbnRevision = new System.Windows.Forms.RadioButton();
            this.cbNew = new System.Windows.Forms.CheckBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblCurrentBranch = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Before you start mofication of your project you can specify the branch you willing to work on. You can choose existing branch or create new one.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(162, 13);
            this.lblHeaderTitle.Text = "Choose the working branch";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblCurrentBranch);
            this.panBody.Controls.Add(this.lblName);
            this.panBody.Controls.Add(this.tbName);
            this.panBody.Controls.Add(this.cbNew);
            this.panBody.Controls.Add(this.tbRevision);
            this.panBody.Controls.Add(this.btnRevConstr);
            this.panBody.Controls.Add(this.cbTracBranch);
            this.panBody.Controls.Add(this.cbTag);
            this.panBody.Controls.Add(this.rbnTracBranch);
            this.panBody.Controls.Add(this.rbnLocBranch);
            this.panBody.Controls.Add(this.rbnTag);
            this.panBody.Controls.Add(this.rbnRevision);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // tbRevision
            // 
            this.tbRevision.Enabled = false;
            this.tbRevision.Location = new System.Drawing.Point(153, 116);
            this.tbRevision.Name = "tbRevision";
            this.tbRevision.Size = new System.Drawing.Size(255, 20);
            this.tbRevision.TabIndex = 35;
            this.tbRevision.TextChanged += new System.EventHandler(this.tbRevision_TextChanged);
            // 
            // btnRevConstr
            // 
            this.btnRevConstr.Enabled = false;
            this.btnRevConstr.Location = new System.Drawing.Point(414, 116);
            this.btnRevConstr.Name = "btnRevConstr";
            this.btnRevConstr.Size = new System.Drawing.Size(25, 21);
            this.btnRevConstr.TabIndex = 29;
            this.btnRevConstr.Text = "...";
            this.btnRevConstr.UseVisualStyleBackColor = true;
            this.btnRevConstr.Click += new System.EventHandler(this.btnRevConstr_Click);
            // 
            // cbTracBranch
            // 
            this.cbTracBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTracBranch.Enabled = false;
            this.cbTracBranch.FormattingEnabled = true;
            this.cbTracBranch.Location = new System.Drawing.Point(152, 63);
            this.cbTracBranch.Name = "cbTracBranch";
            this.cbTracBranch.Size = new System.Drawing.Size(287, 21);
            this.cbTracBranch.TabIndex = 34;
            this.cbTracBranch.SelectedIndexChanged += new System.EventHandler(this.cbTracBranch_SelectedIndexChanged);
            // 
            // cbTag
            // 
            this.cbTag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTag.Enabled = false;
            this.cbTag.FormattingEnabled = true;
            this.cbTag.Location = new System.Drawing.Point(153, 90);
            this.cbTag.Name = "cbTag";
            this.cbTag.Size = new System.Drawing.Size(286, 21);
            this.cbTag.TabIndex = 31;
            this.cbTag.SelectedIndexChanged += new System.EventHandler(this.cbTag_SelectedIndexChanged);
            // 
            // rbnTracBranch
            // 
            this.rbnTracBranch.AutoSize = true;
            this.rbnTracBranch.Location = new System.Drawing.Point(43, 67);
            this.rbnTracBranch.Name = "rbnTracBranch";
            this.rbnTracBranch.Size = new System.Drawing.Size(103, 17);
            this.rbnTracBranch.TabIndex = 33;
            this.rbnTracBranch.Text = "Tracking branch";
            this.rbnTracBranch.UseVisualStyleBackColor = true;
            this.rbnTracBranch.CheckedChanged += new System.EventHandler(this.rbnTracBranch_CheckedChanged);
            // 
            // rbnLocBranch
            // 
            this.rbnLocBranch.AutoSize = true;
            this.rbnLocBranch.Checked = true;
            this.rbnLocBranch.Location = new System.Drawing.Point(43, 38);
            this.rbnLocBranch.Name = "rbnLocBranch";
            this.rbnLocBranch.Size = new System.Drawing.Size(95, 17);
            this.rbnLocBranch.TabIndex = 32;
            this.rbnLocBranch.TabStop = true;
            this.rbnLocBranch.Text = "Current branch";
            this.rbnLocBranch.UseVisualStyleBackColor = true;
            this.rbnLocBranch.CheckedChanged += new System.EventHandler(this.rbnLocBranch_CheckedChanged);
            // 
            // rbnTag
            // 
            this.rbnTag.AutoSize = true;
            this.rbnTag.Location = new System.Drawing.Point(43, 94);
            this.rbnTag.Name = "rbnTag";
            this.rbnTag.Size = new System.Drawing.Size(44, 17);
            this.rbnTag.TabIndex = 30;
            this.rbnTag.Text = "Tag";
            this.rbnTag.UseVisualStyleBackColor = true;
            this.rbnTag.CheckedChanged += new System.EventHandler(this.rbnTag_CheckedChanged);
            // 
            // rbnRevision
            // 
            this.rbnRevision.AutoSize = true;
            this.rbnRevision.Location = new System.Drawing.Point(43, 117);
            this.rbnRevision.Name = "rbnRevision";
            this.rbnRevision.Size = new System.Drawing.Size(66, 17);
            this.rbnRevision.TabIndex = 28;
            this.rbnRevision.Text = "Revision";
            this.rbnRevision.UseVisualStyleBackColor = true;
            this.rbnRevision.CheckedChanged += new System.EventHandler(this.rbnRevision_CheckedChanged);
            // 
            // cbNew
            // 
            this.cbNew.AutoSize = true;
            this.cbNew.Checked = true;
            this.cbNew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNew.Enabled = false;
            this.cbNew.Location = new System.Drawing.Point(43, 156);
            this.cbNew.Name = "cbNew";
            this.cbNew.Size = new System.Drawing.Size(116, 17);
            this.cbNew.TabIndex = 36;
            this.cbNew.Text = "Create new branch";
            this.cbNew.UseVisualStyleBackColor = true;
            this.cbNew.CheckedChanged += new System.EventHandler(this.cbNew_CheckedChanged);
            // 
            // tbName
            // 
            this.tbName.Enabled = false;
            this.tbName.Location = new System.Drawing.Point(203, 179);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(236, 20);
            this.tbName.TabIndex = 37;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Enabled = false;
            this.lblName.Location = new System.Drawing.Point(67, 182);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(130, 13);
            this.lblName.TabIndex = 38;
            this.lblName.Text = "Enter name of the branch:";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblCurrentBranch
            // 
            this.lblCurrentBranch.AutoSize = true;
            this.lblCurrentBranch.Location = new System.Drawing.Point(150, 40);
            this.lblCurrentBranch.Name = "lblCurrentBranch";
            this.lblCurrentBranch.Size = new System.Drawing.Size(10, 13);
            this.lblCurrentBranch.TabIndex = 39;
            this.lblCurrentBranch.Text = ".";
            // 
            // Switch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Switch";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox tbRevision;
        private System.Windows.Forms.Button btnRevConstr;
        private System.Windows.Forms.ComboBox cbTracBranch;
        private System.Windows.Forms.ComboBox cbTag;
        private System.Windows.Forms.RadioButton rbnTracBranch;
        private System.Windows.Forms.RadioButton rbnLocBranch;
        private System.Windows.Forms.RadioButton rbnTag;
        private System.Windows.Forms.RadioButton rbnRevision;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.CheckBox cbNew;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblCurrentBranch;
    }
}
