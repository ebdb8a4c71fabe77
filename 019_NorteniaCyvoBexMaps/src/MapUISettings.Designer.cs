namespace Nortenia.CyvoBex.Maps {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    public sealed class MapUISettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MapUISettings defaultInstance = ((MapUISettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MapUISettings())));
        
        public static MapUISettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int TextEditWidthMapName {
            get {
                return ((int)(this["TextEditWidthMapName"]));
            }
            set {
                this["TextEditWidthMapName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Diagnostic_ShowLightSourceBoundingBoxes {
            get {
                return ((bool)(this["Diagnostic_ShowLightSourceBoundingBoxes"]));
            }
            set {
                this["Diagnostic_ShowLightSourceBoundingBoxes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("45")]
        public int MinSizeForPortraitToken {
            get {
                return ((int)(this["MinSizeForPortraitToken"]));
            }
            set {
                this["MinSizeForPortraitToken"] = value;
            }
        }
    }
}
