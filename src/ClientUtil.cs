/*
 * Calls script functions in the page loaded in a WebBrowser to set and read CSS attribute values
 * on a selector and to fetch the whole style sheet text. The C# side only packs the arguments and
 * casts the results.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cmm
{
    internal static class ClientUtil
    {
        internal static void SetCssAttribValue( WebBrowser browser, string selectorName, string attrib, string attribValue )
        {
            browser.Document.InvokeScript("SetCssAttribValue", new object[] {selectorName, attrib, attribValue} );
        }

        internal static string GetCssAttribValue( WebBrowser browser, string selectorName, string attrib )
        {
            string camelAttrib;
			    
            // convert "-" attribute names to camel case
            if ( attrib.Contains( "-" ) )
            {
                string[] arr = attrib.Split('-');
                // Example: "background-color" splits into "background" and "color" and becomes
                // "backgroundColor"; an empty part, as after a trailing dash, makes Substring(0,1)
                // throw.
                camelAttrib = arr[0];
                for ( int i=1; i<arr.Length; i++ )
                    camelAttrib += arr[i].Substring(0,1).ToUpper() + arr[i].Substring(1);
            }
            else
            {
                camelAttrib = attrib;
            }

            // The object the script returns is cast to string, so a null result comes back as null
            // and any other non-string type throws InvalidCastException.
            return (string) browser.Document.InvokeScript( "GetCssAttribValue", new object[] {selectorName, camelAttrib} );
        }

        internal static string GetCssText( WebBrowser browser )
        {
            return (string) browser.Document.InvokeScript( "GetCssText", new object[0] ); 
        }

        /// <summary>
        /// Two color names count as equal when Global.ConvertCssPropertyToColor maps them to the
        /// same ARGB value, so different spellings of one color compare equal.
        /// </summary>
        private static bool IsColorNamesEqual( string colorName1, string colorName2 )
        {
            var c1 = Global.ConvertCssPropertyToColor(colorName1).ToArgb();
            var c2 = Global.ConvertCssPropertyToColor(colorName2).ToArgb();

            return c1 == c2;
        }
    }
}
