namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	partial class Complete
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
			this.pictureArt = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.lblTasksHeader = new System.Windows.Forms.Label();
			this.lblTasks = new System.Windows.Forms.Label();
			this.chkSave = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBody
			// 
			this.panBody.BackColor = System.Drawing.SystemColors.Window;
			this.panBody.Controls.Add(this.pictureArt);
			this.panBody.Controls.Add(this.lblTitle);
			this.panBody.Controls.Add(this.lblResult);
			this.panBody.Controls.Add(this.lblTasksHeader);
			this.panBody.Controls.Add(this.lblTasks);
			this.panBody.Controls.Add(this.chkSave);
			// 
			// pictureArt
			// 
			this.pictureArt.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pictureArt.Location = new System.Drawing.Point(0, 0);
			this.pictureArt.Name = "pictureArt";
			this.pictureArt.Size = new System.Drawing.Size(164, 300);
			this.pictureArt.TabIndex = 0;
			this.pictureArt.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(175, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(312, 48);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Completing the Wizard";
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(175, 72);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(312, 30);
			this.lblResult.TabIndex = 2;
			// 
			// lblTasksHeader
			// 
			this.lblTasksHeader.Location = new System.Drawing.Point(175, 110);
			this.lblTasksHeader.Name = "lblTasksHeader";
			this.lblTasksHeader.Size = new System.Drawing.Size(312, 13);
			this.lblTasksHeader.TabIndex = 3;
			this.lblTasksHeader.Text = "The following tasks were performed:";
			// 
			// lblTasks
			// 
			this.lblTasks.Location = new System.Drawing.Point(185, 128);
			this.lblTasks.Name = "lblTasks";
			this.lblTasks.Size = new System.Drawing.Size(302, 120);
			this.lblTasks.TabIndex = 4;
			// 
			// chkSave
			// 
			this.chkSave.Location = new System.Drawing.Point(175, 262);
			this.chkSave.Name = "chkSave";
			this.chkSave.Size = new System.Drawing.Size(312, 20);
			this.chkSave.TabIndex = 5;
			this.chkSave.Text = "Save these settings as a shortcut";
			this.chkSave.UseVisualStyleBackColor = true;
			// 
			// Complete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Complete";
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).EndInit();
			this.panBody.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		protected System.Windows.Forms.PictureBox pictureArt;
		protected System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Label lblTasksHeader;
		private System.Windows.Forms.Label lblTasks;
		protected System.Windows.Forms.CheckBox chkSave;
	}
}
