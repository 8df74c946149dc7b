using System;
using System.Reflection;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The provider's central class: every call of the IDE lands here through the bridge.
	/// </summary>
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public class GitSCC
	{
		/// <summary>
		/// Shows an error message box with the product name as caption and logs it. An owner
		/// that is already disposed (a form closed just before) is left out.
		/// </summary>
		public static void ShowError(IWin32Window owner, string message)
		{
			Log.Error(message);
			ShowErrorBox(owner, message);
		}

		public static void ShowError(IWin32Window owner, Exception e)
		{
			Log.Error(e.ToString());
			ShowErrorBox(owner, e.Message);
		}

		private static void ShowErrorBox(IWin32Window owner, string message)
		{
			Control control = owner as Control;
			if (control != null && control.IsDisposed)
				owner = null;
			MessageBox.Show(owner, message, Config.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
