namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Defines all known file types for use with the speex application
  /// Note .NET and other APIs defines sub types and variants of these as well.. like under MPEG etc..
  /// </summary>
  public enum MediaExtension
  {
    /// <summary>
    /// Zentevik Speech format
    /// </summary>
    DSS = 1,
    /// <summary>
    /// another Zentevik speech format
    /// </summary>
    DS2 = 2,
    /// <summary>
    /// The standard lossless Microsoft Uncompressed format
    /// </summary>
    WAV = 3,
    /// <summary>
    /// Frauenhofer Siemens MPEG Lvl 3 Compression standard
    /// </summary>
    MP3 = 4,
    /// <summary>
    /// windows media format ver 2 :)
    /// </summary>
    WMA = 5,
    /// <summary>
    /// Another const pack ph speech for TI single chip implementations..
    /// </summary>
    DRA = 6,
    /// <summary>
    /// M4a files(used by ios iphone for voice notes
    /// </summary>
    M4A = 7
  }
}
