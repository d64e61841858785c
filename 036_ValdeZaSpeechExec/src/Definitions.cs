using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Definitions
    /// </summary>
    [ComVisible(false)]
    public delegate void CloseDelegate();

    /// <summary>
    /// Definitions
    /// </summary>
    [ComVisible(false)]
    public delegate void DeviceControlDelegate(enAudioControlDeviceEvent ControlDeviceEvent, enAudioControlDevice ControlSource);

    /// <summary>
    /// Definitions
    /// </summary>
    [ComVisible(false)]
    public delegate void ErrorDelegate(enError Error);

    /// <summary>
    /// Definitions
    /// </summary>
    [ComVisible(false)]
    public delegate void FileLengthDelegate(int fileLength);

    /// <summary>
    /// Definitions
    /// </summary>
    [ComVisible(false)]
    public delegate void FilePositionDelegate(int filePosition);

    /// <summary>
    /// Definitions
    /// </summary>
    [ComVisible(false)]
    public delegate void HideDelegate();
}
