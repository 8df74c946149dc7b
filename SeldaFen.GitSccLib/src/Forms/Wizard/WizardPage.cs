using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard
{
	/// <summary>
	/// A page of a wizard: the body panel the page fills, and the Back, Next and Cancel buttons
	/// below it. Back shows the previous page again and Cancel calls Cancel(); each page wires
	/// Next itself.
	/// </summary>
	public partial class WizardPage : UserControl
	{
		private WizardManager wizard;
		private WizardPage prevPage;

		public WizardPage()
		{
			InitializeComponent();
		}

		public WizardPage(WizardManager wizard, WizardPage prevPage)
		{
			InitializeComponent();
			this.wizard = wizard;
			this.prevPage = prevPage;
			btnBack.Enabled = prevPage != null;
		}

		protected WizardManager Wizard
		{
			get { return wizard; }
		}

		protected WizardPage PrevPage
		{
			get { return prevPage; }
		}

		/// <summary>
		/// Called each time the page is shown, also when coming back to it.
		/// </summary>
		public virtual void Init()
		{
		}

		/// <summary>
		/// Ends the wizard with OK.
		/// </summary>
		protected virtual void Finish()
		{
			wizard.End(DialogResult.OK);
		}

		/// <summary>
		/// Ends the wizard with Cancel.
		/// </summary>
		protected virtual void Cancel()
		{
			wizard.End(DialogResult.Cancel);
		}

		/// <summary>
		/// The window's close box acts as the Cancel button, when that is enabled.
		/// </summary>
		internal void CancelByCloseBox()
		{
			if (btnCancel.Enabled)
			{
				Cancel();
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			if (PrevPage != null)
			{
				Wizard.SetPage(PrevPage);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Cancel();
		}

		/// <summary>
		/// Puts the buttons below the body panel, whose size each page's designer code sets, and
		/// gives the page the size of both.
		/// </summary>
		internal void LayoutButtons()
		{
			panButtons.Top = panBody.Bottom;
			this.Size = new System.Drawing.Size(panBody.Right, panButtons.Bottom);
		}
	}
}
