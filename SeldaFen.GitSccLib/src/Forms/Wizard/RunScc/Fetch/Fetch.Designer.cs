using System.ComponentModel;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Fetch
{
    partial class Fetch
    {
        private IContainer components;
        private Label lblDefaults2;
        private Label lblManual;
        private RadioButton rbnManual;
        private TableLayoutPanel tlpDefaults;
        private Label lblHdrCurrentBranch;
        private Label lblCurrentBranch;
        private Label lblHdrRemote;
        private Label lblRemote;
        private Label lblHdrRefspec;
        private Label lblRefspec;
        private Label lblDefaults1;
        private Label lblTask;
        private RadioButton rbnDefaults;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDefaults2 = new Label();
            this.lblManual = new Label();
            this.rbnManual = new RadioButton();
            this.tlpDefaults = new TableLayoutPanel();
            this.lblHdrCurrentBranch = new Label();
            this.lblCurrentBranch = new Label();
            this.lblHdrRemote = new Label();
            this.lblRemote = new Label();
            this.lblHdrRefspec = new Label();
            this.lblRefspec = new Label();
            this.lblDefaults1 = new Label();
            this.lblTask = new Label();
            this.rbnDefaults = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.tlpDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(134, 13);
            this.lblHeaderTitle.Text = "Fetch changes Wizard";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.lblDefaults2);
            this.panBody.Controls.Add(this.lblManual);
            this.panBody.Controls.Add(this.rbnManual);
            this.panBody.Controls.Add(this.tlpDefaults);
            this.panBody.Controls.Add(this.lblDefaults1);
            this.panBody.Controls.Add(this.lblTask);
            this.panBody.Controls.Add(this.rbnDefaults);
            this.panBody.Size = new System.Drawing.Size(497, 254);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblDefaults2
            // 
            this.lblDefaults2.Location = new System.Drawing.Point(62, 92);
            this.lblDefaults2.Name = "lblDefaults2";
            this.lblDefaults2.Size = new System.Drawing.Size(393, 13);
            this.lblDefaults2.TabIndex = 13;
            this.lblDefaults2.Text = "The following parameters will be used:";
            // 
            // lblManual
            // 
            this.lblManual.Location = new System.Drawing.Point(62, 180);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(393, 28);
            this.lblManual.TabIndex = 12;
            this.lblManual.Text = "You can select one of predefined remotes, use an arbitrary URL or specificed refs" +
                "pec.";
            // 
            // rbnManual
            // 
            this.rbnManual.AutoSize = true;
            this.rbnManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnManual.Location = new System.Drawing.Point(45, 160);
            this.rbnManual.Name = "rbnManual";
            this.rbnManual.Size = new System.Drawing.Size(251, 17);
            this.rbnManual.TabIndex = 11;
            this.rbnManual.Text = "Select a repository and remote manually";
            this.rbnManual.UseVisualStyleBackColor = true;
            // 
            // tlpDefaults
            // 
            this.tlpDefaults.ColumnCount = 2;
            this.tlpDefaults.ColumnStyles.Add(new ColumnStyle());
            this.tlpDefaults.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpDefaults.Controls.Add(this.lblHdrCurrentBranch, 0, 0);
            this.tlpDefaults.Controls.Add(this.lblCurrentBranch, 1, 0);
            this.tlpDefaults.Controls.Add(this.lblHdrRemote, 0, 1);
            this.tlpDefaults.Controls.Add(this.lblRemote, 1, 1);
            this.tlpDefaults.Controls.Add(this.lblHdrRefspec, 0, 2);
            this.tlpDefaults.Controls.Add(this.lblRefspec, 1, 2);
            this.tlpDefaults.Location = new System.Drawing.Point(65, 113);
            this.tlpDefaults.Name = "tlpDefaults";
            this.tlpDefaults.RowCount = 4;
            this.tlpDefaults.RowStyles.Add(new RowStyle());
            this.tlpDefaults.RowStyles.Add(new RowStyle());
            this.tlpDefaults.RowStyles.Add(new RowStyle());
            this.tlpDefaults.RowStyles.Add(new RowStyle());
            this.tlpDefaults.Size = new System.Drawing.Size(390, 41);
            this.tlpDefaults.TabIndex = 10;
            // 
            // lblHdrCurrentBranch
            // 
            this.lblHdrCurrentBranch.AutoSize = true;
            this.lblHdrCurrentBranch.Location = new System.Drawing.Point(3, 0);
            this.lblHdrCurrentBranch.Name = "lblHdrCurrentBranch";
            this.lblHdrCurrentBranch.Size = new System.Drawing.Size(89, 13);
            this.lblHdrCurrentBranch.TabIndex = 0;
            this.lblHdrCurrentBranch.Text = "• Current branch:";
            // 
            // lblCurrentBranch
            // 
            this.lblCurrentBranch.AutoEllipsis = true;
            this.lblCurrentBranch.Dock = DockStyle.Fill;
            this.lblCurrentBranch.Location = new System.Drawing.Point(98, 0);
            this.lblCurrentBranch.Name = "lblCurrentBranch";
            this.lblCurrentBranch.Size = new System.Drawing.Size(289, 13);
            this.lblCurrentBranch.TabIndex = 1;
            this.lblCurrentBranch.Text = "master";
            // 
            // lblHdrRemote
            // 
            this.lblHdrRemote.AutoSize = true;
            this.lblHdrRemote.Location = new System.Drawing.Point(3, 13);
            this.lblHdrRemote.Name = "lblHdrRemote";
            this.lblHdrRemote.Size = new System.Drawing.Size(56, 13);
            this.lblHdrRemote.TabIndex = 2;
            this.lblHdrRemote.Text = "• Remote:";
            // 
            // lblRemote
            // 
            this.lblRemote.AutoEllipsis = true;
            this.lblRemote.Dock = DockStyle.Fill;
            this.lblRemote.Location = new System.Drawing.Point(98, 13);
            this.lblRemote.Name = "lblRemote";
            this.lblRemote.Size = new System.Drawing.Size(289, 13);
            this.lblRemote.TabIndex = 3;
            this.lblRemote.Text = "origin";
            // 
            // lblHdrRefspec
            // 
            this.lblHdrRefspec.AutoSize = true;
            this.lblHdrRefspec.Location = new System.Drawing.Point(3, 26);
            this.lblHdrRefspec.Name = "lblHdrRefspec";
            this.lblHdrRefspec.Size = new System.Drawing.Size(59, 13);
            this.lblHdrRefspec.TabIndex = 4;
            this.lblHdrRefspec.Text = "• Refspec:";
            // 
            // lblRefspec
            // 
            this.lblRefspec.AutoEllipsis = true;
            this.lblRefspec.Dock = DockStyle.Fill;
            this.lblRefspec.Location = new System.Drawing.Point(98, 26);
            this.lblRefspec.Name = "lblRefspec";
            this.lblRefspec.Size = new System.Drawing.Size(289, 13);
            this.lblRefspec.TabIndex = 6;
            this.lblRefspec.Text = "refs/heads/*:refs/heads/origin/*";
            // 
            // lblDefaults1
            // 
            this.lblDefaults1.Location = new System.Drawing.Point(62, 58);
            this.lblDefaults1.Name = "lblDefaults1";
            this.lblDefaults1.Size = new System.Drawing.Size(393, 26);
            this.lblDefaults1.TabIndex = 9;
            this.lblDefaults1.Text = "If you cloned your repository or published it, you already have bindings to the u" +
                "pstream repository.";
            // 
            // lblTask
            // 
            this.lblTask.Location = new System.Drawing.Point(42, 17);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(413, 13);
            this.lblTask.TabIndex = 7;
            this.lblTask.Text = "Please choose how the fetch operation should work.";
            // 
            // rbnDefaults
            // 
            this.rbnDefaults.AutoSize = true;
            this.rbnDefaults.Checked = true;
            this.rbnDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbnDefaults.Location = new System.Drawing.Point(45, 38);
            this.rbnDefaults.Name = "rbnDefaults";
            this.rbnDefaults.Size = new System.Drawing.Size(224, 17);
            this.rbnDefaults.TabIndex = 8;
            this.rbnDefaults.TabStop = true;
            this.rbnDefaults.Text = "Use defaults for the current branch";
            this.rbnDefaults.UseVisualStyleBackColor = true;
            // 
            // Fetch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Fetch";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.tlpDefaults.ResumeLayout(false);
            this.tlpDefaults.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
