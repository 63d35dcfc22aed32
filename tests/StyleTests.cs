/*
 * Checks the Style tab grids against the template: each row names a grid and property, the value
 * the template shows, the text typed, the value read back through the converter, and a fragment
 * expected in the preview's lowercased style sheet. Undo and save at the end check that only the
 * last edit is reverted and the rest are saved.
 */
using System.IO;
using Xunit;

namespace Cmm.Tests
{
	public class StyleTests
	{
		[Fact]
		public void J5_StyleTabsShowTheTemplateAndChangeThePreviewStyleSheet()
		{
			FormMain f = Ui.Start();
			try
			{
				string fldr = Ui.NewProject( f );
				// Rows build on each other: colours typed as names or bare hex read back as
				// #rrggbb, navy as #000080, and padding width 20 then height 3 gives padding: 3px
				// 20px.
				string[,] edits = {
					// grid, property, template value, typed, read back, in the style sheet
					{ "gridAll", "MenuElemFontSize", "12", "14", "14", "font-size: 14px" },
					{ "gridAll", "MenuElemFontFamily", "Arial, Helvetica, sans-serif", "\"Trebuchet MS\", serif", "\"Trebuchet MS\", serif", "font-family: \"trebuchet ms\", serif" },
					{ "gridAll", "MenuElemCaps", "False", "True", "True", "text-transform: uppercase" },
					{ "gridAll", "MenuElemBold", "True", "False", "False", "font-weight: normal" },
					{ "gridAll", "MenuPaddingWidth", "12", "20", "20", "padding: 5px 20px" },
					{ "gridAll", "MenuPaddingHeight", "5", "3", "3", "padding: 3px 20px" },
					{ "gridNormal", "MenuElemBorder", "#224466", "red", "#ff0000", "rgba(255, 0, 0, 1)" },
					{ "gridNormal", "MenuElemBackgroundColor", "#336699", "transparent", "transparent", "background-color: rgba(0, 0, 0, 0)" },
					{ "gridNormal", "MenuElemTextColor", "#ffffff", "000080", "#000080", "color: rgba(0, 0, 128, 1)" },
					{ "gridOver", "MenuElemBackgroundColorOver", "#4477aa", "#ffcc00", "#ffcc00", "background-color: rgba(255, 204, 0, 1)" },
					{ "gridOver", "MenuElemUnderlineOver", "True", "False", "False", "text-decoration: none" },
					{ "gridOver", "MenuElemTextColorOver", "#ffff99", "navy", "#000080", "color: rgba(0, 0, 128, 1)" } };

				for ( int i = 0; i < edits.GetLength( 0 ); i++ )
				{
					Assert.Equal( edits[i, 2], Ui.GetProperty( f, edits[i, 0], edits[i, 1] ) );
					Ui.SetProperty( f, edits[i, 0], edits[i, 1], edits[i, 3] );
					Assert.Equal( edits[i, 4], Ui.GetProperty( f, edits[i, 0], edits[i, 1] ) );
					// ToLower makes the check ignore the case the browser writes, which is why the
					// font family is expected in lower case.
					Assert.Contains( edits[i, 5], ClientUtil.GetCssText( f.browser ).ToLower() );
				}

				// Undo reverts only the last row, the over-text colour back to #ffff99.
				Ui.Click( f, "tsiUndo" );
				Assert.Equal( "#ffff99", Ui.GetProperty( f, "gridOver", "MenuElemTextColorOver" ) );

				Ui.AnswerBox( "OK" );
				Ui.Click( f, "tsiSave" );
				string css = File.ReadAllText( Path.Combine( fldr, "cm-style.css" ) );
				Assert.Contains( "font-size: 14px", css );
				// The restored #ffff99 is written as rgba(255, 255, 153, 1).
				Assert.Contains( "color: rgba(255, 255, 153, 1)", css );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
