namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
    partial class Switch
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
            this.btnRevConstr = new System.Windows.Forms.Button();
            this.comboTracBranch = new System.Windows.Forms.ComboBox();
            this.comboLocBranch = new System.Windows.Forms.ComboBox();
            this.comboTag = new System.Windows.Forms.ComboBox();
            this.radioTracBranch = new System.Windows.Forms.RadioButton();
            this.radioLocBranch = new System.Windows.Forms.RadioButton();
            this.radioTag = new System.Windows.Forms.RadioButton();
            this.radioRevision = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textSHA1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "You may switch to specific branch tag or arbitrary revision.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(163, 13);
            this.lblHeaderTitle.Text = "Choosing location to switch";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.textSHA1);
            this.panBody.Controls.Add(this.label3);
            this.panBody.Controls.Add(this.label2);
            this.panBody.Controls.Add(this.label1);
            this.panBody.Controls.Add(this.btnRevConstr);
            this.panBody.Controls.Add(this.comboTracBranch);
            this.panBody.Controls.Add(this.comboLocBranch);
            this.panBody.Controls.Add(this.comboTag);
            this.panBody.Controls.Add(this.radioTracBranch);
            this.panBody.Controls.Add(this.radioLocBranch);
            this.panBody.Controls.Add(this.radioTag);
            this.panBody.Controls.Add(this.radioRevision);
            this.panBody.Size = new System.Drawing.Size(497, 300);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnRevConstr
            // 
            this.btnRevConstr.Enabled = false;
            this.btnRevConstr.Location = new System.Drawing.Point(429, 116);
            this.btnRevConstr.Name = "btnRevConstr";
            this.btnRevConstr.Size = new System.Drawing.Size(25, 21);
            this.btnRevConstr.TabIndex = 9;
            this.btnRevConstr.Text = "…";
            this.btnRevConstr.UseVisualStyleBackColor = true;
            this.btnRevConstr.Click += new System.EventHandler(this.btnRevConstr_Click);
            // 
            // comboTracBranch
            // 
            this.comboTracBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTracBranch.Enabled = false;
            this.comboTracBranch.FormattingEnabled = true;
            this.comboTracBranch.Location = new System.Drawing.Point(176, 63);
            this.comboTracBranch.Name = "comboTracBranch";
            this.comboTracBranch.Size = new System.Drawing.Size(278, 21);
            this.comboTracBranch.TabIndex = 4;
            this.comboTracBranch.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // comboLocBranch
            // 
            this.comboLocBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLocBranch.Enabled = false;
            this.comboLocBranch.FormattingEnabled = true;
            this.comboLocBranch.Location = new System.Drawing.Point(176, 36);
            this.comboLocBranch.Name = "comboLocBranch";
            this.comboLocBranch.Size = new System.Drawing.Size(278, 21);
            this.comboLocBranch.TabIndex = 2;
            this.comboLocBranch.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // comboTag
            // 
            this.comboTag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTag.Enabled = false;
            this.comboTag.FormattingEnabled = true;
            this.comboTag.Location = new System.Drawing.Point(176, 90);
            this.comboTag.Name = "comboTag";
            this.comboTag.Size = new System.Drawing.Size(278, 21);
            this.comboTag.TabIndex = 6;
            this.comboTag.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // radioTracBranch
            // 
            this.radioTracBranch.AutoSize = true;
            this.radioTracBranch.Location = new System.Drawing.Point(43, 64);
            this.radioTracBranch.Name = "radioTracBranch";
            this.radioTracBranch.Size = new System.Drawing.Size(103, 17);
            this.radioTracBranch.TabIndex = 3;
            this.radioTracBranch.Text = "Tracking branch";
            this.radioTracBranch.UseVisualStyleBackColor = true;
            this.radioTracBranch.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // radioLocBranch
            // 
            this.radioLocBranch.AutoSize = true;
            this.radioLocBranch.Checked = true;
            this.radioLocBranch.Location = new System.Drawing.Point(43, 37);
            this.radioLocBranch.Name = "radioLocBranch";
            this.radioLocBranch.Size = new System.Drawing.Size(87, 17);
            this.radioLocBranch.TabIndex = 1;
            this.radioLocBranch.TabStop = true;
            this.radioLocBranch.Text = "Local branch";
            this.radioLocBranch.UseVisualStyleBackColor = true;
            this.radioLocBranch.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // radioTag
            // 
            this.radioTag.AutoSize = true;
            this.radioTag.Location = new System.Drawing.Point(43, 91);
            this.radioTag.Name = "radioTag";
            this.radioTag.Size = new System.Drawing.Size(44, 17);
            this.radioTag.TabIndex = 5;
            this.radioTag.Text = "Tag";
            this.radioTag.UseVisualStyleBackColor = true;
            this.radioTag.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // radioRevision
            // 
            this.radioRevision.AutoSize = true;
            this.radioRevision.Location = new System.Drawing.Point(43, 118);
            this.radioRevision.Name = "radioRevision";
            this.radioRevision.Size = new System.Drawing.Size(66, 17);
            this.radioRevision.TabIndex = 7;
            this.radioRevision.Text = "Revision";
            this.radioRevision.UseVisualStyleBackColor = true;
            this.radioRevision.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(173, 168);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "master";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(40, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Current branch:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(273, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Select branch, tag, revision to which you want to switch.";
            // 
            // textSHA1
            // 
            this.textSHA1.Enabled = false;
            this.textSHA1.Location = new System.Drawing.Point(176, 117);
            this.textSHA1.Name = "textSHA1";
            this.textSHA1.Size = new System.Drawing.Size(247, 20);
            this.textSHA1.TabIndex = 8;
            this.textSHA1.TextChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // Switch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Switch";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRevConstr;
        private System.Windows.Forms.ComboBox comboTracBranch;
        private System.Windows.Forms.ComboBox comboLocBranch;
        private System.Windows.Forms.ComboBox comboTag;
        private System.Windows.Forms.RadioButton radioTracBranch;
        private System.Windows.Forms.RadioButton radioLocBranch;
        private System.Windows.Forms.RadioButton radioTag;
        private System.Windows.Forms.RadioButton radioRevision;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textSHA1;
    }
}
