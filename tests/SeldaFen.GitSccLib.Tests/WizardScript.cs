using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SeldaFen.GitSccLib.Forms.Wizard;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// Drives the wizard that a call opens, step by step: each step waits (on the UI thread, from
	/// a timer) until the current page of the newest wizard window is of its type and ready, then
	/// acts on it. Message boxes shown on the way are closed and their texts kept in Boxes. A
	/// step that does not come within 30 seconds ends the wizard, so the test fails instead of
	/// hanging.
	/// </summary>
	public class WizardScript
	{
		class Step
		{
			public Predicate<WizardPage> Ready;
			public Action<WizardPage> Act;
			public Predicate<Form> FormReady;
			public Action<Form> FormAct;
		}

		readonly Queue<Step> steps = new Queue<Step>();
		public readonly List<string> Boxes = new List<string>();
		public readonly List<string> Pages = new List<string>();
		/// <summary>Answers for the next message boxes; a box with no answer left is closed.</summary>
		public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
		public bool TimedOut;
		public Exception Error;

		/// <summary>Waits for a page of type T (by name when T is WizardPage) for which ready holds.</summary>
		public WizardScript On<T>(string typeName, Predicate<T> ready, Action<T> act) where T : WizardPage
		{
			Step s = new Step();
			s.Ready = delegate(WizardPage p)
			{
				T t = p as T;
				return t != null && (typeName == null || p.GetType().FullName.EndsWith(typeName)) && (ready == null || ready(t));
			};
			s.Act = delegate(WizardPage p) { act((T)p); };
			steps.Enqueue(s);
			return this;
		}

		/// <summary>Waits for a visible form (other than a wizard) for which ready holds.</summary>
		public WizardScript OnForm(Predicate<Form> ready, Action<Form> act)
		{
			Step s = new Step();
			s.FormReady = ready;
			s.FormAct = act;
			steps.Enqueue(s);
			return this;
		}

		/// <summary>Waits for the page (type name ending, e.g. "Fetch.Fetch"), runs set, then clicks Next once it is enabled.</summary>
		public WizardScript Next(string page, Action<WizardPage> set)
		{
			if (set != null)
				On<WizardPage>(page, null, set);
			return On<WizardPage>(page, delegate(WizardPage p) { return Ui.Find<Button>(p, "btnNext").Enabled; }, delegate(WizardPage p)
			{
				Click(p, "btnNext");
			});
		}

		public WizardScript Next(string page)
		{
			return Next(page, null);
		}

		/// <summary>Runs start on the UI thread while the steps drive the wizards it opens.</summary>
		public T Run<T>(Func<T> start)
		{
			T result = default(T);
			Ui.Run(delegate
			{
				Timer timer = new Timer();
				DateTime deadline = DateTime.Now.AddSeconds(30);
				timer.Interval = 50;
				timer.Tick += delegate { Tick(timer, ref deadline); };
				timer.Start();
				try
				{
					result = start();
				}
				finally
				{
					timer.Dispose();
				}
			});
			return result;
		}

		public void Run(Action start)
		{
			Run<object>(delegate { start(); return null; });
		}

		bool busy;

		void Tick(Timer timer, ref DateTime deadline)
		{
			if (busy)
				return;
			busy = true;
			try
			{
				foreach (Form f in OpenForms())
				{
					if (f.Visible && f.GetType().Name == "MessageBoxForm")
					{
						Ui.ReadMessageBox(f, Boxes);
						if (Answers.Count > 0)
							f.DialogResult = Answers.Dequeue();
						else
							f.Close();
						return;
					}
				}
				WizardPage page = CurrentPage();
				if (page != null && (Pages.Count == 0 || Pages[Pages.Count - 1] != page.GetType().FullName))
					Pages.Add(page.GetType().FullName);
				if (steps.Count > 0 && steps.Peek().FormReady != null)
				{
					foreach (Form f in OpenForms())
					{
						if (f.Visible && !(f is WizardManager) && steps.Peek().FormReady(f))
						{
							deadline = DateTime.Now.AddSeconds(30);
							Action<Form> formAct = steps.Dequeue().FormAct;
							Form form = f;
							Post(f, delegate { formAct(form); });
							return;
						}
					}
				}
				else if (steps.Count > 0 && page != null && steps.Peek().Ready(page))
				{
					deadline = DateTime.Now.AddSeconds(30);
					// Posted, so that a modal box the step opens does not stop this timer.
					Action<WizardPage> act = steps.Dequeue().Act;
					Post(page, delegate { act(page); });
					return;
				}
				if (DateTime.Now > deadline)
				{
					TimedOut = true;
					timer.Stop();
					EndAll();
				}
			}
			finally
			{
				busy = false;
			}
		}

		/// <summary>
		/// Runs the step later, so that a modal window it opens does not stop this timer.
		/// </summary>
		void Post(Control control, MethodInvoker step)
		{
			control.BeginInvoke(new MethodInvoker(delegate
			{
				try
				{
					step();
				}
				catch (Exception e)
				{
					Error = e;
					EndAll();
				}
			}));
		}

		static void EndAll()
		{
			foreach (Form f in OpenForms())
				if (f is WizardManager)
					((WizardManager)f).End(DialogResult.Cancel);
				else if (f.Modal)
					f.DialogResult = DialogResult.Cancel;
		}

		public bool Done
		{
			get { return steps.Count == 0; }
		}

		static List<Form> OpenForms()
		{
			List<Form> list = new List<Form>();
			foreach (Form f in Application.OpenForms)
				list.Add(f);
			return list;
		}

		/// <summary>The visible page of the newest visible wizard window.</summary>
		public static WizardPage CurrentPage()
		{
			List<Form> forms = OpenForms();
			for (int i = forms.Count - 1; i >= 0; i--)
			{
				WizardManager w = forms[i] as WizardManager;
				if (w != null && w.Visible)
				{
					foreach (Control c in w.Controls)
						if (c is WizardPage && c.Visible)
							return (WizardPage)c;
				}
			}
			return null;
		}

		public static void Click(Control root, string name)
		{
			Button b = Ui.Find<Button>(root, name);
			if (!b.Enabled)
				throw new InvalidOperationException(name + " is not enabled");
			b.PerformClick();
		}

		public static void Check(Control root, string name)
		{
			Control c = Ui.Find<Control>(root, name);
			if (c is RadioButton)
				((RadioButton)c).Checked = true;
			else
				((CheckBox)c).Checked = true;
		}

		public static void SetText(Control root, string name, string text)
		{
			Ui.Find<Control>(root, name).Text = text;
		}
	}
}
