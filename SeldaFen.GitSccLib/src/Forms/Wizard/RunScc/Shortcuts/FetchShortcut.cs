/*
 * A saved fetch shortcut that adds a remote and a refspec to the base shortcut's repository. It
 * gives a readable summary and stores itself in binary form.
 */
using System;
using System.IO;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts
{
	public class FetchShortcut : GitShortcut
	{
		private string _remote;
		private string _refspec;
		
		public string Remote
		{
			get { return _remote; }
			set { _remote = value; }
		}
		public string Refspec
		{
			get { return _refspec; }
			set { _refspec = value; }
		}
		
		public override string Info()
		{
			return "Repository: " + (Repo != null ? Repo.WorkTree : "not specified") + Environment.NewLine +
			   "Remote: " + (Remote ?? "not specified") + Environment.NewLine +
			   "Refspec: " + (Refspec ?? "not specified");
		}

		#region Serialization

		protected override void Serialize(BinaryWriter w)
		{
			base.Serialize(w);
			// Nulls are written as empty strings. After a round trip they come back as "", so Info
			// shows them blank instead of "not specified".
			w.Write(Remote ?? "");
			w.Write(Refspec ?? "");
		}

		protected override void Deserialize(BinaryReader r)
		{
			// The fields must be read in the order Serialize writes them, after the base class's
			// data.
			base.Deserialize(r);
			Remote = r.ReadString();
			Refspec = r.ReadString();
		}

		#endregion
	}
}
