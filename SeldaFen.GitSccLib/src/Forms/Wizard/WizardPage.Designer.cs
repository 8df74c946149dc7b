namespace SeldaFen.GitSccLib.Forms.Wizard
{
	partial class WizardPage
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
			this.panBody = new System.Windows.Forms.Panel();
			this.panButtons = new System.Windows.Forms.Panel();
			this.lblLine = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBody
			// 
			this.panBody.Location = new System.Drawing.Point(0, 0);
			this.panBody.Name = "panBody";
			this.panBody.Size = new System.Drawing.Size(497, 300);
			this.panBody.TabIndex = 0;
			// 
			// panButtons
			// 
			this.panButtons.Controls.Add(this.lblLine);
			this.panButtons.Controls.Add(this.btnBack);
			this.panButtons.Controls.Add(this.btnNext);
			this.panButtons.Controls.Add(this.btnCancel);
			this.panButtons.Location = new System.Drawing.Point(0, 300);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(497, 46);
			this.panButtons.TabIndex = 1;
			// 
			// lblLine
			// 
			this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLine.Location = new System.Drawing.Point(0, 0);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(497, 2);
			this.lblLine.TabIndex = 0;
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(247, 12);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "< &Back";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(322, 12);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "&Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(410, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// WizardPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.panBody);
			this.Controls.Add(this.panButtons);
			this.Name = "WizardPage";
			this.Size = new System.Drawing.Size(497, 346);
			this.panButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		protected System.Windows.Forms.Panel panBody;
		private System.Windows.Forms.Panel panButtons;
		private System.Windows.Forms.Label lblLine;
		protected System.Windows.Forms.Button btnBack;
		protected System.Windows.Forms.Button btnNext;
		protected System.Windows.Forms.Button btnCancel;
	}
}
