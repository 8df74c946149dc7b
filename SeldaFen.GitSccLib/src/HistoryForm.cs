/*
 * Shows a repository's commit history with a drawn branch graph, ref badges, commit details and
 * the selected commit's diff. ReloadHistory runs git log for the chosen files or the whole
 * repository and fills lvCache and lvDict. It then starts bgwGraph, which writes lane codes into
 * idx, and bgwBranches, which attaches ref names to cached rows; the owner-drawn virtual list
 * paints from both. Selecting rows drives refresh, which enables the view, save, blame, diff and
 * Ok actions, and Ok hands the commit back in m_Commit. Both workers are cancelled and awaited
 * before reloading, confirming or closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace SeldaFen.GitSccLib
{
	public class HistoryForm : Form, IPersistCoord
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.ListView lvHistory;
		private System.Windows.Forms.ColumnHeader commit;
		private System.Windows.Forms.ColumnHeader author;
		private System.Windows.Forms.ColumnHeader date;
		private System.Windows.Forms.ColumnHeader subject;
		private System.Windows.Forms.RichTextBox rtbInfo;
		private System.Windows.Forms.RichTextBox rtbContent;
		private System.Windows.Forms.TextBox txtFiles;
		private System.Windows.Forms.Button btnFiles;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnBlame;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ColumnHeader graph;
		private System.Windows.Forms.TextBox txbRow;
		private System.Windows.Forms.TextBox txbRows;
		private System.Windows.Forms.Label txRow;
		private System.Windows.Forms.Label txS;
		private System.Windows.Forms.ColumnHeader refs;
		private System.Windows.Forms.Button btnDiffs;
		private System.Windows.Forms.CheckBox cbAll;
		/// <summary>
		/// Hash of the commit picked with Ok; it is set only by btnOk_Click.
		/// </summary>
		public String m_Commit;
		/// <summary>
		/// Absolute paths the log is limited to; ReloadHistory ignores them while "All repository"
		/// is ticked.
		/// </summary>
		public String[] Files = new String[0];
		private Repository Repo;
		private System.ComponentModel.BackgroundWorker bgwGraph;
		/// <summary>
		/// Graph lanes per log row, filled by bgwGraph_DoWork: 0 empty, 1 commit dot, 2 line
		/// joining from above into the row's dot, 3 line leaving the dot sideways then down, 4
		/// straight pass-through, 5 root dot with a line from above, 6 lone dot.
		/// </summary>
		private List<List<int>> idx;
		private ProgressBar pBar;
		private System.Windows.Forms.Button btnSearchType;
		private System.Windows.Forms.ContextMenuStrip mnuSearch;
		private System.Windows.Forms.Panel pnlSearch;
		private System.Windows.Forms.TextBox tbSearch;
		/// <summary>
		/// Log entries in display order; row n of lvCache, idx and the list view all describe
		/// log[n].
		/// </summary>
		private LogResult log;
		private System.ComponentModel.BackgroundWorker bgwBranches;
		/// <summary>
		/// Refs are read once in the constructor, so later reloads reuse the same ref list.
		/// </summary>
		private RefListResult refList;
		/// <summary>
		/// One ListViewItem per log entry, served to the virtual list. Sub-items 0 to 5 follow the
		/// column order: graph, refs, commit, author, date, message.
		/// </summary>
		private ListViewItem[] lvCache;
		/// <summary>
		/// Maps a commit hash to its cached row, so bgwBranches can find the row for each ref's
		/// hash.
		/// </summary>
		private Dictionary<String, ListViewItem> lvDict;
		/// <summary>
		/// Sub-item index the quick find searches; 0 means the text is resolved as a revision and
		/// matched against the commit column.
		/// </summary>
		private int sIdx = 0;
		/// <summary>
		/// Direction of the next quick find step, set just before each Search call.
		/// </summary>
		private bool searchForward = false;
		private CheckBox chbFiles;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. lvHistory is virtual and owner-drawn, so rows come from
		/// RetrieveVirtualItem and every cell is painted by lvHistory_DrawSubItem.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnClose = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.lvHistory = new System.Windows.Forms.ListView();
			this.graph = new System.Windows.Forms.ColumnHeader();
			this.refs = new System.Windows.Forms.ColumnHeader();
			this.commit = new System.Windows.Forms.ColumnHeader();
			this.author = new System.Windows.Forms.ColumnHeader();
			this.date = new System.Windows.Forms.ColumnHeader();
			this.subject = new System.Windows.Forms.ColumnHeader();
			this.pnlSearch = new System.Windows.Forms.Panel();
			this.btnSearchType = new System.Windows.Forms.Button();
			this.txRow = new System.Windows.Forms.Label();
			this.txS = new System.Windows.Forms.Label();
			this.txbRow = new System.Windows.Forms.TextBox();
			this.txbRows = new System.Windows.Forms.TextBox();
			this.rtbInfo = new System.Windows.Forms.RichTextBox();
			this.rtbContent = new System.Windows.Forms.RichTextBox();
			this.txtFiles = new System.Windows.Forms.TextBox();
			this.btnFiles = new System.Windows.Forms.Button();
			this.btnView = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnBlame = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnDiffs = new System.Windows.Forms.Button();
			this.cbAll = new System.Windows.Forms.CheckBox();
			this.bgwGraph = new System.ComponentModel.BackgroundWorker();
			this.pBar = new System.Windows.Forms.ProgressBar();
			this.mnuSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.bgwBranches = new System.ComponentModel.BackgroundWorker();
			this.chbFiles = new System.Windows.Forms.CheckBox();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.pnlSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(580, 463);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 17;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// tbSearch
			// 
			this.tbSearch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbSearch.ForeColor = System.Drawing.SystemColors.GrayText;
			this.tbSearch.Location = new System.Drawing.Point(20, 2);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(212, 13);
			this.tbSearch.TabIndex = 6;
			this.tbSearch.Text = "Quick find";
			this.tbSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.tbSearch, "Enter - search,\r\nCtrl+N - next search,\r\nCtrl+B - back search.");
			this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
			this.tbSearch.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSearch.Leave += new System.EventHandler(this.tbSearch_Leave);
			this.tbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyUp);
			this.tbSearch.Enter += new System.EventHandler(this.tbSearch_Enter);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(12, 61);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.rtbContent);
			this.splitContainer1.Size = new System.Drawing.Size(643, 373);
			this.splitContainer1.SplitterDistance = 267;
			this.splitContainer1.TabIndex = 4;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.lvHistory);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.pnlSearch);
			this.splitContainer2.Panel2.Controls.Add(this.txRow);
			this.splitContainer2.Panel2.Controls.Add(this.txS);
			this.splitContainer2.Panel2.Controls.Add(this.txbRow);
			this.splitContainer2.Panel2.Controls.Add(this.txbRows);
			this.splitContainer2.Panel2.Controls.Add(this.rtbInfo);
			this.splitContainer2.Size = new System.Drawing.Size(643, 267);
			this.splitContainer2.SplitterDistance = 141;
			this.splitContainer2.TabIndex = 0;
			// 
			// lvHistory
			// 
			this.lvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvHistory.BackColor = System.Drawing.SystemColors.Window;
			this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.graph,
				this.refs,
				this.commit,
				this.author,
				this.date,
				this.subject});
			this.lvHistory.FullRowSelect = true;
			this.lvHistory.HideSelection = false;
			this.lvHistory.Location = new System.Drawing.Point(0, 0);
			this.lvHistory.Name = "lvHistory";
			this.lvHistory.OwnerDraw = true;
			this.lvHistory.ShowItemToolTips = true;
			this.lvHistory.Size = new System.Drawing.Size(643, 141);
			this.lvHistory.TabIndex = 4;
			this.lvHistory.UseCompatibleStateImageBehavior = false;
			this.lvHistory.View = System.Windows.Forms.View.Details;
			this.lvHistory.VirtualMode = true;
			this.lvHistory.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvHistory_DrawColumnHeader);
			this.lvHistory.VirtualItemsSelectionRangeChanged += new System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler(this.lvHistory_VirtualItemsSelectionRangeChanged);
			this.lvHistory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvHistory_ColumnClick);
			this.lvHistory.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lvHistory_RetrieveVirtualItem);
			this.lvHistory.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvHistory_ItemSelectionChanged);
			this.lvHistory.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvHistory_DrawSubItem);
			// 
			// graph
			// 
			this.graph.Text = "Graph";
			// 
			// refs
			// 
			this.refs.Text = "Refs";
			this.refs.Width = 76;
			// 
			// commit
			// 
			this.commit.Text = "Commit";
			this.commit.Width = 69;
			// 
			// author
			// 
			this.author.Text = "Author";
			this.author.Width = 135;
			// 
			// date
			// 
			this.date.Text = "Date";
			this.date.Width = 120;
			// 
			// subject
			// 
			this.subject.Text = "Message";
			this.subject.Width = 170;
			// 
			// pnlSearch
			// 
			this.pnlSearch.BackColor = System.Drawing.SystemColors.Window;
			this.pnlSearch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlSearch.Controls.Add(this.tbSearch);
			this.pnlSearch.Controls.Add(this.btnSearchType);
			this.pnlSearch.Location = new System.Drawing.Point(3, 7);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new System.Drawing.Size(234, 20);
			this.pnlSearch.TabIndex = 15;
			// 
			// btnSearchType
			// 
			this.btnSearchType.BackColor = System.Drawing.SystemColors.Window;
			this.btnSearchType.FlatAppearance.BorderSize = 0;
			this.btnSearchType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearchType.Image = global::SeldaFen.GitSccLib.Properties.Resources.arrow_refresh;
			this.btnSearchType.Location = new System.Drawing.Point(0, -2);
			this.btnSearchType.Name = "btnSearchType";
			this.btnSearchType.Size = new System.Drawing.Size(17, 18);
			this.btnSearchType.TabIndex = 5;
			this.btnSearchType.UseVisualStyleBackColor = false;
			this.btnSearchType.Click += new System.EventHandler(this.btnSearchType_Click);
			// 
			// txRow
			// 
			this.txRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txRow.AutoSize = true;
			this.txRow.Location = new System.Drawing.Point(448, 9);
			this.txRow.Name = "txRow";
			this.txRow.Size = new System.Drawing.Size(32, 13);
			this.txRow.TabIndex = 11;
			this.txRow.Text = "Row:";
			// 
			// txS
			// 
			this.txS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txS.AutoSize = true;
			this.txS.Location = new System.Drawing.Point(555, 10);
			this.txS.Name = "txS";
			this.txS.Size = new System.Drawing.Size(12, 13);
			this.txS.TabIndex = 10;
			this.txS.Text = "/";
			// 
			// txbRow
			// 
			this.txbRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txbRow.Location = new System.Drawing.Point(483, 7);
			this.txbRow.Name = "txbRow";
			this.txbRow.ReadOnly = true;
			this.txbRow.Size = new System.Drawing.Size(72, 20);
			this.txbRow.TabIndex = 8;
			this.txbRow.TabStop = false;
			this.txbRow.Text = "0";
			// 
			// txbRows
			// 
			this.txbRows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txbRows.Location = new System.Drawing.Point(568, 7);
			this.txbRows.Name = "txbRows";
			this.txbRows.ReadOnly = true;
			this.txbRows.Size = new System.Drawing.Size(72, 20);
			this.txbRows.TabIndex = 9;
			this.txbRows.TabStop = false;
			this.txbRows.Text = "0";
			// 
			// rtbInfo
			// 
			this.rtbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rtbInfo.BackColor = System.Drawing.SystemColors.Window;
			this.rtbInfo.Location = new System.Drawing.Point(0, 35);
			this.rtbInfo.Name = "rtbInfo";
			this.rtbInfo.ReadOnly = true;
			this.rtbInfo.Size = new System.Drawing.Size(643, 87);
			this.rtbInfo.TabIndex = 10;
			this.rtbInfo.Text = "";
			// 
			// rtbContent
			// 
			this.rtbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rtbContent.BackColor = System.Drawing.SystemColors.Window;
			this.rtbContent.DetectUrls = false;
			this.rtbContent.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rtbContent.Location = new System.Drawing.Point(0, 0);
			this.rtbContent.Name = "rtbContent";
			this.rtbContent.ReadOnly = true;
			this.rtbContent.Size = new System.Drawing.Size(643, 102);
			this.rtbContent.TabIndex = 11;
			this.rtbContent.Text = "";
			this.rtbContent.WordWrap = false;
			// 
			// txtFiles
			// 
			this.txtFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFiles.Location = new System.Drawing.Point(12, 12);
			this.txtFiles.Name = "txtFiles";
			this.txtFiles.ReadOnly = true;
			this.txtFiles.Size = new System.Drawing.Size(611, 20);
			this.txtFiles.TabIndex = 1;
			// 
			// btnFiles
			// 
			this.btnFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFiles.Location = new System.Drawing.Point(629, 12);
			this.btnFiles.Name = "btnFiles";
			this.btnFiles.Size = new System.Drawing.Size(24, 20);
			this.btnFiles.TabIndex = 2;
			this.btnFiles.Text = "…";
			this.btnFiles.UseVisualStyleBackColor = true;
			this.btnFiles.Click += new System.EventHandler(this.btnFiles_Click);
			// 
			// btnView
			// 
			this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnView.Enabled = false;
			this.btnView.Location = new System.Drawing.Point(12, 463);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(75, 23);
			this.btnView.TabIndex = 12;
			this.btnView.Text = "View";
			this.btnView.UseVisualStyleBackColor = true;
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(93, 463);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 13;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnBlame
			// 
			this.btnBlame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnBlame.Enabled = false;
			this.btnBlame.Location = new System.Drawing.Point(174, 463);
			this.btnBlame.Name = "btnBlame";
			this.btnBlame.Size = new System.Drawing.Size(75, 23);
			this.btnBlame.TabIndex = 14;
			this.btnBlame.Text = "Blame";
			this.btnBlame.UseVisualStyleBackColor = true;
			this.btnBlame.Click += new System.EventHandler(this.btnBlame_Click);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.SupportMultiDottedExtensions = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(499, 463);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 16;
			this.btnOk.Text = "Ok";
			this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnDiffs
			// 
			this.btnDiffs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDiffs.Enabled = false;
			this.btnDiffs.Location = new System.Drawing.Point(255, 463);
			this.btnDiffs.Name = "btnDiffs";
			this.btnDiffs.Size = new System.Drawing.Size(75, 23);
			this.btnDiffs.TabIndex = 15;
			this.btnDiffs.Text = "View Diffs";
			this.btnDiffs.UseVisualStyleBackColor = true;
			this.btnDiffs.Click += new System.EventHandler(this.btnDiffs_Click);
			// 
			// cbAll
			// 
			this.cbAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbAll.AutoSize = true;
			this.cbAll.Location = new System.Drawing.Point(12, 440);
			this.cbAll.Name = "cbAll";
			this.cbAll.Size = new System.Drawing.Size(84, 17);
			this.cbAll.TabIndex = 8;
			this.cbAll.Text = "All branches";
			this.cbAll.UseVisualStyleBackColor = true;
			this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
			// 
			// bgwGraph
			// 
			this.bgwGraph.WorkerReportsProgress = true;
			this.bgwGraph.WorkerSupportsCancellation = true;
			this.bgwGraph.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGraph_DoWork);
			this.bgwGraph.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGraph_RunWorkerCompleted);
			this.bgwGraph.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwGraph_ProgressChanged);
			// 
			// pBar
			// 
			this.pBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pBar.Location = new System.Drawing.Point(499, 440);
			this.pBar.MarqueeAnimationSpeed = 10;
			this.pBar.Name = "pBar";
			this.pBar.Size = new System.Drawing.Size(156, 17);
			this.pBar.Step = 1;
			this.pBar.TabIndex = 19;
			this.pBar.Visible = false;
			// 
			// mnuSearch
			// 
			this.mnuSearch.Name = "contextMenuStrip";
			this.mnuSearch.Size = new System.Drawing.Size(61, 4);
			this.mnuSearch.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuSearch_ItemClicked);
			// 
			// bgwBranches
			// 
			this.bgwBranches.WorkerSupportsCancellation = true;
			this.bgwBranches.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwBranches_DoWork);
			// 
			// chbFiles
			// 
			this.chbFiles.AutoSize = true;
			this.chbFiles.Location = new System.Drawing.Point(11, 38);
			this.chbFiles.Name = "chbFiles";
			this.chbFiles.Size = new System.Drawing.Size(85, 17);
			this.chbFiles.TabIndex = 20;
			this.chbFiles.Text = "All repository";
			this.chbFiles.UseVisualStyleBackColor = true;
			this.chbFiles.CheckedChanged += new System.EventHandler(this.chbFiles_CheckedChanged);
			// 
			// HistoryForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(667, 498);
			this.Controls.Add(this.chbFiles);
			this.Controls.Add(this.btnDiffs);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnBlame);
			this.Controls.Add(this.cbAll);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.pBar);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnFiles);
			this.Controls.Add(this.txtFiles);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.btnClose);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(650, 500);
			this.Name = "HistoryForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "History";
			this.VisibleChanged += new System.EventHandler(this.HistoryForm_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HistoryForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HistoryForm_KeyDown);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.pnlSearch.ResumeLayout(false);
			this.pnlSearch.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public HistoryForm(Repository repo)
		{
			InitializeComponent();

			// The menu order mirrors sIdx values mapped in mnuSearch_ItemClicked; "Revision"
			// starts bold because sIdx starts at 0.
			mnuSearch.Items.Add("Revision");
			// The item keeps the font, so it is not disposed here (the menu measures with it later).
			mnuSearch.Items[0].Font = new Font(Font, FontStyle.Bold);
			mnuSearch.Items.Add("Commits");
			mnuSearch.Items.Add("Authors");
			mnuSearch.Items.Add("Date");
			mnuSearch.Items.Add("Messages");

			// Stored size, splitter positions and column widths are applied before the form is
			// first laid out.
			SuspendLayout();
			Config.LoadFormCoord(this);
			Config.LoadFormState(this);
			ResumeLayout();

			Repo = repo;
			idx = new List<List<int>>();
			try
			{
				// A failure here leaves refList null and only shows the error.
				refList = GitCommand.GetRefList(Repo.WorkTree);
			}
			catch (Exception e) { GitSCC.ShowError(this, e.Message); }
		}

		private void lvHistory_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			refresh();
		}

		private void lvHistory_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
		{
			refresh();
		}

		/* update the information */
		private void refresh()
		{
			// Both boxes are cleared first, so any selection count other than one leaves them
			// empty.
			rtbInfo.Clear();
			rtbContent.Clear();

			// Button rules by selection count: none enables nothing, two or three enable only View
			// Diffs, four or more enable nothing, and exactly one enables everything except View
			// Diffs.
			if (lvHistory.SelectedIndices.Count == 0)
			{
				txbRow.Text = " ";
				btnView.Enabled = false;
				btnSave.Enabled = false;
				btnBlame.Enabled = false;
				btnOk.Enabled = false;
				btnDiffs.Enabled = false;
			}
			if (lvHistory.SelectedIndices.Count > 1)
			{
				txbRow.Text = " ";
				btnView.Enabled = false;
				btnSave.Enabled = false;
				btnBlame.Enabled = false;
				btnOk.Enabled = false;
				if (lvHistory.SelectedIndices.Count < 4)
					btnDiffs.Enabled = true;
				else btnDiffs.Enabled = false;

			}
			if (lvHistory.SelectedIndices.Count == 1)
			{
				btnView.Enabled = true;
				btnSave.Enabled = true;
				btnBlame.Enabled = true;
				txbRow.Text = Convert.ToString(lvHistory.SelectedIndices[0] + 1);
				btnOk.Enabled = true;
				btnDiffs.Enabled = false;
			}
			// Details and diff are shown only for a single selected row.
			if (lvHistory.SelectedIndices.Count != 1) return;
			LogItem item = log[lvHistory.SelectedIndices[0]];

			AddFieldToRichText("Commit", item.commit);
			AddFieldToRichText("Tree", item.tree);
			// Parent hashes are joined with single spaces; a root commit gets no Parents line.
			if (item.parents.Length > 0)
			{
				String parents = "";
				for (int i = 0; i < item.parents.Length; i++)
				{
					if (i > 0) parents += " ";
					parents += item.parents[i];
				}
				AddFieldToRichText("Parents", parents);
			}
			AddFieldToRichText("Author", item.author);
			AddFieldToRichText("Date", item.authorDate.ToString());

			rtbInfo.AppendText("\n" + item.subject);
			if (item.body.Length > 0) rtbInfo.AppendText("\n\n" + item.body);

			// Shows the selected commit's diff against its parent, limited to Files unless "All repository"
			// is ticked. Errors leave the content box empty.
			try
			{
				WaitCursor.Wait();
				rtbContent.Rtf = BuildColorizedRtf(GitCommand.Diff(DiffTarget.TreeAndParent, item.commit, chbFiles.Checked ? null : Files, Repo.WorkTree));
			}
			catch (Exception) { }
		}

		private void AddFieldToRichText(string name, string value)
		{
			// Not disposed: Mono's RichTextBox keeps the font object and draws its text with it later.
			Font fbold = new Font(rtbInfo.Font, FontStyle.Bold);
			rtbInfo.SelectionFont = fbold;
			rtbInfo.AppendText(name);
			rtbInfo.SelectionFont = rtbInfo.Font;
			rtbInfo.AppendText(": " + value + "\n");
		}

		/// <summary>
		/// Turns diff text into RTF, one paragraph per line, with the colour picked from the line's
		/// start. Example: "+foo" gets \cf2 (green), "@@ -1 +1 @@" gets \cf5, "diff --git" gets
		/// \cf3, a line starting with a space gets \cf0, and any other start gets \cf4.
		/// </summary>
		public static String BuildColorizedRtf(string text)
		{
			StringBuilder rtf = new StringBuilder();
			// The colour table starts with an empty entry, so \cf0 is the default text colour and
			// entries 1 to 5 are red, green, blue, gray and brown.
			rtf.Append("{\\rtf1\\ansi");
			// color table
			rtf.Append("{\\colortbl;\\red255\\green0\\blue0;\\red0\\green128\\blue0;\\red0\\green0\\blue255;\\red192\\green192\\blue192;\\red165\\green42\\blue42;}");
			StringReader r = new StringReader(text);
			for (; ; )
			{
				String line = r.ReadLine();
				if (line == null) break;
				// Context lines are tested first, and header prefixes before the single '-' and
				// '+' checks, so "---" and "+++" file headers become blue rather than red or
				// green.
				if (line[0] == ' ')
				{
					rtf.Append("\\cf0 ");
				}
				else if (line.StartsWith("diff") || line.StartsWith("---") || line.StartsWith("+++"))
				{
					rtf.Append("\\cf3 "); // blue
				}
				else if (line.StartsWith("@@"))
				{
					rtf.Append("\\cf5 "); // brown
				}
				else if (line[0] == '-')
				{
					rtf.Append("\\cf1 ");
				}
				else if (line[0] == '+')
				{
					rtf.Append("\\cf2 ");
				}
				else
				{
					rtf.Append("\\cf4 "); // gray
				}
				// append text with escaping
				foreach (char ch in line)
				{
					// Backslash and braces are RTF control characters and are escaped by a leading
					// backslash.
					switch (ch)
					{
						case '\\':
						case '{':
						case '}':
							rtf.Append('\\');
							rtf.Append(ch);
							break;
						default:
							if (ch >= ' ' && ch <= 127)
							{
								rtf.Append(ch);
							}
							else
							{
								rtf.Append("\\u");
								rtf.Append((short)ch);
								rtf.Append('?');
							}
							break;
					}
				}
				// \par ends the paragraph; the reader strips the original line breaks.
				rtf.Append("\\par ");
			}
			rtf.Append("}");
			return rtf.ToString();
		}

		/// <summary>
		/// Rebuilds the log, row cache, graph and refs from scratch for the current file set and
		/// branch option.
		/// </summary>
		private void ReloadHistory()
		{
			SuspendLayout();
			WaitCursor.Wait();
			// Both workers write into idx and into cached rows, so they are cancelled and the
			// message loop is pumped until they stop before idx is cleared.
			if (bgwBranches.IsBusy) bgwBranches.CancelAsync();
			if (bgwGraph.IsBusy) bgwGraph.CancelAsync();
			while (bgwGraph.IsBusy || bgwBranches.IsBusy)
			{
				Application.DoEvents();
			}
			idx.Clear();
			txbRows.Clear();
			// An empty file list asks git log for the whole repository.
			String[] f = Files;
			if (chbFiles.Checked) { f = new String[] { }; }

			String st = "";
			List<String[]> parents = new List<String[]>();

			// Shows the files relative to the work tree, joined by the platform path separator.
			foreach (String s in f)
			{
				if (st.Length > 0) { st += System.IO.Path.PathSeparator; }
				st += Tools.GetRelativePath(s, Repo.WorkTree);
			}
			this.txtFiles.Text = st;

			try
			{
				// cbAll passes the all-branches option through to git log.
				log = GitCommand.Log(f, cbAll.Checked, Repo.WorkTree);
				lvCache = new ListViewItem[log.Count];
				lvDict = new Dictionary<string, ListViewItem>();
				int ind = 0;

				// Sub-item 0 holds no text because the graph column is painted from idx; sub-item
				// 1 is filled later by bgwBranches.
				foreach (LogItem item in log)
				{
					parents.Add(item.parents);
					ListViewItem lvi = new ListViewItem();
					lvi.SubItems.Add("");
					lvi.SubItems.Add(item.commit);
					lvi.SubItems.Add(item.author);
					lvi.SubItems.Add(item.authorDate.ToString());
					lvi.SubItems.Add(item.subject);
					lvi.ToolTipText = "Commit: " + item.commit + "\nAuthor: " + item.author + "\nDate: " + item.authorDate.ToString() + "\n" + item.subject;
					lvCache[ind++] = lvi;
					// On a duplicate hash the later row wins the dictionary entry.
					lvDict[item.commit] = lvi;
				}
				// Setting the virtual size makes the list ask for rows through
				// lvHistory_RetrieveVirtualItem.
				lvHistory.VirtualListSize = lvCache.Length;
				txbRows.Text = Convert.ToString(lvCache.Length);

				try
				{
					// The graph is computed only for more than one row; a single row is painted as
					// a lone dot without idx.
					pBar.Visible = lvCache.Length > 1;
					if (lvCache.Length > 1) bgwGraph.RunWorkerAsync(parents);
					if (lvCache.Length > 0) bgwBranches.RunWorkerAsync();
					ReloadSearch();
				}
				catch (Exception)
				{ }
			}
			catch (Exception e) { GitSCC.ShowError(this, e.Message); }
			this.ResumeLayout();
		}

		/// <summary>
		/// The history is reloaded each time the form becomes visible, not only the first time.
		/// </summary>
		private void HistoryForm_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible) return;
			ReloadHistory();
		}

		/// <summary>
		/// Opens the file picker with the current files ticked and preselects the file when there
		/// is only one; the log is reloaded only when the picker returns OK.
		/// </summary>
		private void btnFiles_Click(object sender, EventArgs e)
		{
			using (LsFilesForm lsFilesForm = new LsFilesForm(Repo))
			{
				lsFilesForm.CheckBoxes = true;
				lsFilesForm.CheckedFiles = Files;
				if (Files.Length == 1) lsFilesForm.SelectedFile = Files[0];
				if (lsFilesForm.ShowDialog() == DialogResult.OK)
				{
					Files = lsFilesForm.CheckedFiles;
					ReloadHistory();
				}
			}
		}

		private void viewProcess(string file)
		{
			ViewTool view = new ViewTool();
			try
			{
				view.Start(file);
			}
			catch (Exception ex) { GitSCC.ShowError(this, ex); }
		}

		/// <summary>
		/// Passes the commit hashes of all selected rows to SelectFileForm and returns the file
		/// chosen there, or null if it was cancelled.
		/// </summary>
		private string GetFileName()
		{
			String[] files = new String[lvHistory.SelectedIndices.Count];
			for (int i = 0; i < lvHistory.SelectedIndices.Count; i++)
			{
				files[i] = lvCache[lvHistory.SelectedIndices[i]].SubItems[2].Text;
			}

			using (SelectFileForm selF = new SelectFileForm(files, Repo))
			{
				if (selF.ShowDialog() == DialogResult.OK) return selF.FileName;
				return null;
			}
		}

		/// <summary>
		/// Writes the chosen file as it was at the selected commit to a temporary file, opens it in
		/// the view tool, and deletes the temporary file afterwards even when a step fails.
		/// </summary>
		private void btnView_Click(object sender, EventArgs e)
		{
			String file = GetFileName();
			if (file == null) return;

			LogItem item = log[lvHistory.SelectedIndices[0]];
			String tmp = System.IO.Path.GetTempFileName();
			try
			{
				GitCommand.CatFile(item.commit, file, tmp, Repo.WorkTree);
				viewProcess(tmp);
			}
			catch (Exception ex) { GitSCC.ShowError(this, ex.Message); }
			finally { System.IO.File.Delete(tmp); }
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			String file = GetFileName();
			if (file == null) return;
			LogItem item = log[lvHistory.SelectedIndices[0]];

			saveFileDialog.FileName = System.IO.Path.GetFileName(file);
			String ext = System.IO.Path.GetExtension(file);
			// Example: for "Form.cs" the filter becomes ".cs files (*.cs)|*.cs|All files
			// (*.*)|*.*".
			saveFileDialog.Filter = ext + " files (*" + ext + ")|*" + ext + "|All files (*.*)|*.*";
			if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
			try
			{
				GitCommand.CatFile(item.commit, file, saveFileDialog.FileName, Repo.WorkTree);
			}
			catch (Exception ex) { GitSCC.ShowError(this, ex.Message); }
		}

		/// <summary>
		/// Same temp-file flow as View, but the file holds the blame output for the chosen file at
		/// the selected commit.
		/// </summary>
		private void btnBlame_Click(object sender, EventArgs e)
		{
			String file = GetFileName();
			if (file == null) return;
			LogItem item = log[lvHistory.SelectedIndices[0]];
			String tmp = System.IO.Path.GetTempFileName();
			try
			{
				GitCommand.Blame(item.commit, file, tmp, Repo.WorkTree);
				viewProcess(tmp);
			}
			catch (Exception ex) { GitSCC.ShowError(this, ex.Message); }
			finally { System.IO.File.Delete(tmp); }
		}

		/// <summary>
		/// Ok is enabled only with one row selected, so SelectedIndices[0] is that row.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{

			WaitCursor.Wait();
			if (bgwBranches.IsBusy) bgwBranches.CancelAsync();
			if (bgwGraph.IsBusy) bgwGraph.CancelAsync();
			// Workers are stopped before the dialog result is set, since setting it closes a modal
			// dialog.
			while (bgwGraph.IsBusy || bgwBranches.IsBusy)
			{
				Application.DoEvents();
			}
			savecoords();
			LogItem item = log[lvHistory.SelectedIndices[0]];
			m_Commit = item.commit;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Paints every cell: column 0 draws the graph from idx, column 1 draws ref badges from the
		/// refs Tag, and the other columns draw plain text trimmed with an ellipsis.
		/// </summary>
		private void lvHistory_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			StringFormat s = StringFormat.GenericDefault;
			s.Trimming = StringTrimming.EllipsisCharacter;
			e.Graphics.SetClip(e.Bounds);
			// Even rows get a light background; selection colours then depend on whether the list
			// has focus.
			if (e.ItemIndex % 2 == 0) e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
			if (e.Item.Selected && lvHistory.ContainsFocus) e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, e.Bounds);
			if (e.Item.Selected && !lvHistory.ContainsFocus) e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, e.Bounds);
			if (e.ColumnIndex > 1)
			{
				if (e.Item.Selected) e.Graphics.DrawString(e.SubItem.Text, SystemFonts.DefaultFont, SystemBrushes.ActiveCaptionText, e.Bounds, s);
				else e.Graphics.DrawString(e.SubItem.Text, SystemFonts.DefaultFont, SystemBrushes.WindowText, e.Bounds, s);
				return;
			}
			PointF p;
			if (e.ColumnIndex == 1)
			{
				if (lvCache[e.ItemIndex].SubItems[1].Tag == null) return;
				p = e.Bounds.Location;
				// The Tag holds '|'-separated refs whose first character gives the kind: '~' tag,
				// '`' local branch, '^' remote. Example: "~v1.0|`master" draws a gold "v1.0"
				// badge, then 5 pixels on, a green "master" badge.
				String[] tags = lvCache[e.ItemIndex].SubItems[1].Tag.ToString().Split('|');

				foreach (string s1 in tags)
				{
					if (s1.IndexOf('~', 0) == 0)
					{

						SizeF S = e.Graphics.MeasureString(s1.TrimStart('~'), this.Font, e.Bounds.Size);
						e.Graphics.FillRectangle(Brushes.Gold, p.X, p.Y, S.Width, S.Height - 2);
						e.Graphics.DrawString(s1.TrimStart('~'), Font, Brushes.Black, p, s);
						e.Graphics.DrawRectangle(Pens.Black, p.X, p.Y, S.Width, S.Height - 2);
						p += new SizeF(S.Width + 5, 0);
					}
					if (s1.IndexOf('`', 0) == 0)
					{
						SizeF S = e.Graphics.MeasureString(s1.TrimStart('`'), this.Font, e.Bounds.Size);
						e.Graphics.FillRectangle(Brushes.LawnGreen, p.X, p.Y, S.Width, S.Height - 2);
						e.Graphics.DrawString(s1.TrimStart('`'), Font, Brushes.Black, p, s);
						e.Graphics.DrawRectangle(Pens.Black, p.X, p.Y, S.Width, S.Height - 2);
						p += new SizeF(S.Width + 5, 0);
					}
					// A remote is split at '/': the part before it gets a pink background and the
					// part after it a green one, and one frame is drawn around the whole name.
					// Example: "origin/master" is pink "origin" plus green "master".
					if (s1.IndexOf('^', 0) == 0)
					{

						string[] r = s1.Split('/');
						SizeF S = e.Graphics.MeasureString(r[0].TrimStart('^'), this.Font, e.Bounds.Size);
						e.Graphics.FillRectangle(Brushes.LightPink, p.X, p.Y, S.Width, S.Height - 2);
						SizeF U = e.Graphics.MeasureString(r[1], this.Font, e.Bounds.Size);
						e.Graphics.FillRectangle(Brushes.LawnGreen, p.X + S.Width, p.Y, U.Width, U.Height - 2);
						SizeF K = e.Graphics.MeasureString(s1.TrimStart('^'), this.Font, e.Bounds.Size);
						e.Graphics.DrawString(s1.TrimStart('^'), Font, Brushes.Black, p, s);
						e.Graphics.DrawRectangle(Pens.Black, p.X, p.Y, K.Width - 1, K.Height - 2);
						p += new SizeF(K.Width + 5, 0);
					}
				}
				return;
			}
			if (e.ColumnIndex == 0)
			{
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
				List<int> idxc = new List<int>();
				// Lane j is drawn 10 pixels to the right of lane j-1, with lines at x + 5 + 10j
				// and a 6-pixel dot at x + 2 + 10j.
				List<Brush> brush = new List<Brush> { Brushes.Blue, Brushes.Brown, Brushes.Green, Brushes.Red, Brushes.Chocolate, Brushes.Navy, Brushes.Gold, Brushes.Violet, Brushes.DarkRed };
				int k = 0;
				// A single-row log has no idx data, so only a black dot is drawn.
				if (lvCache.Length == 1)
				{
					e.Graphics.FillEllipse(Brushes.Black, e.Bounds.Location.X + 2, e.Bounds.Top + (e.Bounds.Bottom - e.Bounds.Top) / 2 - 4, 6, 6);
					return;
				}

				for (int j = 0; j < idx[e.ItemIndex].Count; j++)
				{
					// A dot gets a line up only if the row above uses the same lane, and a line
					// down only if the row below uses it and is not a sideways branch (3).
					if (idx[e.ItemIndex][j] == 1)
					{
						if (e.ItemIndex != 0)
							if (idx[e.ItemIndex - 1].Count > j)
								if (idx[e.ItemIndex - 1][j] != 0)
									e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(5 + 10 * j, 0), e.Bounds.Location + new Size(5 + 10 * j, (e.Bounds.Bottom - e.Bounds.Top) / 2 - 3));
						if ((e.ItemIndex + 1) < idx.Count)
							if (idx[e.ItemIndex + 1].Count > j)
								if (idx[e.ItemIndex + 1][j] != 0 && idx[e.ItemIndex + 1][j] != 3)
									e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(5 + 10 * j, (e.Bounds.Bottom - e.Bounds.Top) / 2 + 3), e.Bounds.Location + new Size(5 + 10 * j, e.Bounds.Bottom - e.Bounds.Top));
						e.Graphics.FillEllipse(brush[k], e.Bounds.Location.X + 2 + 10 * j, e.Bounds.Top + (e.Bounds.Bottom - e.Bounds.Top) / 2 - 4, 6, 6);
						idxc.Add(j);
					}
					// A join draws a diagonal from the top of lane j to the row's dot, found as
					// the first lane holding 1 or 5.
					if (idx[e.ItemIndex][j] == 2)
					{
						int dotLane = 0;
						// The row's dot is a 1, or a 5 where the commit is a root.
						for (; idx[e.ItemIndex][dotLane] != 1 && idx[e.ItemIndex][dotLane] != 5; dotLane++) ;
						e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(5 + 10 * j, 0), e.Bounds.Location + new Size(6 + 10 * dotLane, (e.Bounds.Bottom - e.Bounds.Top) / 2 - 1));
					}
					// A branch draws a horizontal line from the row's dot to lane j and then down
					// to the bottom of the row.
					if (idx[e.ItemIndex][j] == 3)
					{
						int dotLane = 0;
						for (; idx[e.ItemIndex][dotLane] != 1; dotLane++) ;
						e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(7 + 10 * dotLane, (e.Bounds.Bottom - e.Bounds.Top) / 2 - 1), e.Bounds.Location + new Size(5 + 10 * j, (e.Bounds.Bottom - e.Bounds.Top) / 2 - 1));
						e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(5 + 10 * j, (e.Bounds.Bottom - e.Bounds.Top) / 2 - 1), e.Bounds.Location + new Size(5 + 10 * j, e.Bounds.Bottom - e.Bounds.Top));
					}
					if (idx[e.ItemIndex][j] == 4)
					{
						e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(5 + 10 * j, 0), e.Bounds.Location + new Size(5 + 10 * j, e.Bounds.Bottom - e.Bounds.Top));
					}
					if (idx[e.ItemIndex][j] == 5)
					{
						e.Graphics.DrawLine(new Pen(brush[k]), e.Bounds.Location + new Size(5 + 10 * j, 0), e.Bounds.Location + new Size(5 + 10 * j, (e.Bounds.Bottom - e.Bounds.Top) / 2 - 3));
						e.Graphics.FillEllipse(brush[k], e.Bounds.Location.X + 2 + 10 * j, e.Bounds.Top + (e.Bounds.Bottom - e.Bounds.Top) / 2 - 4, 6, 6);
						idxc.Add(j);
					}
					if (idx[e.ItemIndex][j] == 6)
					{
						e.Graphics.FillEllipse(brush[k], e.Bounds.Location.X + 2 + 10 * j, e.Bounds.Top + (e.Bounds.Bottom - e.Bounds.Top) / 2 - 4, 6, 6);
					}

					// k runs 0 to 8 and then wraps, so lane j always uses brush[j % 9]; example:
					// lane 10 uses Brown.
					if (k <= 7) k++;
					else k = 0;

				}
				// When a row holds more than one dot, a dotted black line links its first and last
				// dot.
				if (idxc.Count > 1)
				{
					Pen pen = new Pen(Brushes.Black);
					try
					{
						pen.DashStyle = DashStyle.Dot;
						e.Graphics.SmoothingMode = SmoothingMode.None;
						e.Graphics.DrawLine(pen, e.Bounds.Location + new Size(7 + 10 * idxc[0], (e.Bounds.Bottom - e.Bounds.Top) / 2 - 1), e.Bounds.Location + new Size(3 + 10 * idxc[idxc.Count - 1], (e.Bounds.Bottom - e.Bounds.Top) / 2 - 1));
					}
					finally { if (pen != null) pen.Dispose(); }
				}
			}
		}

		private void lvHistory_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void cbAll_CheckedChanged(object sender, EventArgs e)
		{
			ReloadHistory();
		}

		private void HistoryForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			WaitCursor.Wait();
			if (bgwBranches.IsBusy) bgwBranches.CancelAsync();
			if (bgwGraph.IsBusy) bgwGraph.CancelAsync();
			while (bgwGraph.IsBusy || bgwBranches.IsBusy)
			{
				Application.DoEvents();
			}
			savecoords();
		}

		/// <summary>
		/// Data columns are fitted to their content, but fall back to the header width when that
		/// leaves less than 20 pixels; the graph column always uses the header width.
		/// </summary>
		private void lvHistory_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column > 0)
			{
				lvHistory.AutoResizeColumn(e.Column, ColumnHeaderAutoResizeStyle.ColumnContent);
				if (lvHistory.Columns[e.Column].Width < 20) lvHistory.AutoResizeColumn(e.Column, ColumnHeaderAutoResizeStyle.HeaderSize);
			}
			else lvHistory.AutoResizeColumn(e.Column, ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		/// <summary>
		/// The state is always saved; coordinates are saved only in the Normal state, so a
		/// maximized window keeps its last normal bounds.
		/// </summary>
		private void savecoords()
		{
			Config.SaveFormState(this);
			if (WindowState == FormWindowState.Normal) Config.SaveFormCoords(this);
		}

		/// <summary>
		/// View Diffs is enabled only for two or three selected rows, so the commits are passed in
		/// selection order, and c3 stays null for two.
		/// </summary>
		private void btnDiffs_Click(object sender, EventArgs e)
		{
			String file = GetFileName();
			if (file == null) return;
			String c1 = log[lvHistory.SelectedIndices[0]].commit;
			String c2 = log[lvHistory.SelectedIndices[1]].commit;
			String c3 = null;
			if (lvHistory.SelectedIndices.Count == 3) { c3 = log[lvHistory.SelectedIndices[2]].commit; }

			using (DiffComplexForm dc = new DiffComplexForm(file, c1, c2, c3, Repo))
				dc.ShowDialog(this);
		}

		/// <summary>
		/// Rows are served straight from lvCache, so edits made to cached items by bgwBranches show
		/// on the next repaint.
		/// </summary>
		private void lvHistory_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			e.Item = this.lvCache[e.ItemIndex];
		}

		public string GetName()
		{
			return "History";
		}

		public string GetState()
		{
			return this.WindowState.ToString();
		}

		/// <summary>
		/// Only "Maximized" and "Normal" are applied; any other value leaves the state unchanged.
		/// </summary>
		public void SetState(string s)
		{
			if (s == "Maximized") WindowState = FormWindowState.Maximized;
			if (s == "Normal") WindowState = FormWindowState.Normal;
		}

		/// <summary>
		/// Twelve comma-separated values: left, top, width, height, both splitter distances, then
		/// the six column widths. SetCoords reads the same order.
		/// </summary>
		public string GetCoords()
		{
			return Left + "," + Top + "," + Width + "," + Height + "," + splitContainer1.SplitterDistance + "," + splitContainer2.SplitterDistance + "," + lvHistory.Columns[0].Width + "," + lvHistory.Columns[1].Width + "," + lvHistory.Columns[2].Width + "," + lvHistory.Columns[3].Width + "," + lvHistory.Columns[4].Width + "," + lvHistory.Columns[5].Width;
		}

		/// <summary>
		/// Any parse failure or bad position falls back to centring on screen. Example on a
		/// 1920x1080 screen: "100,50,700,520,267,141,60,76,69,135,120,170" sets Left 100 and Top
		/// 50, since they are at least -5 and 16 or more pixels from the right and bottom edges. It
		/// sets the size because 700 &lt; 1920 and 520 &lt; 1080, and it sets the splitters because
		/// 141 &lt; 267.
		/// </summary>
		public void SetCoords(string c)
		{
			try
			{
				if (c == null) { StartPosition = FormStartPosition.CenterScreen; return; }
				String[] coords = c.Split(',');
				// Strings with any other field count are ignored, leaving the designer layout.
				if (coords.Length == 12)
				{
					if (this.WindowState == FormWindowState.Normal)
					{
						if (int.Parse(coords[0]) < -5 || int.Parse(coords[1]) < -5 || SystemInformation.PrimaryMonitorSize.Width - int.Parse(coords[0]) < 16 || SystemInformation.PrimaryMonitorSize.Height - int.Parse(coords[1]) < 16)
						{
							StartPosition = FormStartPosition.CenterScreen;
						}
						else
						{
							Left = int.Parse(coords[0]);
							Top = int.Parse(coords[1]);
						}
						if (SystemInformation.PrimaryMonitorSize.Width > int.Parse(coords[2]) && SystemInformation.PrimaryMonitorSize.Height > int.Parse(coords[3]))
						{
							Width = int.Parse(coords[2]);
							Height = int.Parse(coords[3]);
							// Splitters are set only when the inner distance is smaller than the
							// outer one.
							if (int.Parse(coords[5]) < int.Parse(coords[4]))
							{
								splitContainer1.SplitterDistance = int.Parse(coords[4]);
								splitContainer2.SplitterDistance = int.Parse(coords[5]);
							}
							lvHistory.Columns[0].Width = int.Parse(coords[6]);
							lvHistory.Columns[1].Width = int.Parse(coords[7]);
							lvHistory.Columns[2].Width = int.Parse(coords[8]);
							lvHistory.Columns[3].Width = int.Parse(coords[9]);
							lvHistory.Columns[4].Width = int.Parse(coords[10]);
							lvHistory.Columns[5].Width = int.Parse(coords[11]);
						}
					}
				}
			}
			catch { StartPosition = FormStartPosition.CenterScreen; }
		}

		/// <summary>
		/// Walks the log top to bottom and, for each commit, traces each parent's lane down to the
		/// row holding that parent, writing the lane codes described on idx.
		/// </summary>
		private void bgwGraph_DoWork(object sender, DoWorkEventArgs e)
		{
			List<string> reachedParents = new List<String>();
			// One more row than log entries is created, so row i + 1 exists even for the last
			// commit.
			idx.Add(new List<int>(0));
			while (idx.Count < log.Count + 1) idx.Add(new List<int>(0));
			for (int i = 0; i < log.Count; i++)
			{
				if (bgwGraph.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// Each commit adds a spare empty lane to its own row and to the next one.
				idx[i].Add(0);
				idx[i + 1].Add(0);
				int k = 0;
				if (log[i].parents.Length != 0)
				{
					// The lane is the one where a child already placed this commit's dot;
					// otherwise the first lane not holding a pass-through or a root is used.
					for (; idx[i][k] != 1 && k < idx[i].Count - 1; k++) ;
					if (idx[i][k] != 1)
					{
						k = 0;
						for (; (idx[i][k] == 4 || idx[i][k] == 5) && (k < idx[i].Count); k++) ;
					}
					// A commit with no dot yet is a new tip; its lane skips past lanes where the
					// previous row holds a join or a root, stopping at that row's dot.
					if (idx[i][k] == 0)
					{
						if (i != 0)
							if (idx[i][k] != 1)
							{
								while ((k < idx[i - 1].Count) && (idx[i - 1][k] == 2 || idx[i - 1][k] == 5))
								{
									k++;
									if (idx[i - 1][k] == 1 || k == idx[i - 1].Count) break;
								}
							}
						idx[i][k] = 1;
					}

					// Marks lane k as a pass-through (4) in each row until the first parent's row.
					// A parent already reached from another child gets a join (2) there instead of
					// a second dot; otherwise it gets a dot, or a root (5) when it has no parents.
					for (int j = i + 1; j < log.Count; j++)
					{
						if (bgwGraph.CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						// Pads row j so lane k exists with one spare lane after it. Example: k = 2
						// and Count 2 adds zeros until Count is 4.
						for (; k >= idx[j].Count - 1; ) idx[j].Add(0);
						if (log[j].commit == log[i].parents[0])
						{
							if (reachedParents.Contains(log[i].parents[0]))
							{
								idx[j][k] = 2;
								break;
							}
							reachedParents.Add(log[i].parents[0]);
							if (log[j].parents.Length == 0)
							{
								idx[j][k] = 5;
								break;
							}
							else idx[j][k] = 1;
							break;
						}
						else idx[j][k] = 4;
					}

					// Each further parent of a merge takes the first free lane in this row, marked
					// 3, and is traced down the same way, ending in a dot or a root.
					if (log[i].parents.Length > 1)
					{
						for (int j2 = 1; j2 < log[i].parents.Length; j2++)
						{
							if (bgwGraph.CancellationPending)
							{
								e.Cancel = true;
								return;
							}
							idx[i].Add(0);
							k = 0;
							while (idx[i][k] != 0)
							{
								k++;
								if (idx[i + 1].Count < k) { idx[i + 1].Add(0); }
							}
							idx[i][k] = 3;
							for (int j = i + 1; j < log.Count; j++)
							{
								if (bgwGraph.CancellationPending)
								{
									e.Cancel = true;
									return;
								}
								for (; k >= idx[j].Count - 1; ) idx[j].Add(0);

								if (log[j].commit != log[i].parents[j2])
								{
									idx[j][k] = 4;
								}
								else
								{
									if (log[j].parents.Length == 0)
									{
										idx[j][k] = 5;
										break;
									}
									else idx[j][k] = 1;
									break;
								}
							}
						}
					}
				}
				else
				{
					// A parentless commit that no child placed, and that has no dot, join or
					// branch yet in its row, gets a lone dot (6) in the first free lane.
					bool noDotOrJoin = true;
					for (; k < idx[i].Count - 1; k++)
					{
						if (idx[i][k] == 1 || idx[i][k] == 2 || idx[i][k] == 3 || idx[i][k] == 5)
						{
							noDotOrJoin = false;
							break;
						}
					}
					k = 0;
					if (noDotOrJoin)
					{
						for (; idx[i][k] != 0 && k < idx[i].Count - 1; k++) ;
						idx[i][k] = 6;
					}
				}
				// Progress is a whole percentage of rows done; example: row 50 of 200 reports 25.
				bgwGraph.ReportProgress(100 * i / log.Count);
			}
		}

		private void bgwGraph_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			pBar.Value = e.ProgressPercentage;
		}

		private void bgwGraph_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			pBar.Visible = false;
		}

		/// <summary>
		/// Bolds the chosen mode, resets the red "not found" colour and maps the mode to a sub-item
		/// index: Commits 2, Authors 3, Date 4, Messages 5, Revision 0.
		/// </summary>
		private void mnuSearch_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			tbSearch.BackColor = SystemColors.Window;
			for (Int32 i = 0; i < mnuSearch.Items.Count; i++)
				mnuSearch.Items[i].Font = this.Font;
			e.ClickedItem.Font = new Font(Font, FontStyle.Bold);
			if (e.ClickedItem.Text.Equals("Revision"))
				sIdx = 0;
			else
				if (e.ClickedItem.Text.Equals("Commits"))
					sIdx = 2;
				else
					if (e.ClickedItem.Text.Equals("Authors"))
						sIdx = 3;
					else
						if (e.ClickedItem.Text.Equals("Date"))
							sIdx = 4;
						else
							if (e.ClickedItem.Text.Equals("Messages"))
								sIdx = 5;
			ReloadSearch();
		}

		/// <summary>
		/// Fills the search box's suggestions from the chosen column of every cached row; revision
		/// mode has no suggestions.
		/// </summary>
		private void ReloadSearch()
		{
			WaitCursor.Wait();
			tbSearch.AutoCompleteSource = AutoCompleteSource.None;
			tbSearch.AutoCompleteCustomSource.Clear();
			if (sIdx == 0)
				return;
			foreach (ListViewItem i in lvCache)
			{
				tbSearch.AutoCompleteCustomSource.Add(i.SubItems[sIdx].Text);
			}
			tbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
		}

		private void btnSearchType_Click(object sender, EventArgs e)
		{
			mnuSearch.Show(btnSearchType, 0, btnSearchType.Height);
		}

		/// <summary>
		/// Selects the first row whose searched column starts with the text. A failed revision
		/// parse, or running past either end of the list, turns the box red and leaves the
		/// selection unchanged.
		/// </summary>
		private void Search()
		{
			String sSearch;
			Int32 n = 0;
			Int32 sSearchIdx = this.sIdx;
			try
			{
				// In revision mode the text is resolved to a hash, and the scan starts at row 0 of
				// the commit column.
				if (sIdx == 0)
				{
					sSearch = GitCommand.RevParse(tbSearch.Text, Repo.GitDir);
					sSearchIdx = 2;
				}
				else
				{
					sSearch = tbSearch.Text;
					// In the other modes the scan starts one row after or before the last selected
					// row, so repeated searches step through matches.
					if (lvHistory.SelectedIndices.Count != 0)
						if (searchForward)
							n = lvHistory.SelectedIndices[(lvHistory.SelectedIndices.Count - 1)] + 1;
						else
							n = lvHistory.SelectedIndices[(lvHistory.SelectedIndices.Count - 1)] - 1;
				}
				while (lvCache[n].SubItems[sSearchIdx].Text.IndexOf(sSearch, 0) != 0 && n < lvCache.Length)
				{
					if (searchForward)
						n++;
					else
						n--;
				}
			}
			catch
			{
				tbSearch.BackColor = Color.Red;
				return;
			}
			lvHistory.SelectedIndices.Clear();
			lvHistory.SelectedIndices.Add(n);
			lvHistory.EnsureVisible(n);
		}

		private void tbSearch_Click(object sender, EventArgs e)
		{
			tbSearch.BackColor = SystemColors.Window;
		}

		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			tbSearch.BackColor = SystemColors.Window;
		}

		private void bgwBranches_DoWork(object sender, DoWorkEventArgs e)
		{
			ListViewItem row;
			// Refs are matched to rows by commit hash; refs whose commit is not in the current log
			// are skipped.
			foreach (RefListItem i in refList)
			{
				if (bgwBranches.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// Tag starts as null, and null + string gives the string, so every entry gets a
				// leading '|' (and the text a leading "; "). Both are trimmed below; a ref of no
				// listed kind (refs/stash) leaves a null Tag as it is.
				if (lvDict.TryGetValue(i.Sha1, out row))
				{
					if (i.Name.IndexOf("refs/tags") == 0)
					{
						row.SubItems[1].Tag = row.SubItems[1].Tag + "|~" + i.ShortName;
						row.SubItems[1].Text = row.SubItems[1].Text + ";  " + i.ShortName;
					}
					else if (i.Name.IndexOf("refs/heads") == 0)
					{
						row.SubItems[1].Tag = row.SubItems[1].Tag + "|`" + i.ShortName;
						row.SubItems[1].Text = row.SubItems[1].Text + ";  " + i.ShortName;
					}
					else if (i.Name.IndexOf("refs/remotes") >= 0)
					{
						row.SubItems[1].Tag = row.SubItems[1].Tag + "|^" + i.ShortName;
						row.SubItems[1].Text = row.SubItems[1].Text + ";  " + i.ShortName;
					}
					row.SubItems[1].Tag = row.SubItems[1].Tag?.ToString().TrimStart('|');
					row.SubItems[1].Text = row.SubItems[1].Text.TrimStart(';', ' ');
				}
			}
		}

		/// <summary>
		/// Restores the grey, centred "Quick find" placeholder when the box is left empty;
		/// tbSearch_Enter removes it again.
		/// </summary>
		private void tbSearch_Leave(object sender, EventArgs e)
		{
			if (tbSearch.Text.Length == 0)
			{
				tbSearch.TextAlign = HorizontalAlignment.Center;
				tbSearch.ForeColor = SystemColors.GrayText;
				tbSearch.Text = "Quick find";
			}
		}

		private void tbSearch_Enter(object sender, EventArgs e)
		{
			if (tbSearch.Text == "Quick find")
			{
				tbSearch.TextAlign = HorizontalAlignment.Left;
				tbSearch.ForeColor = SystemColors.WindowText;
				tbSearch.Text = "";
			}
		}

		/// <summary>
		/// KeyPreview lets the form see keys first: Ctrl+F focuses the search box, and Ctrl+N and
		/// Ctrl+B search forward or back only for real text outside revision mode.
		/// </summary>
		private void HistoryForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F && e.Control)
				tbSearch.Focus();
			if (tbSearch.Text != "Quick find" && tbSearch.Text.Length != 0 && sIdx != 0)
			{
				if (e.KeyCode == Keys.N && e.Control)
				{
					searchForward = true;
					Search();
				}
				if (e.KeyCode == Keys.B && e.Control)
				{
					searchForward = false;
					Search();
				}
			}
		}

		/// <summary>
		/// Enter always searches forward, in every mode including revision.
		/// </summary>
		private void tbSearch_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && tbSearch.Text.Length != 0)
			{
				searchForward = true;
				Search();
			}
		}

		/// <summary>
		/// "All repository" disables the file picker and reloads the log without a file filter.
		/// </summary>
		private void chbFiles_CheckedChanged(object sender, EventArgs e)
		{
			btnFiles.Enabled = txtFiles.Enabled = !chbFiles.Checked;
			ReloadHistory();
		}
	}
}
