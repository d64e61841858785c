namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    #region Public enums

    /// <summary>
    /// Represent the supported language package in SpeechExec
    /// </summary>
    public enum LanguagePackageEnum
    {
        /// <summary>
        /// English, Germany, French, Netherland, Spanish, CEE
        /// </summary>
        Western,
        /// <summary>
        /// Swedish, Norwegian, Danish, Finnish
        /// </summary>
        Nordic
    }   

    #endregion
}
