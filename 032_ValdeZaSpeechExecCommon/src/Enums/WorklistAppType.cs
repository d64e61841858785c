namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// simple enum for worklist app type
  /// </summary>
  public enum WorklistAppType
  {
    /// <summary>
    /// the app is pro
    /// </summary>
    PRO,
    /// <summary>
    /// the app is dpmdictate
    /// </summary>
    DPM_DICTATE,
    /// <summary>
    /// the app is transcribe
    /// </summary>
    TRANSCRIBE,
    /// SpeechExec Recognition Server:
    /// <summary>
    /// the app is Recognition, on the server;
    /// </summary>
    SRSERVER,
    /// <summary>
    /// no worklist: a manager tool (License Manager)
    /// </summary>
    Undefined,
    /// <summary>
    /// no worklist: the Workflow Manager client
    /// </summary>
    AMAWF,
    /// <summary>
    /// the app is RC (DPM download without the source subfolder structure)
    /// </summary>
    RC,
    /// <summary>
    /// the app is the OSS edition (copies to the connected recorder like an author)
    /// </summary>
    OSS
  }
}
