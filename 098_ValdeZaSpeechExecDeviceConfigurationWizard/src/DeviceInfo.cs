namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// Name, firmware and serial number of a connected SpeechMike, as the about box shows them.
    /// </summary>
    public class DeviceInfo
    {
        public string DeviceName { get; set; }

        public string FirmwareVersion { get; set; }

        public string SerialNumber { get; set; }
    }
}
