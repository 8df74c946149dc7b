using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    partial class Create
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.checkNewBranch = new System.Windows.Forms.CheckBox();
            this.textNewBranch = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tbAnnTag = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblAnnot = new System.Windows.Forms.Label();
            this.lblNames = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Tags or branches are reffered by their names. You have to choose new name and pro" +
                "vide optional annotation.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(176, 13);
            this.lblHeaderTitle.Text = "Creating of new branch or tag";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblNames);
            this.panBody.Controls.Add(this.lblAnnot);
            this.panBody.Controls.Add(this.tbAnnTag);            
            this.panBody.Controls.Add(this.lblName);
            this.panBody.Controls.Add(this.tbName);
            this.panBody.Size = new System.Drawing.Size(497, 254);
            // 
            // btnBack
            // 
            this.btnBack.TabIndex = 2;
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.TabIndex = 3;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.TabIndex = 4;
            // 
            // checkNewBranch
            // 
            this.checkNewBranch.AutoSize = true;
            this.checkNewBranch.Location = new System.Drawing.Point(54, 172);
            this.checkNewBranch.Name = "checkNewBranch";
            this.checkNewBranch.Size = new System.Drawing.Size(116, 17);
            this.checkNewBranch.TabIndex = 7;
            this.checkNewBranch.Text = "Create new branch";
            this.checkNewBranch.UseVisualStyleBackColor = true;
            // 
            // textNewBranch
            // 
            this.textNewBranch.Location = new System.Drawing.Point(193, 170);
            this.textNewBranch.Name = "textNewBranch";
            this.textNewBranch.ReadOnly = true;
            this.textNewBranch.Size = new System.Drawing.Size(249, 20);
            this.textNewBranch.TabIndex = 8;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(43, 33);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(410, 20);
            this.tbName.TabIndex = 0;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(40, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(413, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Type name of new OBJ:";
            // 
            // tbAnnTag
            // 
            this.tbAnnTag.Location = new System.Drawing.Point(43, 120);
            this.tbAnnTag.Multiline = true;
            this.tbAnnTag.Name = "tbAnnTag";
            this.tbAnnTag.Size = new System.Drawing.Size(410, 76);
            this.tbAnnTag.TabIndex = 1;
            this.tbAnnTag.Visible = false;
            this.tbAnnTag.TextChanged += new System.EventHandler(this.tbAnnTag_TextChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblAnnot
            // 
            this.lblAnnot.Location = new System.Drawing.Point(40, 99);
            this.lblAnnot.Name = "lblAnnot";
            this.lblAnnot.Size = new System.Drawing.Size(413, 13);
            this.lblAnnot.TabIndex = 14;
            this.lblAnnot.Text = "Type annotation (optional):";
            this.lblAnnot.Visible = false;
            // 
            // lblNames
            // 
            this.lblNames.Location = new System.Drawing.Point(40, 58);
            this.lblNames.Name = "lblNames";
            this.lblNames.Size = new System.Drawing.Size(413, 26);
            this.lblNames.TabIndex = 15;
            this.lblNames.Text = "Name must not match with names of existing OBJS and must not contain special cha" +
                "racters:   .   :   /   \\   \"   \'   ~   ?   *   ^  or space.";
            // 
            // Create
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.textNewBranch);
            this.Controls.Add(this.checkNewBranch);
            this.Name = "Create";
            this.Controls.SetChildIndex(this.checkNewBranch, 0);
            this.Controls.SetChildIndex(this.textNewBranch, 0);
            this.Controls.SetChildIndex(this.panBody, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private CheckBox checkNewBranch;
        private TextBox textNewBranch;
        
        private TextBox tbName;
        private Label lblName;
        
        private TextBox tbAnnTag;
        private ErrorProvider errorProvider;
        private Label lblAnnot;
        private Label lblNames;
    }
}
