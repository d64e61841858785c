using System.Linq;

namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Wrapper-API to denote Reject Reason code for Preview dictati ons;
  /// </summary>
  public enum SpeechLiveServiceRejectReasonCode
  {
    /// <summary>
    /// MST flag is not included in SpeechLive response;
    /// Reason is Speech Live Service is not enabled;
    /// </summary>
    MSTNotEnabledInSELive = 1,
    /// <summary>
    /// reason is bad audio quality;
    /// </summary>
    BadAudioQuality = 1000,
    /// <summary>
    /// reason is Not enough credit to process;
    /// </summary>
    NotEnoughCredit = 1001,
    /// <summary>
    /// reason Unsupported language;
    /// </summary>
    UnsupportedLanguage = 1002,
    /// <summary>
    /// Speaker number mismatch, full returned assigned;
    /// </summary>
    SpeakerNumberMismatchFullCreditBack = 1003,
    /// <summary>
    /// Speaker number mismatch, charge analysis fee;
    /// </summary>
    SpeakerNumberMismatchChargeAnalysisFee = 1004,
    /// <summary>
    /// NDEV SR Not Enabled
    /// </summary>
    NDEVSRNotEnabled = 2000,
    /// <summary>
    /// NDEV Language Not Supported
    /// </summary>
    NDEVLanguageNotSupported = 2001,
    /// <summary>
    /// NDEV Error From Nuance
    /// </summary>
    NDEVErrorFromNuance = 2002,
    /// <summary>
    /// NDEV Audio Format Not Supported
    /// </summary>
    NDEVAudioFormatNotSupported = 2003,
    /// <summary>
    /// NDEV Audio Chunking Failed
    /// </summary>
    NDEVAudioChunkingFailed = 2004,
    /// <summary>
    /// NDEV Audio Length Too Short
    /// </summary>
    NDEVAudioLengthTooShort = 2005,
    /// <summary>
    /// 5000: Auto Dequeue - too long in upload queue
    /// </summary>
    AutoDequeueTooLongInUploadQueue = 5000,
    /// <summary>
    /// 5001: Auto Dequeue - no suitable speechlive account
    /// </summary>
    AutoDequeueNoSuitableSpeechLiveAccount = 5001,
    /// <summary>
    /// 5002: Auto Dequeue - too long in download queue
    /// </summary>
    AutoDequeueTooLongInDownloadQueue = 5002,
    /// <summary>
    /// 5003: Auto Dequeue - TS not enabled for service
    /// </summary>
    AutoDequeueTSNotEnabledForService = 5003,
    /// <summary>
    /// 5004: Auto Dequeue - TS multi-speaker not enabled for service
    /// </summary>
    AutoDequeueTSMultiSpeakerNotEnabledForService = 5004,
    /// <summary>
    /// 5005: Auto Dequeue - SR not enabled for service
    /// </summary>
    AutoDequeueSRNotEnabledForService = 5005,
    /// <summary>
    /// 5006: Auto Dequeue - service not enabled for group
    /// </summary>
    AutoDequeueServiceNotEnabledForGroup = 5006,
    /// <summary>
    /// 5007: Auto Dequeue - TS not enabled for group
    /// </summary>
    AutoDequeueTSNotEnabledForGroup = 5007,
    /// <summary>
    /// 5008: Auto Dequeue - TS multi-speaker not enabled for group
    /// </summary>
    AutoDequeueTSMultiSpeakerNotEnabledForGroup = 5008,
    /// <summary>
    /// 5009: Auto Dequeue - SR not enabled for group
    /// </summary>
    AutoDequeueSRNotEnabledForGroup = 5009,
    /// <summary>
    /// 5010: Auto Dequeue - dictation was deleted from SpeechLive
    /// </summary>
    AutoDequeueDictationWasDeletedFromSpeechLive = 5010,
    /// <summary>
    /// 5011: Auto Dequeue - dictation is encrypted
    /// </summary>
    AutoDequeueDictationIsEncrypted = 5011,
    /// <summary>
    /// any other reason
    /// </summary>
    Other = 10000,
    /// <summary>
    /// NDEV any other reason
    /// </summary>
    NDEVOther = 20000,
    /// <summary>
    /// unrecognized however explicitly specified
    /// </summary>
    Unknown = int.MaxValue
  }
}
