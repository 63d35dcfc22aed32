using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// Program-wide names, paths, colour conversions and message boxes.
	/// </summary>
	internal static class Global
	{
		internal const string PROG_TITLE_FULL = "CSS Drop-Down Menu Editor";
		internal const string WEBSITE_URL = "http://www.homepage.example";

		internal static readonly int MajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
		internal static readonly int MinorVersion = Assembly.GetExecutingAssembly().GetName().Version.Minor;

		internal static readonly string HelpUrl = WEBSITE_URL + "/help/";

		/// <summary>
		/// The templates are shipped in a folder beside the program.
		/// </summary>
		internal static readonly string TemplateFolder = Path.Combine( Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ), "templates" );

		/// <summary>
		/// Before a project is open the folder is null; the temporary folder then stands in, so
		/// that nothing is written beside the program or in the working folder.
		/// </summary>
		internal static string BuildFilePath( string folder, string fileName )
		{
			return Path.Combine( folder ?? Path.GetTempPath(), fileName );
		}

		/// <summary>
		/// Writes UTF-8; the files the program reads back itself get a byte order mark, the
		/// generated web files don't.
		/// </summary>
		internal static void WriteFile( string path, string text, bool withBom )
		{
			File.WriteAllText( path, text, new UTF8Encoding( withBom ) );
		}

		internal static bool IsNetworkPath( string path )
		{
			return path.StartsWith( @"\\" ) || path.StartsWith( "//" );
		}

		/// <summary>
		/// Puts the entry at the head of the list, dropping an earlier entry that differs only in
		/// case.
		/// </summary>
		internal static void AddToHistoryList( string entry, ArrayList list )
		{
			for ( int i=list.Count-1; i>=0; i-- )
			{
				if ( entry.Equals( (string) list[i], StringComparison.OrdinalIgnoreCase ) )
					list.RemoveAt( i );
			}
			list.Insert( 0, entry );
		}

		/// <summary>
		/// Reads a colour in any form the page gives it back: #rgb, #rrggbb, a name, rgb(),
		/// rgba() or transparent.
		/// </summary>
		internal static Color ConvertCssPropertyToColor( string s )
		{
			s = s.Trim();
			if ( s.Equals( "transparent", StringComparison.OrdinalIgnoreCase ) )
				return Color.Transparent;

			Match m = Regex.Match( s, @"^rgba?\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)\s*(?:,\s*([\d.]+)\s*)?\)$", RegexOptions.IgnoreCase );
			if ( m.Success )
			{
				int alpha = m.Groups[4].Success ? (int) Math.Round( International.StringToFloat( m.Groups[4].Value ) * 255 ) : 255;
				return Color.FromArgb( alpha, int.Parse( m.Groups[1].Value ), int.Parse( m.Groups[2].Value ), int.Parse( m.Groups[3].Value ) );
			}

			m = Regex.Match( s, "^#([0-9a-f])([0-9a-f])([0-9a-f])$", RegexOptions.IgnoreCase );
			if ( m.Success )
				s = "#" + m.Groups[1].Value + m.Groups[1].Value + m.Groups[2].Value + m.Groups[2].Value + m.Groups[3].Value + m.Groups[3].Value;

			if ( Regex.IsMatch( s, "^#[0-9a-f]{6}$", RegexOptions.IgnoreCase ) )
				return Color.FromArgb( Convert.ToInt32( s.Substring( 1 ), 16 ) | unchecked( (int) 0xFF000000 ) );

			Color c = Color.FromName( s );
			if ( !c.IsKnownColor )
				throw new FormatException( Properties.Resources.PROP_EXCEPTION_INVALID_COLOR );
			return Color.FromArgb( c.ToArgb() );
		}

		/// <summary>
		/// An empty colour, one the page didn't give, has no CSS form and gives an empty text.
		/// </summary>
		internal static string ConvertColorToCssProperty( Color c )
		{
			if ( c.IsEmpty )
				return string.Empty;
			if ( IsTransparent( c ) )
				return "transparent";
			return "#" + ( c.ToArgb() & 0xFFFFFF ).ToString( "x6" );
		}

		internal static bool IsTransparent( Color c )
		{
			return !c.IsEmpty && c.A == 0;
		}

		/// <summary>
		/// The last part of a URL or path, e.g. "file:///c:/menu/arrow.gif" gives "arrow.gif".
		/// </summary>
		internal static string GetUrlFileName( string url )
		{
			return url.Substring( url.LastIndexOfAny( new char[] {'/', '\\'} ) + 1 );
		}

		internal static void OkBox( string text )
		{
			MessageBox.Show( text, PROG_TITLE_FULL, MessageBoxButtons.OK, MessageBoxIcon.Information );
		}

		internal static bool QuestionBox( string text, MessageBoxIcon icon )
		{
			return MessageBox.Show( text, PROG_TITLE_FULL, MessageBoxButtons.YesNo, icon ) == DialogResult.Yes;
		}

		/// <summary>
		/// Asks for the help of the window that has focus: the help pages are handed to the help
		/// viewer, as the F1 key does.
		/// </summary>
		internal static void SendF1()
		{
			Help.ShowHelp( Form.ActiveForm, HelpUrl );
		}

		/// <summary>
		/// Takes the saved size, no smaller than the minimum in either direction.
		/// </summary>
		internal static void SetFormSize( Form form, Size size, int minWidth, int minHeight )
		{
			form.Size = new Size( Math.Max( size.Width, minWidth ), Math.Max( size.Height, minHeight ) );
		}

		internal static void SetFormLocation( Form form, Point location )
		{
			form.StartPosition = FormStartPosition.Manual;
			form.Location = location;
		}

		internal static void WebsiteOpenPage()
		{
			WebsiteOpenPage( "/" );
		}

		/// <summary>
		/// Opens the site's page at the path, which starts with "/", in the user's browser. Mono
		/// hands a web address given to Process.Start to no browser, so on Unix the desktop's
		/// xdg-open gets it.
		/// </summary>
		internal static void WebsiteOpenPage( string path )
		{
			if ( Environment.OSVersion.Platform == PlatformID.Unix )
				Process.Start( "xdg-open", WEBSITE_URL + path );
			else
				Process.Start( WEBSITE_URL + path );
		}
	}
}
