using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Cmm.Tests
{
	/// <summary>
	/// Drives the program as a user does: menu items, buttons and the answers to its dialogs.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// Opens the main window as Program.Main does, from default settings unless told not to.
		/// </summary>
		internal static FormMain Start( bool defaults = true )
		{
			if ( defaults )
				Properties.Settings.Default.Reset();
			FormMain f = new FormMain();
			f.Show();
			Pump( () => f.browser.Document != null );
			return f;
		}

		internal static void Pump( Func<bool> until, int timeoutMs = 20000 )
		{
			DateTime end = DateTime.Now.AddMilliseconds( timeoutMs );
			while ( !until() )
			{
				if ( DateTime.Now > end )
					throw new TimeoutException( "the program did not get there in time" );
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
		}

		internal static IEnumerable<ToolStripItem> Items( ToolStripItemCollection items )
		{
			foreach ( ToolStripItem item in items )
			{
				yield return item;
				if ( item is ToolStripDropDownItem )
					foreach ( ToolStripItem sub in Items( ( (ToolStripDropDownItem) item ).DropDownItems ) )
						yield return sub;
			}
		}

		internal static IEnumerable<Control> Controls( Control root )
		{
			foreach ( Control c in root.Controls )
			{
				yield return c;
				foreach ( Control sub in Controls( c ) )
					yield return sub;
			}
		}

		/// <summary>
		/// The menu, toolbar or context menu item of that name.
		/// </summary>
		internal static ToolStripItem Item( FormMain f, string name )
		{
			IEnumerable<ToolStrip> strips = Controls( f ).OfType<ToolStrip>().Concat( new ToolStrip[] { f.treeView.ContextMenuStrip } );
			return strips.SelectMany( s => Items( s.Items ) ).First( i => i.Name == name );
		}

		internal static void Click( FormMain f, string name )
		{
			ToolStripItem item = Item( f, name );
			if ( !item.Enabled )
				throw new InvalidOperationException( name + " is disabled" );
			item.PerformClick();
		}

		/// <summary>
		/// Presses a key on the main window, as the keyboard does, so that its shortcut runs.
		/// </summary>
		internal static void Press( FormMain f, Keys key )
		{
			Message m = Message.Create( f.treeView.Handle, 0x100, (IntPtr) key, IntPtr.Zero );
			f.treeView.PreProcessMessage( ref m );
		}

		internal static T Find<T>( Control root, string name ) where T : Control
		{
			return (T) Controls( root ).First( c => c.Name == name );
		}

		internal static void ClickButton( Form dlg, string text )
		{
			Controls( dlg ).OfType<Button>().First( b => b.Visible && b.Text.Replace( "&", "" ) == text ).PerformClick();
		}

		/// <summary>
		/// Answers the next dialog that opens and is of the kind given: a type name such as
		/// "MessageBoxForm" or a form class's name.
		/// </summary>
		internal static void Answer( string kind, Action<Form> answer )
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault( d => d.Visible && d.GetType().Name == kind );
				if ( dlg == null )
					return;
				timer.Stop();
				timer.Dispose();
				answer( dlg );
			};
			timer.Start();
		}

		/// <summary>
		/// Shows a dialog's text and presses one of its buttons.
		/// </summary>
		internal static void AnswerBox( string button, List<string> texts = null )
		{
			Answer( "MessageBoxForm", dlg =>
			{
				if ( texts != null )
					texts.Add( dlg.Text + ": " + string.Join( " ", Controls( dlg ).Select( c => c.Text ) ) + MessageText( dlg ) );
				ClickButton( dlg, button );
			} );
		}

		/// <summary>
		/// Mono's message box paints its text itself; the text is kept in a field.
		/// </summary>
		static string MessageText( Form dlg )
		{
			var field = dlg.GetType().GetField( "msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
			return field == null ? string.Empty : (string) field.GetValue( dlg );
		}

		/// <summary>
		/// Types the text into a property of one of the form's grids, as the user does: the grid
		/// converts it, sets it on its object and raises PropertyValueChanged.
		/// </summary>
		internal static void SetProperty( FormMain f, string grid, string name, string text )
		{
			GridItem item = GridItem( f, grid, name );
			object[] args = { text, null };
			item.GetType().GetMethod( "SetValue", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
				null, new[] { typeof( object ), typeof( string ).MakeByRefType() }, null ).Invoke( item, args );
			if ( args[1] != null )
				throw new ArgumentException( (string) args[1] );
		}

		/// <summary>
		/// The row of the property as the grid shows it.
		/// </summary>
		internal static GridItem GridItem( FormMain f, string grid, string name )
		{
			GridItem root = Find<PropertyGrid>( f, grid ).SelectedGridItem;
			while ( root.Parent != null )
				root = root.Parent;
			return GridItems( root ).First( i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == name );
		}

		static IEnumerable<GridItem> GridItems( GridItem item )
		{
			return item.GridItems.Cast<GridItem>().SelectMany( i => new[] { i }.Concat( GridItems( i ) ) );
		}

		/// <summary>
		/// A property's value as the grid shows it.
		/// </summary>
		internal static string GetProperty( FormMain f, string grid, string name )
		{
			PropertyGrid pg = Find<PropertyGrid>( f, grid );
			System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties( pg.SelectedObject )[name];
			return pd.Converter.ConvertToString( pd.GetValue( pg.SelectedObject ) );
		}

		/// <summary>
		/// Presses a key with a modifier held down on the X display, e.g. (f, "ctrl", Keys.Z):
		/// the program reads the modifier from the keyboard, as it does when the user types.
		/// </summary>
		internal static void Keys( FormMain f, string modifier, Keys key )
		{
			Xdotool( "keydown " + modifier );
			Press( f, key );
			Xdotool( "keyup " + modifier );
		}

		static void Xdotool( string args )
		{
			System.Diagnostics.Process.Start( "xdotool", args ).WaitForExit();
			for ( int i = 0; i < 20; i++ )
			{
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
		}

		internal static void ClickLink( Form dlg, string name )
		{
			LinkLabel link = Find<LinkLabel>( dlg, name );
			typeof( LinkLabel ).GetMethod( "OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic )
				.Invoke( link, new object[] { new LinkLabelLinkClickedEventArgs( link.Links[0] ) } );
		}

		/// <summary>
		/// Puts recording stand-ins for the user's browser (xdg-open) and the help viewer in
		/// place of the real ones; returns the file where they write what they were handed.
		/// </summary>
		internal static string RecordLaunches()
		{
			string dir = NewFolder();
			Directory.CreateDirectory( dir );
			string record = Path.Combine( dir, "launched.txt" );
			foreach ( string program in new[] { "xdg-open", "help-viewer" } )
			{
				string script = Path.Combine( dir, program );
				File.WriteAllText( script, "#!/bin/sh\necho \"" + program + " $@\" >> " + record + "\n" );
				System.Diagnostics.Process.Start( "chmod", "+x " + script ).WaitForExit();
			}
			Environment.SetEnvironmentVariable( "PATH", dir + ":" + Environment.GetEnvironmentVariable( "PATH" ) );
			Environment.SetEnvironmentVariable( "MONO_HELP_VIEWER", Path.Combine( dir, "help-viewer" ) );
			return record;
		}

		/// <summary>
		/// Waits for the recorded launch, and returns all that was recorded.
		/// </summary>
		internal static string Launched( string record, string line )
		{
			Pump( () => File.Exists( record ) && File.ReadAllText( record ).Contains( line ) );
			return File.ReadAllText( record );
		}

		/// <summary>
		/// Picks the first colour of the colour dialog's palette that isn't white, and presses OK.
		/// </summary>
		internal static System.Drawing.Color PickColor( Form dlg )
		{
			System.Reflection.FieldInfo color = typeof( ColorDialog ).Assembly.GetType( "System.Windows.Forms.ColorDialog+BaseColorControl+SmallColorControl" )
				.GetField( "internalcolor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
			Control swatch = Controls( dlg ).Where( c => c.GetType().Name == "SmallColorControl" )
				.First( c => ( (System.Drawing.Color) color.GetValue( c ) ).ToArgb() != System.Drawing.Color.White.ToArgb() );
			typeof( Control ).GetMethod( "OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).Invoke( swatch, new object[] { EventArgs.Empty } );
			ClickButton( dlg, "OK" );
			return (System.Drawing.Color) color.GetValue( swatch );
		}

		internal static string NewFolder()
		{
			string fldr = Path.Combine( Path.GetTempPath(), "cmm-test-" + Guid.NewGuid().ToString( "N" ) );
			return fldr;
		}

		/// <summary>
		/// File > New Project, answering its dialog with the folder and orientation, then waits
		/// for the preview to show the template's menu.
		/// </summary>
		internal static string NewProject( FormMain f, bool horizontal = true, string fldr = null )
		{
			fldr = fldr ?? NewFolder();
			Answer( "NewProjectDialog", dlg =>
			{
				Find<ComboBox>( dlg, "cbFolder" ).Text = fldr;
				( (NewProjectDialog) dlg ).btnVert.Checked = !horizontal;
				ClickButton( dlg, "OK" );
			} );
			Click( f, "toolStripMenuItem2" );
			WaitForPreview( f, fldr );
			return fldr;
		}

		internal static void WaitForPreview( FormMain f, string fldr )
		{
			Pump( () => f.browser.Document != null && f.browser.Url == new Uri( Path.Combine( fldr, "TMP1.htm" ) )
				&& ClientUtil.GetCssText( f.browser ) != null && PreviewMenu( f ).Contains( "cm-nav" ) );
		}

		internal static string PreviewMenu( FormMain f )
		{
			return f.browser.Document.GetElementById( "id_menu_cont" ).InnerHtml;
		}

		/// <summary>
		/// The tree as text: each node's text, its children in brackets.
		/// </summary>
		internal static string Tree( TreeNodeCollection nodes )
		{
			return string.Join( ",", nodes.Cast<TreeNode>().Select( n => n.Text + ( n.Nodes.Count > 0 ? "[" + Tree( n.Nodes ) + "]" : "" ) ) );
		}

		/// <summary>
		/// The preview's links, in order, are the tree's elements in order.
		/// </summary>
		internal static void AssertPreviewFollowsTree( FormMain f )
		{
			string[] links = System.Text.RegularExpressions.Regex.Matches( PreviewMenu( f ), ">([^<]*)</a>" ).Cast<System.Text.RegularExpressions.Match>().Select( m => m.Groups[1].Value ).ToArray();
			Xunit.Assert.Equal( Flat( f.treeView.Nodes ), links );
		}

		static string[] Flat( TreeNodeCollection nodes )
		{
			return nodes.Cast<TreeNode>().SelectMany( n => new[] { n.Text }.Concat( Flat( n.Nodes ) ) ).ToArray();
		}

		/// <summary>
		/// Closes the main window, as the user does, then lets go of the windows that the
		/// program's end would take with it.
		/// </summary>
		internal static void Close( FormMain f )
		{
			f.Close();
			foreach ( Form other in Application.OpenForms.Cast<Form>().ToArray() )
				other.Dispose();
			f.Dispose();
			Application.DoEvents();
		}
	}
}
