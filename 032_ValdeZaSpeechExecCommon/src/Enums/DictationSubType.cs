namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Enum values for dictaiton and transcription sub types
  /// </summary>
  public enum DictationSubType
  {
    /// <summary>
    /// DD
    /// </summary>
    DD,
    /// <summary>
    /// DNS_AuthCorr
    /// </summary>
    DNS_AuthCorr,
    /// <summary>
    /// DNS_TypistCorr
    /// </summary>
    DNS_TypistCorr,
    /// <summary>
    /// SpKit_AuthCorr
    /// </summary>
    SpKit_AuthCorr,
    /// <summary>
    /// SpKit_TypistCorr
    /// </summary>
    SpKit_TypistCorr
  }
}
