/*
 * Checks that a value lies between a minimum and a maximum fixed at construction, with both bounds
 * included.
 */
using System.Collections.Generic;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal class NumberRangeValidator<T> : ISettingValidator<T> where T: struct
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        public NumberRangeValidator(T minValue, T maxValue)
        {
            this._MinValue = minValue;
            this._MaxValue = maxValue;
        }

        /// <summary>
        /// The bounds are not checked against each other; if the minimum exceeds the maximum, no
        /// value can pass.
        /// </summary>
        T _MinValue;
        T _MaxValue;

        public ValidationResult Validate(T value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value, _MinValue, _MaxValue);
            }
            else
            {
                SDKLog.Enter(logger, "Validate", null, _MinValue, _MaxValue);
            }

            // Uses the default comparer for T. With bounds 0 and 100, both 0 and 100 pass, while
            // 101 returns NumberIsOutOfRange.
            if (Comparer<T>.Default.Compare(value, _MinValue) >= 0 &&
                Comparer<T>.Default.Compare(value, _MaxValue) <= 0)
            {
                return ValidationResult.OK;
            }

            return ValidationResult.NumberIsOutOfRange;
        }
    }
}
