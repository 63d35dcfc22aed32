//------------------------------------------------------------------------------
// The user settings that FormMain reads at start and writes when it closes.
//------------------------------------------------------------------------------

namespace Cmm.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// 0: the designer's size and place, 1: the saved size and place, 2: maximized.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int mainFormPlacement {
            get {
                return ((int)(this["mainFormPlacement"]));
            }
            set {
                this["mainFormPlacement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size mainFormSize {
            get {
                return ((global::System.Drawing.Size)(this["mainFormSize"]));
            }
            set {
                this["mainFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point mainFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["mainFormLocation"]));
            }
            set {
                this["mainFormLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool previewOpen {
            get {
                return ((bool)(this["previewOpen"]));
            }
            set {
                this["previewOpen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size previewFormSize {
            get {
                return ((global::System.Drawing.Size)(this["previewFormSize"]));
            }
            set {
                this["previewFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point previewFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["previewFormLocation"]));
            }
            set {
                this["previewFormLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool useDefaultPreviewFormPlacement {
            get {
                return ((bool)(this["useDefaultPreviewFormPlacement"]));
            }
            set {
                this["useDefaultPreviewFormPlacement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool resetToDefaultFormPlacement {
            get {
                return ((bool)(this["resetToDefaultFormPlacement"]));
            }
            set {
                this["resetToDefaultFormPlacement"] = value;
            }
        }
    }
}
