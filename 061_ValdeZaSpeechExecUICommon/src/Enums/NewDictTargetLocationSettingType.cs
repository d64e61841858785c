namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Target location setting for new dictations.
    /// </summary>
    public enum NewDictTargetLocationSettingType
    {
        /// <summary>
        /// Same names and numbers as DpmDownloadTargetLocationSettingType. Keep both in step.
        /// </summary>
        SpeechDrive = 0,
        LocalNetwork = 1,
        AlwaysAsk = 2
    }
}
