// The namespace GALNENIA.SpeechAir.Common.DeviceInteraction, which the device info window imports; none of its
// types is called by the code here.
namespace GALNENIA.SpeechAir.Common.DeviceInteraction
{
}
