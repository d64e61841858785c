/*
 * Defines the exception raised when configuration access is refused because a pending
 * configuration change exists; it always carries the same fixed message and is marked
 * serializable.
 */
using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// Configurationアクセスが許可されていない場合（ペンディング変更がある場合）にスローされる例外を表します。
    /// </summary>
    [Serializable]
    public class ConfigurationAccessNotAllowedException : Exception
    {
        /// <summary>
        /// <see cref="T:GALNENIA.SpeechAir.SDK.ConfigurationAccessNotAllowedException"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ConfigurationAccessNotAllowedException() : base("Configuration access is not allowed because pending configuration change is found") { }

        /// <summary>
        /// Serialization constructor; the Serializable exception pattern uses it to rebuild the
        /// exception from serialized data.
        /// </summary>
        protected ConfigurationAccessNotAllowedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
