/*
 * Checks the Help menu and the open-project notice by answering their dialogs from timers set up
 * before the click that opens them, since each dialog is modal and the click does not return until
 * it closes. RecordLaunches puts recording scripts for xdg-open and the help viewer first on PATH,
 * and Ui.Launched waits for the line each handoff appends to the record file.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Cmm.Tests
{
	public class HelpTests
	{
		[Fact]
		public void J10_OpenProjectShowsTheUpgradeNoticeWhoseLinkLeadsToTheOrderPage()
		{
			string record = Ui.RecordLaunches();
			FormMain f = Ui.Start();
			try
			{
				string notice = null;
				// Answer must be registered before the click: its timer polls the open forms every
				// 50 ms and runs this lambda on the UI thread while the dialog's modal loop runs.
				Ui.Answer( "UpgradeDialog", dlg =>
				{
					notice = Ui.Find<Label>( dlg, "label1" ).Text;
					Ui.ClickLink( dlg, "linkLabel1" );
					Ui.ClickButton( dlg, "OK" );
				} );
				Ui.Click( f, "toolStripBtnOpenProject" );

				Assert.Contains( "can't open saved projects", notice );
				Ui.Launched( record, "xdg-open " + Global.WEBSITE_URL + "/order/redir.php" );
				// Opening is refused, so no project folder is set and Save stays disabled.
				Assert.Null( f.projFldr );
				Assert.False( Ui.Item( f, "tsiSave" ).Enabled );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		[Fact]
		public void J15_HelpMenuShowsAboutAndLicenseAndHandsTheSiteToBrowserAndHelpViewer()
		{
			string record = Ui.RecordLaunches();
			FormMain f = Ui.Start();
			try
			{
				string title = null, version = null, copyright = null;
				Ui.Answer( "AboutDialog", dlg =>
				{
					title = dlg.Text + "|" + Ui.Find<Label>( dlg, "progTitle" ).Text;
					version = Ui.Find<Label>( dlg, "productVer" ).Text;
					copyright = Ui.Find<Label>( dlg, "copyright" ).Text;
					Ui.ClickButton( dlg, "OK" );
				} );
				Ui.Click( f, "aboutToolStripMenuItem" );
				Assert.Equal( "About " + Global.PROG_TITLE_FULL + "|" + Global.PROG_TITLE_FULL, title );
				Assert.Equal( "Version: 1.0", version );
				Assert.Equal( "Copyright © " + DateTime.Now.Year + " The menu editor's authors", copyright );
				Ui.Click( f, "toolStripMenuItem4" );
				Ui.Launched( record, "xdg-open " + Global.WEBSITE_URL + "/" );

				string license = null;
				Ui.Answer( "LicenseAgreementDialog", dlg =>
				{
					license = Ui.Find<TextBox>( dlg, "txtLicense" ).Text;
					Ui.ClickButton( dlg, "OK" );
				} );
				Ui.Click( f, "fullLicenseToolStripMenuItem" );
				Assert.Equal( Properties.Resources.LICENSE_AGREEMENT, license );

				Ui.Click( f, "buyToolStripMenuItem" );
				Ui.Launched( record, "xdg-open " + Global.WEBSITE_URL + "/order/redir.php" );
				// Ui.Press sends a key-down message to the tree view's PreProcessMessage, so F1
				// runs through the same shortcut handling as a real key.
				Ui.Press( f, Keys.F1 );
				Ui.Launched( record, "help-viewer " + Global.HelpUrl );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
