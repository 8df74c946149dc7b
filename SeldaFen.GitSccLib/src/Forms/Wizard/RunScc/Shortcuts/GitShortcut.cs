using System;
using System.IO;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Shortcuts
{
	/// <summary>
	/// A saved run of a wizard (its choices, replayed by the wizard's Start(shortcut)). Each
	/// subclass writes its own fields after the base ones; Write and Read put a type tag first so
	/// a list of mixed shortcuts can be stored and read back.
	/// </summary>
	public class GitShortcut
	{
		private Repository _repo;
		private string _name;
		private string _description;

		public Repository Repo
		{
			get { return _repo; }
			set { _repo = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public virtual string Info()
		{
			return "Repository: " + (Repo != null ? Repo.WorkTree : "not specified");
		}

		/// <summary>
		/// Writes the type tag, then the shortcut.
		/// </summary>
		public void Write(BinaryWriter w)
		{
			w.Write(GetType().Name);
			Serialize(w);
		}

		/// <summary>
		/// Reads a shortcut written by Write.
		/// </summary>
		public static GitShortcut Read(BinaryReader r)
		{
			string tag = r.ReadString();
			GitShortcut shortcut;
			switch (tag)
			{
				case "FetchShortcut": shortcut = new FetchShortcut(); break;
				case "PullShortcut": shortcut = new PullShortcut(); break;
				case "PushShortcut": shortcut = new PushShortcut(); break;
				case "MergeShortcut": shortcut = new MergeShortcut(); break;
				case "SwitchShortcut": shortcut = new SwitchShortcut(); break;
				default: throw new InvalidDataException("Unknown shortcut type: " + tag);
			}
			shortcut.Deserialize(r);
			return shortcut;
		}

		/// <summary>
		/// The repository is stored by its work tree, and Name and Description after it; a null
		/// value is stored as an empty string.
		/// </summary>
		protected virtual void Serialize(BinaryWriter w)
		{
			w.Write(Repo != null ? Repo.WorkTree : "");
			w.Write(Name ?? "");
			w.Write(Description ?? "");
		}

		/// <summary>
		/// Reads what Serialize wrote, in the same order. The repository must still exist.
		/// </summary>
		protected virtual void Deserialize(BinaryReader r)
		{
			string workTree = r.ReadString();
			Repo = workTree != "" ? new Repository(workTree, false) : null;
			Name = r.ReadString();
			Description = r.ReadString();
		}
	}

	/// <summary>
	/// The arguments of the two delegates in GenerateGitShortcutsDel.cs; nothing raises them.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
	}

	public class DetailsEventArgs : EventArgs
	{
	}
}
