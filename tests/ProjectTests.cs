using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class ProjectTests
	{
		[Fact]
		public void J2_NewProjectWritesTheFolderAndShowsTheTemplateMenu()
		{
			FormMain f = Ui.Start();
			try
			{
				string fldr = Ui.NewProject( f );

				foreach ( string file in new[] { "TMP1.htm", "TMP2.htm", "cm-style.css", "arrow-right.gif", "arrow-down.gif", "cm-data.xml", "pure-css-menu.htm" } )
					Assert.True( File.Exists( Path.Combine( fldr, file ) ), file );
				Assert.Equal( "Home,Products[All Products,New Arrivals],Services,Contact", Ui.Tree( f.treeView.Nodes ) );
				Assert.Contains( ">New Arrivals</a>", Ui.PreviewMenu( f ) );
				Assert.Contains( "class=\"arrow no-click\"", Ui.PreviewMenu( f ) );
				Assert.Equal( Global.PROG_TITLE_FULL + " - [" + fldr + "]", f.Text );
				Assert.True( Ui.Item( f, "tsiInsert" ).Enabled );
				Assert.True( Ui.Find<TabControl>( f, "mainTab" ).Enabled );
				Assert.Equal( fldr, f.projFldrHistList[0] );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
