/*
 * Lets the user pick up to three files, each at a git revision, plus a diff tool, then writes each
 * one to a temporary file and either passes them to an external tool or shows a built-in diff of
 * the first two. The constructors fill the file and revision combos. ShowDialog either shows the
 * form or goes straight to ShowDiff, and Go runs ShowDiff while the form stays open. The tool
 * combo and the command boxes write through to one shared DiffTool, and ShowDiff reads Is3Way and
 * IsExternal from it. GetRev trims each revision text, and GetFileForDiff copies the working file
 * or extracts the file from the repository.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
    public class DiffComplexForm : Form
    {
        /// <summary>
        /// Supplies WorkTree, which is used to resolve revisions and is handed to both revision
        /// pickers.
        /// </summary>
        private Repository Repo;
        private IContainer components;
        private CheckBox chkShift;
        private Button btnGo;
        private Button btnCancel;
        private GroupBox gbxFiles;
        private Button btnRev3;
        private Button btnRev2;
        private Button btnFile3;
        private Button btnFile2;
        private ComboBox cmbRev3;
        private ComboBox cmbFile3;
        private ComboBox cmbRev2;
        private ComboBox cmbFile2;
        private Button btnRev1;
        private ComboBox cmbRev1;
        private Button btnFile1;
        private ComboBox cmbFile1;
        private GroupBox gbxTool;
        private TextBox txt3way;
        private TextBox txt2way;
        private Button btnPath;
        private ComboBox cmbTool;
        private Label lblRev3;
        private Label lblRev2;
        private Label lblFile3;
        private Label lblFile2;
        private Label lblRev1;
        private Label lblFile1;
        private Label lbl3way;
        private Label lbl2way;
        private Label lblPath;
        private Label lblTool;
        private OpenFileDialog ofdFile;
        private OpenFileDialog ofdTool;
        private TextBox txtPath;
        /// <summary>
        /// The tool controls write into this instance on every change, so ShowDiff always sees the
        /// current kind, executable and command lines.
        /// </summary>
        DiffTool tool = new DiffTool();

        public DiffComplexForm(string file, Repository repo)
        {
            InitializeComponent();
            Repo = repo;
            // The given path becomes the only entry and the selection in both the first and second
            // file combos, so both sides of the diff start on the same file.
            this.cmbFile1.SelectedIndex = this.cmbFile1.Items.Add(file);
            this.cmbFile2.SelectedIndex = this.cmbFile2.Items.Add(file);
            // The ancestor file is listed but not selected, so a 3-way diff is off until the user
            // or rev3 selects it.
            this.cmbFile3.Items.Add(file);
            // Index 0 is LOCAL and index 1 is HEAD, so by default the local file is compared
            // against HEAD.
            this.cmbRev1.SelectedIndex = 0;
            this.cmbRev2.SelectedIndex = 1;
        }

        /// <summary>
        /// Runs after the other constructor, so rev1 and rev2 replace its LOCAL/HEAD defaults. The
        /// text need not be a listed item, because GetRev returns text without " (" unchanged.
        /// </summary>
        public DiffComplexForm(string file, string rev1, string rev2, string rev3, Repository repo)
            : this(file, repo)
        {
            this.cmbRev1.Text = rev1;
            this.cmbRev2.Text = rev2;
            if (rev3 != null)
            {
                // A given rev3 turns on the ancestor file, which stays off otherwise.
                cmbFile3.SelectedIndex = 0;
                this.cmbRev3.Text = rev3;
            }
        }

        [Obsolete("Please, specify the owner window.")]
        public new DialogResult ShowDialog()
        {
            // Form.ActiveForm is null when no form of the application is active, and then the
            // dialog has no owner.
            return ShowDialog(Form.ActiveForm);
        }

        /// <summary>
        /// Because this uses new rather than override, a call made through a Form-typed reference
        /// runs Form.ShowDialog and skips the Shift logic below.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // The dialog appears only when skipping is off or Shift is held. Otherwise the diff
            // runs straight away with the constructor defaults, and OK is returned without any
            // form being shown.
            if (!Config.DiffShift || (ModifierKeys & Keys.Shift) != 0)
            {
                return base.ShowDialog(owner);
            }
            else
            {
                ShowDiff(owner);
                return DialogResult.OK;
            }
        }

        private void ShowDiff(IWin32Window owner)
        {
            string tmp1 = null, tmp2 = null, tmp3 = null;
            try
            {
                //Get first file
                tmp1 = Path.GetTempFileName();
                // The trimmed revision is kept in a variable because the built-in diff title
                // reuses it after extraction.
                string rev1 = GetRev(cmbRev1.Text);
                GetFileForDiff(cmbFile1.Text, rev1, tmp1);
                //Get second file
                tmp2 = Path.GetTempFileName();
                string rev2 = GetRev(cmbRev2.Text);
                GetFileForDiff(cmbFile2.Text, rev2, tmp2);
                //Get third file
                if (tool.Is3Way && cmbFile3.Text != "")
                {
                    // The ancestor is extracted only for a 3-way tool with an ancestor file
                    // chosen. Otherwise tmp3 stays null and Start receives null as its third file.
                    tmp3 = Path.GetTempFileName();
                    GetFileForDiff(cmbFile3.Text, GetRev(cmbRev3.Text), tmp3);
                }
                //Show diff
                if (tool.IsExternal)
                    tool.Start(tmp1, tmp2, tmp3);
                else
                {
                    // The second file is passed first, matching the title order "rev2:file2 -
                    // rev1:file1".
                    string str = GitCommand.Diff(tmp2, tmp1);
                    // For example, rev2 "HEAD", rev1 "LOCAL" and file "a.cs" on both sides give
                    // "HEAD:a.cs - LOCAL:a.cs".
                    string title = rev2 + ":" + cmbFile2.Text + " - " + rev1 + ":" + cmbFile1.Text;
                    // The built-in form is modal and is disposed when it closes. Only the first
                    // two files appear in it, even if an ancestor was extracted.
                    using (DiffForm frm = new DiffForm(str, title))
                        frm.ShowDialog(owner);
                }
            }
            catch (Exception ex)
            {
                // Failures from extraction or from the tool are shown against the owner instead of
                // being rethrown, so in skip mode ShowDialog still returns OK.
                GitSCC.ShowError(owner, ex);
            }
            finally
            {
                try
                {
                    // Clearing attributes lets File.Delete remove a copy that came out read-only.
                    // Any cleanup failure is swallowed so it never replaces the diff result or
                    // error.
                    File.SetAttributes(tmp1, FileAttributes.Normal);
                    if (tmp1 != null) File.Delete(tmp1);

                    File.SetAttributes(tmp2, FileAttributes.Normal);
                    if (tmp2 != null) File.Delete(tmp2);

                    File.SetAttributes(tmp3, FileAttributes.Normal);
                    if (tmp3 != null) File.Delete(tmp3);
                }
                catch { }
            }
        }

        /// <summary>
        /// Keeps only the text before the first " (", so "HEAD~1 (Previous repository version)"
        /// gives "HEAD~1". Text without it, including an empty string, is returned unchanged.
        /// </summary>
        private string GetRev(string text)
        {
            int k = text.IndexOf(" (");
            if (k != -1)
                return text.Substring(0, k);
            else
                return text;
        }

        /// <summary>
        /// The same combo text is used as the working-copy path for File.Copy and as the path
        /// handed to CatFile. The comparisons are case-sensitive, so "local" goes to RevParse as a
        /// revision name.
        /// </summary>
        private void GetFileForDiff(string file, string rev, string dest)
        {
            // An empty revision or LOCAL means the working file itself. Overwrite must be true
            // because GetTempFileName has already created dest.
            if (rev == "" || rev == "LOCAL")
            {
                File.Copy(file, dest, true);
            }
            else
            {
                GitCommand.CatFile(GitCommand.RevParse(rev, Repo.WorkTree), file, dest, Repo.WorkTree);
            }
        }

        /// <summary>
        /// Setting SelectedIndex raises cmbTool_SelectedIndexChanged, which fills and enables the
        /// tool controls the first time the form is shown.
        /// </summary>
        private void DiffComplexForm_Load(object sender, EventArgs e)
        {
            // The combo index is cast straight to DiffToolKind, so the item order in cmbTool must
            // match the enum order.
            cmbTool.SelectedIndex = (int)tool.Tool;
            // When the saved value is true, this raises chkShift_CheckedChanged, which writes the
            // same value back to Config.
            chkShift.Checked = Config.DiffShift;
        }

        private void SelectFile(ComboBox cbx)
        {
            // Seeding FileName opens the picker on the file currently in the combo.
            ofdFile.FileName = cbx.Text;
            if (ofdFile.ShowDialog(this) == DialogResult.OK)
            {
                // Reuses an existing entry so the same path is never listed twice.
                int index = cbx.FindStringExact(ofdFile.FileName);
                if (index == -1)
                    index = cbx.Items.Add(ofdFile.FileName);
                cbx.SelectedIndex = index;
            }
        }

        private void btnFile1_Click(object sender, EventArgs e)
        {
            SelectFile(cmbFile1);
        }

        private void btnFile2_Click(object sender, EventArgs e)
        {
            SelectFile(cmbFile2);
        }

        private void btnFile3_Click(object sender, EventArgs e)
        {
            SelectFile(cmbFile3);
        }

        private void SelectRevision(ComboBox cmbFile, ComboBox cmbRev)
        {
            // The history dialog setting picks from the commit history, any other value from the
            // revision constructor.
            if (Config.DefRevSel == DefaultRevSelect.HistDialog)
            {
                using (HistoryForm frm = new HistoryForm(Repo))
                {
                    // When the file combo is empty, Files is left unset and the history is not
                    // narrowed to one file.
                    if (cmbFile.Text != "")
                        frm.Files = new string[] { cmbFile.Text };
                    // The chosen commit replaces the combo text rather than being added as an
                    // item, and it later passes through GetRev like typed text.
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        cmbRev.Text = frm.m_Commit;
                }
            }
            else
            {
                // Only the work tree is passed here, so the file combo has no effect on this
                // picker.
                using (RevisionConstructor frm = new RevisionConstructor(Repo.WorkTree))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        cmbRev.Text = frm.m_sRezRevision;
                }
            }
        }

        private void btnRev1_Click(object sender, EventArgs e)
        {
            SelectRevision(cmbFile1, cmbRev1);
        }

        private void btnRev2_Click(object sender, EventArgs e)
        {
            SelectRevision(cmbFile2, cmbRev2);
        }

        private void btnRev3_Click(object sender, EventArgs e)
        {
            SelectRevision(cmbFile3, cmbRev3);
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            // A confirmed choice reaches tool.FileName through txtPath_TextChanged, so no separate
            // save step is needed.
            ofdTool.FileName = txtPath.Text;
            if (ofdTool.ShowDialog(this) == DialogResult.OK)
                txtPath.Text = ofdTool.FileName;
        }

        private void cmbTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            tool.Tool = (DiffToolKind)cmbTool.SelectedIndex;
            // Ancestor file and revision controls are usable only for 3-way tools, and the
            // command boxes only for external ones.
            cmbFile3.Enabled = btnFile3.Enabled =
                cmbRev3.Enabled = btnRev3.Enabled = tool.Is3Way;
            // Each assignment that changes a box raises its TextChanged handler, which writes the
            // same value back into tool. For a 2-way tool, clearing a non-empty txt3way also sets
            // tool.Arguments3Way to "".
            txtPath.Text = tool.FileName;
            txt2way.Text = tool.Arguments;
            txt3way.Text = tool.Is3Way ? tool.Arguments3Way : "";
            txtPath.Enabled = btnPath.Enabled =
                txt2way.Enabled = tool.IsExternal;
            txt3way.Enabled = tool.Is3Way && tool.IsExternal;
        }

        private void chkShift_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once, so it sticks even if the dialog is cancelled.
            Config.DiffShift = chkShift.Checked;
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            // btnGo has no DialogResult, so the dialog stays open and the diff can be run again.
            ShowDiff(this);
        }

        /// <summary>
        /// Updates tool on every keystroke, so Go uses exactly what is typed with no confirm step.
        /// </summary>
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            tool.FileName = txtPath.Text;
        }

        private void txt2way_TextChanged(object sender, EventArgs e)
        {
            tool.Arguments = txt2way.Text;
        }

        private void txt3way_TextChanged(object sender, EventArgs e)
        {
            tool.Arguments3Way = txt3way.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is btnGo, so Enter runs the diff. CancelButton together with btnCancel's
        /// DialogResult lets Escape close the dialog. The three revision combos share the same
        /// three preset items, and cmbTool is a DropDownList, so only its listed items can be
        /// selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkShift = new CheckBox();
            this.btnGo = new Button();
            this.btnCancel = new Button();
            this.gbxFiles = new GroupBox();
            this.lblRev3 = new Label();
            this.lblRev2 = new Label();
            this.lblFile3 = new Label();
            this.lblFile2 = new Label();
            this.lblRev1 = new Label();
            this.lblFile1 = new Label();
            this.btnRev3 = new Button();
            this.btnRev2 = new Button();
            this.btnFile3 = new Button();
            this.btnFile2 = new Button();
            this.cmbRev3 = new ComboBox();
            this.cmbFile3 = new ComboBox();
            this.cmbRev2 = new ComboBox();
            this.cmbFile2 = new ComboBox();
            this.btnRev1 = new Button();
            this.cmbRev1 = new ComboBox();
            this.btnFile1 = new Button();
            this.cmbFile1 = new ComboBox();
            this.gbxTool = new GroupBox();
            this.txtPath = new TextBox();
            this.lbl3way = new Label();
            this.lbl2way = new Label();
            this.lblPath = new Label();
            this.lblTool = new Label();
            this.txt3way = new TextBox();
            this.txt2way = new TextBox();
            this.btnPath = new Button();
            this.cmbTool = new ComboBox();
            this.ofdFile = new OpenFileDialog();
            this.ofdTool = new OpenFileDialog();
            this.gbxFiles.SuspendLayout();
            this.gbxTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShift
            // 
            this.chkShift.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkShift.AutoSize = true;
            this.chkShift.ForeColor = SystemColors.ControlText;
            this.chkShift.Location = new Point(12, 354);
            this.chkShift.Name = "chkShift";
            this.chkShift.Size = new Size(173, 17);
            this.chkShift.TabIndex = 2;
            this.chkShift.Text = "Display only if Shift key is down";
            this.chkShift.UseVisualStyleBackColor = true;
            this.chkShift.CheckedChanged += new EventHandler(this.chkShift_CheckedChanged);
            // 
            // btnGo
            // 
            this.btnGo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnGo.ForeColor = SystemColors.ControlText;
            this.btnGo.Location = new Point(346, 351);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(75, 23);
            this.btnGo.TabIndex = 3;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new EventHandler(this.btnGo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = SystemColors.ControlText;
            this.btnCancel.Location = new Point(427, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbxFiles
            // 
            this.gbxFiles.Controls.Add(this.lblRev3);
            this.gbxFiles.Controls.Add(this.lblRev2);
            this.gbxFiles.Controls.Add(this.lblFile3);
            this.gbxFiles.Controls.Add(this.lblFile2);
            this.gbxFiles.Controls.Add(this.lblRev1);
            this.gbxFiles.Controls.Add(this.lblFile1);
            this.gbxFiles.Controls.Add(this.btnRev3);
            this.gbxFiles.Controls.Add(this.btnRev2);
            this.gbxFiles.Controls.Add(this.btnFile3);
            this.gbxFiles.Controls.Add(this.btnFile2);
            this.gbxFiles.Controls.Add(this.cmbRev3);
            this.gbxFiles.Controls.Add(this.cmbFile3);
            this.gbxFiles.Controls.Add(this.cmbRev2);
            this.gbxFiles.Controls.Add(this.cmbFile2);
            this.gbxFiles.Controls.Add(this.btnRev1);
            this.gbxFiles.Controls.Add(this.cmbRev1);
            this.gbxFiles.Controls.Add(this.btnFile1);
            this.gbxFiles.Controls.Add(this.cmbFile1);
            this.gbxFiles.Location = new Point(12, 12);
            this.gbxFiles.Name = "gbxFiles";
            this.gbxFiles.Size = new Size(490, 208);
            this.gbxFiles.TabIndex = 0;
            this.gbxFiles.TabStop = false;
            this.gbxFiles.Text = "Diff these files";
            // 
            // lblRev3
            // 
            this.lblRev3.Location = new Point(6, 175);
            this.lblRev3.Name = "lblRev3";
            this.lblRev3.Size = new Size(79, 13);
            this.lblRev3.TabIndex = 15;
            this.lblRev3.Text = "version:";
            this.lblRev3.TextAlign = ContentAlignment.TopRight;
            // 
            // lblRev2
            // 
            this.lblRev2.Location = new Point(6, 113);
            this.lblRev2.Name = "lblRev2";
            this.lblRev2.Size = new Size(79, 13);
            this.lblRev2.TabIndex = 9;
            this.lblRev2.Text = "version:";
            this.lblRev2.TextAlign = ContentAlignment.TopRight;
            // 
            // lblFile3
            // 
            this.lblFile3.Location = new Point(6, 148);
            this.lblFile3.Name = "lblFile3";
            this.lblFile3.Size = new Size(79, 13);
            this.lblFile3.TabIndex = 12;
            this.lblFile3.Text = "Ancestor file:";
            this.lblFile3.TextAlign = ContentAlignment.TopRight;
            // 
            // lblFile2
            // 
            this.lblFile2.Location = new Point(6, 86);
            this.lblFile2.Name = "lblFile2";
            this.lblFile2.Size = new Size(79, 13);
            this.lblFile2.TabIndex = 6;
            this.lblFile2.Text = "With file:";
            this.lblFile2.TextAlign = ContentAlignment.TopRight;
            // 
            // lblRev1
            // 
            this.lblRev1.Location = new Point(6, 51);
            this.lblRev1.Name = "lblRev1";
            this.lblRev1.Size = new Size(79, 13);
            this.lblRev1.TabIndex = 3;
            this.lblRev1.Text = "version:";
            this.lblRev1.TextAlign = ContentAlignment.TopRight;
            // 
            // lblFile1
            // 
            this.lblFile1.Location = new Point(6, 24);
            this.lblFile1.Name = "lblFile1";
            this.lblFile1.Size = new Size(79, 13);
            this.lblFile1.TabIndex = 0;
            this.lblFile1.Text = "Diff file:";
            this.lblFile1.TextAlign = ContentAlignment.TopRight;
            // 
            // btnRev3
            // 
            this.btnRev3.ForeColor = SystemColors.ControlText;
            this.btnRev3.Location = new Point(452, 171);
            this.btnRev3.Name = "btnRev3";
            this.btnRev3.Size = new Size(23, 21);
            this.btnRev3.TabIndex = 17;
            this.btnRev3.Text = "…";
            this.btnRev3.UseVisualStyleBackColor = true;
            this.btnRev3.Click += new EventHandler(this.btnRev3_Click);
            // 
            // btnRev2
            // 
            this.btnRev2.ForeColor = SystemColors.ControlText;
            this.btnRev2.Location = new Point(452, 109);
            this.btnRev2.Name = "btnRev2";
            this.btnRev2.Size = new Size(23, 21);
            this.btnRev2.TabIndex = 11;
            this.btnRev2.Text = "…";
            this.btnRev2.UseVisualStyleBackColor = true;
            this.btnRev2.Click += new EventHandler(this.btnRev2_Click);
            // 
            // btnFile3
            // 
            this.btnFile3.ForeColor = SystemColors.ControlText;
            this.btnFile3.Location = new Point(452, 144);
            this.btnFile3.Name = "btnFile3";
            this.btnFile3.Size = new Size(23, 21);
            this.btnFile3.TabIndex = 14;
            this.btnFile3.Text = "…";
            this.btnFile3.UseVisualStyleBackColor = true;
            this.btnFile3.Click += new EventHandler(this.btnFile3_Click);
            // 
            // btnFile2
            // 
            this.btnFile2.ForeColor = SystemColors.ControlText;
            this.btnFile2.Location = new Point(452, 83);
            this.btnFile2.Name = "btnFile2";
            this.btnFile2.Size = new Size(23, 21);
            this.btnFile2.TabIndex = 8;
            this.btnFile2.Text = "…";
            this.btnFile2.UseVisualStyleBackColor = true;
            this.btnFile2.Click += new EventHandler(this.btnFile2_Click);
            // 
            // cmbRev3
            // 
            this.cmbRev3.FormattingEnabled = true;
            this.cmbRev3.Items.AddRange(new object[] {
                "LOCAL (Local file)",
                "HEAD (Most recent repository revision)",
                "HEAD~1 (Previous repository version)"});
            this.cmbRev3.Location = new Point(91, 172);
            this.cmbRev3.Name = "cmbRev3";
            this.cmbRev3.Size = new Size(355, 21);
            this.cmbRev3.TabIndex = 16;
            // 
            // cmbFile3
            // 
            this.cmbFile3.FormattingEnabled = true;
            this.cmbFile3.Location = new Point(91, 145);
            this.cmbFile3.Name = "cmbFile3";
            this.cmbFile3.Size = new Size(355, 21);
            this.cmbFile3.TabIndex = 13;
            // 
            // cmbRev2
            // 
            this.cmbRev2.FormattingEnabled = true;
            this.cmbRev2.Items.AddRange(new object[] {
                "LOCAL (Local file)",
                "HEAD (Most recent repository revision)",
                "HEAD~1 (Previous repository version)"});
            this.cmbRev2.Location = new Point(91, 110);
            this.cmbRev2.Name = "cmbRev2";
            this.cmbRev2.Size = new Size(355, 21);
            this.cmbRev2.TabIndex = 10;
            // 
            // cmbFile2
            // 
            this.cmbFile2.FormattingEnabled = true;
            this.cmbFile2.Location = new Point(91, 83);
            this.cmbFile2.Name = "cmbFile2";
            this.cmbFile2.Size = new Size(355, 21);
            this.cmbFile2.TabIndex = 7;
            // 
            // btnRev1
            // 
            this.btnRev1.ForeColor = SystemColors.ControlText;
            this.btnRev1.Location = new Point(452, 48);
            this.btnRev1.Name = "btnRev1";
            this.btnRev1.Size = new Size(23, 21);
            this.btnRev1.TabIndex = 5;
            this.btnRev1.Text = "…";
            this.btnRev1.UseVisualStyleBackColor = true;
            this.btnRev1.Click += new EventHandler(this.btnRev1_Click);
            // 
            // cmbRev1
            // 
            this.cmbRev1.FormattingEnabled = true;
            this.cmbRev1.Items.AddRange(new object[] {
                "LOCAL (Local file)",
                "HEAD (Most recent repository revision)",
                "HEAD~1 (Previous repository version)"});
            this.cmbRev1.Location = new Point(91, 48);
            this.cmbRev1.Name = "cmbRev1";
            this.cmbRev1.Size = new Size(355, 21);
            this.cmbRev1.TabIndex = 4;
            // 
            // btnFile1
            // 
            this.btnFile1.ForeColor = SystemColors.ControlText;
            this.btnFile1.Location = new Point(452, 20);
            this.btnFile1.Name = "btnFile1";
            this.btnFile1.Size = new Size(23, 21);
            this.btnFile1.TabIndex = 2;
            this.btnFile1.Text = "…";
            this.btnFile1.UseVisualStyleBackColor = true;
            this.btnFile1.Click += new EventHandler(this.btnFile1_Click);
            // 
            // cmbFile1
            // 
            this.cmbFile1.FormattingEnabled = true;
            this.cmbFile1.Location = new Point(91, 21);
            this.cmbFile1.Name = "cmbFile1";
            this.cmbFile1.Size = new Size(355, 21);
            this.cmbFile1.TabIndex = 1;
            // 
            // gbxTool
            // 
            this.gbxTool.Controls.Add(this.txtPath);
            this.gbxTool.Controls.Add(this.lbl3way);
            this.gbxTool.Controls.Add(this.lbl2way);
            this.gbxTool.Controls.Add(this.lblPath);
            this.gbxTool.Controls.Add(this.lblTool);
            this.gbxTool.Controls.Add(this.txt3way);
            this.gbxTool.Controls.Add(this.txt2way);
            this.gbxTool.Controls.Add(this.btnPath);
            this.gbxTool.Controls.Add(this.cmbTool);
            this.gbxTool.Location = new Point(12, 226);
            this.gbxTool.Name = "gbxTool";
            this.gbxTool.Size = new Size(490, 111);
            this.gbxTool.TabIndex = 1;
            this.gbxTool.TabStop = false;
            this.gbxTool.Text = "Diff tool selection";
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(91, 48);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(355, 20);
            this.txtPath.TabIndex = 3;
            this.txtPath.TextChanged += new EventHandler(this.txtPath_TextChanged);
            // 
            // lbl3way
            // 
            this.lbl3way.Location = new Point(233, 78);
            this.lbl3way.Name = "lbl3way";
            this.lbl3way.Size = new Size(79, 13);
            this.lbl3way.TabIndex = 7;
            this.lbl3way.Text = "3-way cmd:";
            this.lbl3way.TextAlign = ContentAlignment.TopRight;
            // 
            // lbl2way
            // 
            this.lbl2way.Location = new Point(6, 78);
            this.lbl2way.Name = "lbl2way";
            this.lbl2way.Size = new Size(79, 13);
            this.lbl2way.TabIndex = 5;
            this.lbl2way.Text = "2-way cmd:";
            this.lbl2way.TextAlign = ContentAlignment.TopRight;
            // 
            // lblPath
            // 
            this.lblPath.Location = new Point(6, 51);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(79, 13);
            this.lblPath.TabIndex = 2;
            this.lblPath.Text = "External exe:";
            this.lblPath.TextAlign = ContentAlignment.TopRight;
            // 
            // lblTool
            // 
            this.lblTool.Location = new Point(6, 24);
            this.lblTool.Name = "lblTool";
            this.lblTool.Size = new Size(79, 13);
            this.lblTool.TabIndex = 0;
            this.lblTool.Text = "Use for diff:";
            this.lblTool.TextAlign = ContentAlignment.TopRight;
            // 
            // txt3way
            // 
            this.txt3way.Enabled = false;
            this.txt3way.Location = new Point(318, 75);
            this.txt3way.Name = "txt3way";
            this.txt3way.Size = new Size(128, 20);
            this.txt3way.TabIndex = 8;
            this.txt3way.TextChanged += new EventHandler(this.txt3way_TextChanged);
            // 
            // txt2way
            // 
            this.txt2way.Enabled = false;
            this.txt2way.Location = new Point(91, 75);
            this.txt2way.Name = "txt2way";
            this.txt2way.Size = new Size(128, 20);
            this.txt2way.TabIndex = 6;
            this.txt2way.TextChanged += new EventHandler(this.txt2way_TextChanged);
            // 
            // btnPath
            // 
            this.btnPath.ForeColor = SystemColors.ControlText;
            this.btnPath.Location = new Point(452, 48);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new Size(23, 21);
            this.btnPath.TabIndex = 4;
            this.btnPath.Text = "…";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new EventHandler(this.btnPath_Click);
            // 
            // cmbTool
            // 
            this.cmbTool.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTool.Items.AddRange(new object[] {
                "Conflict editor (built-in)",
                "Show unified diff (built-in)",
                "Tortoise diff tool",
                "External diff tool"});
            this.cmbTool.Location = new Point(91, 21);
            this.cmbTool.Name = "cmbTool";
            this.cmbTool.Size = new Size(384, 21);
            this.cmbTool.TabIndex = 1;
            this.cmbTool.SelectedIndexChanged += new EventHandler(this.cmbTool_SelectedIndexChanged);
            // 
            // ofdFile
            // 
            this.ofdFile.Filter = "All files (*.*)|*.*";
            // 
            // ofdTool
            // 
            this.ofdTool.DefaultExt = "exe";
            this.ofdTool.Filter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
            // 
            // DiffComplexForm
            // 
            this.AcceptButton = this.btnGo;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(514, 386);
            this.Controls.Add(this.gbxTool);
            this.Controls.Add(this.gbxFiles);
            this.Controls.Add(this.chkShift);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiffComplexForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "File difference dialog";
            this.Load += new EventHandler(this.DiffComplexForm_Load);
            this.gbxFiles.ResumeLayout(false);
            this.gbxTool.ResumeLayout(false);
            this.gbxTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
