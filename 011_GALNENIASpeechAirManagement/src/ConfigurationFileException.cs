using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// 設定情報ファイル関連で扱う例外。
    /// </summary>
    [global::System.Serializable]
    public class ConfigurationFileException : Exception
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="message">例外メッセージ</param>
        public ConfigurationFileException(string message) : base(message) { }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="info">直列化情報</param>
        /// <param name="context">コンテキスト</param>
        protected ConfigurationFileException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
