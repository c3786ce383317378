/*
 * Runs the private static Main by reflection, and the first Ui answer reads the rows, tree nodes
 * and Template menu of the form it opens, then closes it.
 */
namespace DocuPagePro.Tests
{
	using System;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;

	public class StartTests
	{
		[Fact]
		public void MainOpensAnEmptyTemplate()
		{
			// Counts start at -1 so that an answer that never ran cannot pass as an empty
			// template.
			int rows=-1, nodes=-1;
			string menu="";
			Action<Form> look=f =>
			{
				frmTemplate frm=(frmTemplate)f;
				rows=frm.getDataTable().Rows.Count;
				nodes=frm.getTree().Nodes.Count;
				foreach (MenuItem item in frm.Menu.MenuItems[0].MenuItems)
				{
					menu+=item.Text+"|";
				}
				frm.Close();
			};
			// Closing an empty template asks whether to discard it.
			using (Ui ui=new Ui(look, DialogResult.Yes))
			{
				typeof(frmTemplate).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			Assert.Equal(0, rows);
			Assert.Equal(0, nodes);
			Assert.Equal("&New...|&Open...|-|&Save|Save As...|-|&Close|", menu);
		}
	}
}
