namespace ValdeZa.SpeechExec.Worklist.Helpers
{
  /// <summary>
  /// Types of dictation download via DPM sink.
  /// </summary>
  public enum enDPMDownloadType
  {
    /// <summary>
    /// FromDPM is the default value 0.
    /// </summary>
    FromDPM,
    FromManualPath,
    FromSpeechAir,
  }
}
