/*
 * Stores and reads per-user settings as string values under one HKEY_CURRENT_USER key, which is
 * opened or created when the type is initialized.
 */
using Microsoft.Win32;

namespace Cmm
{
    internal static class Reg 
    {
        private const string KEY_BASE = @"Software\PURE CSS Menu Maker";
        private static Microsoft.Win32.RegistryKey regKey = Registry.CurrentUser.CreateSubKey( KEY_BASE );

        internal static void SetKeyAsString( string key, string val )
        {
            regKey.SetValue( key, val );
        }

        internal static void SetKeyAsBool( string key, bool val )
        {
            // Booleans are stored as the strings "true" and "false".
            regKey.SetValue( key, val ? "true" : "false" );
        }

        internal static string GetKeyAsString( string key, string defVal )
        {
            // The cast assumes a string value; defVal comes back when the name is absent.
            return (string) regKey.GetValue( key, defVal );
        }
    }
}
