/*
 * Unsupported device kinds; SpeechMike2 has no explicit value and follows DPM3 as 2.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
  internal enum UnsupportedDeviceType
  {
    VECFootControl = 0,
    DPM3 = 1,
    SpeechMike2,
  }
}
