namespace DocuPagePro.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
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
		/// The dialogs that no answer expected, and the errors of answers that failed.
		/// </summary>
		public List<string> Unexpected=new List<string>();

		/// <summary>
		/// Each answer runs on the next modal dialog that opens; a DialogResult closes it with
		/// that result, keeping a message box's text.
		/// </summary>
		public Ui(params object[] steps)
		{
			foreach (object step in steps)
			{
				if (step is DialogResult)
				{
					answers.Enqueue(f =>
					{
						if (f.GetType().Name=="MessageBoxForm")
						{
							Messages.Add((string)Field(f, "msgbox_text"));
						}
						f.DialogResult=(DialogResult)step;
					});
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
				if (f.Modal && f.Visible && !answered.Contains(f))
				{
					answered.Add(f);
					// Run after the tick: a timer does not tick again while its handler runs. A
					// dialog that no answer expects is cancelled, so that no test hangs.
					Action<Form> answer=answers.Count>0 ? answers.Dequeue() : (x => { Unexpected.Add(x.Text); x.DialogResult=DialogResult.Cancel; });
					f.BeginInvoke(new Action(() =>
					{
						try
						{
							answer(f);
						}
						catch (Exception ex)
						{
							Unexpected.Add(ex.Message);
							f.DialogResult=DialogResult.Cancel;
						}
					}));
					return;
				}
			}
		}

		public void Dispose()
		{
			timer.Dispose();
			Assert.True(answers.Count==0, answers.Count+" dialogs expected were not opened after: "+String.Join(" | ", Messages));
			Assert.Empty(Unexpected);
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

		/// <summary>
		/// Calls a control's protected method, as the input a user gives would.
		/// </summary>
		public static void Call(Control c, string method, object e)
		{
			c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[]{e});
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

		/// <summary>
		/// Where New and Save As write the template called name.
		/// </summary>
		public static string TemplatePath(string name)
		{
			return Path.Combine(Application.StartupPath, name+".xml");
		}

		/// <summary>
		/// The stand-in loader that the test project's build puts beside the tests.
		/// </summary>
		public static string Loader=Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DsAxess.exe");

		/// <summary>
		/// Makes a New template that passes ValidateTemplate: one of the stand-in's accounts and a
		/// root node.
		/// </summary>
		public static void MakeValid(frmTemplate frm, string name)
		{
			File.Delete(TemplatePath(name));
			using (new Ui(Fill("txtValue", name)))
			{
				Menu(frm, "New...");
			}
			Find<TextBox>(frm, "txtServer").Text="http://localhost/docushare";
			Find<TextBox>(frm, "txtDomain").Text="DocuShare";
			Find<TextBox>(frm, "txtLoaderPath").Text=Loader;
			Find<TextBox>(frm, "txtLogin").Text="admin";
			Find<TextBox>(frm, "txtPassword").Text="admin123";
			using (new Ui(Fill("txtCollName", "Customers", "txtCollHandle", "c868")))
			{
				Click(frm, "cmdTreeRoot");
			}
		}

		public static string Status(frmTemplate frm)
		{
			return Find<StatusBar>(frm, "statusBar1").Panels[0].Text;
		}

		/// <summary>
		/// Answers Mono's file dialog: types the path as the file name and clicks Open.
		/// </summary>
		public static Action<Form> ChooseFile(frmTemplate frm, string path)
		{
			object files=Field(frm, "openFileDialog1");
			return f =>
			{
				((ComboBox)Field(files, "fileNameComboBox")).Text=path;
				((Button)Field(files, "openSaveButton")).PerformClick();
			};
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
