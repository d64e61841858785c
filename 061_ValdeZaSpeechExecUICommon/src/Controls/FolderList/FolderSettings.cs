namespace ValdeZa.SpeechExec.UICommon.Controls.FolderList
{
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.Recognition;

	/// <summary>
    /// Short hand class for FolderSettings
    /// </summary>
    internal class FolderSettings : SettingsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderSettings"/> class.
        /// </summary>
        internal FolderSettings() : base(SettingsType.FOLDERS)
        {
            Trace.LogEnter("FolderSettings", "FolderSettings");

            // Turn off constraint checking because FOLDER_PARENT_ID will be null when inserting
            // new folders into the FOLDER table
            //
            this.m_DS.EnforceConstraints = false;
        }

        /// <summary>
        /// Gives the folders table of the dataset this instance owns.
        /// </summary>
        internal DSSYSSETT.FOLDERSDataTable FoldersDataTable
        {
            get { return this.m_DS.FOLDERS; }
        }
    }
}
