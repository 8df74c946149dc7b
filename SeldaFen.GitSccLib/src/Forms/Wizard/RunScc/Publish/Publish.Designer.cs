using SeldaFen.GitSccLib.Forms.Wizard;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	partial class Publish
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblPublish;
		private System.Windows.Forms.ListView lbBranches;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPublish = new System.Windows.Forms.Label();
			this.lbBranches = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "You can publish one or more branches from your local repository. Usually it is eno" +
				"ugh to choose branches that you want to share with others.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(205, 13);
			this.lblHeaderTitle.Text = "Choosing local bracnhes to publish";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lbBranches);
			this.panBody.Controls.Add(this.lblPublish);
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
			// lblPublish
			// 
			this.lblPublish.AutoSize = true;
			this.lblPublish.Location = new System.Drawing.Point(40, 13);
			this.lblPublish.Name = "lblPublish";
			this.lblPublish.Size = new System.Drawing.Size(197, 13);
			this.lblPublish.TabIndex = 3;
			this.lblPublish.Text = "Select one or more branches for publish:";
			// 
			// lbBranches
			// 
			this.lbBranches.CheckBoxes = true;
			this.lbBranches.FullRowSelect = true;
			this.lbBranches.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lbBranches.Location = new System.Drawing.Point(43, 30);
			this.lbBranches.Name = "lbBranches";
			this.lbBranches.Size = new System.Drawing.Size(396, 208);
			this.lbBranches.TabIndex = 0;
			this.lbBranches.UseCompatibleStateImageBehavior = false;
			this.lbBranches.View = System.Windows.Forms.View.List;
			this.lbBranches.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lbBranches_ItemChecked);
			this.lbBranches.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbBranches_KeyDown);
			// 
			// Publish
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Publish";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
