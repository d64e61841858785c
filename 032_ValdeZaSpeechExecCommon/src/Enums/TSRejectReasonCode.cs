namespace ValdeZa.SpeechExec.Common.Enums
{
    /// <summary>
    /// Reason codes returned from TS service
    /// </summary>
    public enum TSRejectReasonCode
    {
        /// <summary>
        /// Values are explicit so they match the reason codes returned by the TS service;
        /// renumbering breaks that mapping.
        /// </summary>
        MSTNotEnabledInSELive = 1,
        BadAudioQuality = 1000,
        NotEnoughCredit = 1001,
        UnsupportedLanguage = 1002,
        SpeakerNumberMismatchFullCreditBack = 1003,
        SpeakerNumberMismatchChargeAnalysisFee = 1004,

        NDEVSRNotEnabled = 2000,
        NDEVLanguageNotSupported = 2001,
        NDEVErrorFromNuance = 2002,
        NDEVAudioFormatNotSupported = 2003,
        NDEVAudioChunkingFailed = 2004,
        NDEVAudioLengthTooShort = 2005,

        // Offline SR rejection code
        OfflineSRRejectionCodeBase = 6000, // rejection codes should at least larger or equal to this number

        Other = 10000,
        NDEVOther = 20000,
        /// <summary>
        /// int.MaxValue is above every other code.
        /// </summary>
        Unknown = int.MaxValue
    }
}
