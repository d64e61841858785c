namespace ValdeZa.SpeechExec.DPM.Forms
{
    /// <summary>
    /// Help topics of the pages of the older recorders' wizard, in page order, numbered just before the recorder
    /// wizard's own topics (141 on).
    /// </summary>
    internal enum App_Wizard_Page
    {
        INFO_WIZ = 129,
        DPM_SETTINGS_WIZ,
        APPRNCE_WIZ,
        REC_FORMAT_WIZ,
        DPM_FILENAMES_WIZ,
        KWD_WIZ,
        DL_MODE_WIZ,
        RECTIME_WIZ,
        DPM_BUTTONS_WIZ,
        BARCODE_SETTINGS_WIZ,
        PROTECTION_WIZ,
        FINISHED_WIZ
    }
}
