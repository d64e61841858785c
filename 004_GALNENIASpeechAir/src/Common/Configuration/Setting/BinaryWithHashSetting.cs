/*
 * Holds a binary setting (a byte array, through SettingBase<byte[]>) together with a hash of that
 * binary and a path string. The ValueHash and Path setters both run the lock and mutability check
 * inherited from SettingBase before they store anything. SetValueHash stores a hash with no check
 * at all. The Path setter also runs the validators registered for PropertyId, but only when the
 * context is in SDKMode.
 */
using System;
using NLog;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
    /// <summary>
    /// HASH + Binary data
    /// </summary>
    internal class BinaryWithHashSetting : SettingBase<byte[]>,IBinaryWithHashSetting
    {
        /// <summary>
        /// Holds the array reference exactly as given, and nothing here copies it. A caller that
        /// changes the array after setting or reading it changes the stored hash as well.
        /// </summary>
        private byte[] _ValueHash;
        public byte[] ValueHash
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ValueHash");
                    return _ValueHash;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
            set
            {
                SDKLog.Enter(logger, "set_ValueHash", null, value);
                // Check before setting.
                ThrowIfModificationIsNotEnabled();
                _ValueHash = value;
            }
        }

        #region Binary File Save
        private string _Path;

        /// <summary>
        /// 放送ファイルの埋め込み位置を指定する
        /// このファイルがConfigファイルで吐き出される際にバイナリデータに変換される
        /// </summary>
        public string Path
        {
            internal get {
                SDKLog.Enter(logger, "Path");
                return _Path; 
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "set_Path", null, value);

                    // Check before setting.
                    ThrowIfModificationIsNotEnabled();
                    // Validate before setting.
                    if (Context.AccessMode == SpeechAirControlAccessMode.SDKMode)
                    {
                        // T is inferred as string here, so every validator registered under this
                        // PropertyId must be an ISettingValidator<string>. Otherwise the cast
                        // inside Validate throws InvalidCastException.
                        ConfigurationSettingValidator.I.ValidateWithThrow(PropertyId, value);
                    }

                    _Path = value;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
        }
        #endregion
        public BinaryWithHashSetting(string propertyId, byte[] defaultValue, ISDKContext context)
            :base(propertyId, defaultValue, context)
        {

        }

        /// <summary>
        /// Writes the hash with no lock or mutability check, so it succeeds even when the ValueHash
        /// setter would throw.
        /// </summary>
        public void SetValueHash(byte[] valueHash)
        {
            SDKLog.Enter(logger, "SetValueHash");
            this._ValueHash = valueHash;
        }

        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
    }
}
