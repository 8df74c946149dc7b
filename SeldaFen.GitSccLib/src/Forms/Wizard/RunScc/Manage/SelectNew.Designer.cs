using System.CodeDom.Compiler;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    public partial class SelectNew
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectNew));
            this.lblManage = new System.Windows.Forms.Label();
            this.rbnAnnot = new System.Windows.Forms.RadioButton();
            this.lblRename = new System.Windows.Forms.Label();
            this.rbnTag = new System.Windows.Forms.RadioButton();
            this.lblCreate = new System.Windows.Forms.Label();
            this.lblBranchTask = new System.Windows.Forms.Label();
            this.rbnBranch = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please choose one of three types of reffering objects that you willing to create";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(176, 13);
            this.lblHeaderTitle.Text = "Creating of new branch or tag";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblManage);
            this.panBody.Controls.Add(this.rbnAnnot);
            this.panBody.Controls.Add(this.lblRename);
            this.panBody.Controls.Add(this.rbnTag);
            this.panBody.Controls.Add(this.lblCreate);
            this.panBody.Controls.Add(this.lblBranchTask);
            this.panBody.Controls.Add(this.rbnBranch);
            this.panBody.Size = new System.Drawing.Size(497, 300);
            // 
            // btnBack
            // 
            this.btnBack.TabIndex = 1;
            // 
            // btnNext
            // 
            this.btnNext.TabIndex = 2;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.TabIndex = 3;
            // 
            // lblManage
            // 
            this.lblManage.Location = new System.Drawing.Point(60, 174);
            this.lblManage.Name = "lblManage";
            this.lblManage.Size = new System.Drawing.Size(393, 29);
            this.lblManage.TabIndex = 41;
            this.lblManage.Text = "Annotated tags are almost like lightweight tags, the big difference is that they " +
                "contain a message. Normally this message indicated why this tag is interesting.";
            // 
            // rbnAnnot
            // 
            this.rbnAnnot.AutoSize = true;
            this.rbnAnnot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnAnnot.Location = new System.Drawing.Point(43, 154);
            this.rbnAnnot.Name = "rbnAnnot";
            this.rbnAnnot.Size = new System.Drawing.Size(105, 17);
            this.rbnAnnot.TabIndex = 0;
            this.rbnAnnot.Text = "Annotated tag";
            this.rbnAnnot.UseVisualStyleBackColor = true;
            // 
            // lblRename
            // 
            this.lblRename.Location = new System.Drawing.Point(60, 109);
            this.lblRename.Name = "lblRename";
            this.lblRename.Size = new System.Drawing.Size(393, 42);
            this.lblRename.TabIndex = 39;
            this.lblRename.Text = resources.GetString("lblRename.Text");
            // 
            // rbnTag
            // 
            this.rbnTag.AutoSize = true;
            this.rbnTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnTag.Location = new System.Drawing.Point(43, 89);
            this.rbnTag.Name = "rbnTag";
            this.rbnTag.Size = new System.Drawing.Size(112, 17);
            this.rbnTag.TabIndex = 0;
            this.rbnTag.Text = "Lightweight tag";
            this.rbnTag.UseVisualStyleBackColor = true;
            // 
            // lblCreate
            // 
            this.lblCreate.Location = new System.Drawing.Point(60, 55);
            this.lblCreate.Name = "lblCreate";
            this.lblCreate.Size = new System.Drawing.Size(393, 26);
            this.lblCreate.TabIndex = 37;
            this.lblCreate.Text = "A single git repository can maintain multiple branches of development. You can ea" +
                "sily switch between branches or merge them together.";
            // 
            // lblBranchTask
            // 
            this.lblBranchTask.Location = new System.Drawing.Point(40, 14);
            this.lblBranchTask.Name = "lblBranchTask";
            this.lblBranchTask.Size = new System.Drawing.Size(413, 13);
            this.lblBranchTask.TabIndex = 36;
            this.lblBranchTask.Text = "Select type of object you want to create:";
            // 
            // rbnBranch
            // 
            this.rbnBranch.AutoSize = true;
            this.rbnBranch.Checked = true;
            this.rbnBranch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnBranch.Location = new System.Drawing.Point(43, 35);
            this.rbnBranch.Name = "rbnBranch";
            this.rbnBranch.Size = new System.Drawing.Size(65, 17);
            this.rbnBranch.TabIndex = 0;
            this.rbnBranch.TabStop = true;
            this.rbnBranch.Text = "Branch";
            this.rbnBranch.UseVisualStyleBackColor = true;
            // 
            // SelectNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SelectNew";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblManage;
        private System.Windows.Forms.RadioButton rbnAnnot;
        private System.Windows.Forms.Label lblRename;
        private System.Windows.Forms.RadioButton rbnTag;
        private System.Windows.Forms.Label lblCreate;
        private System.Windows.Forms.Label lblBranchTask;
        private System.Windows.Forms.RadioButton rbnBranch;
    }
}
