//------------------------------------------------------------------------------
// A strongly-typed class for looking up the resources in Resources.resx.
//------------------------------------------------------------------------------

namespace Cmm.Properties {
    using System;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cmm.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string APP_SETTINGS_QUESTION {
            get {
                return ResourceManager.GetString("APP_SETTINGS_QUESTION", resourceCulture);
            }
        }
        
        internal static string APP_SETTINGS_RESET {
            get {
                return ResourceManager.GetString("APP_SETTINGS_RESET", resourceCulture);
            }
        }
        
        internal static string CANT_REMOVE_ONLY_ELEMENT {
            get {
                return ResourceManager.GetString("CANT_REMOVE_ONLY_ELEMENT", resourceCulture);
            }
        }
        
        internal static string MSG_CENTER_PROP_SET {
            get {
                return ResourceManager.GetString("MSG_CENTER_PROP_SET", resourceCulture);
            }
        }
        
        internal static string MSG_PROJ_FOLDER_EMPTY {
            get {
                return ResourceManager.GetString("MSG_PROJ_FOLDER_EMPTY", resourceCulture);
            }
        }
        
        internal static string MSG_PROJ_OVERWRITE {
            get {
                return ResourceManager.GetString("MSG_PROJ_OVERWRITE", resourceCulture);
            }
        }
        
        internal static string MSG_RELATIVE_URL_WARN {
            get {
                return ResourceManager.GetString("MSG_RELATIVE_URL_WARN", resourceCulture);
            }
        }
        
        internal static string MSG_STRETCH_PROP_SET {
            get {
                return ResourceManager.GetString("MSG_STRETCH_PROP_SET", resourceCulture);
            }
        }
        
        internal static string CLIENT_BROWSER {
            get {
                return ResourceManager.GetString("CLIENT_BROWSER", resourceCulture);
            }
        }
        
        internal static string DTD_NAME_HTML_401_STRICT {
            get {
                return ResourceManager.GetString("DTD_NAME_HTML_401_STRICT", resourceCulture);
            }
        }
        
        internal static string DTD_NAME_HTML_401_TRANS {
            get {
                return ResourceManager.GetString("DTD_NAME_HTML_401_TRANS", resourceCulture);
            }
        }
        
        internal static string DTD_NAME_XHTML_11 {
            get {
                return ResourceManager.GetString("DTD_NAME_XHTML_11", resourceCulture);
            }
        }
        
        internal static string DTD_NAME_XHTML_1_STRICT {
            get {
                return ResourceManager.GetString("DTD_NAME_XHTML_1_STRICT", resourceCulture);
            }
        }
        
        internal static string DTD_NAME_XHTML_1_TRANS {
            get {
                return ResourceManager.GetString("DTD_NAME_XHTML_1_TRANS", resourceCulture);
            }
        }
        
        internal static string DTD_TEXT_HTML_401_STRICT {
            get {
                return ResourceManager.GetString("DTD_TEXT_HTML_401_STRICT", resourceCulture);
            }
        }
        
        internal static string DTD_TEXT_HTML_401_TRANS {
            get {
                return ResourceManager.GetString("DTD_TEXT_HTML_401_TRANS", resourceCulture);
            }
        }
        
        internal static string DTD_TEXT_XHTML_11 {
            get {
                return ResourceManager.GetString("DTD_TEXT_XHTML_11", resourceCulture);
            }
        }
        
        internal static string DTD_TEXT_XHTML_1_STRICT {
            get {
                return ResourceManager.GetString("DTD_TEXT_XHTML_1_STRICT", resourceCulture);
            }
        }
        
        internal static string DTD_TEXT_XHTML_1_TRANS {
            get {
                return ResourceManager.GetString("DTD_TEXT_XHTML_1_TRANS", resourceCulture);
            }
        }
        
        internal static string GENERATOR_BRAND {
            get {
                return ResourceManager.GetString("GENERATOR_BRAND", resourceCulture);
            }
        }
        
        internal static string LICENSE_AGREEMENT {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT", resourceCulture);
            }
        }
        
        internal static string MENU_DATA_HEADER {
            get {
                return ResourceManager.GetString("MENU_DATA_HEADER", resourceCulture);
            }
        }
        
        internal static string MSG_PROJECT_SAVED {
            get {
                return ResourceManager.GetString("MSG_PROJECT_SAVED", resourceCulture);
            }
        }
        
        internal static string MSG_PROJ_ASK_SAVE {
            get {
                return ResourceManager.GetString("MSG_PROJ_ASK_SAVE", resourceCulture);
            }
        }
        
        internal static string NEW_MENU_DATA_HORZ {
            get {
                return ResourceManager.GetString("NEW_MENU_DATA_HORZ", resourceCulture);
            }
        }
        
        internal static string NEW_MENU_DATA_VERT {
            get {
                return ResourceManager.GetString("NEW_MENU_DATA_VERT", resourceCulture);
            }
        }
        
        internal static string NOOP_HTML {
            get {
                return ResourceManager.GetString("NOOP_HTML", resourceCulture);
            }
        }
        
        internal static string PROP_EXCEPTION_INVALID_COLOR {
            get {
                return ResourceManager.GetString("PROP_EXCEPTION_INVALID_COLOR", resourceCulture);
            }
        }
        
        internal static string TEST_PAGE {
            get {
                return ResourceManager.GetString("TEST_PAGE", resourceCulture);
            }
        }
        
        internal static string TITLE_ABOUT {
            get {
                return ResourceManager.GetString("TITLE_ABOUT", resourceCulture);
            }
        }
        
        internal static string TRANSPARENT {
            get {
                return ResourceManager.GetString("TRANSPARENT", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap add_sub {
            get {
                object obj = ResourceManager.GetObject("add_sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap generate {
            get {
                object obj = ResourceManager.GetObject("generate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_80x60 {
            get {
                object obj = ResourceManager.GetObject("icon_80x60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap insert {
            get {
                object obj = ResourceManager.GetObject("insert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap move_down {
            get {
                object obj = ResourceManager.GetObject("move_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap move_up {
            get {
                object obj = ResourceManager.GetObject("move_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap project_open {
            get {
                object obj = ResourceManager.GetObject("project_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap project_save {
            get {
                object obj = ResourceManager.GetObject("project_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ICO_APP {
            get {
                object obj = ResourceManager.GetObject("ICO_APP", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
