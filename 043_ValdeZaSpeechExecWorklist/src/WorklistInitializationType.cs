#region NameSpaces


#endregion NameSpaces

namespace ValdeZa.SpeechExec.Worklist {
  /// <summary>
  /// Defines the 3 possible types of worklist initialization: 
  /// Success: almost everything went well and the application can start.
  /// EarlyFailure: somthing went wrong before the main form could be launched.
  /// Failure: a terminal problem occurred after the main form was already launched.
  /// </summary>
  public enum WorklistInitializationType {
    /// <summary>
    /// Declared from worst to best, so comparisons such as result &lt; Success read as any failure.
    /// </summary>
    EarlyFailure = 0,
    Failure = 1,
    Success = 2,
    /// <summary>The /quickload run loaded what it preloads; the process ends without tearing it down.</summary>
    PreLoadSuccess = 3,
  }
}
