/*
 * Checks that the Output grid's options reach the generated test page and the saved cm-config.xml,
 * and that undo reverses them. Clearing ignoreCenterPropSet and ignoreStretchPropSet first lets
 * the notice appear when centring or stretching changes; AnswerNotice answers it, and ticking its
 * box sets the flag to "true".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class OutputTests
	{
		/// <summary>
		/// Must run before the property change that opens the notice; it sets the don't-show box as
		/// asked, then presses OK.
		/// </summary>
		static void AnswerNotice( bool dontShowAgain )
		{
			Ui.Answer( "NoticeDialog", dlg =>
			{
				Ui.Find<CheckBox>( dlg, "chkDontShow" ).Checked = dontShowAgain;
				Ui.ClickButton( dlg, "OK" );
			} );
		}

		/// <summary>
		/// Stretching decides whether the container width row can be edited.
		/// </summary>
		static bool WidthReadOnly( FormMain f )
		{
			return Ui.GridItem( f, "gridOutput", "MenuContainerWidth" ).PropertyDescriptor.IsReadOnly;
		}

		[Fact]
		public void J6_OutputOptionsGoIntoTheTestPageAndTheConfig()
		{
			FormMain f = Ui.Start();
			try
			{
				f.ignoreCenterPropSet = f.ignoreStretchPropSet = string.Empty;
				string fldr = Ui.NewProject( f );
				Assert.Equal( "HTML 4.01 Transitional", Ui.GetProperty( f, "gridOutput", "Dtd" ) );
				// A horizontal project has no MenuStretch row, so First inside GridItem throws
				// InvalidOperationException.
				Assert.Throws<InvalidOperationException>( () => Ui.GridItem( f, "gridOutput", "MenuStretch" ) );

				AnswerNotice( true );
				Ui.SetProperty( f, "gridOutput", "MenuCenter", "True" );
				Ui.Click( f, "tsiUndo" );
				Assert.Equal( "False", Ui.GetProperty( f, "gridOutput", "MenuCenter" ) );
				Assert.Equal( "true", f.ignoreCenterPropSet );

				Ui.SetProperty( f, "gridOutput", "Dtd", "XHTML 1.0 Strict" );
				Ui.SetProperty( f, "gridOutput", "MenuCenter", "True" );
				// Saving shows a confirmation box, answered here with OK.
				Ui.AnswerBox( "OK" );
				Ui.Click( f, "tsiSave" );
				string page = File.ReadAllText( Path.Combine( fldr, "pure-css-menu.htm" ) );
				Assert.StartsWith( Properties.Resources.DTD_TEXT_XHTML_1_STRICT, page );
				Assert.Contains( "href=\"cm-style.css\"/>", page );
				Assert.Contains( "<div style=\"display: table; margin-left: auto; margin-right: auto\">", page );
				string config = File.ReadAllText( Path.Combine( fldr, "cm-config.xml" ) );
				Assert.Contains( "<dtd>XHTML 1.0 Strict</dtd>", config );
				Assert.Contains( "<menuCenter>true</menuCenter>", config );

				// Passing false ticks the vertical option; in a vertical project MenuStretch is
				// shown and the width row starts read-only.
				fldr = Ui.NewProject( f, false );
				Assert.True( WidthReadOnly( f ) );
				AnswerNotice( true );
				Ui.SetProperty( f, "gridOutput", "MenuStretch", "True" );
				Assert.False( WidthReadOnly( f ) );
				Ui.SetProperty( f, "gridOutput", "MenuContainerWidth", "300" );
				Ui.SetProperty( f, "gridOutput", "MenuStretch", "False" );
				Assert.True( WidthReadOnly( f ) );
				// Undo reverts only the last change, stretch back to True; the width of 300 stays
				// and is what gets saved.
				Ui.Click( f, "tsiUndo" );
				Assert.Equal( "True", Ui.GetProperty( f, "gridOutput", "MenuStretch" ) );

				Ui.AnswerBox( "OK" );
				Ui.Click( f, "toolStripBtnSaveProject" );
				Assert.Contains( "<div style=\"display: table; width: 300px\">", File.ReadAllText( Path.Combine( fldr, "pure-css-menu.htm" ) ) );
				Assert.Contains( "<menuContWidth>300</menuContWidth>", File.ReadAllText( Path.Combine( fldr, "cm-config.xml" ) ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
