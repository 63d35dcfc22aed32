/*
 * xUnit tests that drive the main form through the Ui helpers as a user would: detaching the
 * preview into its own window and back, following menu links into a link viewer, picking the
 * preview background colour, resetting settings, and restoring window and flag state after a
 * restart. Each test starts a form and creates a new project before it acts. Several tests check
 * Properties.Settings.Default, which one run of the form writes and a later run reads, so these
 * values carry over from one test to the next.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class WindowTests
	{
		[Fact]
		public void J11_PreviewMovesIntoItsOwnWindowAndBackKeepingThePage()
		{
			FormMain f = Ui.Start();
			try
			{
				Ui.NewProject( f );
				Button show = Ui.Find<Button>( f, "btnShowSepWin" );
				show.PerformClick();
				// Exactly one preview window must exist after the click, and the browser control
				// has to move into it rather than being copied.
				MenuPreviewWindow w = Application.OpenForms.OfType<MenuPreviewWindow>().Single();
				Assert.True( w.Contains( f.browser ) );
				Assert.False( show.Visible );

				Ui.Click( f, "tsiInsert" );
				Ui.AssertPreviewFollowsTree( f );
				// The window is moved before it closes, so closing it should save this position
				// and turn off default placement.
				w.Location = new Point( 210, 160 );
				w.Close();
				Application.DoEvents();

				// After the window closes, the browser goes back into the second panel of the main
				// split, and insertions must still update the page shown there.
				Assert.True( Ui.Find<SplitContainer>( f, "mainSplit" ).Panel2.Contains( f.browser ) );
				Assert.True( show.Visible );
				Assert.Equal( new Point( 210, 160 ), Properties.Settings.Default.previewFormLocation );
				Assert.False( Properties.Settings.Default.useDefaultPreviewFormPlacement );
				Ui.Click( f, "tsiInsert" );
				Ui.AssertPreviewFollowsTree( f );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void J12_MenuLinksOpenInTheLinkViewerAfterTheLocalFileWarning()
		{
			FormMain f = Ui.Start();
			try
			{
				// Clearing the flag makes sure the warning appears once, whatever an earlier test
				// stored.
				f.ignoreRelativeUrlWarn = string.Empty;
				string fldr = Ui.NewProject( f );
				Uri tmp1 = f.browser.Url;
				Uri local = new Uri( Path.Combine( fldr, "services.htm" ) );

				int warnings = 0;
				// The handler ticks "don't show" before OK, so the second navigation further down
				// must not warn again.
				Ui.Answer( "RelativeUrlWarnDialog", dlg =>
				{
					warnings++;
					Ui.Find<CheckBox>( dlg, "chkDontShow" ).Checked = true;
					Ui.ClickButton( dlg, "OK" );
				} );
				f.browser.Navigate( local );
				UrlViewer viewer = Application.OpenForms.OfType<UrlViewer>().Single();
				Ui.Pump( () => viewer.Url == local );
				Assert.Equal( 1, warnings );
				Assert.Equal( "true", f.ignoreRelativeUrlWarn );

				f.browser.Navigate( new Uri( Path.Combine( fldr, "contact.htm" ) ) );
				// A second link reuses the open viewer instead of opening another one.
				Assert.Same( viewer, Application.OpenForms.OfType<UrlViewer>().Single() );
				Assert.Equal( 1, warnings );

				Ui.Pump( () => f.browser.Document != null );
				// The preview itself keeps its own temporary page and does not follow the link.
				Assert.Equal( tmp1, f.browser.Url );
				Ui.AssertPreviewFollowsTree( f );
				viewer.Close();
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void J13_PreviewBackgroundColorShowsInPreviewSwatchAndTestPage()
		{
			FormMain f = Ui.Start();
			try
			{
				string fldr = Ui.NewProject( f );
				Color picked = Color.Empty;
				Ui.Answer( "DialogForm", dlg => picked = Ui.PickColor( dlg ) );
				Ui.Click( f, "previewBackgroundToolStripMenuItem" );

				Assert.Equal( picked.ToArgb(), f.browser.Document.BackColor.ToArgb() );
				// Pixel (8, 8) of the menu item's image is read as the colour swatch.
				Assert.Equal( picked.ToArgb(), ( (Bitmap) Ui.Item( f, "previewBackgroundToolStripMenuItem" ).Image ).GetPixel( 8, 8 ).ToArgb() );
				Ui.Click( f, "tsiInsert" );
				Ui.AnswerBox( "OK" );
				Ui.Click( f, "tsiSave" );
				// Saving writes the chosen colour into the generated page as a CSS
				// background-color.
				Assert.Contains( "background-color: " + Global.ConvertColorToCssProperty( picked ), File.ReadAllText( Path.Combine( fldr, "pure-css-menu.htm" ) ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void J14_ResetApplicationSettingsAsksThenResetsWhatItNames()
		{
			FormMain f = Ui.Start();
			Ui.NewProject( f );
			f.browserBackground = Color.Navy.ToArgb().ToString();
			f.ignoreRelativeUrlWarn = f.ignoreCenterPropSet = f.ignoreStretchPropSet = "true";

			// The handler dismisses an inner box with OK, then confirms the reset with Yes.
			Ui.Answer( "MessageBoxForm", dlg =>
			{
				Ui.AnswerBox( "OK" );
				Ui.ClickButton( dlg, "Yes" );
			} );
			Ui.Click( f, "resetApplicationSettingsToolStripMenuItem" );

			Assert.Equal( Color.White.ToArgb().ToString(), f.browserBackground );
			Assert.Equal( Color.White.ToArgb(), f.browser.Document.BackColor.ToArgb() );
			Assert.Empty( f.projFldrHistList );
			Assert.Equal( new[] { "", "", "" }, new[] { f.ignoreRelativeUrlWarn, f.ignoreCenterPropSet, f.ignoreStretchPropSet } );
			// Placement settings are only checked after closing, since the test expects the close
			// to write them.
			Ui.Close( f );
			Assert.Equal( 0, Properties.Settings.Default.mainFormPlacement );
			Assert.True( Properties.Settings.Default.useDefaultPreviewFormPlacement );
		}

		[Fact]
		public void J16_PlacementPreviewWindowBackgroundHistoryAndFlagsAreRememberedAtClose()
		{
			FormMain f = Ui.Start();
			string fldr = Ui.NewProject( f );
			f.Size = new Size( 700, 500 );
			f.Location = new Point( 30, 40 );
			f.browserBackground = Color.Navy.ToArgb().ToString();
			f.ignoreRelativeUrlWarn = f.ignoreProjOverwrite = "true";
			// Forty history entries go past the limit, so after the restart only 30 remain, with
			// the current project folder first.
			for ( int i = 0; i < 40; i++ )
				f.projFldrHistList.Add( "/history/" + i );
			Ui.Find<Button>( f, "btnShowSepWin" ).PerformClick();
			Application.OpenForms.OfType<MenuPreviewWindow>().Single().Location = new Point( 300, 200 );
			Ui.Click( f, "exitToolStripMenuItem" );
			Ui.Close( f );
			// The temporary preview pages must be gone once the form has closed.
			Assert.False( File.Exists( Path.Combine( fldr, "TMP1.htm" ) ) || File.Exists( Path.Combine( fldr, "TMP2.htm" ) ) );

			f = Ui.Start( false );
			try
			{
				Assert.Equal( new Size( 700, 500 ), f.Size );
				Assert.Equal( new Point( 30, 40 ), f.Location );
				Assert.Equal( new Point( 300, 200 ), Application.OpenForms.OfType<MenuPreviewWindow>().Single().Location );
				Assert.Equal( Color.Navy.ToArgb(), f.GetBrowserBackgroundColor().ToArgb() );
				Assert.Equal( fldr, f.projFldrHistList[0] );
				Assert.Equal( 30, f.projFldrHistList.Count );
				Assert.Equal( new[] { "true", "true" }, new[] { f.ignoreRelativeUrlWarn, f.ignoreProjOverwrite } );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
