/*
 * Defines the exception raised when MasterLockEnabled mode is refused because that mode is already
 * held; SpeechAirControl.Initialize throws it when the named mutex already exists.
 */
using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// MasterLockEnabledモードが許可されていない場合（同じUSERの他プロセスにてMasterLockEnabledモードで動作しているプロセスが存在する）にスローされる例外を表します。
    /// </summary>
    [Serializable]
    public class MasterLockEnabledModeNotAllowedException : Exception
    {
        /// <summary>
        /// <see cref="T:GALNENIA.SpeechAir.SDK.MasterLockEnabledModeNotAllowedException"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MasterLockEnabledModeNotAllowedException() : base("Only single instance of MasterLockEnabled mode is allowed") { }

        /// <summary>
        /// Serialization constructor; the Serializable exception pattern uses it to rebuild the
        /// exception from serialized data.
        /// </summary>
        protected MasterLockEnabledModeNotAllowedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
