using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Defines the signature for DeviceButtonReleasedHandler.
    /// </summary>
    /// <param name="functionButton">The function button.</param>
    /// <param name="isDpm4Button">True if DPM4, otherwise false.</param>
    internal delegate void DeviceButtonReleasedHandler(DeviceButton functionButton, bool isDpm4Button);
}
