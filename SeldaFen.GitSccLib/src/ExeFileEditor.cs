using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Edits a path setting with a file dialog that picks an executable.
	/// </summary>
	public class ExeFileEditor : FileNameEditor
	{
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			base.InitializeDialog(openFileDialog);
			openFileDialog.Filter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
			openFileDialog.Title = "Select an executable";
		}
	}
}
