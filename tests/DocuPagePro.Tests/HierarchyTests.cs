/*
 * Exercises the hierarchy tree's buttons on a new template, tplTree, whose tree starts with the
 * root collection Customers (c868) made in the constructor. Each test selects a node, clicks a
 * button and checks node texts and button states. The answers given go through CollectionFrm's
 * txtCollName and txtCollHandle and through InputBox's txtValue and cmbValues.
 */
namespace DocuPagePro.Tests
{
	using System;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// The hierarchy mapping tree's buttons.
	/// </summary>
	public class HierarchyTests : IDisposable
	{
		private frmTemplate frm=Ui.Start();
		private TreeView tree;

		public HierarchyTests()
		{
			tree=frm.getTree();
			using (new Ui(Ui.Fill("txtValue", "tplTree")))
			{
				Ui.Menu(frm, "New...");
			}
			using (new Ui(Ui.Fill("txtCollName", "Customers", "txtCollHandle", "c868")))
			{
				Ui.Click(frm, "cmdTreeRoot");
			}
			Select(tree.Nodes[0]);
		}

		public void Dispose()
		{
			Ui.Stop(frm);
		}

		private void Select(TreeNode node)
		{
			// Clearing the selection first makes setting the same node again a real change.
			tree.SelectedNode=null;
			tree.SelectedNode=node;
		}

		/// <summary>
		/// Chooses value in InputBox's combo box. A value missing from the list selects nothing,
		/// and InputBox then returns "".
		/// </summary>
		private static Action<Form> Choose(string value)
		{
			return f => { Ui.Find<ComboBox>(f, "cmbValues").SelectedItem=value; Ui.Click(f, "cmdOK"); };
		}

		[Fact]
		public void TheButtonsBuildTheHierarchy()
		{
			TreeNode root=tree.Nodes[0];
			Assert.Equal("Customers (c868) <Root>", root.Text);
			Ui.Find<CheckBox>(frm, "chkCreateHierarchy").Checked=false;
			Select(root);
			// CollectionFrm.Show trims the padded name and handle, so the node reads "Unmapped
			// (c99) <Default>" and pDefaultCol reads "c99".
			using (new Ui(Ui.Fill("txtCollName", " Unmapped ", "txtCollHandle", "c99 ")))
			{
				Ui.Click(frm, "cmdTreeDefault");
			}
			Select(root);
			using (new Ui(Ui.Fill("txtValue", "Region")))
			{
				Ui.Click(frm, "cmdTreeAddSubLevel");
			}
			Select(root.Nodes[1]);
			string offered=null;
			using (new Ui(new Action<Form>(f => { offered=String.Join(",", System.Linq.Enumerable.Cast<string>(Ui.Find<ComboBox>(f, "cmbValues").Items)); Choose("author")(f); })))
			{
				Ui.Click(frm, "cmdTreeSubCol");
			}
			Select(root.Nodes[1].Nodes[0]);
			using (new Ui(Choose("title")))
			{
				Ui.Click(frm, "cmdTreePropertyLevel");
			}
			Ui.Click(frm, "cmdTreeMapFile");

			// Empty property names never reach the combo box, because InputBox skips them.
			Assert.Equal("filename,title,summary,description,keywords,author", offered);
			Assert.Equal("Unmapped (c99) <Default>", root.Nodes[0].Text);
			Assert.Equal("c99", frm.pDefaultCol);
			Assert.Equal("Region", root.Nodes[1].Text);
			Assert.Equal("author <SubCol>", root.Nodes[1].Nodes[0].Text);
			Assert.Equal("<title>", root.Nodes[1].Nodes[0].Nodes[0].Text);
			// The file node follows the <title> node under the same parent, and the map-file
			// button is disabled afterwards.
			Assert.Equal("<FileName>", root.Nodes[1].Nodes[0].Nodes[1].Text);
			Assert.False(Ui.Find<Button>(frm, "cmdTreeMapFile").Enabled);
		}

		[Fact]
		public void TheCollectionDialogRefusesAHandleWithoutC()
		{
			string error="";
			bool stayed=false;
			using (new Ui(Ui.Fill("txtValue", "Top")))
			{
				Ui.Click(frm, "cmdTreeAddSubLevel");
			}
			Select(tree.Nodes[0]);
			// Edit hands the current name and handle to the dialog.
			Action<Form> answer=f =>
			{
				Assert.Equal("Customers", Ui.Find<TextBox>(f, "txtCollName").Text);
				// "868" fails the c-and-digits pattern, so the dialog stays open with the error,
				// and only "c1" lets OK close it.
				Ui.Fill("txtCollName", "Clients", "txtCollHandle", "868")(f);
				error=Ui.Find<Label>(f, "lblError").Text;
				stayed=f.Visible && f.DialogResult==DialogResult.None;
				Ui.Fill("txtCollHandle", "c1")(f);
			};
			using (new Ui(answer))
			{
				Ui.Click(frm, "cmdTreeEditNode");
			}
			Assert.Equal("The Collection Handle must be c followed by digits, as in c868", error);
			Assert.True(stayed);
			// Editing the root keeps its "<Root>" suffix after the new name and handle.
			Assert.Equal("Clients (c1) <Root>", tree.Nodes[0].Text);

			// A sub-level node is edited through the text prompt instead, as a plain name.
			Select(tree.Nodes[0].Nodes[0]);
			using (new Ui(Ui.Fill("txtValue", "Bottom")))
			{
				Ui.Click(frm, "cmdTreeEditNode");
			}
			Assert.Equal("Bottom", tree.Nodes[0].Nodes[0].Text);
		}

		[Fact]
		public void EditChoosesAPropertyNodeFromTheGridsProperties()
		{
			using (new Ui(Choose("title")))
			{
				Ui.Click(frm, "cmdTreePropertyLevel");
			}
			Select(tree.Nodes[0].Nodes[0]);
			string selected=null;
			using (new Ui(new Action<Form>(f => { selected=(string)Ui.Find<ComboBox>(f, "cmbValues").SelectedItem; Choose("author")(f); })))
			{
				Ui.Click(frm, "cmdTreeEditNode");
			}
			// The edit dialog opens with the node's current property selected.
			Assert.Equal("title", selected);
			Assert.Equal("<author>", tree.Nodes[0].Nodes[0].Text);
			// Cancel leaves the node as it was.
			using (new Ui(DialogResult.Cancel))
			{
				Ui.Click(frm, "cmdTreeEditNode");
			}
			Assert.Equal("<author>", tree.Nodes[0].Nodes[0].Text);
		}

		[Fact]
		public void UpAndDownMoveANodeAmongItsSiblingsAndKeepTheEnds()
		{
			TreeNode root=tree.Nodes[0];
			// With no node selected, Up and Down do nothing.
			Select(null);
			Ui.Click(frm, "cmdUpNode");
			Ui.Click(frm, "cmdDownNode");
			foreach (string name in new string[]{"A", "B", "C"})
			{
				Select(root);
				using (new Ui(Ui.Fill("txtValue", name)))
				{
					Ui.Click(frm, "cmdTreeAddSubLevel");
				}
			}
			// Down on the last sibling changes nothing. Up on C then swaps it with B.
			Select(root.Nodes[2]);
			Ui.Click(frm, "cmdDownNode");
			Assert.Equal("A B C", Texts(root));
			Ui.Click(frm, "cmdUpNode");
			Assert.Equal("A C B", Texts(root));
			// Down on A at index 0 moves it past C, giving "C A B". Up on C, which is now first,
			// changes nothing.
			Select(root.Nodes[0]);
			Ui.Click(frm, "cmdDownNode");
			Assert.Equal("C A B", Texts(root));
			Select(root.Nodes[0]);
			Ui.Click(frm, "cmdUpNode");
			Assert.Equal("C A B", Texts(root));
		}

		private static string Texts(TreeNode node)
		{
			string texts="";
			foreach (TreeNode child in node.Nodes)
			{
				texts+=(texts=="" ? "" : " ")+child.Text;
			}
			return texts;
		}

		[Fact]
		public void DeleteAndClearLeaveOnlyTheRootButtonEnabled()
		{
			using (new Ui(Ui.Fill("txtValue", "Region")))
			{
				Ui.Click(frm, "cmdTreeAddSubLevel");
			}
			Select(tree.Nodes[0].Nodes[0]);
			Ui.Click(frm, "cmdTreeDeleteNode");
			Assert.Empty(tree.Nodes[0].Nodes);
			// With the root still present, the root button stays disabled.
			Assert.False(Ui.Find<Button>(frm, "cmdTreeRoot").Enabled);

			// Clear removes the root too, after which the seven listed buttons are disabled and
			// cmdTreeRoot is enabled.
			Ui.Click(frm, "cmdTreeClear");
			Assert.Empty(tree.Nodes);
			foreach (string name in new string[]{"cmdTreeDeleteNode", "cmdTreeEditNode", "cmdTreeMapFile", "cmdTreePropertyLevel", "cmdTreeSubCol", "cmdTreeDefault", "cmdTreeAddSubLevel"})
			{
				Assert.False(Ui.Find<Button>(frm, name).Enabled, name);
			}
			Assert.True(Ui.Find<Button>(frm, "cmdTreeRoot").Enabled);
			// Up and Down do nothing on an empty tree.
			Ui.Click(frm, "cmdUpNode");
			Ui.Click(frm, "cmdDownNode");
		}
	}
}
