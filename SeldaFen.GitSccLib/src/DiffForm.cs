/*
 * Shows the given diff text in a read-only, unwrapped, fixed-width box that grows with the window,
 * under the title the caller passes; Close or Escape dismisses it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Shows a unified diff (the output of git diff) read-only; the title names the two sides.
	/// </summary>
	public class DiffForm : Form
	{
		private IContainer components;
		private TextBox txtDiff;
		private Button btnClose;

		public DiffForm(string diffText, string title)
		{
			InitializeComponent();
			this.Text = title;
			txtDiff.Text = Launcher.FixCRLF(diffText);
			// Puts the caret at the start with an empty selection, so the text does not open
			// highlighted.
			txtDiff.Select(0, 0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.txtDiff = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtDiff
			// 
			this.txtDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDiff.BackColor = System.Drawing.SystemColors.Window;
			this.txtDiff.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtDiff.Location = new System.Drawing.Point(12, 12);
			this.txtDiff.Multiline = true;
			this.txtDiff.Name = "txtDiff";
			this.txtDiff.ReadOnly = true;
			this.txtDiff.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDiff.Size = new System.Drawing.Size(600, 380);
			this.txtDiff.TabIndex = 0;
			this.txtDiff.WordWrap = false;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(537, 402);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// DiffForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(624, 437);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtDiff);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "DiffForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Diff";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
