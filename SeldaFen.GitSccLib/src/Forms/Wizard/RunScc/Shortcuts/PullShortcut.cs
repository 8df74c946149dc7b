/*
 * A saved pull shortcut that adds a remote and a branch to the base shortcut's repository. It
 * gives a readable summary and stores itself in binary form.
 */
using System;
using System.IO;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts
{
	public class PullShortcut : GitShortcut
	{
		private string _remote;
		private string _branch;
		
		public string Remote
		{
			get { return _remote; }
			set { _remote = value; }
		}
		public string Branch
		{
			get { return _branch; }
			set { _branch = value; }
		}
		
		public override string Info()
		{
			return "Repository: " + (Repo != null ? Repo.WorkTree : "not specified") + Environment.NewLine +
			   "Remote: " + (Remote ?? "not specified") + Environment.NewLine +
			   "Branch: " + (Branch ?? "not specified");
		}

		#region Serialization

		protected override void Serialize(BinaryWriter w)
		{
			base.Serialize(w);
			// Nulls are written as empty strings. After a round trip they come back as "", so Info
			// shows them blank instead of "not specified".
			w.Write(Remote ?? "");
			w.Write(Branch ?? "");
		}

		protected override void Deserialize(BinaryReader r)
		{
			// The fields must be read in the order Serialize writes them, after the base class's
			// data.
			base.Deserialize(r);
			Remote = r.ReadString();
			Branch = r.ReadString();
		}

		#endregion
	}
}
