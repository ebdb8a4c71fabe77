namespace Nortenia.Commons {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class PresentationMessages : global::System.Configuration.ApplicationSettingsBase {
        #region public static class methods

        private static PresentationMessages defaultInstance = ((PresentationMessages)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PresentationMessages())));

        public static PresentationMessages Default
        {
            get {
                return defaultInstance;
            }
        }


        #endregion 
        
        
        #region public instance properties
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The file you have selected is too large.\r\nThe maximum size is {0:d} bytes.")]
        public string FileTooLarge {
            get {
                return ((string)(this["FileTooLarge"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The image you have selected is larger than typical for {0}.\r\n(Typically, no more than" +
            " {1:d}x{2:d} pixels.)")]
        public string BitmapTooLarge {
            get {
                return ((string)(this["BitmapTooLarge"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Could not load an image from file {0}.  \r\nIt may be that this file is corrupted or i" +
            "n an unsupported format.  \r\nCurrently, only JPG, PNG, and GIF images are supporte" +
            "d.")]
        public string ErrorLoadingImage {
            get {
                return ((string)(this["ErrorLoadingImage"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Large Image")]
        public string CaptionLargeImage {
            get {
                return ((string)(this["CaptionLargeImage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Auto-Shrink")]
        public string LargeImageAutoShrinkButtonText {
            get {
                return ((string)(this["LargeImageAutoShrinkButtonText"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Use As-Is")]
        public string LargeImageUseAsIsButtonText {
            get {
                return ((string)(this["LargeImageUseAsIsButtonText"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cancel")]
        public string ButtonCancel {
            get {
                return ((string)(this["ButtonCancel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Automatically scale the image to the recommended maximum. (Recommended)")]
        public string LargeImageAutoShrinkButtonTip {
            get {
                return ((string)(this["LargeImageAutoShrinkButtonTip"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Use the image at its current size.  May be larger than necessary and scaled when ac" +
            "tually shown.  \r\nThis is useful only if the same image is shown at multiple resol" +
            "utions.")]
        public string LargeImageUseAsIsButtonTip {
            get {
                return ((string)(this["LargeImageUseAsIsButtonTip"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cancel and select a different image.")]
        public string LargeImageCancelButtonTip {
            get {
                return ((string)(this["LargeImageCancelButtonTip"]));
            }
        }

        #endregion
    }
}
