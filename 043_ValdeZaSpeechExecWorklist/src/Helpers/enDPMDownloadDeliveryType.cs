/*
 * Bit flags for how downloaded dictations are delivered. Each member uses its own bit, so values
 * combine with bitwise OR and are tested with AND or HasFlag.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
  using System;

  /// <summary>
  /// With Flags, ToString on a combined value lists each set member: Folder | Email (value 3)
  /// prints "Folder, Email".
  /// </summary>
  [Flags]
  internal enum enDPMDownloadDeliveryType
  {
    /// <summary>
    /// None is 0, so HasFlag(None) is true for every value; test for it by equality instead.
    /// </summary>
    None                        = 0,
    Folder                      = 1 << 0,
    Email                       = 1 << 1,
    SR                          = 1 << 2,
    TranscriptionService        = 1 << 3,
    TS_2Speakers                = 1 << 4,
    TS_3Speakers                = 1 << 5,
    TS_45Speakers               = 1 << 6,
    TS_6Speakers                = 1 << 7,
    SpeechLive_SR_CZ            = 1 << 8,
    SpeechLive_SR_DK            = 1 << 9,
    SpeechLive_SR_NL            = 1 << 10,
    SpeechLive_SR_EN_AUS        = 1 << 11,
    SpeechLive_SR_EN_GB         = 1 << 12,
    SpeechLive_SR_EN_US         = 1 << 13,
    SpeechLive_SR_FI            = 1 << 14,
    SpeechLive_SR_FR_CAN        = 1 << 15,
    SpeechLive_SR_FR_FR         = 1 << 16,
    SpeechLive_SR_DE            = 1 << 17,
    SpeechLive_SR_HU            = 1 << 18,
    SpeechLive_SR_IT            = 1 << 19,
    SpeechLive_SR_NO            = 1 << 20,
    SpeechLive_SR_PL            = 1 << 21,
    SpeechLive_SR_PT            = 1 << 22,
    SpeechLive_SR_RU            = 1 << 23,
    SpeechLive_SR_SK            = 1 << 24,
    SpeechLive_SR_ES            = 1 << 25,
    SpeechLive_SR_ES_LAM        = 1 << 26,
    SpeechLive_SR_SV            = 1 << 27,
    /// <summary>
    /// The highest bit used is 28 (268435456), which still fits in a signed 32-bit int.
    /// </summary>
    SpeechLive_SR_TR            = 1 << 28
  }
}
