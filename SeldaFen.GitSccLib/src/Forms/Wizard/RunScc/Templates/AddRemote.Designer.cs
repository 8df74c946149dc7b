namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
	partial class AddRemote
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
			this.components = new System.ComponentModel.Container();
			this.btnSelect = new System.Windows.Forms.Button();
			this.chkCheck = new System.Windows.Forms.CheckBox();
			this.cmbUrl = new System.Windows.Forms.ComboBox();
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblUrlHelp = new System.Windows.Forms.Label();
			this.lblNameHelp = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please provide remote name and URL.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Text = "Adding of new remote";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.btnSelect);
			this.panBody.Controls.Add(this.lblNameHelp);
			this.panBody.Controls.Add(this.chkCheck);
			this.panBody.Controls.Add(this.lblUrlHelp);
			this.panBody.Controls.Add(this.cmbUrl);
			this.panBody.Controls.Add(this.lblName);
			this.panBody.Controls.Add(this.lblUrl);
			this.panBody.Controls.Add(this.txtName);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(414, 120);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(25, 21);
			this.btnSelect.TabIndex = 14;
			this.btnSelect.Text = "…";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// chkCheck
			// 
			this.chkCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.chkCheck.Checked = true;
			this.chkCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCheck.Location = new System.Drawing.Point(118, 147);
			this.chkCheck.Name = "chkCheck";
			this.chkCheck.Size = new System.Drawing.Size(321, 20);
			this.chkCheck.TabIndex = 15;
			this.chkCheck.Text = "Check that the repository is accessible before adding remote.";
			this.chkCheck.UseVisualStyleBackColor = true;
			// 
			// cmbUrl
			// 
			this.cmbUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbUrl.FormattingEnabled = true;
			this.cmbUrl.Location = new System.Drawing.Point(118, 120);
			this.cmbUrl.Name = "cmbUrl";
			this.cmbUrl.Size = new System.Drawing.Size(290, 21);
			this.cmbUrl.TabIndex = 13;
			this.cmbUrl.TextChanged += new System.EventHandler(this.OnNameOrUrlTextChanged);
			// 
			// lblUrl
			// 
			this.lblUrl.AutoSize = true;
			this.lblUrl.Location = new System.Drawing.Point(56, 123);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(32, 13);
			this.lblUrl.TabIndex = 12;
			this.lblUrl.Text = "URL:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(118, 38);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(150, 20);
			this.txtName.TabIndex = 10;
			this.txtName.TextChanged += new System.EventHandler(this.OnNameOrUrlTextChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(56, 41);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 9;
			this.lblName.Text = "Name:";
			// 
			// lblUrlHelp
			// 
			this.lblUrlHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUrlHelp.Location = new System.Drawing.Point(40, 82);
			this.lblUrlHelp.Name = "lblUrlHelp";
			this.lblUrlHelp.Size = new System.Drawing.Size(399, 26);
			this.lblUrlHelp.TabIndex = 11;
			this.lblUrlHelp.Text = "The path to the repository or a network address, which should be used to access" +
				" the repository.";
			// 
			// lblNameHelp
			// 
			this.lblNameHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblNameHelp.Location = new System.Drawing.Point(40, 13);
			this.lblNameHelp.Name = "lblNameHelp";
			this.lblNameHelp.Size = new System.Drawing.Size(413, 13);
			this.lblNameHelp.TabIndex = 8;
			this.lblNameHelp.Text = "The name of the remote will be used to access it in the future.";
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// AddRemote
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "AddRemote";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.CheckBox chkCheck;
		private System.Windows.Forms.ComboBox cmbUrl;
		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblUrlHelp;
		private System.Windows.Forms.Label lblNameHelp;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
