namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    /// <summary>
    /// Delegate definition
    /// </summary>
    public delegate void PurgeEventHandler(bool purgeArchive, int iArchiveDays, bool bArchiveKeepDocs, 
        bool purgeBackup, int iBackupDays, bool bBackupKeepDocs);
}
