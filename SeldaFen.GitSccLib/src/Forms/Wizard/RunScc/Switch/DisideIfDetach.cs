/*
 * Switch-wizard page with one checkbox asking whether to detach HEAD after switching; Next records
 * the choice and replaces this page with the progress page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Switch
{
    public class DisideIfDetach : BasePage
    {
        private IContainer components;
        private CheckBox checkDetach;
        private TextBox textBox1;

        public DisideIfDetach(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DisideIfDetach));
            checkDetach = new CheckBox();
            textBox1 = new TextBox();
            ((ISupportInitialize)pictureBox).BeginInit();
            panBody.SuspendLayout();
            SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            lblHeaderSubtitle.Text = "In some cases it might be reasonable to detach your code from repository. This way all changes will be disconnected from repository.";
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Size = new Size(251, 13);
            lblHeaderTitle.Text = "Do you want to detach HEAD after switch?";
            // 
            // panBody
            // 
            panBody.Controls.Add(textBox1);
            panBody.Controls.Add(checkDetach);
            panBody.Size = new Size(497, 300);
            // 
            // btnNext
            // 
            btnNext.Click += new EventHandler(btnNext_Click);
            // 
            // checkDetach
            // 
            checkDetach.AutoSize = true;
            checkDetach.Location = new Point(43, 67);
            checkDetach.Name = "checkDetach";
            checkDetach.Size = new Size(132, 17);
            checkDetach.TabIndex = 6;
            checkDetach.Text = "Detach after switching";
            checkDetach.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            textBox1.BackColor = SystemColors.ControlLight;
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Location = new Point(43, 90);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(358, 116);
            textBox1.TabIndex = 7;
            textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // DisideIfDetach
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "DisideIfDetach";
            ((ISupportInitialize)pictureBox).EndInit();
            panBody.ResumeLayout(false);
            panBody.PerformLayout();
            ResumeLayout(false);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The flag is stored before SetPage, so it is already set when the progress page is
            // created; that page is given no previous page.
            Data.Detached = checkDetach.Checked;
            this.Wizard.SetPage(new Progress(this.Wizard, null));
        }
    }
}
