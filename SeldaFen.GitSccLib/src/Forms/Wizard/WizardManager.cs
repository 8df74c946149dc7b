using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard
{
	/// <summary>
	/// The wizard window: shows one page at a time and keeps the data the pages share in
	/// UserData. Start runs it modally until a page calls Finish (OK) or Cancel (Cancel).
	/// </summary>
	public partial class WizardManager : Form
	{
		private object userData;
		private WizardPage currentPage;
		private bool ending;

		public WizardManager(object userData)
		{
			InitializeComponent();
			this.userData = userData;
		}

		/// <summary>
		/// The data the pages share; each page casts it to its wizard's WizParams.
		/// </summary>
		public object UserData
		{
			get { return userData; }
			set { userData = value; }
		}

		/// <summary>
		/// Shows the first page and runs the wizard modally; returns OK after Finish and Cancel
		/// after Cancel or the close box.
		/// </summary>
		public DialogResult Start(WizardPage firstPage)
		{
			SetPage(firstPage);
			return ShowDialog();
		}

		/// <summary>
		/// Makes the page the only visible one, sizes the window to it and initializes it. The
		/// page left stays (hidden) so that Back can show it again.
		/// </summary>
		public void SetPage(WizardPage page)
		{
			if (!Controls.Contains(page))
			{
				page.Location = new Point(0, 0);
				Controls.Add(page);
				// The pages are laid out for a 6x13 font and take the window's font once, here.
				page.Scale(new SizeF(CurrentAutoScaleDimensions.Width / page.AutoScaleDimensions.Width,
					CurrentAutoScaleDimensions.Height / page.AutoScaleDimensions.Height));
				page.LayoutButtons();
			}
			foreach (Control control in Controls)
			{
				if (control != page)
				{
					control.Visible = false;
				}
			}
			page.Visible = true;
			ClientSize = page.Size;
			currentPage = page;
			// Last, because Init may go on to another page at once.
			page.Init();
		}

		private void WizardManager_Load(object sender, EventArgs e)
		{
			ClientSize = currentPage.Size;
		}

		/// <summary>
		/// Called by the pages' Finish and Cancel.
		/// </summary>
		internal void End(DialogResult result)
		{
			ending = true;
			DialogResult = result;
			if (!Modal)
			{
				Close();
			}
		}

		private void WizardManager_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The close box goes through the page's Cancel, which may ask or refuse.
			if (!ending && e.CloseReason == CloseReason.UserClosing && currentPage != null)
			{
				e.Cancel = true;
				BeginInvoke(new MethodInvoker(currentPage.CancelByCloseBox));
			}
		}
	}
}
