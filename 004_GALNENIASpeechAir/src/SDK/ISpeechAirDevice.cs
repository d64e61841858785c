namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    ///   Connection to SpeechAir dictation device.
    /// </summary>
    public interface ISpeechAirDevice
    {
        /// <summary>
        /// Gets a value indicating whether the device is connected and readable.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        ///   Gets the serial number of the device.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        ///   Gets when Zentevik Dictation Recorder is installed on device.
        /// </summary>
        bool IsZentevikDictationRecorderInstalled { get; }

        /// <summary>
        ///   Gets the full physical path to Zentevik Dictation Recorder dictation folder on device.
        /// </summary>
        string ZentevikDictationRecorderDictationPath { get; }

        /// <summary>
        ///   Gets when the device can be accessed for reading or writing configuration.
        /// </summary>
        bool IsConfigurationAccessible { get; }

        /// <summary>
        ///   Gets the SpeechAir OS configuration.
        /// </summary>
        ISpeechAirOSConfiguration SpeechAirOSConfiguration { get; }

        /// <summary>
        ///   Gets the Zentevik Dictation Recorder configuration.
        /// </summary>
        IZentevikDictationRecorderConfiguration ZentevikDictationRecorderConfiguration { get; }

        /// <summary>
        /// Writes the current configuration to the device.
        /// </summary>
        void WriteConfigurationToDevice();

        /// <summary>
        /// Gets the List for Number
        /// </summary>
        int LFHNumber { get; }
    }
}
