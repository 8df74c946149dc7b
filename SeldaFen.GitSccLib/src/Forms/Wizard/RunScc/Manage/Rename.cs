/*
 * Lets the user pick an existing branch from a drop-down, type a new name, and pass both to a
 * Progress page through the shared wizard Data. Init fills the list from the repository's branch
 * list and keeps that list for later checks. Each edit of the name box first sets Next by whether
 * the box is empty, then runs Check, which can disable Next again and show an error icon. Next
 * asks for confirmation before storing the old and new names and switching pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SeldaFen.GitSccLib;
using SeldaFen.GitSccLib.Forms.Wizard;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    public class Rename : BasePage
    {
        private IContainer components;
        private Label lblSelect;
        private ComboBox cmbTBList;
        private TextBox tbName;
        private Label lblName;
        private ErrorProvider errorProvider;
        private Label lblNames;
        private Label lblNext;

        public Rename(WizardManager wizard, WizardPage prevPage)
            : base(wizard, prevPage)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Branch list loaded in Init; Check uses it to reject a new name that already exists.
        /// </summary>
        private BranchInfo[] brList;

        /// <summary>
        /// components owns the ErrorProvider created in InitializeComponent, so disposing it
        /// releases that provider as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Next starts disabled and is only enabled from tbName_TextChanged; the drop-down uses
        /// DropDownList style, so only loaded names can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblSelect = new Label();
            cmbTBList = new ComboBox();
            tbName = new TextBox();
            lblName = new Label();
            errorProvider = new ErrorProvider(components);
            lblNames = new Label();
            lblNext = new Label();
            ((ISupportInitialize)pictureBox).BeginInit();
            panBody.SuspendLayout();
            ((ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            lblHeaderSubtitle.Text = "To perform renaming of tag or branch you have to provide valid name of existing tag or branch and its new name";
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Size = new Size(133, 13);
            lblHeaderTitle.Text = "Rename tag or branch";
            // 
            // panBody
            // 
            panBody.Controls.Add(lblNext);
            panBody.Controls.Add(lblNames);
            panBody.Controls.Add(lblName);
            panBody.Controls.Add(tbName);
            panBody.Controls.Add(lblSelect);
            panBody.Controls.Add(cmbTBList);
            panBody.Size = new Size(497, 300);
            // 
            // btnBack
            // 
            btnBack.TabIndex = 3;
            // 
            // btnNext
            // 
            btnNext.Enabled = false;
            btnNext.TabIndex = 4;
            btnNext.Click += new EventHandler(btnNext_Click);
            // 
            // btnCancel
            // 
            btnCancel.TabIndex = 5;
            // 
            // lblSelect
            // 
            lblSelect.AutoSize = true;
            lblSelect.Location = new Point(40, 12);
            lblSelect.Name = "lblSelect";
            lblSelect.Size = new Size(220, 13);
            lblSelect.TabIndex = 15;
            lblSelect.Text = "Select the branch or tag you want to rename:";
            // 
            // cmbTBList
            // 
            cmbTBList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTBList.FormattingEnabled = true;
            cmbTBList.Location = new Point(43, 28);
            cmbTBList.Name = "cmbTBList";
            cmbTBList.Size = new Size(396, 21);
            cmbTBList.TabIndex = 1;
            // 
            // tbName
            // 
            tbName.Location = new Point(43, 84);
            tbName.Name = "tbName";
            tbName.Size = new Size(396, 20);
            tbName.TabIndex = 2;
            tbName.TextChanged += new EventHandler(tbName_TextChanged);
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(40, 68);
            lblName.Name = "lblName";
            lblName.Size = new Size(86, 13);
            lblName.TabIndex = 17;
            lblName.Text = "Type new name:";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // lblNames
            // 
            lblNames.Location = new Point(40, 107);
            lblNames.Name = "lblNames";
            lblNames.Size = new Size(399, 26);
            lblNames.TabIndex = 18;
            lblNames.Text = "Nname must not match with the names of existing branches or tags and must not contain special characters:   .   :   /   \\   \"   '   ~   ?   *   ^  and space.";
            // 
            // lblNext
            // 
            lblNext.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lblNext.Location = new Point(40, 229);
            lblNext.Name = "lblNext";
            lblNext.Size = new Size(413, 13);
            lblNext.TabIndex = 19;
            lblNext.Text = "To rename the branch, press Next.";
            // 
            // Rename
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "Rename";
            ((ISupportInitialize)pictureBox).EndInit();
            panBody.ResumeLayout(false);
            panBody.PerformLayout();
            ((ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
        }

        public override void Init()
        {
            base.Init();

            // The page is disabled while the branch list loads and enabled again even when loading
            // fails.
            this.Enabled = false;
            try {
                brList = GitCommand.GetBranchList(Data.Repo.GitDir, false);
                foreach (BranchInfo item in brList) {
                    // git refuses "(no branch)" as a branch name, so it is left out.
                    if (item.Name == "(no branch)")
                        continue;
                    if (item.IsCurrent) {
                        // The marker suffix is part of the item text; btnNext_Click strips it
                        // before using the name.
                        cmbTBList.SelectedIndex = cmbTBList.Items.Add(item.Name + " (is current)");
                    } else {
                        cmbTBList.Items.Add(item.Name);
                    }
                }
            } catch (Exception ex) {
                // When loading fails, brList keeps its earlier value, which is null on first load,
                // and Check then skips the existing-name test.
                GitSCC.ShowError(this, ex.Message);
            }
            this.Enabled = true;
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // Next follows whether the box is empty; Check may then disable it again for an
            // invalid or existing name.
            if (tbName.Text.Length != 0) {
                btnNext.Enabled = true;
            } else {
                btnNext.Enabled = false;
            }
            Check();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Text still carries the display suffix for the current branch and must be reduced to
            // the bare name.
            string opName = cmbTBList.Text.Replace(" (is current)", "");
            // Answering No returns without touching Data, leaving the page as it was.
            DialogResult res = MessageBox.Show("Do you want to rename the branch \"" + opName + "\" to \"" + tbName.Text + "\"?",
                "Rename branch", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res != DialogResult.Yes)
                return;
            // The names are written to the shared wizard data only after the user confirms.
            Data.OpName = opName;
            Data.NewName = tbName.Text;
            this.Wizard.SetPage(new Progress(this.Wizard, null));
        }

        private void Check()
        {
            string name = tbName.Text;

            // An empty name skips this test because tbName_TextChanged has already disabled Next
            // for an empty box.
            if (name != "" && !Tools.IsValidBranchName(name))
            {
                errorProvider.SetError(tbName, "The name contains invalid characters.");
                btnNext.Enabled = false;
                return;
            }

            // Compares the typed name with existing branch names, case-sensitively.
            if (brList != null && Array.Exists(brList,
                delegate(BranchInfo x) { return x.Name == name; }) && 
                tbName.Text.Length != 0)
            {
                errorProvider.SetError(tbName, "Branch with such name already exists.");
                btnNext.Enabled = false;
            }
            else
            {
                // Clearing the error does not re-enable Next; only tbName_TextChanged does that,
                // before Check runs.
                errorProvider.SetError(tbName, "");
            }
        }
    }
}
