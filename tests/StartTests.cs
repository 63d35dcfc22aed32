/*
 * Checks the main window as it opens with no project: its title, menus and tabs, which tool items
 * are enabled, and the empty preview menu. It also checks that closing without a project writes no
 * cm-config.xml into the temp folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class StartTests
	{
		[Fact]
		public void J1_MainWindowOpensWithOnlyTheProjectlessToolsEnabled()
		{
			string strayConfig = Path.Combine( Path.GetTempPath(), "cm-config.xml" );
			// A config left by an earlier run would make the final check fail, so it is removed
			// first.
			File.Delete( strayConfig );
			FormMain f = Ui.Start();
			try
			{
				Assert.Equal( Global.PROG_TITLE_FULL, f.Text );
				MenuStrip menu = Ui.Controls( f ).OfType<MenuStrip>().First();
				Assert.Equal( new[] { "File", "Edit", "Options", "Help" }, menu.Items.Cast<ToolStripItem>().Select( i => i.Text ) );
				TabControl tabs = Ui.Find<TabControl>( f, "mainTab" );
				Assert.Equal( new[] { "Content", "Style", "Output" }, tabs.TabPages.Cast<TabPage>().Select( p => p.Text ) );
				Assert.True( f.browser.Visible );

				// These items need no project: new, open, preview background, reset settings and
				// about.
				foreach ( string name in new[] { "toolStripMenuItem2", "toolStripMenuItem3", "toolStripBtnNewProject", "toolStripBtnOpenProject",
					"previewBackgroundToolStripMenuItem", "resetApplicationSettingsToolStripMenuItem", "aboutToolStripMenuItem" } )
					Assert.True( Ui.Item( f, name ).Enabled, name );
				foreach ( string name in new[] { "tsiSave", "toolStripBtnSaveProject", "tsiGenerate", "toolStripBtnGenerate", "tsiUndo",
					"tsiInsert", "tsiDelete", "tsiCut", "tsiCopy", "tsiPasteAtSameLevel" } )
					Assert.False( Ui.Item( f, name ).Enabled, name );
				Assert.False( tabs.Enabled );
				Assert.False( Ui.Find<Control>( f, "toolStripTree" ).Enabled );
				// The preview holds an empty cm-nav list.
				Assert.Equal( "<ul id=\"cm-nav\">\n</ul>", Ui.PreviewMenu( f ) );
			}
			finally
			{
				Ui.Close( f );
			}
			// closed with no project open: no config file is written anywhere
			Assert.False( File.Exists( strayConfig ) );
		}
	}
}
