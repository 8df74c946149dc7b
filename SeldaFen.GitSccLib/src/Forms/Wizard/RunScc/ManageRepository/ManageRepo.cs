/*
 * Wizard page where the user picks one repository task with radio buttons, and remotes is selected
 * at start. Clicking Next opens the matching page and passes it the shared wizard and this page as
 * its previous page.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.ManageRepository
{
	public class ManageRepo : BasePage
	{
		#region Init UI

		private IContainer components;
		private Label lblManage;
		private RadioButton rbnName;
		private Label lblCreate;
		private Label lblBranchTask;
		private RadioButton rbnPaths;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both radio buttons sit in panBody, so checking one clears the other, and the Next
		/// button's click handler is hooked up here.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblManage = new System.Windows.Forms.Label();
			this.rbnName = new System.Windows.Forms.RadioButton();
			this.lblCreate = new System.Windows.Forms.Label();
			this.lblBranchTask = new System.Windows.Forms.Label();
			this.rbnPaths = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Select the task that you want to perform on repository";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(90, 13);
			this.lblHeaderTitle.Text = "Task selection";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblManage);
			this.panBody.Controls.Add(this.rbnName);
			this.panBody.Controls.Add(this.lblCreate);
			this.panBody.Controls.Add(this.lblBranchTask);
			this.panBody.Controls.Add(this.rbnPaths);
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
			this.lblManage.Location = new System.Drawing.Point(60, 99);
			this.lblManage.Name = "lblManage";
			this.lblManage.Size = new System.Drawing.Size(393, 13);
			this.lblManage.TabIndex = 34;
			this.lblManage.Text = "Changing the user name and email.";
			// 
			// rbnName
			// 
			this.rbnName.AutoSize = true;
			this.rbnName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbnName.Location = new System.Drawing.Point(43, 79);
			this.rbnName.Name = "rbnName";
			this.rbnName.Size = new System.Drawing.Size(141, 17);
			this.rbnName.TabIndex = 0;
			this.rbnName.Text = "Configure user name";
			this.rbnName.UseVisualStyleBackColor = true;
			// 
			// lblCreate
			// 
			this.lblCreate.Location = new System.Drawing.Point(60, 53);
			this.lblCreate.Name = "lblCreate";
			this.lblCreate.Size = new System.Drawing.Size(393, 13);
			this.lblCreate.TabIndex = 30;
			this.lblCreate.Text = "Add, delete or rename remotes.";
			// 
			// lblBranchTask
			// 
			this.lblBranchTask.Location = new System.Drawing.Point(40, 12);
			this.lblBranchTask.Name = "lblBranchTask";
			this.lblBranchTask.Size = new System.Drawing.Size(413, 13);
			this.lblBranchTask.TabIndex = 29;
			this.lblBranchTask.Text = "Please choose operation with repository:";
			// 
			// rbnPaths
			// 
			this.rbnPaths.AutoSize = true;
			this.rbnPaths.Checked = true;
			this.rbnPaths.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbnPaths.Location = new System.Drawing.Point(43, 33);
			this.rbnPaths.Name = "rbnPaths";
			this.rbnPaths.Size = new System.Drawing.Size(118, 17);
			this.rbnPaths.TabIndex = 0;
			this.rbnPaths.TabStop = true;
			this.rbnPaths.Text = "Manage remotes";
			this.rbnPaths.UseVisualStyleBackColor = true;
			// 
			// ManageRepo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "ManageRepo";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		public ManageRepo(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// rbnPaths is checked by default, so one of the two branches always runs unless the
			// user clears both.
			if (rbnPaths.Checked)
			{
				Wizard.SetPage(new Remotes(Wizard, this));
			}
			else if (rbnName.Checked)
			{
				// OpKind is set only for the user identity path; the remotes page leaves it as it
				// was.
				Data.OpKind = Operat.User;
				Wizard.SetPage(new ManageRepository.UserInfo(Wizard, this));
			}
		}
	}
}
