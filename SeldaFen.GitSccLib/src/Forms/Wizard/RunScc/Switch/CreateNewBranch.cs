/*
 * Switch-wizard page where the user can choose to name a new branch. Init proposes a name no local
 * branch uses yet. Ticking the checkbox enables the name box and its checks, which keep Next
 * disabled for invalid, existing or empty names. Next saves the choice in the shared data and
 * moves to the Progress page.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
	public class CreateNewBranch : BasePage
	{
		#region Init UI

		private IContainer components;
		private TextBox textNewBranch;
		private CheckBox checkNewBranch;
		private TextBox textBox1;
		private ErrorProvider errorProvider;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewBranch));
			this.textNewBranch = new System.Windows.Forms.TextBox();
			this.checkNewBranch = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "If you plan to continue modification of sources on switched location it might be " +
				"reasonable to create new branch for this once after switching.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(209, 13);
			this.lblHeaderTitle.Text = "Creating of new branch to switch to";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.textBox1);
			this.panBody.Controls.Add(this.textNewBranch);
			this.panBody.Controls.Add(this.checkNewBranch);
			this.panBody.Size = new System.Drawing.Size(497, 300);
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// textNewBranch
			// 
			this.textNewBranch.Enabled = false;
			this.textNewBranch.Location = new System.Drawing.Point(190, 41);
			this.textNewBranch.Name = "textNewBranch";
			this.textNewBranch.Size = new System.Drawing.Size(249, 20);
			this.textNewBranch.TabIndex = 6;
			this.textNewBranch.TextChanged += new System.EventHandler(this.textNewBranch_TextChanged);
			// 
			// checkNewBranch
			// 
			this.checkNewBranch.AutoSize = true;
			this.checkNewBranch.Location = new System.Drawing.Point(43, 43);
			this.checkNewBranch.Name = "checkNewBranch";
			this.checkNewBranch.Size = new System.Drawing.Size(116, 17);
			this.checkNewBranch.TabIndex = 5;
			this.checkNewBranch.Text = "Create new branch";
			this.checkNewBranch.UseVisualStyleBackColor = true;
			this.checkNewBranch.CheckedChanged += new System.EventHandler(this.checkNewBranch_CheckedChanged);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(43, 78);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(396, 92);
			this.textBox1.TabIndex = 7;
			this.textBox1.Text = resources.GetString("textBox1.Text");
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// CreateNewBranch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "CreateNewBranch";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		public CreateNewBranch(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}

		private bool BranchExists(string name)
		{
			// The local branch list holds full ref names, so "MyBranch" is looked up as
			// "refs/heads/MyBranch".
			var fName = "refs/heads/" + name;
			return Data.Refs.GetLocalBranches().Contains(fName);
		}

		private void CheckBranchName()
		{
			var name = textNewBranch.Text;
			// An empty name skips the character check. If no branch matches, the error is then
			// cleared, but Next stays disabled.
			if (name != "" && !Tools.IsValidBranchName(name))
			{
				errorProvider.SetError(textNewBranch, "The name contains invalid characters.");
				btnNext.Enabled = false;
				return;
			}
			if (BranchExists(name))
			{
				errorProvider.SetError(textNewBranch, "Branch with such name already exists.");
				btnNext.Enabled = false;
				return;
			}
			errorProvider.SetError(textNewBranch, "");
			btnNext.Enabled = textNewBranch.Text != "";
		}

		public override void Init()
		{
			base.Init();

			var prefix = "MyBranch";
			var i = 1;
			// Tries MyBranch, then MyBranch1, MyBranch2 and so on. For example, if MyBranch and
			// MyBranch1 both exist, the box gets MyBranch2.
			while (BranchExists(prefix))
			{
				prefix = "MyBranch" + i++;
			}
			textNewBranch.Text = prefix;
		}

		private void checkNewBranch_CheckedChanged(object sender, EventArgs e)
		{
			if (checkNewBranch.Checked)
			{
				textNewBranch.Enabled = true;
				CheckBranchName();
			} else
			{
				errorProvider.SetError(textNewBranch, "");
				textNewBranch.Enabled = false;
				// Unchecking clears any error and re-enables Next, since no name is then needed.
				btnNext.Enabled = true;
			}
		}

		private void textNewBranch_TextChanged(object sender, EventArgs e)
		{
			CheckBranchName();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// NewBranch is taken from the box even when the checkbox is off. Only Detached records
			// whether it was ticked.
			Data.Detached = !checkNewBranch.Checked;
			Data.NewBranch = textNewBranch.Text;
			Wizard.SetPage(new Progress(Wizard, null));
		}
	}
}
