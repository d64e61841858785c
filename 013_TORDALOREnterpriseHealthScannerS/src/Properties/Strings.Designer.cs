namespace TORDALOR.Enterprise.HealthScannerServer.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORDALOR.Enterprise.HealthScannerServer.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string NOTIFICATION_EMAIL_SUBJECT_TEMPLATE {
            get {
                return ResourceManager.GetString("NOTIFICATION_EMAIL_SUBJECT_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string NOTIFICATION_EMAIL_TEXT_TEMPLATE {
            get {
                return ResourceManager.GetString("NOTIFICATION_EMAIL_TEXT_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SERVICE_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("SERVICE_DISPLAY_NAME", resourceCulture);
            }
        }
    }
}
