namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// An interface to encapsulate all the info relevant for updating analytics in an object.
    /// </summary>
    public interface IDPMAnalyticsInfo
    {
        /// <summary>
        /// LFH string of the device.
        /// </summary>
        string LFHString { get; }

        /// <summary>
        /// MAC address of the device.
        /// </summary>
        string MACAddress { get; }

        /// <summary>
        /// Firmware version of the device.
        /// </summary>
        string FirmwareVersion { get; }
    }
}
