using System.Globalization;

namespace Cmm
{
	/// <summary>
	/// Numbers in files and in the page are written the English way, whatever the user's culture.
	/// </summary>
	internal static class International
	{
		internal static readonly CultureInfo ENGLISH_CULTURE = new CultureInfo( "en-US" );

		internal static float StringToFloat( string s )
		{
			return float.Parse( s, NumberStyles.Float, ENGLISH_CULTURE );
		}
	}
}
