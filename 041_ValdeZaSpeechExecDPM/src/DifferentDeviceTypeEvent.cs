/*
 * Callback signature that receives a device type and returns a boolean.
 */
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM
{
    public delegate bool DifferentDeviceTypeEvent(enDpmDeviceType devType);
}
