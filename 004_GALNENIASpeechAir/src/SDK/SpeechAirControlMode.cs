namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    ///   The operation mode of the SDK.
    /// </summary>
    public enum SpeechAirControlMode
    {
        /// <summary>
        ///   The device is configured by the dictation device manager with target application is PRDM SERVER.
        ///   SDK reports to user that configuration cannot be saved and takes it's values from given 
        ///   configuration file for the locked review. Also you cannot release the masterlock from the device.
        /// </summary>
        MasterLockEnabled,

        /// <summary>
        ///   The device is not configured by the dictation device manager.
        ///   SDK operates normally without restrictions.
        /// </summary>
        MasterLockDisabled,
    }

    /// <summary>
    ///   The control access mode of the SDK
    /// </summary>
    internal enum SpeechAirControlAccessMode
    {
        /// <summary>
        /// SDK API entry points are called without restriction
        /// </summary>
        SDKMode,
        /// <summary>
        /// SDK is limited to access only SDK API entry points used by PRDM SERVER
        /// </summary>
        PRDMServerMode,
        /// <summary>
        /// SDK is limited to access only SDK API entry points used by PRDM UPDATER CLIENT
        /// </summary>
        PRDMUpdaterClientMode
    }
}
