/*
 * Builds compact CSS text from the style sheet currently in the browser. It parses the rules into
 * selectors and attributes, and drops attributes that a later rule with the same selector sets
 * again. It then merges selectors with identical attribute lists into one comma-separated rule,
 * optionally rewrites file: image urls to a server path, and folds four-sided padding and border
 * attributes into shorthands. Each step marks items with a deleted flag, and a prune pass rebuilds
 * the arrays, so marking and pruning go together. The output starts with the GENERATOR_BRAND
 * resource string.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cmm
{
	internal static class Css
	{
		/// <summary>
		/// A null serverImagePath skips url rewriting. Consolidation runs after merging, so merging
		/// compares selectors by their longhand padding and border attributes.
		/// </summary>
		internal static string GetText( FormMain formMain, string projFldr, string serverImagePath )
		{
			Selector[] sels = GetSelectors( formMain.browser );

			DeleteDuplicateAttribs( sels );

			sels = MergeAnalogSelectors( sels );

			if ( serverImagePath != null )
			{
				ReMapUrlAttribs( sels, serverImagePath );
			}

			ConsolidateAttribs( sels );

			return GenerateCssFromSelectors( sels );
		}

		/// <summary>
		/// One name/value pair of a rule; deleted marks it for removal by PruneAttributes.
		/// </summary>
		private class Attrib 
		{
			internal string name;
			internal string value;
			internal bool deleted;

			internal Attrib( string name, string value )
			{ 
				this.name = name;
				this.value = value;
			}

		}

		/// <summary>
		/// mergeList holds the names of later selectors whose attributes were identical, written
		/// with this one; it stays null until the first merge.
		/// </summary>
		private class Selector
		{
			private string name;
			internal Attrib[] attribs;
			internal bool deleted;
			internal ArrayList mergeList;

			internal Selector( string name, Attrib[] attribs )
			{ 
				this.name = name;
				this.attribs = attribs;
			}

			internal string Name
			{ get {return name;}  }

		}

		internal const string LF = "\r\n";

		/// <summary>
		/// When two rules share a selector name, each attribute of the earlier rule that the later
		/// rule also sets is marked deleted, so the later value wins. Example: two "a" rules that
		/// both set color keep only the second color.
		/// </summary>
		private static void DeleteDuplicateAttribs( Selector[] sels )
		{ 
			for ( int i=0; i<sels.Length; i++ )
			{ 
				Selector sel1 = sels[i];

				for ( int j=i+1; j<sels.Length; j++ )
				{ 
					Selector sel2 = sels[j];

					if ( sel1.Name == sel2.Name )
					{ 
						foreach ( Attrib attrib1 in sel1.attribs )
						{ 
							foreach ( Attrib attrib2 in sel2.attribs )
							{
								if ( attrib1.name == attrib2.name )
								{ 
									attrib1.deleted = true;
									break;
								}
						}	}	}
				}
			}

			PruneAttributes( sels );
		}

		private static Selector[] GetSelectors( WebBrowser browser )
		{
			string s =  ClientUtil.GetCssText( browser );
			// Line breaks, tabs and form feeds are removed so each rule matches as one
			// "name{body}" run; selector and attribute names are lowercased so they compare
			// exactly, and values keep their case.
			s = Regex.Replace( s, "\n|\r|\t|\u000c", ""  );
			// Each match is one rule: the selector text up to a "{", then a body up to the next
			// "}".
			MatchCollection mc = Regex.Matches( s, @"[^{]+[{][^}]+[}]" );
			Selector[] sels = new Selector[mc.Count];
			int i = 0;

			foreach ( Match m in mc )
			{
				// The name keeps any spaces before the "{", so "a {" and "a{" count as different
				// selectors.
				string selName = Regex.Match( m.Value, "[^{]+" ).Value.ToLower();

				sels[i] = new Selector( selName, GetSelectorAttribs( m.Value ) );
				i++;
			}

			return sels;
		}

		private static Attrib[] GetSelectorAttribs( string s )
		{ 
			// The selector and "{" are stripped, then the body is split on ";" and "}", so a
			// trailing ";" adds no entry.
			s = Regex.Replace( s, @"[^{]+[{]", "" );
			MatchCollection mc = Regex.Matches( s, @"[^;}]+" );
			Attrib[] attribs = new Attrib[mc.Count];

			int i = 0;
			foreach ( Match m in mc )
			{
				string attribStr = m.Value;
				// j is the first colon, so values such as url(file:...) keep their later colons;
				// an entry with no colon makes Substring throw.
				int j = attribStr.IndexOf( ":" );
				attribs[i] = new Attrib( attribStr.Substring( 0, j ).TrimStart().ToLower(), attribStr.Substring( j+1 ).TrimStart()  );
				i++;
			}

			return attribs;
		}

		/// <summary>
		/// A rule with one attribute is written on one line as "sel{name: value}". With several
		/// attributes, each goes on its own line led by a space, and the body is wrapped in line
		/// breaks. Example: padding and color give "sel{\r\n padding: 1px;\r\n color: red\r\n}".
		/// Selectors left with no attributes are not written.
		/// </summary>
		private static string GenerateCssFromSelectors( Selector[] sels )
		{
			string s = Properties.Resources.GENERATOR_BRAND;

			for ( int i=0; i<sels.Length; i++ )
			{ 
				Selector sel = sels[i];
				Attrib[] attribs = sel.attribs;

				string attribsStr = "";
				for ( int j=0; j<attribs.Length; j++ )
				{
					Attrib attrib = attribs[j];
					if ( attribs.Length > 1 )
					{
						attribsStr += " ";
					}
					attribsStr += attrib.name + ": " + attrib.value;
					if ( j+1 != attribs.Length )
					{ 
						attribsStr += ";" + LF;
					}
				}

				if ( attribsStr.Length != 0 )
				{ 
					if ( attribs.Length > 1 )
					{ 
						attribsStr = LF + attribsStr + LF; 
					}

					s += GetMergedSelectorNames( sel ) + "{" + attribsStr + "}";

					// Rules are separated by a blank line.
					if ( i+1 != sels.Length )
					{ 
						s += LF + LF; 
					}
				}
			}

			return s;
		}

		/// <summary>
		/// Returns the first attribute whose lowercased name matches exactly, or null.
		/// </summary>
		private static Attrib GetAttrib( Attrib[] attribs, string name )
		{ 
			foreach ( Attrib attrib in attribs )
			{ 
				if ( attrib.name == name )
				{ 
					return attrib;
				}
			}

			return null;
		}

		/// <summary>
		/// A side group is folded only when all four longhands exist; the prune then drops the
		/// three merged sides.
		/// </summary>
		private static void ConsolidateAttribs( Selector[] sels )
		{ 
			foreach ( Selector sel in sels )
			{ 
				Attrib[] attribs = sel.attribs;

				ConsolidateAttribType
					( "padding",
					GetAttrib( attribs, "padding-top" ),
					GetAttrib( attribs, "padding-right" ),
					GetAttrib( attribs, "padding-bottom" ),
					GetAttrib( attribs, "padding-left" ) );

				ConsolidateAttribType
					( "border-style",
					GetAttrib( attribs, "border-top-style" ),
					GetAttrib( attribs, "border-right-style" ),
					GetAttrib( attribs, "border-bottom-style" ),
					GetAttrib( attribs, "border-left-style" ) );

				ConsolidateAttribType
					( "border-color",
					GetAttrib( attribs, "border-top-color" ),
					GetAttrib( attribs, "border-right-color" ),
					GetAttrib( attribs, "border-bottom-color" ),
					GetAttrib( attribs, "border-left-color" ) );

				ConsolidateAttribType
					( "border-width",
					GetAttrib( attribs, "border-top-width" ),
					GetAttrib( attribs, "border-right-width" ),
					GetAttrib( attribs, "border-bottom-width" ),
					GetAttrib( attribs, "border-left-width" ) );
			}

			PruneAttributes( sels );
		}

		/// <summary>
		/// a1 (top) is renamed to the shorthand and keeps its position. If all four values match,
		/// it keeps the one value; otherwise the values are joined in top, right, bottom, left
		/// order. Example: 1px 2px 1px 2px gives "padding: 1px 2px 1px 2px", while four 3px give
		/// "padding: 3px".
		/// </summary>
		private static void ConsolidateAttribType( string compositeName, Attrib a1, Attrib a2, Attrib a3, Attrib a4 )
		{ 
			if ( a1 != null && a2 != null && a3 != null && a4 != null )
			{ 
				a1.name = compositeName;
				if ( !AttribsEqual( a1, a2, a3, a4 ) )
				{ 
					a1.value = a1.value + " " + a2.value + " " + a3.value + " " + a4.value;
				}

				a2.deleted = true;
				a3.deleted = true;
				a4.deleted = true;
			}	
		}

		/// <summary>
		/// Comparison is by exact string, so "0" and "0px" differ.
		/// </summary>
		private static bool AttribsEqual( Attrib a1, Attrib a2, Attrib a3, Attrib a4 )
		{
			return a1.value == a2.value && a2.value == a3.value && a3.value == a4.value;
		}


		private static string GetMergedSelectorNames( Selector sel )
		{
			string s = sel.Name;

			if ( sel.mergeList != null )
			{
				foreach( string mem in sel.mergeList )
				{
					s += "," + LF + mem;
				}
			}

			return s;
		}

		/// <summary>
		/// Lists match only when they have the same length and the same name and value at each
		/// position, so the same attributes in another order do not match.
		/// </summary>
		private static bool DoAttributesMatch( Attrib[] srcAttribs, Attrib[] targAttribs )
		{
			if ( srcAttribs.Length != targAttribs.Length )
			{
				return false;
			}

			for ( int i=0; i<srcAttribs.Length; i++ )
			{
				Attrib srcAttrib = srcAttribs[i];
				Attrib targAttrib = targAttribs[i];

				if ( srcAttrib.name != targAttrib.name || srcAttrib.value != targAttrib.value )
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Each later selector that matches an earlier one is marked deleted, and its name is
		/// appended to the earlier one's mergeList. A deleted selector still acts as a source: with
		/// identical A, B and C, A lists B and C, and B lists C, but only A survives pruning.
		/// </summary>
		private static Selector[] MergeAnalogSelectors( Selector[] sels )
		{ 
			for ( int i=0; i<sels.Length; i++ )
			{
				for ( int j=i+1; j<sels.Length; j++ )
				{ 
					Selector srcSel = sels[i];
					Selector targSel = sels[j];

					if ( DoAttributesMatch( srcSel.attribs, targSel.attribs ) )
					{ 
						targSel.deleted = true;

						if ( srcSel.mergeList == null )
						{ 
							srcSel.mergeList = new ArrayList();
						}

						srcSel.mergeList.Add( targSel.Name );
					}

				}
			}

			return PruneSelectors( sels );
		}

		/// <summary>
		/// Two passes: the first counts survivors to size the array, the second copies them in
		/// their original order.
		/// </summary>
		private static Selector[] PruneSelectors( Selector[] sels )
		{ 
			uint i = 0;
			foreach ( Selector sel in sels )
			{ 
				if ( !sel.deleted )
				{ 
					i++;
				}
			}

			Selector[] reducedSels = new Selector[i];

			i = 0;
			foreach ( Selector sel in sels )
			{ 
				if ( !sel.deleted )
				{ 
					reducedSels[i++] = sel;
				}
			}

			return reducedSels;
		}

		/// <summary>
		/// A selector's array is rebuilt only when something was deleted. Surviving order is kept,
		/// and the output order and positional matching rely on it.
		/// </summary>
		private static void PruneAttributes(  Selector[] sels )
		{ 
			foreach ( Selector sel in sels )
			{ 
				Attrib[] attribs = sel.attribs;

				uint j = 0;

				foreach ( Attrib attrib in attribs )
				{ 
					if ( !attrib.deleted )
					{ 
						j++;
					}
				}

				if ( j != attribs.Length )
				{
					uint k = 0;

					Attrib[] reducedAttribs = new Attrib[j];

					foreach ( Attrib attrib in attribs )
					{ 
						if ( !attrib.deleted )
						{ 
							reducedAttribs[k++] = attrib;
						}
					}

					sel.attribs = reducedAttribs;
				}
			}

		}

		private static void ReMapUrlAttribs( Selector[] sels, string serverImagePath )
		{
			foreach ( Selector sel in sels )
			{ 
				Attrib[] attribs = sel.attribs;

				foreach ( Attrib attrib in attribs )
				{
					Match m = Regex.Match( attrib.value, @"url[(][^)]+(?=[)])" );

					if ( m.Value.Length != 0 )
					{ 
						string val = m.Value.Replace( "url(", "" );

						if ( val.StartsWith( "file:" ) )
						{ 
							string fileName = Global.GetUrlFileName( val );
							string newVal = serverImagePath + "/" + fileName;
							attrib.value = attrib.value.Replace( val, newVal );
						}
					}
				}
			}
		}
		
	}
}
