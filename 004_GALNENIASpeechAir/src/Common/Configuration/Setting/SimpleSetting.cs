/*
 * Holds a single validated value for one property id. The Value setter first checks the lock and
 * mutability rules from SettingBase, then runs the validators registered for the property id, and
 * stores the value only if both pass. SetValue stores without either step. Both writers leave the
 * value out of the log when the property id is in PasswordProperties.
 */
using System;
using System.Linq;
using NLog;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
    internal class SimpleSetting<TYPE> : SettingBase<TYPE>,ISimpleSetting<TYPE>
    {
        /// <summary>
        /// Starts as default(TYPE); DefaultValue is kept only by the base and is never copied here.
        /// </summary>
        private TYPE _Value;
        public TYPE Value
        {
            set
            {
                try
                {
                    //Logに値をそのまま流さないように修正
                    if (ConfigurationSettingValidatorBase.PasswordProperties.Contains(PropertyId))
                    {
                        SDKLog.Enter(logger, "set_Value");
                    }
                    else
                    {
                        SDKLog.Enter(logger, "set_Value", null, value);
                    }
                    // Check before setting.
                    ThrowIfModificationIsNotEnabled();

                    // Validate before setting.
                    ConfigurationSettingValidator.I.ValidateWithThrow<TYPE>(PropertyId, value);

                    // Reached only after the lock check and validation, so a blocked or invalid
                    // value leaves the previous one in place. Because the lock check runs first, a
                    // locked setting reports the lock error even for an invalid value. Validation
                    // here runs whatever the AccessMode, unlike the Path setter and
                    // StringValidatedList, which validate only in SDKMode.
                    _Value = value;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
            get {
                try
                {
                    SDKLog.Enter(logger, "Value");
                    return _Value;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
        }

        public SimpleSetting(string propertyId, TYPE defaultValue, ISDKContext context)
            :base(propertyId, defaultValue, context)
        {

        }


        /// <summary>
        /// 値検査を行わないValue Settter
        /// </summary>
        public void SetValue(TYPE value)
        {
            if (ConfigurationSettingValidatorBase.PasswordProperties.Contains(PropertyId))
            {
                SDKLog.Enter(logger, "SetValue");
            }
            else
            {
                SDKLog.Enter(logger, "SetValue", null, value);
            }
            // There is no lock or mutability check either, so this writes even when the Value
            // setter would throw.
            _Value = value;
        }

        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
    }
}
