/*
 * Handler signature that receives one audio control device event value and returns nothing.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal delegate void CommonDeviceButtonEventHandler(enAudioControlDeviceEvent deviceEvent);
}
