namespace DocuPagePro.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// Drives the real Template Editor: finds its controls and menu items, and answers the modal
	/// dialogs that a click opens from a timer that finds them in Application.OpenForms.
	/// </summary>
	public class Ui : IDisposable
	{
		private Timer timer=new Timer();
		private Queue<Action<Form>> answers=new Queue<Action<Form>>();
		private List<Form> answered=new List<Form>();

		/// <summary>
		/// The texts of the message boxes answered, in order.
		/// </summary>
		public List<string> Messages=new List<string>();

		/// <summary>
		/// Each answer runs on the next modal dialog that opens; a message box answer is the
		/// DialogResult to give it.
		/// </summary>
		public Ui(params object[] steps)
		{
			foreach (object step in steps)
			{
				if (step is DialogResult)
				{
					answers.Enqueue(f => { Messages.Add((string)Field(f, "msgbox_text")); f.DialogResult=(DialogResult)step; });
				}
				else
				{
					answers.Enqueue((Action<Form>)step);
				}
			}
			timer.Interval=50;
			timer.Tick+=new EventHandler(Tick);
			timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
			{
				if (f.Modal && f.Visible && !answered.Contains(f) && answers.Count>0)
				{
					answered.Add(f);
					// Run after the tick: a timer does not tick again while its handler runs.
					Action<Form> answer=answers.Dequeue();
					f.BeginInvoke(new Action(() => answer(f)));
					return;
				}
			}
		}

		public void Dispose()
		{
			timer.Dispose();
			Assert.True(answers.Count==0, answers.Count+" dialogs expected were not opened");
		}

		/// <summary>
		/// Builds the form as Main does and shows it: Load adds the status bar panel.
		/// </summary>
		public static frmTemplate Start()
		{
			frmTemplate frm=new frmTemplate();
			frm.Show();
			Application.DoEvents();
			return frm;
		}

		/// <summary>
		/// Closes the form without the Closing prompts.
		/// </summary>
		public static void Stop(Form frm)
		{
			frm.Dispose();
			Application.DoEvents();
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		public static void Click(Control root, string name)
		{
			Find<Button>(root, name).PerformClick();
		}

		/// <summary>
		/// The Template menu's item with this text, "&amp;" left out.
		/// </summary>
		public static void Menu(Form frm, string text)
		{
			foreach (MenuItem item in frm.Menu.MenuItems[0].MenuItems)
			{
				if (item.Text.Replace("&", "")==text)
				{
					item.PerformClick();
					return;
				}
			}
			throw new ArgumentException(text);
		}

		public static object Field(object o, string name)
		{
			for (Type t=o.GetType();t!=null;t=t.BaseType)
			{
				FieldInfo fi=t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (fi!=null)
				{
					return fi.GetValue(o);
				}
			}
			throw new ArgumentException(name);
		}

		public static string Status(frmTemplate frm)
		{
			return Find<StatusBar>(frm, "statusBar1").Panels[0].Text;
		}

		/// <summary>
		/// Answers an InputBox or CollectionFrm: fills the named boxes, then clicks OK.
		/// </summary>
		public static Action<Form> Fill(params string[] nameValues)
		{
			return f =>
			{
				for (int i=0;i<nameValues.Length;i+=2)
				{
					Find<Control>(f, nameValues[i]).Text=nameValues[i+1];
				}
				Click(f, "cmdOK");
			};
		}
	}
}
