namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates {
    partial class Branches {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblTask = new System.Windows.Forms.Label();
            this.lbBranches = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lbBranches);
            this.panBody.Controls.Add(this.lblTask);
            this.panBody.Size = new System.Drawing.Size(497, 300);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblTask
            // 
            this.lblTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTask.Location = new System.Drawing.Point(40, 12);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(319, 13);
            this.lblTask.TabIndex = 21;
            this.lblTask.Text = "Select branches which you want to push.";
            // 
            // lbBranches
            // 
            this.lbBranches.CheckBoxes = true;
            this.lbBranches.FullRowSelect = true;
            this.lbBranches.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lbBranches.Location = new System.Drawing.Point(43, 28);
            this.lbBranches.Name = "lbBranches";
            this.lbBranches.Size = new System.Drawing.Size(396, 208);
            this.lbBranches.TabIndex = 22;
            this.lbBranches.UseCompatibleStateImageBehavior = false;
            this.lbBranches.View = System.Windows.Forms.View.List;
            this.lbBranches.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lbBranches_ItemChecked);
            this.lbBranches.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbBranches_KeyDown);
            // 
            // Branches
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Branches";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.ListView lbBranches;




    }
}
