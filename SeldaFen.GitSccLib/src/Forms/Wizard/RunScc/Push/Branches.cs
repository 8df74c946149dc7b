/*
 * Push step of the shared branch picker: it reads the repository from WizParams and stores the
 * chosen branches there before opening Progress.
 */
using System;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Push
{
	public partial class Branches : Templates.Branches
	{
		public Branches(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage) { InitializeComponent(); }
		protected override Repository GetRepository()
		{
			var data = (WizParams)Wizard.UserData;
			return data.Repo;
		}
		protected override WizardPage Next(string[] branches)
		{
			var data = (WizParams)Wizard.UserData;
			data.Branches = branches;
			return new Progress(Wizard, null);
		}
	}
}
