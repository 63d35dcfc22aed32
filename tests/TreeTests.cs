/*
 * Checks the tree commands from the menu, toolbar and context menu; Do clicks one, then checks the
 * tree text and that the preview links follow the tree in order. Each step starts from the tree
 * the previous step left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class TreeTests
	{
		const string TEMPLATE = "Home,Products[All Products,New Arrivals],Services,Contact";

		static void Do( FormMain f, string item, string tree )
		{
			Ui.Click( f, item );
			Assert.Equal( tree, Ui.Tree( f.treeView.Nodes ) );
			Ui.AssertPreviewFollowsTree( f );
		}

		[Fact]
		public void J3_TreeEditsFromMenuToolbarAndContextMenuChangeTreeAndPreview()
		{
			FormMain f = Ui.Start();
			try
			{
				Ui.NewProject( f );
				TreeNodeCollection top = f.treeView.Nodes;

				// Insert adds My Item after the selected Home.
				Do( f, "tsiInsert", "Home,My Item,Products[All Products,New Arrivals],Services,Contact" );
				// Add submenu gives the item a child, and its preview link becomes a non-clickable
				// arrow.
				Do( f, "tsiAddSubMenu", "Home,My Item[My Item],Products[All Products,New Arrivals],Services,Contact" );
				Assert.Contains( "<a href=\"#\" class=\"arrow no-click\">My Item</a>", Ui.PreviewMenu( f ) );
				Do( f, "tsBtnMoveUp", "My Item[My Item],Home,Products[All Products,New Arrivals],Services,Contact" );
				Do( f, "cmiMoveDown", "Home,My Item[My Item],Products[All Products,New Arrivals],Services,Contact" );
				Do( f, "cmiDelete", "Home,Products[All Products,New Arrivals],Services,Contact" );
				Assert.Equal( "Home", f.treeView.SelectedNode.Text );

				// top is the live collection, so its indexes follow the current tree.
				f.treeView.SelectedNode = top[1];
				Ui.Click( f, "cmiCopy" );
				f.treeView.SelectedNode = top[3];
				// The copied Products is pasted after Contact at the same level.
				Do( f, "tsiPasteAtSameLevel", TEMPLATE + ",Products[All Products,New Arrivals]" );
				f.treeView.SelectedNode = top[2];
				Do( f, "tsiCut", "Home,Products[All Products,New Arrivals],Contact,Products[All Products,New Arrivals]" );
				f.treeView.SelectedNode = top[0];
				// Paste as sub puts the cut Services under Home.
				Do( f, "cmiPasteAsSub", "Home[Services],Products[All Products,New Arrivals],Contact,Products[All Products,New Arrivals]" );

				// the last top-level element stays, with a message
				while ( top.Count > 1 )
				{
					// Deletes the top-level nodes after the first, one at a time.
					f.treeView.SelectedNode = top[1];
					Ui.Click( f, "tsBtnDelete" );
				}
				List<string> messages = new List<string>();
				Ui.AnswerBox( "OK", messages );
				// Deleting the only top-level node is refused with a message, and the tree stays
				// as it was.
				Do( f, "tsBtnDelete", "Home[Services]" );
				Assert.Contains( Properties.Resources.CANT_REMOVE_ONLY_ELEMENT, messages.Single() );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
