/*
 * Commit-message page of the conflict wizard. Init fills the recent-comments menu from
 * Config.RecentComments and prefills the text box with the repository's merge message. Editing the
 * text enables Next only while it is non-empty. Next stores the text in the shared wizard data,
 * moves it to the front of the recent list (capped at ten), and switches to a new Progress page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict
{
	/// <summary>
	/// Commit message page
	/// </summary>
	public class Message : ResolvePage
	{
		/// <summary>
		/// Creates the page
		/// </summary>
		/// <param name="wizard">Wizard manager</param>
		/// <param name="prevPage">Previous page</param>
		public Message(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();
		}

		#region Combo

        /// <summary>
        /// Load recent comments list
        /// </summary>
        private void LoadRecentMessages()
        {
        	// The designer-added disabled "(none)" item is removed only when there is at least one
        	// recent comment, so an empty history still shows the placeholder.
        	if (Config.RecentComments.Length > 0)
        		mnuRecent.Items.Clear();

            foreach (string real in Config.RecentComments)
			{
				// Collapses line breaks and tabs so each menu entry fits on one line, e.g.
				// "Fix\r\nbug" becomes "Fix bug".
				string fit = real.Replace("\r\n", " ").Replace('\t', ' ');
				string cut = Tools.ShortenString(fit, 80, " (…) ");

				ToolStripItem item = mnuRecent.Items.Add(cut);
				// The Tag keeps the unaltered message, so picking an entry in
				// mnuRecent_ItemClicked restores the original line breaks and tabs.
				item.Tag = real;
			}
        }

        /// <summary>
        /// Save recent comments list
        /// </summary>
        private void SaveRecentMessages()
        {
            string comment = txtComment.Text;

            List<String> recent = new List<string>(Config.RecentComments);
            // Removing before inserting moves an existing entry to the front instead of
            // duplicating it, e.g. ["a","b","c"] with "b" becomes ["b","a","c"].
            recent.Remove(comment);
            recent.Insert(0, comment);

            int count = 10;
            // Drops entries from index 10 onward until ten remain, so an eleventh, older message
            // falls off the end.
            while (recent.Count > count)
                recent.RemoveAt(count);

            Config.RecentComments = recent.ToArray();
        }

        #endregion

		#region WizardPage overriders

		public override void Init()
		{
			base.Init();

			LoadRecentMessages();
			// Assigning Text raises TextChanged when the value differs, which updates the enabled
			// state of Next.
			txtComment.Text = Data.Repo.GetMergeMessage();
		}


		protected override bool NeedsMerge()
		{
			return true;
		}

		#endregion

		#region Event handlers

		private void btnNext_Click(object sender, EventArgs e)
		{
			// The message is written to the shared wizard data before the history is saved and the
			// page changes.
			Data.Message = txtComment.Text;
			SaveRecentMessages();
			Wizard.SetPage(new Progress(Wizard, null));
		}

		private void btnRecent_Click(object sender, EventArgs e)
		{
			// Opens the menu directly below the button by offsetting it by the button's height.
			mnuRecent.Show(btnRecent, 0, btnRecent.Height);
		}

		private void mnuRecent_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			txtComment.Text = (string) e.ClickedItem.Tag;
		}

		private void txtComment_TextChanged(object sender, EventArgs e)
		{
			// Only the empty string disables Next; whitespace-only text still counts as a message.
			this.btnNext.Enabled = (txtComment.Text != "");
		}

		#endregion

		#region Local

		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.btnRecent = new System.Windows.Forms.Button();
			this.mnuRecent = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lblComment = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.panBody.SuspendLayout();
			this.mnuRecent.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Text = "All conflicts has been resolved. Now it is time to commit changes to finish the process. Please provide commit message.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(218, 13);
			this.lblHeaderTitle.Text = "You\'ve done, please commit changes";
			// 
			// panBody
			// 
			this.panBody.Controls.Add(this.lblComment);
			this.panBody.Controls.Add(this.btnRecent);
			this.panBody.Controls.Add(this.txtComment);
			// 
			// btnBack
			// 
			this.btnBack.Enabled = false;
			this.btnBack.TabIndex = 2;
			// 
			// btnNext
			// 
			this.btnNext.TabIndex = 3;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 4;
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			this.txtComment.AcceptsTab = true;
			this.txtComment.Location = new System.Drawing.Point(43, 41);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size(396, 169);
			this.txtComment.TabIndex = 0;
			this.txtComment.TextChanged += new System.EventHandler(this.txtComment_TextChanged);
			// 
			// btnRecent
			// 
			this.btnRecent.Location = new System.Drawing.Point(314, 216);
			this.btnRecent.Name = "btnRecent";
			this.btnRecent.Size = new System.Drawing.Size(125, 23);
			this.btnRecent.TabIndex = 1;
			this.btnRecent.Text = "Recent comments…";
			this.btnRecent.UseVisualStyleBackColor = true;
			this.btnRecent.Click += new System.EventHandler(this.btnRecent_Click);
			// 
			// mnuRecent
			// 
			this.mnuRecent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneToolStripMenuItem});
			this.mnuRecent.Name = "contextMenuStrip";
			this.mnuRecent.Size = new System.Drawing.Size(118, 26);
			this.mnuRecent.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuRecent_ItemClicked);
			// 
			// noneToolStripMenuItem
			// 
			this.noneToolStripMenuItem.Enabled = false;
			this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
			this.noneToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.noneToolStripMenuItem.Text = "(none)";
			// 
			// lblComment
			// 
			this.lblComment.AutoSize = true;
			this.lblComment.Location = new System.Drawing.Point(43, 22);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(310, 13);
			this.lblComment.TabIndex = 6;
			this.lblComment.Text = "Now you must commit the changes. Enter your commit message:";
			// 
			// Message
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Message";
			this.Controls.SetChildIndex(this.panBody, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.mnuRecent.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnRecent;
		private System.Windows.Forms.ContextMenuStrip mnuRecent;
		private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
		private System.Windows.Forms.Label lblComment;
		#endregion
		#endregion
	}
}
