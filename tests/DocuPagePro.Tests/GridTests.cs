/*
 * Drives the template form's property grid on a template made valid in the constructor. The tests
 * read and write its DataTable directly and check what the grid, the dialogs and the saved file
 * show. Columns are addressed by index, and cell editors open when CurrentCell moves onto a cell.
 * Test parallelization is off for the assembly, so the forms the tests open do not overlap.
 */
namespace DocuPagePro.Tests
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// The property grid: its cell editors, row delete and Resize Columns.
	/// </summary>
	public class GridTests : IDisposable
	{
		const int DATATYPE=2, EXPRESSION_VALUE=9;
		private frmTemplate frm=Ui.Start();
		private DataGrid grid;
		private DataTable table;

		public GridTests()
		{
			grid=Ui.Find<DataGrid>(frm, "gridFields");
			Ui.MakeValid(frm, "tplGrid");
			table=frm.getDataTable();
		}

		public void Dispose()
		{
			Ui.Stop(frm);
		}

		[Fact]
		public void AListRowsValuesAreEditedOneALine()
		{
			table.Rows[2]["Data Type"]="List";
			using (new Ui(Ui.Fill("txtValues", "red\r\n  green \r\n\r\nblue")))
			{
				grid.CurrentCell=new DataGridCell(2, EXPRESSION_VALUE);
			}
			// frmListValues drops the blank line and trims "  green ", which leaves three values.
			Assert.Equal("red;green;blue", table.Rows[2]["Expression Value"]);

			// Moving the current cell away first makes the next assignment a change of cell.
			grid.CurrentCell=new DataGridCell(2, 0);
			string[] shown=null;
			using (new Ui(new Action<Form>(f => { shown=Ui.Find<TextBox>(f, "txtValues").Lines; Ui.Find<TextBox>(f, "txtValues").Text="x"; f.DialogResult=DialogResult.Cancel; })))
			{
				grid.CurrentCell=new DataGridCell(2, EXPRESSION_VALUE);
			}
			// Cancel after typing "x" leaves the stored value as it was, because frmListValues
			// keeps the string from setValues until OK.
			Assert.Equal(new string[]{"red", "green", "blue"}, shown);
			Assert.Equal("red;green;blue", table.Rows[2]["Expression Value"]);
		}

		[Fact]
		public void AnExpressionRowIsBuiltFromThePropertiesAndAnUnknownNameFailsValidation()
		{
			table.Rows[2]["Expression"]=true;
			table.Rows[2]["Display"]=false;
			string error=null;
			Action<Form> build=f =>
			{
				// "<Title>" fails first because names match case-sensitively, so the dialog stays
				// open. The builder then inserts <author> at the caret after "By ".
				Ui.Fill("txtExpression", "<Title>")(f);
				error=Ui.Find<Label>(f, "lblError").Text;
				TextBox text=Ui.Find<TextBox>(f, "txtExpression");
				text.Text="By ";
				text.SelectionStart=3;
				ListBox list=Ui.Find<ListBox>(f, "lstProperties");
				list.SelectedItem="author";
				Ui.Call(list, "OnDoubleClick", EventArgs.Empty);
				Ui.Click(f, "cmdOK");
			};
			using (new Ui(build))
			{
				grid.CurrentCell=new DataGridCell(2, EXPRESSION_VALUE);
			}
			Assert.Equal("<Title> is not a template property", error);
			Assert.Equal("By <author>", table.Rows[2]["Expression Value"]);

			// The column is made writable so that an invalid expression can be placed in row 3
			// directly, and Save is expected to reject it.
			table.Columns["Expression Value"].ReadOnly=false;
			table.Rows[3]["Expression"]=true;
			table.Rows[3]["Display"]=false;
			table.Rows[3]["Expression Value"]="<nobody>";
			using (new Ui(DialogResult.OK))
			{
				Ui.Menu(frm, "Save");
			}
			Assert.Equal("Error with ExpressionValue for property: description", Ui.Status(frm));
		}

		[Theory]
		[InlineData(" ", false)]
		[InlineData("<title", false)]
		[InlineData("<title <author>", false)]
		[InlineData("a > b", false)]
		[InlineData("<Title>", false)]
		[InlineData("<>", false)]
		[InlineData("Re: <title> by <author>", true)]
		public void AnExpressionIsTextWithExactPropertyNamesInAngleBrackets(string expression, bool valid)
		{
			// Validation needs no shown dialog. The builder's list holds the form's properties,
			// including lower-case "title" and "author".
			frmExpressionBuilder builder=new frmExpressionBuilder("summary", "", frm.pDocushareProperties);
			Assert.Equal(valid, builder.ValidateExpression(expression));
			builder.Dispose();
		}

		[Fact]
		public void TheDataTypeIsPickedFromTheComboColumn()
		{
			grid.CurrentCell=new DataGridCell(1, DATATYPE);
			ComboBox combo=((DataGridComboBoxColumn)grid.TableStyles[0].GridColumnStyles[DATATYPE]).cbValues;
			Assert.True(combo.Visible);
			Assert.Equal("String", combo.Text);
			// Leaving the cell runs DataGridComboBoxColumn.Commit, which hides the combo box and
			// writes its text to the row.
			combo.SelectedValue="Integer";
			grid.CurrentCell=new DataGridCell(1, 0);
			Assert.False(combo.Visible);
			Assert.Equal("Integer", table.Rows[1]["Data Type"]);
			Assert.Equal("Integer", frm.pDocushareTypes[1]);
		}

		[Fact]
		public void DeletingARowAsksFirst()
		{
			// The keywords row's header is clicked, then the Delete key pressed.
			Action delete=() =>
			{
				System.Drawing.Rectangle cell=grid.GetCellBounds(4, 0);
				Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X-5, cell.Y+2, 0));
				Ui.Call(grid, "ProcessGridKey", new KeyEventArgs(Keys.Delete));
			};
			using (Ui ui=new Ui(DialogResult.No))
			{
				delete();
				Assert.Equal("Delete current property row", ui.Messages[0]);
			}
			// Answering No keeps all six rows, with Keywords still at index 4.
			Assert.Equal(6, table.DefaultView.Count);
			Assert.Equal("Keywords", grid[4, 1]);
			using (new Ui(DialogResult.Yes))
			{
				delete();
			}
			Assert.Equal(5, table.DefaultView.Count);
			Ui.Menu(frm, "Save");
			// After Yes removes the row, the saved template no longer names keywords.
			Assert.DoesNotContain("keywords", System.IO.File.ReadAllText(Ui.TemplatePath("tplGrid")));
		}

		[Fact]
		public void ResizeColumnsFitsAColumnToItsLongestText()
		{
			int before=grid.TableStyles[0].GridColumnStyles[1].Width;
			table.Rows[0]["Property Label"]="A property label far longer than any default label";
			Ui.Click(frm, "cmdResizeCols");
			Assert.True(grid.TableStyles[0].GridColumnStyles[1].Width>before);
		}
	}
}
