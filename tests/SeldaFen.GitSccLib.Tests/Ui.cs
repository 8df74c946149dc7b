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
						try { action(); }
						catch (Exception e) { error = e; }
						finally { done.Set(); }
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
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					T found = form as T;
					if (found != null && found.Visible && (match == null || match(found)))
					{
						timer.Dispose();
						step(found);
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
				foreach (Control c in f.Controls)
					if (c is Label || c.GetType().Name.Contains("Label"))
						texts.Add(c.Text);
				// Mono's MessageBoxForm draws its text itself: it keeps it in a private field.
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null)
					texts.Add((string)text.GetValue(f));
				f.Close();
			});
		}

		static IEnumerable<Form> EnumerateOpen()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}
	}
}
