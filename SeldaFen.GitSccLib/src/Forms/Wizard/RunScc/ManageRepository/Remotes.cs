/*
 * Shows the first page of the remote-management wizard, where radio buttons offer create, rename
 * or delete, with Create checked at start. On Next, the chosen option is stored in the shared
 * Data.OpKind. The matching page is then opened with this page passed as its previous page.
 */
using System;
using System.Windows.Forms;

using SeldaFen.GitSccLib;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
    public class Remotes : BasePage
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblManage;
        private System.Windows.Forms.RadioButton rbnDelete;
        private System.Windows.Forms.Label lblRename;
        private System.Windows.Forms.RadioButton rbnRename;
        private System.Windows.Forms.Label lblCreate;
        private System.Windows.Forms.RadioButton rbnCreate;
        private System.Windows.Forms.Label lblBranchTask;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblManage = new System.Windows.Forms.Label();
            this.rbnDelete = new System.Windows.Forms.RadioButton();
            this.lblRename = new System.Windows.Forms.Label();
            this.rbnRename = new System.Windows.Forms.RadioButton();
            this.lblCreate = new System.Windows.Forms.Label();
            this.rbnCreate = new System.Windows.Forms.RadioButton();
            this.lblBranchTask = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please choose one of operations to manage your repository remotes.";
            this.lblHeaderSubtitle.Click += new System.EventHandler(this.lblHeaderSubtitle_Click);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(100, 13);
            this.lblHeaderTitle.Text = "Manage remotes";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblBranchTask);
            this.panBody.Controls.Add(this.lblManage);
            this.panBody.Controls.Add(this.rbnCreate);
            this.panBody.Controls.Add(this.rbnDelete);
            this.panBody.Controls.Add(this.lblCreate);
            this.panBody.Controls.Add(this.lblRename);
            this.panBody.Controls.Add(this.rbnRename);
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
            this.lblManage.Location = new System.Drawing.Point(60, 135);
            this.lblManage.Name = "lblManage";
            this.lblManage.Size = new System.Drawing.Size(393, 13);
            this.lblManage.TabIndex = 40;
            this.lblManage.Text = "Remove existing remotes.";
            // 
            // rbnDelete
            // 
            this.rbnDelete.AutoSize = true;
            this.rbnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnDelete.Location = new System.Drawing.Point(43, 115);
            this.rbnDelete.Name = "rbnDelete";
            this.rbnDelete.Size = new System.Drawing.Size(62, 17);
            this.rbnDelete.TabIndex = 0;
            this.rbnDelete.Text = "Delete";
            this.rbnDelete.UseVisualStyleBackColor = true;
            // 
            // lblRename
            // 
            this.lblRename.Location = new System.Drawing.Point(60, 94);
            this.lblRename.Name = "lblRename";
            this.lblRename.Size = new System.Drawing.Size(393, 13);
            this.lblRename.TabIndex = 38;
            this.lblRename.Text = "Rename a remote.";
            // 
            // rbnRename
            // 
            this.rbnRename.AutoSize = true;
            this.rbnRename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnRename.Location = new System.Drawing.Point(43, 74);
            this.rbnRename.Name = "rbnRename";
            this.rbnRename.Size = new System.Drawing.Size(71, 17);
            this.rbnRename.TabIndex = 0;
            this.rbnRename.Text = "Rename";
            this.rbnRename.UseVisualStyleBackColor = true;
            // 
            // lblCreate
            // 
            this.lblCreate.Location = new System.Drawing.Point(60, 53);
            this.lblCreate.Name = "lblCreate";
            this.lblCreate.Size = new System.Drawing.Size(393, 13);
            this.lblCreate.TabIndex = 36;
            this.lblCreate.Text = "Add a new remote.";
            // 
            // rbnCreate
            // 
            this.rbnCreate.AutoSize = true;
            this.rbnCreate.Checked = true;
            this.rbnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnCreate.Location = new System.Drawing.Point(43, 33);
            this.rbnCreate.Name = "rbnCreate";
            this.rbnCreate.Size = new System.Drawing.Size(62, 17);
            this.rbnCreate.TabIndex = 0;
            this.rbnCreate.TabStop = true;
            this.rbnCreate.Text = "Create";
            this.rbnCreate.UseVisualStyleBackColor = true;
            // 
            // lblBranchTask
            // 
            this.lblBranchTask.Location = new System.Drawing.Point(40, 14);
            this.lblBranchTask.Name = "lblBranchTask";
            this.lblBranchTask.Size = new System.Drawing.Size(413, 13);
            this.lblBranchTask.TabIndex = 41;
            this.lblBranchTask.Text = "Please choose operation with remotes:";
            // 
            // Remotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Remotes";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public Remotes(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The options are tested in the order create, rename, delete. Radio buttons in one
        /// container allow at most one checked, and if none is checked, Next does nothing.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Create the remote
            if (rbnCreate.Checked)
            {
                // OpKind is set before the next page is created, so the shared data already
                // reflects the choice when that page's constructor runs.
                Data.OpKind = Operat.Add;
                this.Wizard.SetPage(new AddRemote(this.Wizard, this));
            }
            // Rename an existing remote
            else if (rbnRename.Checked)
            {
                Data.OpKind = Operat.Rename;
                this.Wizard.SetPage(new RenameRemote(this.Wizard, this));
            }
            // Remove the remote
            else if (rbnDelete.Checked)
            {
                Data.OpKind = Operat.Delete;
                this.Wizard.SetPage(new DeleteRemote(this.Wizard, this));
            }
        }

        private void lblHeaderSubtitle_Click(object sender, EventArgs e)
        {
        }
    }
}
