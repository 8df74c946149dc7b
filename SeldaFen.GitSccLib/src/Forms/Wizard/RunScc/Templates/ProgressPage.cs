/*
 * Runs a subclass's DoWork override on a background worker while the page shows a progress bar,
 * status label and details box. Init saves and disables the Back, Next and Cancel buttons, shows a
 * wait cursor and starts the worker. DoWork reports through ReportProgress and ReportDetails, and
 * the handlers update the controls. When the worker ends, Completed gets any exception and
 * restores the buttons.
 */
namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class ProgressPage : InteriorPage
    {
		/// <summary>
		/// Enabled states captured in Init and put back by Completed.
		/// </summary>
		private bool _back;
		private bool _next;
		private bool _cancel;
		private class UserState
		{
			public readonly bool IsDetails;
			public readonly string State;

			public UserState(bool isDetails, string state)
			{
				this.IsDetails = isDetails;
				this.State = state;
			}
		}

		public ProgressPage()
        {
            InitializeComponent();
        }

		public ProgressPage(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
        {
            InitializeComponent();
		}

		public override void Init()
		{
			base.Init();
			_back = btnBack.Enabled;
			_next = btnNext.Enabled;
			_cancel = btnCancel.Enabled;
			btnBack.Enabled = false;
			btnNext.Enabled = false;
			btnCancel.Enabled = false;
			WaitCursor.Wait();
			backgroundWorker.RunWorkerAsync();
		}

		protected virtual void DoWork()
		{
		}

		/// <summary>
		/// The base version restores the buttons saved in Init. e is the exception thrown by
		/// DoWork, or null if it finished normally.
		/// </summary>
		protected virtual void Completed(Exception e)
		{
			btnBack.Enabled = _back;
			btnNext.Enabled = _next;
            btnCancel.Enabled = _cancel;
		}

		protected void ReportProgress(int percent)
		{
			backgroundWorker.ReportProgress(percent);
		}

		protected void ReportProgress(int percent, string state)
		{
			backgroundWorker.ReportProgress(percent, new UserState(false, state));
		}

		protected void ReportDetails(string details)
		{
			// Percent -1 marks a details message. The handler appends it and returns before
			// setting progressBar.Value, which would reject -1.
			backgroundWorker.ReportProgress(-1, new UserState(true, details));
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			DoWork();
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (e.UserState != null)
			{
				UserState userState = (UserState)e.UserState;
				if (userState.IsDetails)
				{
					txtDetails.AppendText(userState.State);
					return;
				}
				lblState.Text = userState.State;
			}
			progressBar.Value = e.ProgressPercentage;
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Completed(e.Error);
		}
	}
}
