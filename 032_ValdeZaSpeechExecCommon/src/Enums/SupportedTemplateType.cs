using System;

namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Possible values for supported template types.
  /// </summary>
  [Flags]
  public enum SupportedTemplateType
  {
    /// <summary>
    /// 1: Contains support for RTF files;
    /// </summary>
    Rtf = 1,
    /// <summary>
    /// 2: Contains support for TXT files;
    /// </summary>
    Txt = 2,
    /// <summary>
    /// 4 or all of the above;
    /// </summary>
    Any = 4
  }
}
