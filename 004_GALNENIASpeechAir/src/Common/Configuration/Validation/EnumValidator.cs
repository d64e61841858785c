/*
 * Passes only values equal to a named member of the enum T.
 */
using System;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal class EnumValidator<T> : ISettingValidator<T>
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        public ValidationResult Validate(T value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value);
            }
            else
            {
                SDKLog.Enter(logger, "Validate");
            }

            // Enum.IsDefined returns false for a combination of flags, or for a cast number such
            // as 99 with no matching member. It throws ArgumentException when T is not an enum
            // type.
            if (!Enum.IsDefined(typeof(T), value))
            {
                return ValidationResult.EnumValueIsInvalid;
            }
            
            return ValidationResult.OK;
        }
    }
}
