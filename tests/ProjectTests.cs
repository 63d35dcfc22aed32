/*
 * Checks File > New Project: the files written into the chosen folder, the template tree and
 * preview, and how the dialog handles Cancel, a blank folder name and an existing project folder.
 * AnswerNewProject fills the folder box and hands the dialog to a lambda that clicks its buttons;
 * Answer calls registered inside that lambda catch the message boxes and notices the dialog opens
 * in turn.
 */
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

				// Template pages, style sheet, arrow images, data file and test page must all
				// exist after creation.
				foreach ( string file in new[] { "TMP1.htm", "TMP2.htm", "cm-style.css", "arrow-right.gif", "arrow-down.gif", "cm-data.xml", "pure-css-menu.htm" } )
					Assert.True( File.Exists( Path.Combine( fldr, file ) ), file );
				Assert.Equal( "Home,Products[All Products,New Arrivals],Services,Contact", Ui.Tree( f.treeView.Nodes ) );
				Assert.Contains( ">New Arrivals</a>", Ui.PreviewMenu( f ) );
				Assert.Contains( "#cm-nav a.no-click { cursor: default }", ClientUtil.GetCssText( f.browser ) );
				Assert.Contains( "class=\"arrow no-click\"", Ui.PreviewMenu( f ) );
				Assert.Equal( Global.PROG_TITLE_FULL + " - [" + fldr + "]", f.Text );
				Assert.True( Ui.Item( f, "tsiInsert" ).Enabled );
				Assert.True( Ui.Find<TabControl>( f, "mainTab" ).Enabled );
				// The new folder heads the project history list.
				Assert.Equal( fldr, f.projFldrHistList[0] );
			}
			finally
			{
				Ui.Close( f );
			}
		}

		static void AnswerNewProject( string fldr, Action<Form> then )
		{
			Ui.Answer( "NewProjectDialog", dlg =>
			{
				Ui.Find<ComboBox>( dlg, "cbFolder" ).Text = fldr;
				then( dlg );
			} );
		}

		[Fact]
		public void J2_NewProjectCancelsRefusesAnEmptyFolderAndAsksBeforeOverwriting()
		{
			FormMain f = Ui.Start();
			try
			{
				AnswerNewProject( Ui.NewFolder(), dlg => Ui.ClickButton( dlg, "Cancel" ) );
				Ui.Click( f, "toolStripBtnNewProject" );
				Assert.Null( f.projFldr );
				Assert.Equal( 0, f.treeView.Nodes.Count );

				List<string> messages = new List<string>();
				bool stayed = false;
				// Blank folder: the message box answer is registered before OK, the dialog must
				// still be visible after it, and Cancel then closes it.
				AnswerNewProject( "  ", dlg =>
				{
					Ui.AnswerBox( "OK", messages );
					Ui.ClickButton( dlg, "OK" );
					stayed = dlg.Visible;
					Ui.ClickButton( dlg, "Cancel" );
				} );
				Ui.Click( f, "toolStripMenuItem2" );
				Assert.True( stayed );
				Assert.Contains( Properties.Resources.MSG_PROJ_FOLDER_EMPTY, messages.Single() );
				Assert.Null( f.projFldr );

				string fldr = Ui.NewProject( f );
				// Insert leaves an unsaved edit, so replacing the project asks whether to save,
				// which is the last message recorded.
				Ui.Click( f, "tsiInsert" );
				// With the flag cleared the overwrite notice appears; No keeps the dialog open,
				// and the second notice ticks don't-show before Yes, which sets the flag to
				// "true".
				f.ignoreProjOverwrite = string.Empty;
				AnswerNewProject( fldr, dlg =>
				{
					Ui.Answer( "NoticeDialog", notice => Ui.ClickButton( notice, "No" ) );
					Ui.ClickButton( dlg, "OK" );
					stayed = dlg.Visible;
					Ui.Answer( "NoticeDialog", notice =>
					{
						Ui.Find<CheckBox>( notice, "chkDontShow" ).Checked = true;
						Ui.ClickButton( notice, "Yes" );
					} );
					Ui.ClickButton( dlg, "OK" );
				} );
				Ui.AnswerBox( "Yes", messages );
				Ui.Click( f, "toolStripMenuItem2" );
				// The new project lands in the same folder, so the wait checks for the same
				// TMP1.htm as before.
				Ui.WaitForPreview( f, fldr );

				Assert.True( stayed );
				Assert.Contains( Properties.Resources.MSG_PROJ_ASK_SAVE, messages.Last() );
				Assert.Equal( "true", f.ignoreProjOverwrite );
				Assert.Equal( "Home,Products[All Products,New Arrivals],Services,Contact", Ui.Tree( f.treeView.Nodes ) );
			}
			finally
			{
				Ui.Close( f );
			}
		}
	}
}
