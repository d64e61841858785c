namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
    /// <summary>
    /// Status of a configuration as the console's editor writes it (Configuration.Status): a saved configuration
    /// may be sent to its device.
    /// </summary>
    public enum DeviceStatus
    {
        New = ConfigurationState.New,
        RemoteAllowed = ConfigurationState.Confirmed
    }

    /// <summary>The DPM recording modes of the DPM settings "RecordingMode" (SpeechScribe needs ProMode).</summary>
    public enum RecordingMode
    {
        DPS = 0,
        SpeechScribe = 1
    }

    /// <summary>The device kinds of the older firmware page (FirmwareFilesPage): the handheld recorder's firmware type.</summary>
    public enum LogicalFunction
    {
        Handset = FirmwareFileDeviceType.DPM3
    }
}
