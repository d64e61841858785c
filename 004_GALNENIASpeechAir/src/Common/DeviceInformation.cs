// The namespace GALNENIA.SpeechAir.Common.DeviceInformation, which the device info window imports; none of its
// types is called by the code here.
namespace GALNENIA.SpeechAir.Common.DeviceInformation
{
}
