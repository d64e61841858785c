/*
 * General settings sections numbered 0 to 11 in declared order; Default is 0, the value an
 * unassigned field of this type holds.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal enum enGeneralSettingsNode
  {
    Default = 0,
    Folders = 1,
    DPM = 2,
    DPMAdvSettings = 3,
    FootControl = 4,
    SpeechMike = 5,
    Filters = 6,
    SoundsAndAudioDevices = 7,
    SR = 8,
    SR_Troubleshooting = 9,
    SpeechAirDownload = 10,
    SpeechOneDeviceConfig = 11,
  }
}
