namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// TFSTask 130271: SpeechLive2 transition. Support processing dictations uploaded by SpeechAddins;
  /// Added for client side validation of service URL in EM;
  /// </summary>
  public enum ServiceUrlValidationResult
  {
    /// <summary>
    /// URL entered is valid;
    /// </summary>
    Valid,
    /// <summary>
    /// empty URL, entered;
    /// </summary>
    Empty,
    /// <summary>
    /// wrong protocol/schema, currently launched version only supporting http/https;
    /// </summary>
    WrongProtocol,
    /// <summary>
    /// URL without domain, empty host part of URL;
    /// </summary>
    MissingDomain,
    /// <summary>
    /// URL with whitespace characters;
    /// </summary>
    HasWhitespaces
  }
}
