/*
 * Accepts a value only if it ends in ".apk", compared without regard to case, and names something
 * File.GetAttributes can read. For example, "Tool.APK" passes the extension test but still returns
 * PathIsInvalid if no such file exists.
 */
using System;
using System.IO;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    /// <summary>
    /// Validates APK Filepath.
    /// </summary>
    internal class ApkPathValidator : ISettingValidator<string>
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

            try
            {
                // A null value gives a null extension from Path.GetExtension, which compares
                // unequal and returns ApkExtensionIsInvalid.
                if(String.Compare(Path.GetExtension(value), ".apk", true) != 0)
                {
                    return ValidationResult.ApkExtensionIsInvalid;
                }

                // File Check
                FileAttributes fa = File.GetAttributes(value);
            }
            catch (Exception exc)
            {
                // Any exception from reading the attributes, such as a missing file or malformed
                // path, is logged and reported as PathIsInvalid rather than thrown.
                logger.Error("Apk file path is invalid. Exception: " + exc.ToString());
                return ValidationResult.PathIsInvalid;
            }

            return ValidationResult.OK;
        }
    }
}
