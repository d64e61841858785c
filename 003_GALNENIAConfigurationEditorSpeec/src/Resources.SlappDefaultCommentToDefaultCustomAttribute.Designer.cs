namespace GALNENIA.ConfigurationEditor.SpeechAir.Properties {
    internal partial class Resources {
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_11", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_12", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_13", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_14", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_15", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_16", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_17", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_18", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_19", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_20", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_21", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_22", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_23", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_24", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_25", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_3", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_4", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_5", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_6", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_7", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_8", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCommentIndex_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_9", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_0", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_1", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_10", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_11", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_12", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_13", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_14", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_15", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_16", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_17", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_18", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_19", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_20", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_21", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_22", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_23", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_24", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_25", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_3", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_4", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_5", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_6", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_7", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_8", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute1Index_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute1Index_9", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_0", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_1", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_10", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_11", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_12", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_13", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_14", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_15", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_16", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_17", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_18", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_19", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_20", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_21", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_22", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_23", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_24", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_25", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_3", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_4", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_5", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_6", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_7", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_8", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute2Index_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute2Index_9", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_0", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_1", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_10", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_11", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_12", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_13", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_14", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_15", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_16", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_17", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_18", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_19", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_20", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_21", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_22", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_23", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_24", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_25", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_3", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_4", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_5", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_6", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_7", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_8", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute3Index_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute3Index_9", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_0", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_1", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_10", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_11", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_12", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_13", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_14", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_15", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_16", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_17", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_18", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_19", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_20", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_21", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_22", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_23", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_24", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_25", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_3", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_4", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_5", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_6", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_7", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_8", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute4Index_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute4Index_9", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_0", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_1", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_10", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_11", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_12", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_13", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_14", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_15", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_16", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_17", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_18", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_19", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_2", resourceCulture);
            }
        }
    }
}
