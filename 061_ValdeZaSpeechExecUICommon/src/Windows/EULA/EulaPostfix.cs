namespace ValdeZa.SpeechExec.UICommon.Windows.EULA
{
    /// <summary>
    /// Enumerates applicable EULA postfixes.
    /// </summary>
    public enum EulaPostfix
    {
        /// <summary>
        /// Numbers differ from EulaRegion, for example NL_EU 3 against Nederlands 7. Map between
        /// them by name.
        /// </summary>
        EN_US = 0, //English (US)
        EN_CAN = 1, //English (CAN)
        EN_EU = 2, //English (EU)
        NL_EU = 3, //Nederlandse (EU)
        FR_EU = 4, //French (EU)
        ES_EU = 5, //Espanol (EU)
        EN_AUS = 6, //English (AUS)
        DE_EU = 7, //Deutsch (EU)
    }
}
