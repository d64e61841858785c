/*
 * Accepts a null or empty path, or one that ends in ".safw" in any letter case and that
 * File.GetAttributes can read.
 */
using System;
using System.IO;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal class FirmwareFilePathValidator : ISettingValidator<string>
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        public ValidationResult Validate(string value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value);
            }
            else
            {
                SDKLog.Enter(logger, "Validate");
            }

            // Returns before any file-system access, so clearing the setting always passes.
            if (string.IsNullOrEmpty(value))
            {
                return ValidationResult.OK;
            }

            try
            {
                if (String.Compare(Path.GetExtension(value), ".safw", true) != 0)
                {
                    return ValidationResult.FirmwareFileExtensionIsInvalid;
                }

                // File Check
                FileAttributes fa = File.GetAttributes(value);
            }
            catch (Exception exc)
            {
                // A wrong extension is reported before the file is touched. Any failure reading
                // the attributes, such as a missing file, is logged and reported as PathIsInvalid
                // instead of thrown.
                logger.Error("Firmware file path is invalid. Exception: " + exc.ToString());
                return ValidationResult.PathIsInvalid;
            }

            return ValidationResult.OK;
        }
    }
}
