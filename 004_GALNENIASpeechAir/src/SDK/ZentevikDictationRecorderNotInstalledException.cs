/*
 * Defines the exception raised when the Zentevik Dictation Recorder is not installed; it always
 * carries the same fixed message and is marked serializable.
 */
using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// Zentevik Dictation Recorderがインストールされていない場合にスローされる例外を表します。
    /// </summary>
    [Serializable]
    public class ZentevikDictationRecorderNotInstalledException : Exception
    {
        /// <summary>
        /// <see cref="T:GALNENIA.SpeechAir.SDK.ZentevikDictationRecorderNotInstalledException"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ZentevikDictationRecorderNotInstalledException() : base("Zentevik Dictation Recorder is not installed") { }

        /// <summary>
        /// Serialization constructor; the Serializable exception pattern uses it to rebuild the
        /// exception from serialized data.
        /// </summary>
        protected ZentevikDictationRecorderNotInstalledException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
