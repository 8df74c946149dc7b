/*
 * A wizard page for creating a branch or tag that chooses the revision the new ref starts from.
 * Init fills a drop-down list with the repository's branches and tags, labelled according to
 * Data.Refs. The radio buttons switch input between that list and a read-only revision box, which
 * is filled from a RevisionConstructor dialog. Next turns the chosen display text back into a ref
 * name and stores it in Data.Parent, then moves to the Progress page. The list stays empty until
 * Init runs, so Init must be called before the user reaches Next.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Manage
{
    /// <summary>
    /// Page that picks the start point for a new branch, or the commit a new tag refers to,
    /// depending on Data.Refs.
    /// </summary>
    public class Parent : BasePage
    {
        #region Form
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The list items are display strings: branches carry an " (is current)" suffix and tags a
        /// "tag/" prefix. btnNext_Click relies on both markers to turn an item back into a ref
        /// name.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTBList;
        private System.Windows.Forms.RadioButton rbnTBParent;
        private System.Windows.Forms.RadioButton rbnComParent;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.Button btnArbitCom;
        /// <summary>
        /// This box is read-only, so its text changes only through btnArbitCom_Click. Its designer
        /// default is "HEAD".
        /// </summary>
        private System.Windows.Forms.TextBox tbArbitCom;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.CheckBox chbCurrent;

        /// <summary>
        /// Only the controls are built here; the branch and tag lists are loaded later by Init.
        /// </summary>
        public Parent( WizardManager wizard, WizardPage prevPage )
            : base( wizard, prevPage )
        {
            InitializeComponent();
        }

        /// <summary>
        /// Navigation buttons stay disabled while the branch and tag lists load and are enabled
        /// again even when loading fails.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Seeds Data.SwitchToNew from the checkbox, since the change handler only fires when the
            // user toggles it.
            Data.SwitchToNew = chbCurrent.Checked;
            btnBack.Enabled = false;
            btnCancel.Enabled = false;
            btnNext.Enabled = false;

            // Any Refs other than Branch means a tag, for which switching to it does not apply.
            if (Data.Refs == SlRefs.Branch)
            {
                lblSelect.Text = "Select the start-point for the branch:";
                // Replace only works once, on the designer text that still holds the OBJ
                // placeholder.
                lblNext.Text = lblNext.Text.Replace("OBJ", "branch");
                // On the branch path the checkbox is forced back on. If it had been cleared,
                // CheckedChanged fires and Data.SwitchToNew becomes true again.
                chbCurrent.Checked = true;
                chbCurrent.Visible = true;
            }
            else
            {
                lblSelect.Text = "Select the commit to which this tag will refer:";
                lblNext.Text = lblNext.Text.Replace("OBJ", "tag");
                chbCurrent.Visible = false;
            }
            // The list is cleared before loading, so calling Init again does not add duplicate
            // entries.
            cmbTBList.Items.Clear();
            try
            {
                BranchInfo[] branches = GitCommand.GetBranchList(Data.Repo.GitDir, false);
                foreach (BranchInfo one in branches)
                {
                    // git refuses "(no branch)" as a branch name, so it is left out.
                    if (one.Name == "(no branch)")
                        continue;
                    if (one.IsCurrent)
                    {
                        // Items.Add returns the new item's index, so the current branch becomes
                        // the preselected entry.
                        cmbTBList.SelectedIndex = cmbTBList.Items.Add(one.Name + " (is current)");
                    }
                    else
                    {
                        cmbTBList.Items.Add(one.Name);
                    }
                }
                
                String[] tags = GitCommand.GetTagList(Data.Repo.GitDir);
                foreach (String one in tags)
                {
                    // Tags are added after all branches, and the prefix lets btnNext_Click tell
                    // them apart from branch names.
                    cmbTBList.Items.Add("tag/" + one);
                }
            }
            catch (Exception ex)
            {
                // If either git query throws, the list keeps whatever was added before the error,
                // and the buttons below are still re-enabled.
                GitSCC.ShowError(this, ex.Message);
            }
            btnBack.Enabled = true;
            btnCancel.Enabled = true;
            btnNext.Enabled = true;
            return;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it can be null here.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbTBList = new System.Windows.Forms.ComboBox();
            this.rbnTBParent = new System.Windows.Forms.RadioButton();
            this.rbnComParent = new System.Windows.Forms.RadioButton();
            this.lblSelect = new System.Windows.Forms.Label();
            this.tbArbitCom = new System.Windows.Forms.TextBox();
            this.btnArbitCom = new System.Windows.Forms.Button();
            this.lblNext = new System.Windows.Forms.Label();
            this.chbCurrent = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "New tag or branch should be bound to specific state (revision) of code. Please spe" +
                "cify bound point by selecting of existing tag or arbitrary commit (version)";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(176, 13);
            this.lblHeaderTitle.Text = "Creating of new branch or tag";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.chbCurrent);
            this.panBody.Controls.Add(this.lblNext);
            this.panBody.Controls.Add(this.btnArbitCom);
            this.panBody.Controls.Add(this.tbArbitCom);
            this.panBody.Controls.Add(this.lblSelect);
            this.panBody.Controls.Add(this.cmbTBList);
            this.panBody.Controls.Add(this.rbnComParent);
            this.panBody.Controls.Add(this.rbnTBParent);
            this.panBody.Size = new System.Drawing.Size(497, 254);
            // 
            // btnBack
            // 
            this.btnBack.TabIndex = 5;
            // 
            // btnNext
            // 
            this.btnNext.TabIndex = 6;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.TabIndex = 7;
            // 
            // cmbTBList
            // 
            this.cmbTBList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTBList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTBList.FormattingEnabled = true;
            this.cmbTBList.Location = new System.Drawing.Point(55, 51);
            this.cmbTBList.Name = "cmbTBList";
            this.cmbTBList.Size = new System.Drawing.Size(384, 21);
            this.cmbTBList.TabIndex = 1;
            // 
            // rbnTBParent
            // 
            this.rbnTBParent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rbnTBParent.AutoSize = true;
            this.rbnTBParent.Checked = true;
            this.rbnTBParent.Location = new System.Drawing.Point(43, 28);
            this.rbnTBParent.Name = "rbnTBParent";
            this.rbnTBParent.Size = new System.Drawing.Size(92, 17);
            this.rbnTBParent.TabIndex = 0;
            this.rbnTBParent.TabStop = true;
            this.rbnTBParent.Text = "Tag or branch";
            this.rbnTBParent.UseVisualStyleBackColor = true;
            // 
            // rbnComParent
            // 
            this.rbnComParent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rbnComParent.AutoSize = true;
            this.rbnComParent.Location = new System.Drawing.Point(43, 86);
            this.rbnComParent.Name = "rbnComParent";
            this.rbnComParent.Size = new System.Drawing.Size(96, 17);
            this.rbnComParent.TabIndex = 2;
            this.rbnComParent.Text = "Arbitary commit";
            this.rbnComParent.UseVisualStyleBackColor = true;
            this.rbnComParent.CheckedChanged += new System.EventHandler(this.rbnComParent_CheckedChanged);
            // 
            // lblSelect
            // 
            this.lblSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSelect.Location = new System.Drawing.Point(40, 12);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(413, 13);
            this.lblSelect.TabIndex = 14;
            this.lblSelect.Text = "Select the…";
            // 
            // tbArbitCom
            // 
            this.tbArbitCom.Location = new System.Drawing.Point(55, 109);
            this.tbArbitCom.Name = "tbArbitCom";
            this.tbArbitCom.ReadOnly = true;
            this.tbArbitCom.Size = new System.Drawing.Size(354, 20);
            this.tbArbitCom.TabIndex = 3;
            this.tbArbitCom.Text = "HEAD";
            // 
            // btnArbitCom
            // 
            this.btnArbitCom.Enabled = false;
            this.btnArbitCom.Location = new System.Drawing.Point(415, 109);
            this.btnArbitCom.Name = "btnArbitCom";
            this.btnArbitCom.Size = new System.Drawing.Size(24, 20);
            this.btnArbitCom.TabIndex = 4;
            this.btnArbitCom.Text = "…";
            this.btnArbitCom.UseVisualStyleBackColor = true;
            this.btnArbitCom.Click += new System.EventHandler(this.btnArbitCom_Click);
            // 
            // lblNext
            // 
            this.lblNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNext.Location = new System.Drawing.Point(40, 229);
            this.lblNext.Name = "lblNext";
            this.lblNext.Size = new System.Drawing.Size(413, 13);
            this.lblNext.TabIndex = 15;
            this.lblNext.Text = "To create the OBJ, press Next.";
            // 
            // chbCurrent
            // 
            this.chbCurrent.AutoSize = true;
            this.chbCurrent.Checked = true;
            this.chbCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCurrent.Location = new System.Drawing.Point(43, 147);
            this.chbCurrent.Name = "chbCurrent";
            this.chbCurrent.Size = new System.Drawing.Size(194, 17);
            this.chbCurrent.TabIndex = 16;
            this.chbCurrent.Text = "Switch to new branch after creation";
            this.chbCurrent.UseVisualStyleBackColor = true;
            this.chbCurrent.CheckedChanged += new System.EventHandler(this.chbCurrent_CheckedChanged);
            // 
            // Parent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Parent";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        /// <summary>
        /// Only this radio button has a handler. Checking the other button in the same panel
        /// unchecks this one and raises this event too, so both directions are handled here.
        /// Exactly one of the two inputs is enabled at a time.
        /// </summary>
        private void rbnComParent_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnComParent.Checked)
            {
                cmbTBList.Enabled = false;
                btnArbitCom.Enabled = true;
            }
            else
            {
                cmbTBList.Enabled = true;
                btnArbitCom.Enabled = false;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            String parent = "";
            if (rbnComParent.Checked)
            {
                // This is either the designer default "HEAD" or the revision returned by the
                // dialog.
                parent = tbArbitCom.Text;
            }
            else
            {
                // Tag entries drop their 4-character "tag/" prefix, e.g. "tag/v1" gives "v1";
                // branch entries drop the current-branch suffix.
                if (cmbTBList.Text.StartsWith("tag/"))
                    parent = cmbTBList.Text.Substring(4);
                else
                    parent = cmbTBList.Text.Replace(" (is current)", "");
            }
            // The start point is stored in Data before the Progress page is built, because that
            // page reads it from Data.
            Data.Parent = parent;

            // Progress is given null as its previous page.
            Wizard.SetPage( new Progress( Wizard, null ) );
        }

        private void btnArbitCom_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after use; the text box changes only when the user confirms
            // with OK.
            using (RevisionConstructor RevForm = new RevisionConstructor(Data.Repo.GitDir))
            {
                if (RevForm.ShowDialog(this) == DialogResult.OK)
                {
                    // m_sRezRevision is copied as it stands. The box is not validated here;
                    // btnNext_Click takes the text unchanged.
                    tbArbitCom.Text = RevForm.m_sRezRevision;
                }
            }
        }

        /// <summary>
        /// Keeps Data.SwitchToNew in step with the checkbox so the choice holds without reading the
        /// control later.
        /// </summary>
        private void chbCurrent_CheckedChanged(object sender, EventArgs e)
        {
            // The value is written on every toggle, so it always matches the box after Init has
            // seeded it.
            Data.SwitchToNew = chbCurrent.Checked;
        }


    }
}
