namespace ValdeZa.SpeechExec.Common.Audio
{
  /// <summary>
  /// Certain special DSS format(which are not listed in the ADL file) which need 
  /// special handling
  /// </summary>
  public enum SpecialDSSFormatEnum
  {
    /// <summary>
    /// Default value when ADL says no for the above special situation..
    /// </summary>
    NO = -1,
    /// <summary>
    /// AU13G/Philishare 
    /// (return this when the input ADL is “swa.adl”))
    /// </summary>
    KHz_12_SP = 12000,
    /// <summary>
    /// 8KHz Long Play PCM format recorded by LFH7700(?)
    /// (return this when ADL says bit depth is 16 bits and sample rate is 8KHz)
    /// </summary>
    KHz_8_LP = 8000,
    /// <summary>
    /// QP Format 16KHz that runs fast(return at 12KHz)
    /// (return this when ADL says bit depth is 16 bits and sample rate is 16KHz)
    /// </summary>
    KHz_16_QP = 16000
  }
}
