/*
 * Wraps a composite value in the shared setting base and exposes it through Value, with no lock,
 * mutability or validation check on either get or set.
 */
using System;
using NLog;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
    internal class CompositeSetting<TYPE> : SettingBase<TYPE>,ICompositeSetting<TYPE>
    {
        /// <summary>
        /// Starts as default(TYPE), not as DefaultValue, because the constructor hands defaultValue
        /// only to the base. For a reference TYPE, Value is therefore null until something assigns
        /// it.
        /// </summary>
        private TYPE _Value;

        public TYPE Value
        {
            get
            {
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
            set
            {
                SDKLog.Enter(logger, "set_Value", null, value);

                // Nothing to validate when setting. Because composite setting return by reference.

                _Value = value;
            }
        }

        public CompositeSetting(string propertyId, TYPE defaultValue, ISDKContext context)
            :base(propertyId, defaultValue, context)
        {

        }

        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
    }
}
