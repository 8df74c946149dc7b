/*
 * Wizard page that collects the name and e-mail git records as commit author, and whether they
 * apply to this repository or globally. Init fills empty boxes from the git settings for the work
 * tree. Next stays disabled until both trimmed boxes have text; clicking it stores the values and
 * the scope in the shared wizard Data and moves to the Progress page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	/// <summary>
	/// Page for the user name and email that git records in commits, for this repository or for
	/// all repositories of the user (global).
	/// </summary>
	public class UserInfo : BasePage
	{
		public UserInfo(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the values git uses now, when the fields are still empty.
		/// </summary>
		public override void Init()
		{
			base.Init();
			try
			{
				// Only empty boxes are filled, so text already entered is not overwritten when
				// Init runs again.
				if (txtName.Text == "")
					txtName.Text = GitCommand.GetVariable("user.name", Data.Repo.WorkTree);
				if (txtEmail.Text == "")
					txtEmail.Text = GitCommand.GetVariable("user.email", Data.Repo.WorkTree);
			}
			catch (Exception ex)
			{
				// A failed lookup is shown but not rethrown; the page still opens with whatever
				// was filled before the failure.
				GitSCC.ShowError(this, ex);
			}
			// Called directly because Next needs a state even when no text changed and so no
			// TextChanged was raised.
			OnTextChanged(this, EventArgs.Empty);
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			btnNext.Enabled = txtName.Text.Trim() != "" && txtEmail.Text.Trim() != "";
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Data.Name = txtName.Text.Trim();
			Data.Email = txtEmail.Text.Trim();
			// The two radio buttons share the body panel, so checking one clears the other; Global
			// false means this repository only.
			Data.Global = rbnGlobal.Checked;
			Wizard.SetPage(new Progress(Wizard, null));
		}

		#region Component Designer generated code

		private IContainer components = null;
		private Label lblTask;
		private Label lblName;
		private TextBox txtName;
		private Label lblEmail;
		private TextBox txtEmail;
		private RadioButton rbnLocal;
		private RadioButton rbnGlobal;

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
			this.lblTask = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.rbnLocal = new System.Windows.Forms.RadioButton();
			this.rbnGlobal = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Enter the name and email that git records as the author of your commits.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(130, 13);
			this.lblHeaderTitle.Text = "Configure user name";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblTask);
			this.panBody.Controls.Add(this.lblName);
			this.panBody.Controls.Add(this.txtName);
			this.panBody.Controls.Add(this.lblEmail);
			this.panBody.Controls.Add(this.txtEmail);
			this.panBody.Controls.Add(this.rbnLocal);
			this.panBody.Controls.Add(this.rbnGlobal);
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblTask
			// 
			this.lblTask.Location = new System.Drawing.Point(40, 12);
			this.lblTask.Name = "lblTask";
			this.lblTask.Size = new System.Drawing.Size(413, 13);
			this.lblTask.TabIndex = 0;
			this.lblTask.Text = "Please enter user name and email:";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(56, 41);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(118, 38);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(290, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(56, 71);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(35, 13);
			this.lblEmail.TabIndex = 3;
			this.lblEmail.Text = "Email:";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(118, 68);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(290, 20);
			this.txtEmail.TabIndex = 4;
			this.txtEmail.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// rbnLocal
			// 
			this.rbnLocal.AutoSize = true;
			this.rbnLocal.Checked = true;
			this.rbnLocal.Location = new System.Drawing.Point(59, 110);
			this.rbnLocal.Name = "rbnLocal";
			this.rbnLocal.Size = new System.Drawing.Size(160, 17);
			this.rbnLocal.TabIndex = 5;
			this.rbnLocal.TabStop = true;
			this.rbnLocal.Text = "For this repository only";
			this.rbnLocal.UseVisualStyleBackColor = true;
			// 
			// rbnGlobal
			// 
			this.rbnGlobal.AutoSize = true;
			this.rbnGlobal.Location = new System.Drawing.Point(59, 133);
			this.rbnGlobal.Name = "rbnGlobal";
			this.rbnGlobal.Size = new System.Drawing.Size(200, 17);
			this.rbnGlobal.TabIndex = 6;
			this.rbnGlobal.Text = "For all my repositories (global)";
			this.rbnGlobal.UseVisualStyleBackColor = true;
			// 
			// UserInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "UserInfo";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
