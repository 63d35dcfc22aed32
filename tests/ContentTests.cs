/*
 * Checks that edits typed into the Content grid rename the selected tree node and reach the
 * preview page, and that undo reverses both tree and content edits. Each test opens its own window
 * with Ui.Start, builds a template project with Ui.NewProject, and closes the window in finally,
 * so no form outlives a failed assertion.
 */
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class ContentTests
	{
		[Fact]
		public void J4_ContentEditsShowInTreeAndPreview()
		{
			FormMain f = Ui.Start();
			try
			{
				Ui.NewProject( f );
				// Nodes[2] is the third top-level template element; selecting it loads that
				// element's data into gridContent.
				f.treeView.SelectedNode = f.treeView.Nodes[2];
				Assert.Equal( "services.htm", Ui.GetProperty( f, "gridContent", "URL" ) );

				// SetProperty goes through the grid's own SetValue, so PropertyValueChanged fires
				// as for a typed edit, and the tree and preview update from it.
				Ui.SetProperty( f, "gridContent", "Text", "Support" );
				Ui.SetProperty( f, "gridContent", "URL", "http://www.example.com/support/" );
				Ui.SetProperty( f, "gridContent", "Target", "_blank" );

				Assert.Equal( "Support", f.treeView.Nodes[2].Text );
				Assert.Contains( "<li><a href=\"http://www.example.com/support/\" target=\"_blank\">Support</a></li>", Ui.PreviewMenu( f ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void J7_UndoTakesBackTheLastTreeOrContentChange()
		{
			FormMain f = Ui.Start();
			try
			{
				Ui.NewProject( f );
				// A fresh project has nothing to undo yet.
				Assert.False( Ui.Item( f, "tsiUndo" ).Enabled );

				// Insert then undo must restore the template tree exactly and leave the undo stack
				// empty again.
				Ui.Click( f, "tsBtnInsert" );
				Ui.Click( f, "toolStripButtonUndo" );
				Assert.Equal( "Home,Products[All Products,New Arrivals],Services,Contact", Ui.Tree( f.treeView.Nodes ) );
				Assert.False( Ui.Item( f, "tsiUndo" ).Enabled );

				Ui.SetProperty( f, "gridContent", "Text", "Start" );
				Assert.Contains( ">Start</a>", Ui.PreviewMenu( f ) );
				Ui.Click( f, "cmiUndo" );
				Assert.Equal( "Home", f.treeView.Nodes[0].Text );
				Ui.AssertPreviewFollowsTree( f );

				f.treeView.SelectedNode = f.treeView.Nodes[1];
				// Ui.Keys holds ctrl down on the display through xdotool, because the program
				// reads the modifier from the keyboard; ctrl+Down moves Products below Services.
				Ui.Keys( f, "ctrl", Keys.Down );
				Assert.Equal( "Home,Services,Products[All Products,New Arrivals],Contact", Ui.Tree( f.treeView.Nodes ) );
				Ui.Keys( f, "ctrl", Keys.Z );
				Assert.Equal( "Home,Products[All Products,New Arrivals],Services,Contact", Ui.Tree( f.treeView.Nodes ) );
				Ui.AssertPreviewFollowsTree( f );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
