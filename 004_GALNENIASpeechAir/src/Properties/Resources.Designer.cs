namespace GALNENIA.SpeechAir.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GALNENIA.SpeechAir.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to The text is too long.</summary>
        internal static string ValidationError_TextIsTooLong {
            get { return ResourceManager.GetString("ValidationError_TextIsTooLong", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The value is not one of the allowed values.</summary>
        internal static string ValidationError_EnumValueIsInvalid {
            get { return ResourceManager.GetString("ValidationError_EnumValueIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The number is out of range.</summary>
        internal static string ValidationError_NumberIsOutOfRange {
            get { return ResourceManager.GetString("ValidationError_NumberIsOutOfRange", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The PIN must consist of 4 to 16 digits.</summary>
        internal static string ValidationError_PINFormatIsInvalid {
            get { return ResourceManager.GetString("ValidationError_PINFormatIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The text length is out of range.</summary>
        internal static string ValidationError_TextLenghtIsOutOfRange {
            get { return ResourceManager.GetString("ValidationError_TextLenghtIsOutOfRange", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The path is invalid.</summary>
        internal static string ValidationError_PathIsInvalid {
            get { return ResourceManager.GetString("ValidationError_PathIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The package name is invalid.</summary>
        internal static string ValidationError_PackageNameIsInvalid {
            get { return ResourceManager.GetString("ValidationError_PackageNameIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The file must have the extension .apk.</summary>
        internal static string ValidationError_ApkExtensionIsInvalid {
            get { return ResourceManager.GetString("ValidationError_ApkExtensionIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The screen lock password must be 4 to 16 characters long and contain at least one letter.</summary>
        internal static string ValidationError_ScreenLockPasswordIsInvalid {
            get { return ResourceManager.GetString("ValidationError_ScreenLockPasswordIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The wallpaper must be a .jpg or .png file.</summary>
        internal static string ValidationError_WallpaperExtensionIsInvalid {
            get { return ResourceManager.GetString("ValidationError_WallpaperExtensionIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The firmware file must have the extension .safw.</summary>
        internal static string ValidationError_FirmwareFileExtensionIsInvalid {
            get { return ResourceManager.GetString("ValidationError_FirmwareFileExtensionIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The URL is invalid.</summary>
        internal static string ValidationError_URLIsInvalid {
            get { return ResourceManager.GetString("ValidationError_URLIsInvalid", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The author name contains an invalid character.</summary>
        internal static string ValidationError_AuthorNameContainsInvalidCharacter {
            get { return ResourceManager.GetString("ValidationError_AuthorNameContainsInvalidCharacter", resourceCulture); }
        }
    }
}
