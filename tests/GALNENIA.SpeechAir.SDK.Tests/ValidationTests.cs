/*
 * Calls the shared ConfigurationSettingValidator.I with property ids and values and checks the
 * ValidationResult for each. The cases cover PIN and password formats, text lengths, URLs, package
 * and author names, number ranges, enum values and file paths. The id alone picks the rule, so the
 * same value can pass under one id and fail under another. FilePaths creates real files in a
 * temporary folder, because the path rules also check that a file exists. The last test checks
 * that ValidateWithThrow turns a failure into an ArgumentException that names the id.
 */
using System;
using System.IO;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using Xunit;

namespace GALNENIA.SpeechAir.SDK.Tests
{
    /// <summary>Each validator through the SDK's validator table, by the property id that selects it.</summary>
    public class ValidationTests
    {
        /// <summary>
        /// Generic so each value reaches the validator with its own static type, such as int, uint
        /// or an enum.
        /// </summary>
        private static ValidationResult Validate<T>(string propertyId, T value) => ConfigurationSettingValidator.I.Validate(propertyId, value);

        [Fact]
        public void PINAndScreenLockPassword()
        {
            Assert.Equal(ValidationResult.OK, Validate("ScreenLockPIN", "4711"));
            // An empty PIN passes, although three digits fail.
            Assert.Equal(ValidationResult.OK, Validate("ScreenLockPIN", ""));
            Assert.Equal(ValidationResult.PINFormatIsInvalid, Validate("ScreenLockPIN", "471"));
            // ApplicationCode falls under the PIN rule: four characters with a letter among them
            // fail.
            Assert.Equal(ValidationResult.PINFormatIsInvalid, Validate("ApplicationCode", "47a1"));
            Assert.Equal(ValidationResult.OK, Validate("ScreenLockPassword", "abc1"));
            // Digits alone fail as a screen-lock password, and 17 characters are too many.
            Assert.Equal(ValidationResult.ScreenLockPasswordIsInvalid, Validate("ScreenLockPassword", "1234"));
            Assert.Equal(ValidationResult.ScreenLockPasswordIsInvalid, Validate("ScreenLockPassword", "abcdefghijklmnopq"));
        }

        [Fact]
        public void TextLengthUrlAndNames()
        {
            Assert.Equal(ValidationResult.OK, Validate("OwnerInfo", new string('x', 50)));
            // OwnerInfo allows at most 50 characters: 50 pass and 51 give TextIsTooLong.
            Assert.Equal(ValidationResult.TextIsTooLong, Validate("OwnerInfo", new string('x', 51)));
            Assert.Equal(ValidationResult.OK, Validate("EncryptionKey", ""));
            // EncryptionKey accepts empty text but reports a three-character key as out of range.
            Assert.Equal(ValidationResult.TextLenghtIsOutOfRange, Validate("EncryptionKey", "abc"));
            Assert.Equal(ValidationResult.OK, Validate("EMSURL", "https://ems.example/api"));
            Assert.Equal(ValidationResult.URLIsInvalid, Validate("EMSURL", "ftp://ems.example"));
            // the length check comes first
            Assert.Equal(ValidationResult.TextIsTooLong, Validate("EMSURL", "https://" + new string('a', 200)));
            Assert.Equal(ValidationResult.OK, Validate("UninstallApps", "com.example.mail"));
            // An upper-case letter makes the package name invalid.
            Assert.Equal(ValidationResult.PackageNameIsInvalid, Validate("UninstallApps", "com.Example"));
            Assert.Equal(ValidationResult.OK, Validate("Authors", "Dr. Miller"));
            Assert.Equal(ValidationResult.AuthorNameContainsInvalidCharacter, Validate("Authors", "Miller/Smith"));
        }

        [Fact]
        public void NumberRangeAndEnum()
        {
            Assert.Equal(ValidationResult.OK, Validate("WLAN.ProxyPort", 65535));
            // The proxy port accepts 65535 and rejects 0.
            Assert.Equal(ValidationResult.NumberIsOutOfRange, Validate("WLAN.ProxyPort", 0));
            // Passed as uint; 21 is out of range for the default author index.
            Assert.Equal(ValidationResult.NumberIsOutOfRange, Validate("DefaultAuthorIndex", 21u));
            Assert.Equal(ValidationResult.OK, Validate("Language", Language.fr_CH));
            // A cast number that matches no Language member gives EnumValueIsInvalid.
            Assert.Equal(ValidationResult.EnumValueIsInvalid, Validate("Language", (Language)99));
        }

        [Fact]
        public void FilePaths()
        {
            string folder = Path.Combine(Path.GetTempPath(), "speechair-paths-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string apk = Path.Combine(folder, "app.apk"), firmware = Path.Combine(folder, "fw.safw"), wallpaper = Path.Combine(folder, "w.jpg");
                foreach (var file in new[] { apk, firmware, wallpaper })
                    File.WriteAllText(file, "x");

                Assert.Equal(ValidationResult.OK, Validate("InstallAppPaths", apk));
                // Path rules check both the extension and whether the file exists: a .safw file
                // under InstallAppPaths fails on its extension, and a missing .apk fails as a
                // path.
                Assert.Equal(ValidationResult.ApkExtensionIsInvalid, Validate("InstallAppPaths", firmware));
                Assert.Equal(ValidationResult.PathIsInvalid, Validate("InstallAppPaths", Path.Combine(folder, "missing.apk")));
                Assert.Equal(ValidationResult.OK, Validate("Firmware", firmware));
                // Firmware accepts an empty path, while an existing .apk fails on its extension.
                Assert.Equal(ValidationResult.OK, Validate("Firmware", ""));
                Assert.Equal(ValidationResult.FirmwareFileExtensionIsInvalid, Validate("Firmware", apk));
                Assert.Equal(ValidationResult.OK, Validate("Wallpaper", wallpaper));
                Assert.Equal(ValidationResult.WallpaperExtensionIsInvalid, Validate("Wallpaper", apk));
                Assert.Equal(ValidationResult.PathIsInvalid, Validate("Wallpaper", Path.Combine(folder, "missing.png")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ValidateWithThrowReportsTheReason()
        {
            // ParamName carries the property id, and the message starts with the reason text.
            var ex = Assert.Throws<ArgumentException>(() => ConfigurationSettingValidator.I.ValidateWithThrow("ScreenLockPIN", "12"));
            Assert.Equal("ScreenLockPIN", ex.ParamName);
            Assert.StartsWith("The PIN must consist of 4 to 16 digits.", ex.Message);
            // ids without validators accept anything
            ConfigurationSettingValidator.I.ValidateWithThrow("CameraEnabled", true);
        }
    }
}
