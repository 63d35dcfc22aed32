/*
 * Checks Save and Generate: which files they write, what those files hold after edits, and the
 * confirmations shown. DataTree renders cm-data.xml's tree in the same comma-and-bracket text as
 * Ui.Tree, so the saved data and the on-screen tree compare as plain strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Cmm.Tests
{
	public class SaveTests
	{
		/// <summary>
		/// The tree that the data file holds, written as Ui.Tree writes the form's tree.
		/// </summary>
		static string DataTree( XmlNode menu )
		{
			// Each child element is a node labelled by lbTxt; an element named menu also has
			// children in brackets, so Products with two items gives Products[All Products,New
			// Arrivals].
			return string.Join( ",", menu.ChildNodes.Cast<XmlElement>().Select( e => e.GetAttribute( "lbTxt" ) + ( e.Name == "menu" ? "[" + DataTree( e ) + "]" : "" ) ) );
		}

		[Fact]
		public void J8_SaveWritesTheFourFilesWithTheEditsAndConfirms()
		{
			FormMain f = Ui.Start();
			try
			{
				string fldr = Ui.NewProject( f );
				// A new project starts with no unsaved changes.
				Assert.False( Ui.Item( f, "tsiSave" ).Enabled );

				Ui.Click( f, "tsiInsert" );
				// Ampersand, quotes and angle brackets check how the label reaches the page; the
				// assertion below expects them written as typed.
				Ui.SetProperty( f, "gridContent", "Text", "News & \"Events\" < Today >" );
				Ui.SetProperty( f, "gridAll", "MenuElemFontSize", "15" );
				Ui.SetProperty( f, "gridOutput", "Dtd", "HTML 4.01 Strict" );
				Assert.True( Ui.Item( f, "toolStripBtnSaveProject" ).Enabled );

				List<string> messages = new List<string>();
				Ui.AnswerBox( "OK", messages );
				Ui.Click( f, "toolStripBtnSaveProject" );
				// Single demands exactly one message box during the save.
				Assert.Contains( Properties.Resources.MSG_PROJECT_SAVED, messages.Single() );
				Assert.False( Ui.Item( f, "tsiSave" ).Enabled );

				Assert.Contains( "<dtd>HTML 4.01 Strict</dtd>", File.ReadAllText( Path.Combine( fldr, "cm-config.xml" ) ) );
				string css = File.ReadAllText( Path.Combine( fldr, "cm-style.css" ) );
				Assert.StartsWith( Properties.Resources.GENERATOR_BRAND, css );
				Assert.Contains( "font-size: 15px", css );
				Assert.Contains( "url(\"arrow-down.gif\")", css );
				string page = File.ReadAllText( Path.Combine( fldr, "pure-css-menu.htm" ) );
				Assert.StartsWith( Properties.Resources.DTD_TEXT_HTML_401_STRICT, page );
				Assert.Contains( "<li><a href=\"#\">News & \"Events\" < Today ></a></li>", page );

				XmlDocument data = new XmlDocument();
				data.Load( Path.Combine( fldr, "cm-data.xml" ) );
				// The root's first child holds the menu tree.
				Assert.Equal( Ui.Tree( f.treeView.Nodes ), DataTree( data.DocumentElement.FirstChild ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void J9_GenerateWritesTheMenuFilesAndShowsWhereTheyAre()
		{
			FormMain f = Ui.Start();
			try
			{
				string fldr = Ui.NewProject( f );
				// Deleting these three shows which files Generate writes: the style sheet and page
				// come back, the config does not.
				File.Delete( Path.Combine( fldr, "cm-style.css" ) );
				File.Delete( Path.Combine( fldr, "pure-css-menu.htm" ) );
				File.Delete( Path.Combine( fldr, "cm-config.xml" ) );

				string shown = null;
				Ui.Answer( "GenerateDialog", dlg =>
				{
					shown = Ui.Find<TextBox>( dlg, "txtFolder" ).Text;
					Ui.ClickButton( dlg, "OK" );
				} );
				// F9 opens the generate dialog, which shows the project folder as destination.
				Ui.Press( f, Keys.F9 );

				Assert.Equal( fldr, shown );
				Assert.True( File.Exists( Path.Combine( fldr, "cm-style.css" ) ) );
				Assert.Contains( "New Arrivals", File.ReadAllText( Path.Combine( fldr, "pure-css-menu.htm" ) ) );
				Assert.False( File.Exists( Path.Combine( fldr, "cm-config.xml" ) ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
