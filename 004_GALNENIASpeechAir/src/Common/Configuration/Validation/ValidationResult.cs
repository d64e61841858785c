namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    /// <summary>
    /// The settings validation result.
    /// </summary>
    internal enum ValidationResult
    {
        /// <summary>The value is sound. (Value is OK.)</summary>
        OK = 0,
        /// <summary>The value is too long.</summary>
        TextIsTooLong,
        /// <summary>The enum value is not valid.</summary>
        EnumValueIsInvalid,
        /// <summary>The number is out of range.</summary>
        NumberIsOutOfRange,
        /// <summary>The PIN format is invalid.</summary>
        PINFormatIsInvalid,
        /// <summary>The text lenght is out of range.</summary>
        TextLenghtIsOutOfRange,
        /// <summary>The path is invalid.</summary>
        PathIsInvalid,
        /// <summary>The package name is invalid.</summary>
        PackageNameIsInvalid,
        /// <summary>The apk extension is invalid.</summary>
        ApkExtensionIsInvalid,
        /// <summary>The screenlock password is invalid.</summary>
        ScreenLockPasswordIsInvalid,
        /// <summary>The wallpaper extension is invalid.</summary>
        WallpaperExtensionIsInvalid,
        /// <summary>The firmware file extension is invalid.</summary>
        FirmwareFileExtensionIsInvalid,
        /// <summary>The URL is invalid.</summary>
        URLIsInvalid,
        /// <summary>The author name contains invalid character.</summary>
        AuthorNameContainsInvalidCharacter
    }
}
