namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
  /// <summary>
  /// Value 0 groups two conditions together, so callers cannot tell an active override from
  /// mismatched names.
  /// </summary>
  internal enum ADGroupNameValidationError
  {
    /// <summary>
    /// The AD group name override switch is on or AD group names don't match.
    /// </summary>
    GroupNameOverrideSwitchedOnOrNamesDontMatch = 0,

    /// <summary>
    /// The AD group name override switch is off.
    /// </summary>
    GroupNameOverrideSwitchedOff = 1
  }
}
