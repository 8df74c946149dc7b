namespace SeldaFen.GitSccLib
{
	partial class PropertiesForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvProperties = new System.Windows.Forms.ListView();
			this.colProperty = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvProperties
			// 
			this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colProperty,
			this.colValue});
			this.lvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvProperties.FullRowSelect = true;
			this.lvProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvProperties.Name = "lvProperties";
			this.lvProperties.TabIndex = 0;
			this.lvProperties.View = System.Windows.Forms.View.Details;
			// 
			// colProperty
			// 
			this.colProperty.Text = "Property";
			this.colProperty.Width = 110;
			// 
			// colValue
			// 
			this.colValue.Text = "Value";
			this.colValue.Width = 340;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlButtons.Height = 34;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			// 
			// PropertiesForm
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(470, 220);
			this.Controls.Add(this.lvProperties);
			this.Controls.Add(this.pnlButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ListView lvProperties;
		private System.Windows.Forms.ColumnHeader colProperty;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.FlowLayoutPanel pnlButtons;
		private System.Windows.Forms.Button btnClose;
	}
}
