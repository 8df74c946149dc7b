/*
 * Shows each file of an interrupted merge as either conflicted or solved, lets the user resolve
 * selected conflicted files in a merge tool, and allows Next only once no conflicted file remains.
 * RefreshFileList rebuilds the list from a diff of the index against the tree, plus checked-out
 * files that the diff does not contain. Each item's icon index is the only per-file state:
 * HasConflicts and SelectionHasConflicts read it to drive the Solve and Next buttons. Next then
 * leads to the Message page, the Complete page, or the caller's own next page.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict
{
	public class Conflict : ResolvePage
	{
		/// <summary>
		/// These values match the imageList slots (0 exclamation, 1 ok), and the conflict checks
		/// compare ImageIndex against them.
		/// </summary>
		const int ConflictIcon = 0;
		const int SolvedIcon = 1;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.Button btnSolve;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolTip toolTip;

		public Conflict(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}
		/// <summary>
		/// A null diff means a fresh one is fetched. The method returns true only if at least one
		/// item is listed. On an error it shows the message and returns false, and the list may be
		/// left partly filled.
		/// </summary>
		private bool RefreshFileList(DiffStatusResult diff)
		{
			listView.Clear();
			WaitCursor.Wait();
			try
			{
				if (diff == null)
					diff = SeldaFen.GitSccLib.GitCommand.DiffStatus(DiffTarget.IndexAndTree, Data.Repo.WorkTree);
				foreach (DiffStatusItem f in diff)
					if (f.IsUnmerged)
						listView.Items.Add(f.AbsolutePath, ConflictIcon);
					else
						listView.Items.Add(f.AbsolutePath, SolvedIcon);

				// Files that are checked out but absent from the diff have no unmerged entry, so
				// they are shown as solved.
				CheckOutList checkOut = Data.Repo.GetCheckOutList();
				foreach (string file in checkOut.Files)
					if (!diff.Contains(file))
						listView.Items.Add(file, SolvedIcon);

				Enabled = true;
				return listView.Items.Count != 0;
			}
			catch (Exception e)
			{
				GitSCC.ShowError(this, e.Message);
				return false;
			}
		}
		public override void Init()
		{
			base.Init();
			// Files solved before the wizard opened leave Next on.
			btnNext.Enabled = RefreshFileList(null) && !HasConflicts();
		}
		/// <summary>
		/// Writes the index stages of the file into a temporary directory. The first three paths
		/// returned are handed to the merge tool along with the working file. The file is staged
		/// only when the tool, or the user, reports success, and staging it turns its entry into a
		/// solved one on the next refresh.
		/// </summary>
		private void LaunchMergeTool(string file)
		{
			string dir = Tools.GetTempDirName();
			try
			{
				string[] files = SeldaFen.GitSccLib.GitCommand.CheckoutIndex(file, dir, Data.Repo.WorkTree);
				MergeTool mt = new MergeTool();
				bool ret = mt.Start(files[0], files[1], files[2], file);
				// When the exit code is not trusted, the user's Yes or No replaces the merge
				// tool's result.
				if (!Config.TrustExitCode)
					ret = MessageBox.Show(this, "Are you sure that all conflicts in the file \"" + file + "\" have been resolved?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
				if (ret)
					SeldaFen.GitSccLib.GitCommand.Add(new string[] { file }, Data.Repo.WorkTree);
			}
			finally
			{
				// Runs even if the checkout or the merge tool throws, so the temporary directory
				// is always removed.
				Directory.Delete(dir, true);
			}
		}
		/// <summary>
		/// Returns false for an empty list, so an empty page is not treated as conflicted.
		/// </summary>
		protected override bool HasConflicts()
		{
			bool ret = false;
			foreach (ListViewItem item in listView.Items)
				if (item.ImageIndex == ConflictIcon)
				{
					ret = true;
					break;
				}
			return ret;
		}
		private bool SelectionHasConflicts()
		{
			bool ret = false;
			foreach (ListViewItem item in listView.SelectedItems)
				if (item.ImageIndex == ConflictIcon)
				{
					ret = true;
					break;
				}
			return ret;
		}
		protected override bool NeedsMerge()
		{
			return Data.Repo.IsIncompleteMerge;
		}

		#region Event handlers

		private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			btnSolve.Enabled = SelectionHasConflicts();
		}
		/// <summary>
		/// A failure on one file is shown and the loop moves on to the next file. The list is
		/// rebuilt afterwards so that the icons reflect what has been staged.
		/// </summary>
		private void btnSolve_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listView.SelectedItems)
				if (item.ImageIndex == ConflictIcon)
					try
					{
						LaunchMergeTool(item.Text);
					}
					catch (Exception ex)
					{
						GitSCC.ShowError(this, ex);
					}
			RefreshFileList(null);
			if (HasConflicts())
			{
				btnSolve.Enabled = true;
				btnNext.Enabled = false;
			}
			else
			{
				btnNext.Enabled = true;
				btnSolve.Enabled = false;
			}
		}
		private void btnNext_Click(object sender, EventArgs e)
		{
			// A merge still incomplete after all files are solved goes on to the Message page;
			// otherwise control returns to the caller's next page, reporting success to the
			// parent data.
			if (Data.Repo.IsIncompleteMerge)
			{
				Wizard.SetPage(new Message(Wizard, PrevPage));
			}
			else if (Data.NextPage == null)
			{
				Data.Success = true;
				Wizard.SetPage(new Complete(Wizard, null));
			}
			else
			{
				// Only parent data that implements IResult is marked as successful; any other
				// parent data is passed on unchanged.
				if (Data.ParentData is IResult)
				{
					IResult data = (IResult)Data.ParentData;
					data.Success = true;
				}
				// Pages read their parameters from Wizard.UserData, so the parent's data is put
				// back before the caller's next page takes over.
				Wizard.UserData = Data.ParentData;
				Wizard.SetPage(Data.NextPage);
			}
		}
		#endregion

		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Conflict));
			this.listView = new System.Windows.Forms.ListView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.btnSolve = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "Please review list of files that have conflicts and manually resolve conflict for" +
	" each file.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(187, 13);
			this.lblHeaderTitle.Text = "Look at files that have conflicts";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.label1);
			this.panBody.Controls.Add(this.btnSolve);
			this.panBody.Controls.Add(this.listView);
			// 
			// btnBack
			// 
			this.btnBack.Enabled = false;
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.TabIndex = 2;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 3;
			// 
			// listView
			// 
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(43, 39);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(396, 171);
			this.listView.SmallImageList = this.imageList;
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.List;
			this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "exclamation.png");
			this.imageList.Images.SetKeyName(1, "ok.png");
			// 
			// btnSolve
			// 
			this.btnSolve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSolve.Enabled = false;
			this.btnSolve.Location = new System.Drawing.Point(364, 216);
			this.btnSolve.Name = "btnSolve";
			this.btnSolve.Size = new System.Drawing.Size(75, 23);
			this.btnSolve.TabIndex = 1;
			this.btnSolve.Text = "Solve…";
			this.btnSolve.UseVisualStyleBackColor = true;
			this.btnSolve.Click += new System.EventHandler(this.btnSolve_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(40, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(396, 29);
			this.label1.TabIndex = 10;
			this.label1.Text = "A conflict has been detected at the merge of the branches. To complete the merge " +
	"you will need to resolve conflicts.";
			// 
			// Conflict
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Conflict";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
