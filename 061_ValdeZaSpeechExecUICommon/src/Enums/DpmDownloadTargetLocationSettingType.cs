namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Target location setting for recordings downloaded from a device.
    /// </summary>
    public enum DpmDownloadTargetLocationSettingType
    {
        /// <summary>
        /// Same names and numbers as NewDictTargetLocationSettingType. Keep both in step.
        /// </summary>
        SpeechDrive = 0,
        LocalNetwork = 1,
        AlwaysAsk = 2
    }
}
