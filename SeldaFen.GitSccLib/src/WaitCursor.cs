using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Shows the wait cursor until the application is idle again, that is until the work that
	/// called Wait() has returned to the message loop.
	/// </summary>
	public class WaitCursor
	{
		private static bool waiting;

		public static void Wait()
		{
			if (waiting)
				return;
			waiting = true;
			Cursor.Current = Cursors.WaitCursor;
			Application.UseWaitCursor = true;
			Application.Idle += OnIdle;
		}

		private static void OnIdle(object sender, EventArgs e)
		{
			Application.Idle -= OnIdle;
			Application.UseWaitCursor = false;
			Cursor.Current = Cursors.Default;
			waiting = false;
		}
	}
}
