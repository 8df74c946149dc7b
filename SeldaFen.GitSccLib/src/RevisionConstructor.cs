/*
 * Runs a modal dialog where the user builds a git revision string. The string is a base plus a
 * chain of ^ and ~ steps: the base is a branch, replaced or extended by a SHA, tag, date,
 * revisions-back or branches-back choice, or it is a ":/" commit-text search. BuildRevisionLine
 * writes the base plus the step suffix m_sRevStruct into textRezRevision. That box's TextChanged
 * handler re-reads the suffix from the text, redraws the step path through UpParentsTree and
 * restarts a 2 s timer. When the timer fires, RefreshRevStatus_real resolves the text with
 * GitCommand.RevParse, shows the SHA and its log entry, and enables or disables OK. On OK the box
 * text is copied into m_sRezRevision, and the constructor queries the branch and tag lists from
 * the git directory before the dialog is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Drawing.Drawing2D;
using System.Linq;


namespace SeldaFen.GitSccLib
{
    /// <summary>
    /// Constructs Revision Specifier string
    /// </summary>
    public class RevisionConstructor : Form
    {
        /// <summary>
        /// Set only when OK is clicked, otherwise it stays empty.
        /// </summary>
        public String m_sRezRevision = "";

        //Graph parameteres
        private int iX = 10;       //initail x
        /// <summary>
        /// iX and iY are the start point of the path and of the red marker, and both passes of
        /// UpParentsTree reset to them.
        /// </summary>
        private int iY = 10;       //Initial y
        /// <summary>
        /// Marker radius and grid steps in pixels, used for both sizing and drawing the path.
        /// </summary>
        private int iR = 3;        //Radius of markers
        /// <summary>
        /// Each ~ step moves one idX right and one idY down, so ~3 from the start ends 36 px right
        /// and 36 px down, at (46,46).
        /// </summary>
        private int idX = 12;      //X gap between markers
        private int idY = 12;      //Y gap between Markers

        /// <summary>
        /// Repository directory passed to every GitCommand call and to the Repository opened for
        /// the history dialog.
        /// </summary>
        private String m_GitDir;
        /// <summary>
        /// The ^/~ step suffix, held apart from the base so the base can change.
        /// </summary>
        private String m_sRevStruct;

        /// <summary>
        /// Container that owns the Timer, so Dispose releases it with the form.
        /// </summary>
        private IContainer components;
        private TextBox textRezRevision;
        private TabControl tabTabs;
        private TabPage tabRevision;
        private TabPage tabCommit;
        private GroupBox groupBaseRevision;
        private RadioButton radioSHA;
        private TextBox textSHA;
        private Button butSHA;
        private GroupBox groupBaseBranch;
        private RadioButton radioBranchBack;
        private RadioButton radioTag;
        private RadioButton radioDate;
        private RadioButton radioRevBack;
        private TextBox textBranchBack;
        private TextBox textRevBack;
        private DateTimePicker dateDate;
        private GroupBox groupCommitsTree;
        private Button butAddParent;
        private Button butAddBranch;
        private Button butDeleteLast;
        private Button btnOk;
        private ComboBox comboTag;
        private ComboBox comboBranch;
        private TextBox textCommitText;
        /// <summary>
        /// pictureBox sits inside the auto-scrolling panel, and UpParentsTree sizes its bitmap from
        /// the panel.
        /// </summary>
        private PictureBox pictureBox;
        private Panel panel;
        /// <summary>
        /// A read-only, borderless, multiline TextBox used as the status label, so the SHA and log
        /// text can be selected and span lines.
        /// </summary>
        private TextBox labRezRevision;
        /// <summary>
        /// Debounce timer: RefreshRevStatus restarts it and Timer_Tick runs the git lookup.
        /// </summary>
        private System.Windows.Forms.Timer Timer;
        private Button btnCancel;
        /// <summary>
        /// button1 is the form's CancelButton, so Escape or Cancel closes with DialogResult.Cancel
        /// and m_sRezRevision stays empty.
        /// </summary>
        private Button button1;

        public RevisionConstructor(string gitDir)
        {
            // InitializeComponent must run first, because the Timer, picture box and combo boxes
            // used below are created there.
            InitializeComponent();

            // 2000 ms is the quiet time RefreshRevStatus waits after the last change before
            // querying git.
            Timer.Interval = 2000;
            //Creating empty image to allow graphics modification
            //In Load I still have no real size of picturebox/panel combination yet

            Enabled = false;

            pictureBox.Image = new Bitmap(pictureBox.ClientSize.Width, pictureBox.ClientSize.Height);
            // A new Bitmap starts fully transparent, and filling it with the window colour gives a
            // plain background until UpParentsTree draws.
            using (Graphics g = Graphics.FromImage(pictureBox.Image))
                g.FillRectangle(SystemBrushes.Window, pictureBox.ClientRectangle);

            // The git directory is stored before any query below uses it, and the step suffix
            // starts empty.
            m_GitDir = gitDir;
            m_sRevStruct = "";

            WaitCursor.Wait();
            //Fill all the data
            try
            {
                // Setting Text raises comboBranch_TextChanged, so a line is built here already. A
                // failure to read the branch falls back to the "(no branch)" text, which
                // BuildRevisionLine treats as no base.
                comboBranch.Text = GitCommand.GetCurrentBranch(m_GitDir);
            }
            catch 
            {
                comboBranch.Text = "(no branch)"; 
            }

            String[] TagList;
            Int32 i;
            SeldaFen.GitSccLib.BranchInfo[] bi;
            try
            {
                // Tags fill the tag combo in the order GitCommand returns them.
                TagList = GitCommand.GetTagList(m_GitDir);
                for (i = 0; i < TagList.Length; i++)
                {
                    comboTag.Items.Add(TagList[i]);
                }

                bi = GitCommand.GetBranchList(m_GitDir, false);
                for (i = 0; i < bi.Length; i++)
                {
                    // "(no branch)" is kept out of the list because BuildRevisionLine treats it as
                    // no base.
                    if (bi[i].Name != "(no branch)")
                        comboBranch.Items.Add(bi[i].Name);
                }

                // The second call, with true, adds another set of branch names, and these are
                // added without the "(no branch)" filter.
                bi = GitCommand.GetBranchList(m_GitDir, true);
                for (i = 0; i < bi.Length; i++)
                {
                    comboBranch.Items.Add(bi[i].Name);
                }
            }
            catch (Exception ex)
            {
                // A failing list call stops filling at that point: items already added stay, and
                // the dialog still opens.
                GitSCC.ShowError(this, ex.Message);
            }

            // Builds the first line from the branch text and the empty suffix, after the lists are
            // filled.
            BuildRevisionLine();

            Enabled = true;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // btnOk carries DialogResult.OK, so the dialog closes after this copy. The copy is the
            // box text, which may have been edited by hand.
            m_sRezRevision = textRezRevision.Text;
        }

        /// <summary>
        /// Allow only number chars 
        /// </summary>
        private void textRevBack_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) get through. This runs before the key changes the
            // text, so the rebuild here sees the old value. The TextChanged handler rebuilds again
            // afterwards.
            e.Handled = !(Char.IsDigit(e.KeyChar)) && !(e.KeyChar == 8);
            BuildRevisionLine();
        }

        /// <summary>
        /// Open and manage hitory dialog
        /// </summary>
        private void butSHA_Click(object sender, EventArgs e)
        {
            // The form is disabled while the history dialog is open and re-enabled on every path
            // out.
            this.Enabled = false;

            WaitCursor.Wait();
            try
            {
                // The history dialog is shown modally over this form, and only an OK result takes
                // its chosen commit.
                Repository repos = new Repository(m_GitDir, false);
                using (HistoryForm hf = new HistoryForm(repos))
                {
                    hf.ShowDialog(this);
                    if (hf.DialogResult == DialogResult.OK)
                    {
                        // Setting textSHA.Text raises comboBranch_TextChanged, which rebuilds the
                        // line; the rebuild below runs again either way.
                        textSHA.Text = hf.m_Commit;
                    }
                }
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex.Message);
                this.Enabled = true;
            }

            BuildRevisionLine();

            this.Enabled = true;
        }

        private void radioSHA_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the radio being cleared and the one being set, so each
            // switch rebuilds twice and each handler toggles only its own inputs.
            textSHA.Enabled = radioSHA.Checked;
            butSHA.Enabled = radioSHA.Checked;
            BuildRevisionLine();
        }

        private void radioTag_CheckedChanged(object sender, EventArgs e)
        {
            comboTag.Enabled = radioTag.Checked;
            BuildRevisionLine();
        }

        private void radioDate_CheckedChanged(object sender, EventArgs e)
        {
            dateDate.Enabled = radioDate.Checked;
            BuildRevisionLine();
        }

        private void radioRevBack_CheckedChanged(object sender, EventArgs e)
        {
            textRevBack.Enabled = radioRevBack.Checked;
            BuildRevisionLine();
        }

        private void radioBranchBack_CheckedChanged(object sender, EventArgs e)
        {
            textBranchBack.Enabled = radioBranchBack.Checked;
            BuildRevisionLine();
        }

        /// <summary>
        /// Build Revision line
        /// </summary>
        private void BuildRevisionLine()
        {
            String sRez = "";
            // The "(no branch)" text, also set when the current branch cannot be read, gives an
            // empty base. Date and count suffixes then start bare.
            if (comboBranch.Text != "(no branch)")
                sRez = comboBranch.Text;

            // SHA, tag and branches back replace the branch, while date and revisions back are
            // appended to it.
            if (radioSHA.Checked)
            {
                // An empty SHA box leaves the branch as the base.
                if (textSHA.Text != "")
                    sRez = textSHA.Text;
            }
            else
                if (radioTag.Checked)
                {
                    if (comboTag.Text != "")
                        sRez = comboTag.Text;
                }
                else
                    if (radioDate.Checked)
                    {
                        // dateDate.Text follows the picker's custom "yyyy-MM-dd HH:mm:ss" format,
                        // so the result reads branch@{that text}.
                        if (dateDate.Text != "")
                            sRez = sRez + "@{" + dateDate.Text + "}";
                    }
                    else
                        if (radioRevBack.Checked)
                        {
                            // Example: base "master" with 3 typed gives "master@{3}".
                            if (textRevBack.Text != "")
                                sRez = sRez + "@{" + textRevBack.Text + "}";
                        }
                        else
                            if (radioBranchBack.Checked)
                            {
                                // @{-n} names the n-th branch checked out before the current one,
                                // so it drops the branch base entirely.
                                if (textBranchBack.Text != "")
                                    sRez = "@{-" + textBranchBack.Text + "}";
                            }

            // The ^/~ suffix is always kept after the base, so changing the base keeps the built
            // ancestry.
            textRezRevision.Text = sRez + m_sRevStruct;

            // Writing textRezRevision.Text above also raises its TextChanged handler, which calls
            // RefreshRevStatus too; the second call only restarts the same timer.
            RefreshRevStatus();            //Refresh Ok button and check bottom label
        }

        private void comboBranch_TextChanged(object sender, EventArgs e)
        {
            BuildRevisionLine();
        }

        private void textRezRevision_TextChanged(object sender, EventArgs e)
        {
            // An empty box returns early: there is no status check, and m_sRevStruct and the
            // drawing keep their last values.
            if (textRezRevision.Text.Length == 0)
                return;

            try
            {
                RefreshRevStatus();            //Refresh Ok button and check bottom label

                // Everything from the first ^ or ~ is kept as the step suffix, so hand edits to it
                // survive the next BuildRevisionLine. BuildRevisionLine writes this box too, so
                // this runs again after every rebuild.
                Int32 i = textRezRevision.Text.IndexOfAny(new char[] { '^', '~' });
                // Example: "master~2^3" gives m_sRevStruct "~2^3", and text with no sign clears
                // it.
                if (i == -1)
                    m_sRevStruct = "";
                else
                    m_sRevStruct = textRezRevision.Text.Substring(i);

                // Redraws the step path from the current box text.
                UpParentsTree();               //Refresh Parents Tree
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex.Message);
            }
        }

        /// <summary>
        /// Refresh SHA, Ok button, and check bottom label. This is real job. Is called ether
        /// from timer or directly.
        /// </summary>
        private void RefreshRevStatus_real()
        {
            WaitCursor.Wait();

            try
            {
                String SHA;
                // Any exception from RevParse lands in the outer catch and is shown as "not
                // found".
                SHA = GitCommand.RevParse(textRezRevision.Text, m_GitDir);
                labRezRevision.Text = "found ( " + SHA + " )";
                btnOk.Enabled = true;

                try
                {
                    // Asks the log for the single commit just resolved (-1 limits it to one
                    // entry), and that text is appended under the "found" line.
                    SHA = GitCommand.GetLog("-1\" \"" + SHA, m_GitDir);
                    // Blank lines are collapsed, and \n becomes \r\n because a multiline TextBox
                    // breaks lines only on \r\n.
                    SHA = SHA.Replace("\n\n", "\n");
                    SHA = SHA.Replace("\n", "\r\n");
                    // Turns text read with the ANSI code page back into bytes and reads those as
                    // UTF-8. Non-ASCII commit text shows correctly only when the log arrived that
                    // way.
                    labRezRevision.Text = labRezRevision.Text + "\r\n" + Encoding.UTF8.GetString(Encoding.Default.GetBytes(SHA));
                }
                catch (Exception ex)
                {
                    GitSCC.ShowError(this, ex.Message);
                }
            }
            catch
            {
                labRezRevision.Text = "not found";
                // OK stays disabled while the text does not resolve. A failing log lookup above
                // keeps it enabled, since the revision itself was found.
                btnOk.Enabled = false;
            }
        }

        private void textCommitText_TextChanged(object sender, EventArgs e)
        {
            if (textCommitText.Text.Length == 0)
                return;

            // ":/text" is git's form for the youngest commit whose message matches the text.
            // Clearing the box leaves the last result in place.
            textRezRevision.Text = ":/" + textCommitText.Text;
            // Setting textRezRevision.Text above already starts the status check through its
            // TextChanged handler, and this call restarts the same timer.
            RefreshRevStatus();            //Refresh Ok button and check bottom label

        }

        private void tabTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drawing depends only on the box text, which the Commit text tab can change, so
            // switching tabs redraws it.
            UpParentsTree();
        }

        private void butAddParent_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            try
            {
                // The typed text is appended after ~ as it stands. If it is not a number,
                // UpParentsTree draws that step as 1.
                using (InputBox ib = new InputBox("Add Grandfather.", "Add Number of Grandfather.", "1", true))
                {
                    // ~n goes n generations back along first parents; Cancel adds nothing.
                    if (ib.ShowDialog(this) == DialogResult.OK)
                        m_sRevStruct = m_sRevStruct + "~" + ib.m_sRez;
                }
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex.Message);
                this.Enabled = true;
            }
            // The rebuild writes the base plus the new suffix into the box, which starts the
            // status check and the redraw.
            BuildRevisionLine();
            this.Enabled = true;
        }

        private void butAddBranch_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            try
            {
                // Same flow as butAddParent_Click, but appends a ^ step.
                using (InputBox ib = new InputBox("Add Parent.", "Add number of Parent.", "1", true))
                {
                    // ^n picks the n-th parent of a merge; Cancel adds nothing.
                    if (ib.ShowDialog(this) == DialogResult.OK)
                        m_sRevStruct = m_sRevStruct + "^" + ib.m_sRez;
                }
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex.Message);
                this.Enabled = true;
            }
            BuildRevisionLine();
            this.Enabled = true;
        }

        private void butDeleteLast_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes from the last sign to the end. With no steps it returns and changes
                // nothing.
                Int32 i = m_sRevStruct.LastIndexOfAny(new char[] { '^', '~' });
                // Example: "~2^3" loses "^3" and becomes "~2", while "~2" alone has its sign at 0
                // and becomes empty.
                if (i == -1)
                    return;
                else if (i == 0)
                    m_sRevStruct = "";
                else
                    m_sRevStruct = m_sRevStruct.Remove(i);

                // The rebuild shows the shortened suffix and redraws the path.
                BuildRevisionLine();
            }
            catch (Exception ex)
            {
                GitSCC.ShowError(this, ex.Message);
            }
        }

        /// <summary>
        /// Each form paint rebuilds and redraws the whole bitmap.
        /// </summary>
        private void RevisionConstructor_Paint(object sender, PaintEventArgs e)
        {
            UpParentsTree();
        }

        private void RevisionConstructor_Load(object sender, EventArgs e)
        {
            // Draws the path once as the form loads, before any paint.
            UpParentsTree();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            Timer.Enabled = true;
            // Stop runs after Enabled = true, so the timer is left off until RefreshRevStatus
            // starts it again.
            Timer.Stop();
            // A WinForms Timer ticks on the UI thread, so the form waits on the git calls inside
            // this check.
            RefreshRevStatus_real();
        }

        /// <summary>
        /// Refresh SHA, Ok button, and check bottom label if field was changed. I use Timer to
        /// allow user to input some data. Otherwise it was annoing to get Not Found for months
        /// until you complete digit number
        /// </summary>
        private void RefreshRevStatus()
        {
            // Restarting on every change debounces the check to 2 s after the last edit.
            // Timer_Tick stops the timer, so each burst of edits gives one check.
            Timer.Stop();
            Timer.Start();
            Timer.Enabled = true;
        }

        /// <summary>
        /// Draw parents tree
        /// </summary>
        private void UpParentsTree()
        {
            // Two passes: the first parses the signs and counts to find how far the path reaches,
            // and the second draws on a bitmap sized to fit it.
            WaitCursor.Wait();

            // sLetters collects the signs in reverse order, so "master~2^3" gives "^~" and n = 2.
            String sLetters = "";
            Int32 l = -1;
            Int32 lLen = textRezRevision.Text.Length;
            Int32 n = 0;

            Int32 sX = iX;                 //start coordinates
            Int32 sY = iY;                 //
            //Calculate number of signs ^~
            while (true)
            {
                // Searching from l + 1 finds each sign once.
                l = textRezRevision.Text.IndexOfAny(new char[] { '^', '~' }, l + 1);
                if (l == -1)
                    break;
                sLetters = textRezRevision.Text[l] + sLetters;
                n++;
            }

            // n is reused below as the parsed count, so the array length is fixed from it here
            // first.
            Int32[] arrNumber = new Int32[n];
            if (lLen > 0)
                for (Int32 im = 0; im < arrNumber.Length; im++)
                {
                    // Steps are read right to left, so arrNumber[0] is the last sign in the text.
                    // Everything between a sign and the next one (or the end) is the count.
                    // Example: "master~2^3" gives arrNumber = { -3, 2 }, sX = 10 + 36 + 24 = 70,
                    // sY = 10 + 12 + 24 = 46.
                    l = textRezRevision.Text.LastIndexOf(sLetters[im], lLen - 1);
                    // A sign with no digits after it counts as 1, as git reads a bare ^ or ~; so
                    // does one followed by other text, such as the peel suffix of "^{commit}".
                    if (l >= lLen - 1 || !Int32.TryParse(textRezRevision.Text.Substring(l + 1, lLen - l - 1), out n))
                        n = 1;

                    arrNumber[im] = n;

                    sX += n * idX;
                    sY += idY;
                    // ~n moves down n rows, while ^n moves one row. ^ counts are stored negative
                    // so the drawing loop can tell the two kinds apart.
                    if (textRezRevision.Text[l] == '~')
                        sY += (n - 1) * idY;
                    else
                        arrNumber[im] *= -1;
                    // The next search is limited to the text before this sign, so each count
                    // covers only its own step.
                    lLen = l;
                }

            // Each call rescales the old bitmap to the panel, then grows it when the path comes
            // within 20 px of an edge. The AutoSize picture box follows the image, so the panel
            // scrolls. Each replaced bitmap is disposed.
            using (Image old = pictureBox.Image) pictureBox.Image = new Bitmap(old, panel.Size.Width - 15, panel.Size.Height - 15);
            // Example: sX = 300 with the panel-sized width of 255 (270 - 15) grows the bitmap to
            // 340 px wide.
            if (sX + 20 > pictureBox.Image.Size.Width)
                using (Image old = pictureBox.Image) pictureBox.Image = new Bitmap(old, sX + 40, old.Size.Height);
            if (sY + 20 > pictureBox.Image.Size.Height)
                using (Image old = pictureBox.Image) pictureBox.Image = new Bitmap(old, old.Size.Width, sY + 40);

            using (Graphics g = Graphics.FromImage(pictureBox.Image))
            {
                // High-quality smoothing antialiases both the lines and the markers.
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Wipes the rescaled old drawing before the path is redrawn.
                g.Clear(Color.White);
                Int32 lx;      //last point
                Int32 ly;      //
                Int32 lx1;
                Int32 ly1;
                Int32 i;

                sX = iX;                 //start coordinates
                sY = iY;                 //

                // Drawing follows arrNumber order, so the step written last in the text is drawn
                // first, from the start point.
                for (Int32 ii = 0; ii < arrNumber.Length; ii++)
                {
                    if (arrNumber[ii] >= 0)
                    {
                        // ~n draws n diagonal segments, each ending in a blue marker; ~2 from
                        // (10,10) ends at (34,34).
                        for (i = 0; i < arrNumber[ii]; i++)
                        {
                            lx = sX + idX;
                            ly = sY + idY;
                            g.DrawLine(Pens.Blue, sX, sY, lx, ly);
                            g.FillEllipse(Brushes.Blue, lx - iR, ly - iR, iR * 2, iR * 2);
                            sX = lx;
                            sY = ly;
                        }
                    }
                    else
                    {
                        // Example: ^3 from (10,10) puts markers at x = 10, 22 and 34 on row 10,
                        // and ends at (46,22) with a line from (22,22).
                        lx1 = sX + idX;
                        ly1 = sY + idY;

                        // For ^n the markers run straight right on one row. Then a single line
                        // drops one row from the first step to the last point.
                        for (int ij = 0; ij < -1 * arrNumber[ii]; ij++)
                        {
                            g.FillEllipse(Brushes.Blue, sX - iR, sY - iR, iR * 2, iR * 2);
                            g.DrawLine(Pens.Blue, sX, sY, sX + idX, sY + idY);
                            sX += idX;
                        }

                        sY += idY;
                        g.DrawLine(Pens.Blue, lx1, ly1, sX, sY);
                        g.FillEllipse(Brushes.Blue, sX - iR, sY - iR, iR * 2, iR * 2);
                    }
                }
                // The red start marker is drawn last so it sits on top of the first line.
                g.FillEllipse(Brushes.Red, iX - iR, iY - iR, iR * 2, iR * 2);
            }
        }

        /// <summary>
        /// Disposing the container also releases the Timer created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. comboTag, dateDate, textSHA, textRevBack and
        /// textBranchBack all route their change events to comboBranch_TextChanged, and both
        /// numeric boxes share the digit-only KeyPress filter. btnOk is the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textRezRevision = new System.Windows.Forms.TextBox();
            this.tabTabs = new System.Windows.Forms.TabControl();
            this.tabRevision = new System.Windows.Forms.TabPage();
            this.groupCommitsTree = new System.Windows.Forms.GroupBox();
            this.panel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.butAddBranch = new System.Windows.Forms.Button();
            this.butDeleteLast = new System.Windows.Forms.Button();
            this.butAddParent = new System.Windows.Forms.Button();
            this.groupBaseRevision = new System.Windows.Forms.GroupBox();
            this.comboTag = new System.Windows.Forms.ComboBox();
            this.dateDate = new System.Windows.Forms.DateTimePicker();
            this.textBranchBack = new System.Windows.Forms.TextBox();
            this.textRevBack = new System.Windows.Forms.TextBox();
            this.radioBranchBack = new System.Windows.Forms.RadioButton();
            this.radioTag = new System.Windows.Forms.RadioButton();
            this.radioDate = new System.Windows.Forms.RadioButton();
            this.radioRevBack = new System.Windows.Forms.RadioButton();
            this.radioSHA = new System.Windows.Forms.RadioButton();
            this.textSHA = new System.Windows.Forms.TextBox();
            this.butSHA = new System.Windows.Forms.Button();
            this.groupBaseBranch = new System.Windows.Forms.GroupBox();
            this.comboBranch = new System.Windows.Forms.ComboBox();
            this.tabCommit = new System.Windows.Forms.TabPage();
            this.textCommitText = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.labRezRevision = new System.Windows.Forms.TextBox();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabTabs.SuspendLayout();
            this.tabRevision.SuspendLayout();
            this.groupCommitsTree.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.groupBaseRevision.SuspendLayout();
            this.groupBaseBranch.SuspendLayout();
            this.tabCommit.SuspendLayout();
            this.SuspendLayout();
            // 
            // textRezRevision
            // 
            this.textRezRevision.Location = new System.Drawing.Point(12, 12);
            this.textRezRevision.Name = "textRezRevision";
            this.textRezRevision.Size = new System.Drawing.Size(390, 20);
            this.textRezRevision.TabIndex = 0;
            this.textRezRevision.TextChanged += new System.EventHandler(this.textRezRevision_TextChanged);
            // 
            // tabTabs
            // 
            this.tabTabs.Controls.Add(this.tabRevision);
            this.tabTabs.Controls.Add(this.tabCommit);
            this.tabTabs.Location = new System.Drawing.Point(12, 103);
            this.tabTabs.Name = "tabTabs";
            this.tabTabs.SelectedIndex = 0;
            this.tabTabs.Size = new System.Drawing.Size(390, 452);
            this.tabTabs.TabIndex = 1;
            this.tabTabs.SelectedIndexChanged += new System.EventHandler(this.tabTabs_SelectedIndexChanged);
            // 
            // tabRevision
            // 
            this.tabRevision.Controls.Add(this.groupCommitsTree);
            this.tabRevision.Controls.Add(this.groupBaseRevision);
            this.tabRevision.Controls.Add(this.groupBaseBranch);
            this.tabRevision.Location = new System.Drawing.Point(4, 22);
            this.tabRevision.Name = "tabRevision";
            this.tabRevision.Padding = new System.Windows.Forms.Padding(3);
            this.tabRevision.Size = new System.Drawing.Size(382, 426);
            this.tabRevision.TabIndex = 0;
            this.tabRevision.Text = "Revision";
            this.tabRevision.UseVisualStyleBackColor = true;
            // 
            // groupCommitsTree
            // 
            this.groupCommitsTree.Controls.Add(this.panel);
            this.groupCommitsTree.Controls.Add(this.butAddBranch);
            this.groupCommitsTree.Controls.Add(this.butDeleteLast);
            this.groupCommitsTree.Controls.Add(this.butAddParent);
            this.groupCommitsTree.Location = new System.Drawing.Point(7, 226);
            this.groupCommitsTree.Name = "groupCommitsTree";
            this.groupCommitsTree.Size = new System.Drawing.Size(369, 194);
            this.groupCommitsTree.TabIndex = 3;
            this.groupCommitsTree.TabStop = false;
            this.groupCommitsTree.Text = "Commits tree refference";
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.Controls.Add(this.pictureBox);
            this.panel.Location = new System.Drawing.Point(6, 19);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(270, 172);
            this.panel.TabIndex = 19;
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox.Location = new System.Drawing.Point(3, 3);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(264, 166);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox.TabIndex = 19;
            this.pictureBox.TabStop = false;
            // 
            // butAddBranch
            // 
            this.butAddBranch.Location = new System.Drawing.Point(282, 87);
            this.butAddBranch.Name = "butAddBranch";
            this.butAddBranch.Size = new System.Drawing.Size(81, 25);
            this.butAddBranch.TabIndex = 3;
            this.butAddBranch.Text = "Add Parent";
            this.butAddBranch.UseVisualStyleBackColor = true;
            this.butAddBranch.Click += new System.EventHandler(this.butAddBranch_Click);
            // 
            // butDeleteLast
            // 
            this.butDeleteLast.Location = new System.Drawing.Point(282, 121);
            this.butDeleteLast.Name = "butDeleteLast";
            this.butDeleteLast.Size = new System.Drawing.Size(81, 25);
            this.butDeleteLast.TabIndex = 4;
            this.butDeleteLast.Text = "Delete last";
            this.butDeleteLast.UseVisualStyleBackColor = true;
            this.butDeleteLast.Click += new System.EventHandler(this.butDeleteLast_Click);
            // 
            // butAddParent
            // 
            this.butAddParent.Location = new System.Drawing.Point(282, 56);
            this.butAddParent.Name = "butAddParent";
            this.butAddParent.Size = new System.Drawing.Size(81, 25);
            this.butAddParent.TabIndex = 2;
            this.butAddParent.Text = "Add Grandpa";
            this.butAddParent.UseVisualStyleBackColor = true;
            this.butAddParent.Click += new System.EventHandler(this.butAddParent_Click);
            // 
            // groupBaseRevision
            // 
            this.groupBaseRevision.Controls.Add(this.comboTag);
            this.groupBaseRevision.Controls.Add(this.dateDate);
            this.groupBaseRevision.Controls.Add(this.textBranchBack);
            this.groupBaseRevision.Controls.Add(this.textRevBack);
            this.groupBaseRevision.Controls.Add(this.radioBranchBack);
            this.groupBaseRevision.Controls.Add(this.radioTag);
            this.groupBaseRevision.Controls.Add(this.radioDate);
            this.groupBaseRevision.Controls.Add(this.radioRevBack);
            this.groupBaseRevision.Controls.Add(this.radioSHA);
            this.groupBaseRevision.Controls.Add(this.textSHA);
            this.groupBaseRevision.Controls.Add(this.butSHA);
            this.groupBaseRevision.Location = new System.Drawing.Point(6, 65);
            this.groupBaseRevision.Name = "groupBaseRevision";
            this.groupBaseRevision.Size = new System.Drawing.Size(370, 154);
            this.groupBaseRevision.TabIndex = 2;
            this.groupBaseRevision.TabStop = false;
            this.groupBaseRevision.Text = "Base Revision";
            // 
            // comboTag
            // 
            this.comboTag.Enabled = false;
            this.comboTag.FormattingEnabled = true;
            this.comboTag.Location = new System.Drawing.Point(59, 45);
            this.comboTag.Name = "comboTag";
            this.comboTag.Size = new System.Drawing.Size(305, 21);
            this.comboTag.TabIndex = 5;
            this.comboTag.TextChanged += new System.EventHandler(this.comboBranch_TextChanged);
            // 
            // dateDate
            // 
            this.dateDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateDate.Enabled = false;
            this.dateDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateDate.Location = new System.Drawing.Point(59, 73);
            this.dateDate.Name = "dateDate";
            this.dateDate.Size = new System.Drawing.Size(305, 20);
            this.dateDate.TabIndex = 7;
            this.dateDate.ValueChanged += new System.EventHandler(this.comboBranch_TextChanged);
            // 
            // textBranchBack
            // 
            this.textBranchBack.Enabled = false;
            this.textBranchBack.Location = new System.Drawing.Point(110, 123);
            this.textBranchBack.Name = "textBranchBack";
            this.textBranchBack.Size = new System.Drawing.Size(140, 20);
            this.textBranchBack.TabIndex = 11;
            this.textBranchBack.TextChanged += new System.EventHandler(this.comboBranch_TextChanged);
            this.textBranchBack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textRevBack_KeyPress);
            // 
            // textRevBack
            // 
            this.textRevBack.Enabled = false;
            this.textRevBack.Location = new System.Drawing.Point(110, 97);
            this.textRevBack.Name = "textRevBack";
            this.textRevBack.Size = new System.Drawing.Size(140, 20);
            this.textRevBack.TabIndex = 9;
            this.textRevBack.TextChanged += new System.EventHandler(this.comboBranch_TextChanged);
            this.textRevBack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textRevBack_KeyPress);
            // 
            // radioBranchBack
            // 
            this.radioBranchBack.AutoSize = true;
            this.radioBranchBack.Location = new System.Drawing.Point(6, 125);
            this.radioBranchBack.Name = "radioBranchBack";
            this.radioBranchBack.Size = new System.Drawing.Size(97, 17);
            this.radioBranchBack.TabIndex = 10;
            this.radioBranchBack.TabStop = true;
            this.radioBranchBack.Text = "Branches back";
            this.radioBranchBack.UseVisualStyleBackColor = true;
            this.radioBranchBack.CheckedChanged += new System.EventHandler(this.radioBranchBack_CheckedChanged);
            // 
            // radioTag
            // 
            this.radioTag.AutoSize = true;
            this.radioTag.Location = new System.Drawing.Point(6, 47);
            this.radioTag.Name = "radioTag";
            this.radioTag.Size = new System.Drawing.Size(44, 17);
            this.radioTag.TabIndex = 4;
            this.radioTag.TabStop = true;
            this.radioTag.Text = "Tag";
            this.radioTag.UseVisualStyleBackColor = true;
            this.radioTag.CheckedChanged += new System.EventHandler(this.radioTag_CheckedChanged);
            // 
            // radioDate
            // 
            this.radioDate.AutoSize = true;
            this.radioDate.Location = new System.Drawing.Point(6, 73);
            this.radioDate.Name = "radioDate";
            this.radioDate.Size = new System.Drawing.Size(48, 17);
            this.radioDate.TabIndex = 6;
            this.radioDate.TabStop = true;
            this.radioDate.Text = "Date";
            this.radioDate.UseVisualStyleBackColor = true;
            this.radioDate.CheckedChanged += new System.EventHandler(this.radioDate_CheckedChanged);
            // 
            // radioRevBack
            // 
            this.radioRevBack.AutoSize = true;
            this.radioRevBack.Location = new System.Drawing.Point(6, 99);
            this.radioRevBack.Name = "radioRevBack";
            this.radioRevBack.Size = new System.Drawing.Size(98, 17);
            this.radioRevBack.TabIndex = 8;
            this.radioRevBack.TabStop = true;
            this.radioRevBack.Text = "Revisions back";
            this.radioRevBack.UseVisualStyleBackColor = true;
            this.radioRevBack.CheckedChanged += new System.EventHandler(this.radioRevBack_CheckedChanged);
            // 
            // radioSHA
            // 
            this.radioSHA.AutoSize = true;
            this.radioSHA.Location = new System.Drawing.Point(6, 21);
            this.radioSHA.Name = "radioSHA";
            this.radioSHA.Size = new System.Drawing.Size(47, 17);
            this.radioSHA.TabIndex = 1;
            this.radioSHA.TabStop = true;
            this.radioSHA.Text = "SHA";
            this.radioSHA.UseVisualStyleBackColor = true;
            this.radioSHA.CheckedChanged += new System.EventHandler(this.radioSHA_CheckedChanged);
            // 
            // textSHA
            // 
            this.textSHA.Enabled = false;
            this.textSHA.Location = new System.Drawing.Point(59, 19);
            this.textSHA.Name = "textSHA";
            this.textSHA.Size = new System.Drawing.Size(275, 20);
            this.textSHA.TabIndex = 2;
            this.textSHA.TextChanged += new System.EventHandler(this.comboBranch_TextChanged);
            // 
            // butSHA
            // 
            this.butSHA.Enabled = false;
            this.butSHA.Location = new System.Drawing.Point(340, 19);
            this.butSHA.Name = "butSHA";
            this.butSHA.Size = new System.Drawing.Size(24, 20);
            this.butSHA.TabIndex = 3;
            this.butSHA.Text = "...";
            this.butSHA.UseVisualStyleBackColor = true;
            this.butSHA.Click += new System.EventHandler(this.butSHA_Click);
            // 
            // groupBaseBranch
            // 
            this.groupBaseBranch.Controls.Add(this.comboBranch);
            this.groupBaseBranch.Location = new System.Drawing.Point(6, 6);
            this.groupBaseBranch.Name = "groupBaseBranch";
            this.groupBaseBranch.Size = new System.Drawing.Size(370, 53);
            this.groupBaseBranch.TabIndex = 1;
            this.groupBaseBranch.TabStop = false;
            this.groupBaseBranch.Text = "Base Branch";
            // 
            // comboBranch
            // 
            this.comboBranch.FormattingEnabled = true;
            this.comboBranch.Location = new System.Drawing.Point(6, 19);
            this.comboBranch.Name = "comboBranch";
            this.comboBranch.Size = new System.Drawing.Size(358, 21);
            this.comboBranch.TabIndex = 1;
            this.comboBranch.TextChanged += new System.EventHandler(this.comboBranch_TextChanged);
            // 
            // tabCommit
            // 
            this.tabCommit.Controls.Add(this.textCommitText);
            this.tabCommit.Location = new System.Drawing.Point(4, 22);
            this.tabCommit.Name = "tabCommit";
            this.tabCommit.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommit.Size = new System.Drawing.Size(382, 426);
            this.tabCommit.TabIndex = 1;
            this.tabCommit.Text = "Commit text";
            this.tabCommit.UseVisualStyleBackColor = true;
            // 
            // textCommitText
            // 
            this.textCommitText.Location = new System.Drawing.Point(6, 6);
            this.textCommitText.Name = "textCommitText";
            this.textCommitText.Size = new System.Drawing.Size(370, 20);
            this.textCommitText.TabIndex = 0;
            this.textCommitText.TextChanged += new System.EventHandler(this.textCommitText_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(246, 564);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // labRezRevision
            // 
            this.labRezRevision.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labRezRevision.Location = new System.Drawing.Point(12, 38);
            this.labRezRevision.Multiline = true;
            this.labRezRevision.Name = "labRezRevision";
            this.labRezRevision.ReadOnly = true;
            this.labRezRevision.Size = new System.Drawing.Size(390, 59);
            this.labRezRevision.TabIndex = 4;
            // 
            // Timer
            // 
            this.Timer.Interval = 2000;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(631, 523);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(327, 564);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // RevisionConstructor
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(414, 599);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labRezRevision);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabTabs);
            this.Controls.Add(this.textRezRevision);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RevisionConstructor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Revision constructor";
            this.Load += new System.EventHandler(this.RevisionConstructor_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RevisionConstructor_Paint);
            this.tabTabs.ResumeLayout(false);
            this.tabRevision.ResumeLayout(false);
            this.groupCommitsTree.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.groupBaseRevision.ResumeLayout(false);
            this.groupBaseRevision.PerformLayout();
            this.groupBaseBranch.ResumeLayout(false);
            this.tabCommit.ResumeLayout(false);
            this.tabCommit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
