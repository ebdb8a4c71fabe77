namespace CyvoBex.ErrorReporting {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ErrorReportingResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ErrorReportingResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CyvoBex.ErrorReporting.ErrorReportingResources", typeof(ErrorReportingResources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Fatal Error.
        /// </summary>
        internal static string str_FatalError {
            get {
                return ResourceManager.GetString("str_FatalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The error reporter could not be started because of security restrictions....
        /// </summary>
        internal static string str_SecurityExceptionMessage {
            get {
                return ResourceManager.GetString("str_SecurityExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CyvoBex Error Report.
        /// </summary>
        internal static string str_ErrorReportTitle {
            get {
                return ResourceManager.GetString("str_ErrorReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CyvoBex has encountered an error: {0}.
        /// </summary>
        internal static string str_ErrorReportMessage {
            get {
                return ResourceManager.GetString("str_ErrorReportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name:.
        /// </summary>
        internal static string str_UserName {
            get {
                return ResourceManager.GetString("str_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail:.
        /// </summary>
        internal static string str_EmailAddress {
            get {
                return ResourceManager.GetString("str_EmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send anonymously.
        /// </summary>
        internal static string str_SendAnonymously {
            get {
                return ResourceManager.GetString("str_SendAnonymously", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Report.
        /// </summary>
        internal static string str_SendReport {
            get {
                return ResourceManager.GetString("str_SendReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don't Send.
        /// </summary>
        internal static string str_DontSend {
            get {
                return ResourceManager.GetString("str_DontSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string str_OK {
            get {
                return ResourceManager.GetString("str_OK", resourceCulture);
            }
        }
    }
}
