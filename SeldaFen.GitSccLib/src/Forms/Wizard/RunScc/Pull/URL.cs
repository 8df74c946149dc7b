/*
 * Pull-specific hooks for the shared URL page: recent URLs are read from and saved to
 * Config.RecentPull, and the chosen remote goes into WizParams.Remote before PullBranch opens.
 */
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull
{
	public partial class URL : Templates.URL
	{
		public URL(WizardManager wizard, WizardPage prevPage) : base(wizard, prevPage)
		{
			InitializeComponent();
		}

		protected override string[] GetRecentUrls()
		{
			return Config.RecentPull;
		}

		protected override void SaveRecentUrls(string[] lines)
		{
			Config.RecentPull = lines;
		}

		protected override WizardPage Next(string remote)
		{
			WizParams data = (WizParams)Wizard.UserData;
			data.Remote = remote;
			return new PullBranch(Wizard, this);
		}
	}
}
