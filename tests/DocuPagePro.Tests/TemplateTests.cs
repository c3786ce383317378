/*
 * Exercises the Template menu of a freshly shown form and the constructor that reads a template
 * file. Each test queues in a Ui the answers to the dialogs a menu click will open, then checks
 * the label, status bar, properties or file on disk. Ui.MakeValid builds a template that passes
 * validation, and other tests break one rule at a time from it. Files are written beside the
 * application under fixed names, which Dispose deletes.
 */
namespace DocuPagePro.Tests
{
	using System;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// New, Open, Save, Save As, Close and the settings a loader reads from a template.
	/// </summary>
	public class TemplateTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so every test starts with its own
		/// empty form.
		/// </summary>
		private frmTemplate frm=Ui.Start();

		public void Dispose()
		{
			Ui.Stop(frm);
			// Every name any test may use is deleted, whether or not it was written, since
			// File.Delete does nothing for a missing file.
			foreach (string name in new string[]{"tplNew1", "tplNew2", "tplNew3", "tplSave", "tplSaveAs", "tplClose", "tplRead"})
			{
				File.Delete(Ui.TemplatePath(name));
			}
		}

		private string Label()
		{
			return Ui.Find<Label>(frm, "lblTemplateName").Text;
		}

		[Fact]
		public void NewLoadsTheDefaultPropertiesAndRefusesAnExistingName()
		{
			// On an empty form New asks only for the name, with no save question.
			using (new Ui(Ui.Fill("txtValue", "tplNew1")))
			{
				Ui.Menu(frm, "New...");
			}
			// A second New, its unsaved changes not saved, still gives the six defaults.
			using (new Ui(DialogResult.No, Ui.Fill("txtValue", "tplNew2")))
			{
				Ui.Menu(frm, "New...");
			}
			Assert.Equal(new string[]{"filename", "title", "summary", "description", "keywords", "author"}, frm.pDocushareProperties);
			Assert.Equal(Application.StartupPath+"\\tplNew2.xml", Label());

			using (new Ui(DialogResult.No, DialogResult.Cancel))
			{
				Ui.Menu(frm, "New...");
			}
			// An empty file is enough for the name to count as taken.
			File.WriteAllText(Ui.TemplatePath("tplNew3"), "");
			using (Ui ui=new Ui(DialogResult.No, Ui.Fill("txtValue", "tplNew3"), DialogResult.OK))
			{
				Ui.Menu(frm, "New...");
				// The index is 1 because the No given to the save question is recorded first.
				Assert.Equal("Template tplNew3.xml already exists. Template not created.", ui.Messages[1]);
			}
			// The refused name leaves tplNew2 as the current template.
			Assert.Equal(Application.StartupPath+"\\tplNew2.xml", Label());
		}

		[Fact]
		public void SaveWritesTheTemplateThatOpenReadsBackWithOrderedPropertiesLast()
		{
			Ui.MakeValid(frm, "tplSave");
			// Row 1 is title, the second default, so giving it an order moves it after the
			// unordered properties when the file is read back.
			frm.getDataTable().Rows[1]["Order"]="1";
			using (new Ui())
			{
				Ui.Menu(frm, "Save");
			}
			string xml=File.ReadAllText(Ui.TemplatePath("tplSave"));
			// The password is not written as typed, yet Open still recovers it below.
			Assert.DoesNotContain("admin123", xml);

			// With the box cleared, pPassword after Open can only come from the file.
			Ui.Find<TextBox>(frm, "txtPassword").Text="";
			using (new Ui(DialogResult.No, Ui.ChooseFile(frm, Ui.TemplatePath("tplSave"))))
			{
				Ui.Menu(frm, "Open...");
			}
			Assert.Equal(new string[]{"filename", "summary", "description", "keywords", "author", "title"}, frm.pDocushareProperties);
			Assert.Equal(new string[]{"", "", "", "", "", "1"}, frm.pDocushareDisplayOrder);
			Assert.Equal("admin123", frm.pPassword);
			Assert.Equal("http://localhost/docushare", frm.pServer);
			Assert.Equal("Customers (c868) <Root>", frm.getTree().Nodes[0].Text);
		}

		[Fact]
		public void SaveIsRefusedWithTheFirstFailingRuleInTheStatusBar()
		{
			// An empty form fails first on its missing root node; the message box gives only the
			// general error and the rule goes to the status bar.
			using (Ui ui=new Ui(DialogResult.OK))
			{
				Ui.Menu(frm, "Save");
				Assert.Equal("Validation Errors encountered. Please fix and resave!", ui.Messages[0]);
			}
			Assert.Equal("A root note for Hierarchy Mapping must be specified. Required", Ui.Status(frm));

			// Each step below breaks one more rule on a valid template, and the loader path is
			// restored before the next.
			Ui.MakeValid(frm, "tplSave");
			Ui.Find<TextBox>(frm, "txtLoaderPath").Text="/no/DsAxess.exe";
			using (new Ui(DialogResult.OK))
			{
				Ui.Menu(frm, "Save");
			}
			Assert.Equal("DsAxess path does not exist. Please change to valid path", Ui.Status(frm));
			Ui.Find<TextBox>(frm, "txtLoaderPath").Text=Ui.Loader;
			DataTable table=frm.getDataTable();
			// Row 3 is description, now required but neither displayed nor given an expression.
			table.Rows[3]["Required"]=true;
			table.Rows[3]["Display"]=false;
			using (new Ui(DialogResult.OK))
			{
				Ui.Menu(frm, "Save");
			}
			Assert.Equal("description is invalid. Specify Expression or Display", Ui.Status(frm));

			// Create Hierarchy is off only while Default is added, then back on to reach the
			// Default rule.
			Ui.Find<CheckBox>(frm, "chkCreateHierarchy").Checked=false;
			// Selecting the root enables Default now that Create Hierarchy is off.
			frm.getTree().SelectedNode=null;
			frm.getTree().SelectedNode=frm.getTree().Nodes[0];
			using (new Ui(Ui.Fill("txtCollName", "Unmapped", "txtCollHandle", "c99")))
			{
				Ui.Click(frm, "cmdTreeDefault");
			}
			Ui.Find<CheckBox>(frm, "chkCreateHierarchy").Checked=true;
			using (new Ui(DialogResult.OK))
			{
				Ui.Menu(frm, "Save");
			}
			Assert.Equal("Create Hierarchy is turned on and a <Default> node defined. Remove <Default> Node", Ui.Status(frm));
			// None of the refused saves wrote the file.
			Assert.False(File.Exists(Ui.TemplatePath("tplSave")));
		}

		[Fact]
		public void SaveAsWritesTheTemplateUnderTheNewName()
		{
			Ui.MakeValid(frm, "tplSave");
			// No declines saving under the old name before the new name is asked.
			using (new Ui(DialogResult.No, Ui.Fill("txtValue", "tplSaveAs")))
			{
				Ui.Menu(frm, "Save As...");
			}
			Assert.Equal(Application.StartupPath+"\\tplSaveAs.xml", Label());
			Assert.Contains("<server><![CDATA[http://localhost/docushare]]></server>", File.ReadAllText(Ui.TemplatePath("tplSaveAs")));
		}

		[Fact]
		public void CloseAsksToDiscardAnInvalidTemplateAndOffersToSaveAChangedOne()
		{
			using (Ui ui=new Ui(DialogResult.No))
			{
				Ui.Menu(frm, "Close");
				Assert.Equal("Validation errors detected. Ignore changes and cancel template edit?", ui.Messages[0]);
			}
			Assert.True(frm.Visible);

			Ui.MakeValid(frm, "tplClose");
			// Yes saves the valid template before the form closes, hence the file check.
			using (Ui ui=new Ui(DialogResult.Yes))
			{
				Ui.Menu(frm, "Close");
				Assert.Equal("Unsaved changes detected. Save changes?", ui.Messages[0]);
			}
			Assert.False(frm.Visible);
			Assert.True(File.Exists(Ui.TemplatePath("tplClose")));
		}

		[Fact]
		public void ATemplateGivesTheLoaderItsSettings()
		{
			// The file holds one property and a root whose child is a Default node with no handle
			// in its title.
			File.WriteAllText(Ui.TemplatePath("tplRead"), "<dsLoader><docushare><server>http://ds</server><user>jo</user>"
				+"<timeout>5000</timeout><createhierarchy>False</createhierarchy></docushare><properties><property><name>title</name>"
				+"<label>Title</label><datatype>String</datatype><required>True</required><include>True</include><display>False</display>"
				+"<order></order><expression>False</expression><expressionvalue></expressionvalue></property></properties>"
				+"<hierarchy><nodes><node><title>Top (c1) &lt;Root&gt;</title><nodes><node><title>Misc &lt;Default&gt;</title></node>"
				+"</nodes></node></nodes></hierarchy></dsLoader>");
			frmTemplate loaded;
			// An old <Default> title without a handle is given c9999, with a warning.
			using (Ui ui=new Ui(DialogResult.OK))
			{
				loaded=new frmTemplate(Ui.TemplatePath("tplRead"));
				Assert.StartsWith("<Default> collection hierarchy reformatted", ui.Messages[0]);
			}
			Assert.Equal("http://ds", loaded.pServer);
			Assert.Equal("jo", loaded.pLogin);
			Assert.Equal(5000, loaded.pTimeout);
			Assert.False(loaded.pCreateHierarchy);
			Assert.Equal("Title", loaded.getRow("title")["Property Label"]);
			// A property missing from the file gets no row, rather than a default one.
			Assert.Null(loaded.getRow("author"));
			Assert.Equal("Misc (c9999) <Default>", loaded.getTree().Nodes[0].Nodes[0].Text);
			// The handle given to the Default node also becomes pDefaultCol.
			Assert.Equal("c9999", loaded.pDefaultCol);
			loaded.Dispose();
		}

		[Fact]
		public void APasswordThatWasNotEncryptedAsksForAReset()
		{
			// A password element holding plain text cannot be decrypted.
			File.WriteAllText(Ui.TemplatePath("tplRead"), "<dsLoader><docushare><password>secret</password></docushare></dsLoader>");
			using (Ui ui=new Ui(DialogResult.OK))
			{
				new frmTemplate(Ui.TemplatePath("tplRead")).Dispose();
				Assert.Equal("Could not decrypt template password.  Please reset password and save template", ui.Messages[0]);
			}
		}
	}
}
