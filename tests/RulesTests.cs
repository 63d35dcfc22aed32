/*
 * Checks the rules the jobs rest on: how the saved style sheet is built from the sheet the preview
 * loaded, how colours convert between CSS text and Color, and the ClientUtil functions that read
 * and write the preview's style sheet through its script. The first and last tests need a running
 * window; the colour test calls Global and MyColorConverter directly.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace Cmm.Tests
{
	/// <summary>
	/// The rules that the jobs rest on: the saved style sheet, colours, the page's script functions.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void SavedStyleSheetDropsOverriddenAttributesMergesEqualRulesAndKeepsSidesTogether()
		{
			FormMain f = Ui.Start();
			try
			{
				string fldr = Ui.NewProject( f );
				// Replaces the sheet with cases for merging: a repeated selector, two selectors
				// with equal bodies, and shorthand padding and border.
				File.WriteAllText( Path.Combine( fldr, "cm-style.css" ),
					".a { color: red; margin-top: 1px }\n.b { color: blue }\n.a { color: green }\n" +
					".c { margin-top: 2px; color: red }\n.d { margin-top: 2px; color: red }\n" +
					"#cm-nav a { padding: 5px 12px; border: 1px solid #224466 }" );
				// Reloading TMP1.htm makes the preview take up the rewritten sheet before the
				// grids edit it.
				f.browser.Navigate( new Uri( Path.Combine( fldr, "TMP1.htm" ) ) );
				Ui.WaitForPreview( f, fldr );
				Ui.SetProperty( f, "gridAll", "MenuPaddingHeight", "3" );
				Ui.SetProperty( f, "gridNormal", "MenuElemBorder", "red" );

				string css = Css.GetText( f, fldr, null );
				// The later .a also sets color, so the earlier .a keeps only margin-top and the
				// colour stays with the later rule, written as rgba.
				Assert.Contains( ".a {margin-top: 1px }", css );
				Assert.Contains( ".a {color: rgba(0, 128, 0, 1) }", css );
				// .c and .d have equal bodies, so they are written as one rule with both
				// selectors, in exactly this layout.
				Assert.Contains( ".c ,\r\n.d {\r\n margin-top: 2px;\r\n color: rgba(255, 0, 0, 1) \r\n}", css );
				// Padding height 3 replaces only top and bottom of the 5px 12px shorthand, and no
				// padding-top longhand is written.
				Assert.Contains( "padding: 3px 12px", css );
				Assert.DoesNotContain( "padding-top", css );
				// The red border appears after the #cm-nav a selector, without per-side
				// border-top-color.
				Assert.Contains( "rgba(255, 0, 0, 1)", css.Substring( css.IndexOf( "#cm-nav a" ) ) );
				Assert.DoesNotContain( "border-top-color", css );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void ColorsAreReadInEveryFormThePageGivesAndWrittenBackTheSame()
		{
			Assert.Equal( Color.FromArgb( 0x33, 0x66, 0x99 ), Global.ConvertCssPropertyToColor( "#336699" ) );
			Assert.Equal( Color.FromArgb( 0x33, 0x66, 0x99 ), Global.ConvertCssPropertyToColor( "#369" ) );
			Assert.Equal( Color.FromArgb( 255, 0, 0 ), Global.ConvertCssPropertyToColor( "red" ) );
			Assert.Equal( Color.FromArgb( 1, 2, 3 ), Global.ConvertCssPropertyToColor( "rgb(1, 2, 3)" ) );
			// Alpha 0.5 becomes 128 of 255.
			Assert.Equal( Color.FromArgb( 128, 1, 2, 3 ), Global.ConvertCssPropertyToColor( "rgba(1, 2, 3, 0.5)" ) );
			Assert.True( Global.IsTransparent( Global.ConvertCssPropertyToColor( "rgba(0, 0, 0, 0)" ) ) );
			Assert.True( Global.IsTransparent( Global.ConvertCssPropertyToColor( "transparent" ) ) );
			Assert.Equal( "Not a color: type a color name, #rrggbb or rrggbb.",
				Assert.Throws<FormatException>( () => Global.ConvertCssPropertyToColor( "reddish" ) ).Message );

			// Round trip: each colour written as CSS text and read back keeps its ARGB value,
			// Transparent included.
			foreach ( Color c in new[] { Color.Navy, Color.FromArgb( 0x12, 0xab, 0xef ), Color.Transparent } )
				Assert.Equal( c.ToArgb(), Global.ConvertCssPropertyToColor( Global.ConvertColorToCssProperty( c ) ).ToArgb() );

			MyColorConverter converter = new MyColorConverter();
			Assert.Equal( Color.FromArgb( 255, 0, 0 ), converter.ConvertFrom( "ff0000" ) );
			Assert.Equal( "transparent", converter.ConvertTo( Color.Transparent, typeof( string ) ) );
			// Color.Empty converts to an empty string.
			Assert.Equal( "", converter.ConvertTo( Color.Empty, typeof( string ) ) );
			Assert.ThrowsAny<Exception>( () => converter.ConvertFrom( "#12g" ) );
		}

		[Fact]
		public void PageScriptFunctionsFollowTheStyleSheetAndGiveNothingBeforeThePageHasThem()
		{
			FormMain f = Ui.Start();
			try
			{
				// Before any project loads, the page has no style sheet: the getters give null and
				// an empty colour.
				AppearanceData early = new AppearanceData( f, Ui.Find<MyPropertyGrid>( f, "gridNormal" ) );
				Assert.Null( ClientUtil.GetCssAttribValue( f.browser, "#cm-nav a", "font-size" ) );
				Assert.Null( early.MenuElemFontSize );
				Assert.Equal( Color.Empty, early.MenuElemBorder );

				Ui.NewProject( f );
				// Extra spaces and the element's case in the selector are ignored; a selector with
				// no such rule gives an empty string rather than null.
				Assert.Equal( "12px", ClientUtil.GetCssAttribValue( f.browser, "#cm-nav  A", "font-size" ) );
				Assert.Equal( "", ClientUtil.GetCssAttribValue( f.browser, "#cm-nav em", "font-size" ) );
				// Setting a value on that selector adds a rule, read back in rgba form.
				ClientUtil.SetCssAttribValue( f.browser, "#cm-nav em", "border-top-color", "red" );
				Assert.Equal( "rgba(255, 0, 0, 1)", ClientUtil.GetCssAttribValue( f.browser, "#cm-nav em", "border-top-color" ) );
				Assert.Contains( "#cm-nav em { border-top-color: rgba(255, 0, 0, 1) }", ClientUtil.GetCssText( f.browser ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
