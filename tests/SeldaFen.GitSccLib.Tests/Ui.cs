using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Tests
{
	/// <summary>
	/// Runs WinForms code of the tests on one UI thread, and drives the modal forms it opens.
	/// </summary>
	public static class Ui
	{
		static Thread thread;
		static readonly Queue<Action> work = new Queue<Action>();
		static Exception stepError;

		/// <summary>Runs the action on the UI thread and waits for it; its exception is rethrown.</summary>
		public static void Run(Action action)
		{
			Exception error = null;
			using (ManualResetEvent done = new ManualResetEvent(false))
			{
				lock (work)
				{
					if (thread == null)
					{
						thread = new Thread(Loop);
						thread.IsBackground = true;
						thread.SetApartmentState(ApartmentState.STA);
						thread.Start();
					}
					work.Enqueue(delegate
					{
						stepError = null;
						try { action(); }
						catch (Exception e) { error = e; }
						finally
						{
							error = error ?? stepError;
							done.Set();
						}
					});
					Monitor.Pulse(work);
				}
				done.WaitOne();
			}
			if (error != null)
				throw new Exception(error.Message, error);
		}

		static void Loop()
		{
			while (true)
			{
				Action next;
				lock (work)
				{
					while (work.Count == 0)
						Monitor.Wait(work);
					next = work.Dequeue();
				}
				next();
			}
		}

		/// <summary>
		/// Waits (on the UI thread, from a timer) until an open form of type T that matches is
		/// visible, then runs the step on it once. Call it before the code that shows the form.
		/// A form that does not come within 30 seconds closes every open form, so the test fails
		/// instead of hanging.
		/// </summary>
		public static void When<T>(Predicate<T> match, Action<T> step) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			DateTime deadline = DateTime.Now.AddSeconds(30);
			bool fired = false;
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Mono may deliver one more tick while the step runs a modal form of its own.
				if (fired)
					return;
				foreach (Form form in Application.OpenForms)
				{
					T found = form as T;
					if (found != null && found.Visible && (match == null || match(found)))
					{
						fired = true;
						timer.Dispose();
						// A failing step (an assertion) closes every open form and fails Ui.Run,
						// instead of reaching Mono's modal exception dialog.
						try { step(found); }
						catch (Exception e)
						{
							if (stepError == null)
								stepError = e;
							foreach (Form open in new List<Form>(EnumerateOpen()))
								open.Close();
						}
						return;
					}
				}
				if (DateTime.Now > deadline)
				{
					timer.Dispose();
					foreach (Form form in new List<Form>(EnumerateOpen()))
						form.Close();
				}
			};
			timer.Start();
		}

		public static void When<T>(Action<T> step) where T : Form
		{
			When<T>(null, step);
		}

		/// <summary>Closes the next message box whose caption is the product name, keeping its text.</summary>
		public static void CloseMessageBox(List<string> texts)
		{
			When<Form>(f => f.Text == Config.ProductName && f.GetType().Name == "MessageBoxForm", delegate(Form f)
			{
				ReadMessageBox(f, texts);
				f.Close();
			});
		}

		/// <summary>Adds the texts of a message box and its caption.</summary>
		public static void ReadMessageBox(Form f, List<string> texts)
		{
			// Mono's MessageBoxForm draws its text itself: it keeps it in a private field.
			foreach (FieldInfo field in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (field.FieldType == typeof(string) && field.GetValue(f) != null)
					texts.Add((string)field.GetValue(f));
			texts.Add(f.Text);
		}

		/// <summary>
		/// The control of type T anywhere in the form by its name (designer controls are private
		/// fields), or else by its text (the controls of Mono's own dialogs have no names).
		/// </summary>
		public static T Find<T>(Control root, string name) where T : Control
		{
			foreach (Control c in root.Controls.Find(name, true))
				if (c is T)
					return (T)c;
			foreach (Control c in All(root))
				if (c is T && c.Text == name)
					return (T)c;
			throw new ArgumentException("No control " + name + " in " + root.Name);
		}

		static IEnumerable<Control> All(Control root)
		{
			foreach (Control c in root.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
					yield return d;
			}
		}

		/// <summary>Calls a private event handler of a form, for input that has no public trigger (a key).</summary>
		public static void Call(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, args);
		}

		static IEnumerable<Form> EnumerateOpen()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}
	}
}
