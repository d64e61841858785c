/*
 * Runs the validators registered per property id and turns a failed result into an
 * ArgumentException. Validate walks a property's list in order and returns the first non-OK
 * result. ValidateWithThrow wraps it with logging, and ThrowValidationErrorIfInvalid builds the
 * exception message from a resource key. PasswordProperties is shared with the settings and
 * validators so that those properties' values stay out of the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using GALNENIA.SpeechAir.Properties;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal abstract class ConfigurationSettingValidatorBase
    {
        //パスワードのためLogに値を出さない項目
        public static List<string> PasswordProperties = new List<string>()
        {
            "WLAN.WEPPassword",
            "WLAN.WPAPassword",
            "ScreenLockPassword",
            "ScreenLockPIN",
            "NetworkShare.Password",
            "MobileServer.Password",
            "EncryptionKey",
            "ApplicationCode",
        };

        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #region Validator dictionary
        /// <summary>
        /// Filled by derived classes. Each list holds validators as object, and they are cast to
        /// ISettingValidator&lt;T&gt; only when Validate runs. A validator whose type argument
        /// differs from T therefore throws InvalidCastException at that point.
        /// </summary>
        protected Dictionary<string, IList<object>> _SettingValidators = new Dictionary<string, IList<object>>();
        #endregion

        #region Constructor
        protected ConfigurationSettingValidatorBase()
        {
        }

        #endregion

        /// <summary>
        /// This method only detects the values against the validation errors
        /// This does not los errors.
        /// </summary>
        public ValidationResult Validate<T>(string propertyId, T value)
        {
            SDKLog.Enter(logger, "Validate");

            // A property id with no entry passes every value.
            if (!_SettingValidators.ContainsKey(propertyId))
            {
                return ValidationResult.OK;
            }

            foreach (object validator in _SettingValidators[propertyId])
            {
                // The flag is false for password property ids, so validators log only the method
                // entry for them.
                ValidationResult result = ((ISettingValidator<T>)validator).Validate(
                                                value,
                                                //パスワードはLog出力する際に値をマスクする。 Validator系でパスワード所得用に値出力があるので制御
                                                !PasswordProperties.Contains(propertyId)
                                                );
                // Returns on the first failure, so later validators in the list never run for that
                // value.
                if (ValidationResult.OK != result) // when occures error, returns 
                {
                    return result;
                }
            }

            return ValidationResult.OK;
        }

        /// <summary>
        /// Validation Execute and Throw Exception if Validatioin has Error
        /// </summary>
        public void ValidateWithThrow<T>(string propertyId, T value)
        {
            //Log表示の時にパスワードは値をマスクする
            if (PasswordProperties.Contains(propertyId))
            {
                SDKLog.Enter(logger, "ValidateWithThrow", null, propertyId);
            }
            else
            {
                SDKLog.Enter(logger, "ValidateWithThrow", null, propertyId, value);
            }

            ThrowValidationErrorIfInvalid(Validate<T>(propertyId, value), propertyId);
        }

        public void ThrowValidationErrorIfInvalid(ValidationResult result, string propertyId)
        {
            SDKLog.Enter(logger, "ThrowValidationErrorIfInvalid", null, result, propertyId);

            if (ValidationResult.OK != result) //  occures error
            {
                // The key is the enum name with a prefix: for example, PINFormatIsInvalid looks up
                // "ValidationError_PINFormatIsInvalid". The property id becomes the exception's
                // ParamName.
                throw new ArgumentException(Resources.ResourceManager.GetString(string.Format("ValidationError_{0}", result)), propertyId);
            }
        }
    }
}
