namespace GALNENIA.SpeechAir.Common.Configuration
{
    using GALNENIA.SpeechAir.SDK;

    /// <summary>
    /// Provides the context for <see cref="ConfigurationBase"/>.
    /// </summary>
    internal interface ISDKContext
    {
        /// <summary>
        /// Throws an exception if the configuration is not mutable.
        /// </summary>
        void ThrowIfNotMutable();

        /// <summary>
        /// Gets the mode of the device connection (master-locked or normal).
        /// </summary>
        SpeechAirControlMode Mode { get; }

        /// <summary>
        /// Gets the device access mode.
        /// </summary>
        SpeechAirControlAccessMode AccessMode { get; }

        /// <summary>
        /// Track a business event or counter.
        /// </summary>
        /// <param name="eventName">
        /// Name (or category) of the event. Only use standard
        /// characters in the name.
        /// </param>
        void TrackCallCount(string eventName);
    }
}
