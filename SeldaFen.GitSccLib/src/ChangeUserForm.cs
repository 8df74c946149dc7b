/*
 * Lets the user edit the name and e-mail that commits are made with, in a fixed-size dialog. The
 * caller sets User and Email before showing it, and after OK reads them back trimmed, or reads
 * FullName. Every edit in either box reruns txt_TextChanged, which keeps OK disabled until both
 * trimmed values are non-empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Edits the user name and e-mail that commits are made with; the caller stores them. OK
	/// stays disabled while either is empty.
	/// </summary>
	public class ChangeUserForm : Form
	{
		private IContainer components;
		private Label lblUser;
		private TextBox txtUser;
		private Label lblEmail;
		private TextBox txtEmail;
		private Button btnOK;
		private Button btnCancel;

		public ChangeUserForm(Repository repo)
		{
			InitializeComponent();
		}

		public string User
		{
			get { return txtUser.Text.Trim(); }
			set { txtUser.Text = value; }
		}

		public string Email
		{
			get { return txtEmail.Text.Trim(); }
			set { txtEmail.Text = value; }
		}

		/// <summary>The user as git shows it: "Name &lt;e-mail&gt;".</summary>
		public string FullName
		{
			get { return User + " <" + Email + ">"; }
		}

		private void txt_TextChanged(object sender, EventArgs e)
		{
			// Checks trimmed text, so a box holding only spaces still counts as empty; setting
			// User or Email from code also raises TextChanged, so prefilled values enable OK
			// without a keystroke.
			btnOK.Enabled = User != "" && Email != "";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.AutoSize = true;
			this.lblUser.Location = new System.Drawing.Point(12, 15);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(38, 13);
			this.lblUser.TabIndex = 0;
			this.lblUser.Text = "Name:";
			// 
			// txtUser
			// 
			this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUser.Location = new System.Drawing.Point(62, 12);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(230, 20);
			this.txtUser.TabIndex = 1;
			this.txtUser.TextChanged += new System.EventHandler(this.txt_TextChanged);
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(12, 41);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(38, 13);
			this.lblEmail.TabIndex = 2;
			this.lblEmail.Text = "E-mail:";
			// 
			// txtEmail
			// 
			this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmail.Location = new System.Drawing.Point(62, 38);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(230, 20);
			this.txtEmail.TabIndex = 3;
			this.txtEmail.TextChanged += new System.EventHandler(this.txt_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(136, 70);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(217, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ChangeUserForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 105);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeUserForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change user";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
