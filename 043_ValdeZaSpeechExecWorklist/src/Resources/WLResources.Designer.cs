// Strongly typed access to the WLResources resources (WLResources.resx beside this file): the worklist's images,
// small blank placeholders (the images are not in the tree).
namespace ValdeZa.SpeechExec.Worklist.Resources
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class WLResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("ValdeZa.SpeechExec.Worklist.Resources.WLResources", typeof(WLResources).Assembly));

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap MediaTypeWav => (Bitmap)ResourceManager.GetObject("MediaTypeWav", resourceCulture);

        internal static Bitmap MediaTypeDs2 => (Bitmap)ResourceManager.GetObject("MediaTypeDs2", resourceCulture);

        internal static Bitmap MediaTypeDss => (Bitmap)ResourceManager.GetObject("MediaTypeDss", resourceCulture);

        internal static Bitmap MediaTypeMp3 => (Bitmap)ResourceManager.GetObject("MediaTypeMp3", resourceCulture);

        internal static Bitmap MediaTypeDra => (Bitmap)ResourceManager.GetObject("MediaTypeDra", resourceCulture);

        internal static Bitmap MediaTypeWma => (Bitmap)ResourceManager.GetObject("MediaTypeWma", resourceCulture);

        internal static Bitmap MediaTypeM4A => (Bitmap)ResourceManager.GetObject("MediaTypeM4A", resourceCulture);

        internal static Bitmap AddNewFiles => (Bitmap)ResourceManager.GetObject("AddNewFiles", resourceCulture);

        internal static Bitmap BrowseForFolderHotTrack => (Bitmap)ResourceManager.GetObject("BrowseForFolderHotTrack", resourceCulture);

        internal static Bitmap BrowseForFolderNormal => (Bitmap)ResourceManager.GetObject("BrowseForFolderNormal", resourceCulture);

        internal static Bitmap ColumnDelivery => (Bitmap)ResourceManager.GetObject("ColumnDelivery", resourceCulture);

        internal static Bitmap ColumnDictationEncrypted => (Bitmap)ResourceManager.GetObject("ColumnDictationEncrypted", resourceCulture);

        internal static Bitmap ColumnDictationLocked => (Bitmap)ResourceManager.GetObject("ColumnDictationLocked", resourceCulture);

        internal static Bitmap ColumnMainDocument => (Bitmap)ResourceManager.GetObject("ColumnMainDocument", resourceCulture);

        internal static Bitmap ColumnQueuedForSR => (Bitmap)ResourceManager.GetObject("ColumnQueuedForSR", resourceCulture);

        internal static Bitmap ColumnSRDictation => (Bitmap)ResourceManager.GetObject("ColumnSRDictation", resourceCulture);

        internal static Bitmap ColumnSpecialInstructions => (Bitmap)ResourceManager.GetObject("ColumnSpecialInstructions", resourceCulture);

        internal static Bitmap FilterAddCriteriaButton => (Bitmap)ResourceManager.GetObject("FilterAddCriteriaButton", resourceCulture);

        internal static Bitmap FilterClearButton => (Bitmap)ResourceManager.GetObject("FilterClearButton", resourceCulture);

        internal static Bitmap FilterSaveButton => (Bitmap)ResourceManager.GetObject("FilterSaveButton", resourceCulture);

        internal static Bitmap FolderArchive => (Bitmap)ResourceManager.GetObject("FolderArchive", resourceCulture);

        internal static Bitmap FolderArchiveNetworkAccess => (Bitmap)ResourceManager.GetObject("FolderArchiveNetworkAccess", resourceCulture);

        internal static Bitmap FolderArchiveNetworkNoAccess => (Bitmap)ResourceManager.GetObject("FolderArchiveNetworkNoAccess", resourceCulture);

        internal static Bitmap FolderBackup => (Bitmap)ResourceManager.GetObject("FolderBackup", resourceCulture);

        internal static Bitmap FolderBackupNetworkAccess => (Bitmap)ResourceManager.GetObject("FolderBackupNetworkAccess", resourceCulture);

        internal static Bitmap FolderBackupNetworkNoAccess => (Bitmap)ResourceManager.GetObject("FolderBackupNetworkNoAccess", resourceCulture);

        internal static Bitmap FolderDTS => (Bitmap)ResourceManager.GetObject("FolderDTS", resourceCulture);

        internal static Bitmap FolderDpm => (Bitmap)ResourceManager.GetObject("FolderDpm", resourceCulture);

        internal static Bitmap FolderDpm3 => (Bitmap)ResourceManager.GetObject("FolderDpm3", resourceCulture);

        internal static Bitmap FolderFinish => (Bitmap)ResourceManager.GetObject("FolderFinish", resourceCulture);

        internal static Bitmap FolderFinishNetworkAccess => (Bitmap)ResourceManager.GetObject("FolderFinishNetworkAccess", resourceCulture);

        internal static Bitmap FolderFinishNetworkNoAccess => (Bitmap)ResourceManager.GetObject("FolderFinishNetworkNoAccess", resourceCulture);

        internal static Bitmap FolderGeneral => (Bitmap)ResourceManager.GetObject("FolderGeneral", resourceCulture);

        internal static Bitmap FolderInbox => (Bitmap)ResourceManager.GetObject("FolderInbox", resourceCulture);

        internal static Bitmap FolderInboxIndented => (Bitmap)ResourceManager.GetObject("FolderInboxIndented", resourceCulture);

        internal static Bitmap FolderLocalWork => (Bitmap)ResourceManager.GetObject("FolderLocalWork", resourceCulture);

        internal static Bitmap FolderOutbox => (Bitmap)ResourceManager.GetObject("FolderOutbox", resourceCulture);

        internal static Bitmap FolderPending => (Bitmap)ResourceManager.GetObject("FolderPending", resourceCulture);

        internal static Bitmap FolderPendingIndented => (Bitmap)ResourceManager.GetObject("FolderPendingIndented", resourceCulture);

        internal static Bitmap FolderPendingNetworkAccess => (Bitmap)ResourceManager.GetObject("FolderPendingNetworkAccess", resourceCulture);

        internal static Bitmap FolderPendingNetworkAccessIndented => (Bitmap)ResourceManager.GetObject("FolderPendingNetworkAccessIndented", resourceCulture);

        internal static Bitmap FolderPendingNetworkNoAccess => (Bitmap)ResourceManager.GetObject("FolderPendingNetworkNoAccess", resourceCulture);

        internal static Bitmap FolderPendingNetworkNoAccessIndented => (Bitmap)ResourceManager.GetObject("FolderPendingNetworkNoAccessIndented", resourceCulture);

        internal static Bitmap FolderSpeechAir => (Bitmap)ResourceManager.GetObject("FolderSpeechAir", resourceCulture);

        internal static Bitmap FolderSuspended => (Bitmap)ResourceManager.GetObject("FolderSuspended", resourceCulture);

        internal static Bitmap FolderSuspendedNetworkAccess => (Bitmap)ResourceManager.GetObject("FolderSuspendedNetworkAccess", resourceCulture);

        internal static Bitmap FolderSuspendedNetworkNoAccess => (Bitmap)ResourceManager.GetObject("FolderSuspendedNetworkNoAccess", resourceCulture);

        internal static Bitmap FolderTemp => (Bitmap)ResourceManager.GetObject("FolderTemp", resourceCulture);

        internal static Bitmap FolderTransSuspended => (Bitmap)ResourceManager.GetObject("FolderTransSuspended", resourceCulture);

        internal static Bitmap FolderTransSuspendedIndented => (Bitmap)ResourceManager.GetObject("FolderTransSuspendedIndented", resourceCulture);

        internal static Bitmap FolderTransSuspendedNetworkAccess => (Bitmap)ResourceManager.GetObject("FolderTransSuspendedNetworkAccess", resourceCulture);

        internal static Bitmap FolderTransSuspendedNetworkAccessIndented => (Bitmap)ResourceManager.GetObject("FolderTransSuspendedNetworkAccessIndented", resourceCulture);

        internal static Bitmap FolderTransSuspendedNetworkNoAccess => (Bitmap)ResourceManager.GetObject("FolderTransSuspendedNetworkNoAccess", resourceCulture);

        internal static Bitmap FolderTransSuspendedNetworkNoAccessIndented => (Bitmap)ResourceManager.GetObject("FolderTransSuspendedNetworkNoAccessIndented", resourceCulture);

        internal static Bitmap FolderTypistTray => (Bitmap)ResourceManager.GetObject("FolderTypistTray", resourceCulture);

        internal static Bitmap Locked => (Bitmap)ResourceManager.GetObject("Locked", resourceCulture);

        internal static Bitmap locked_l => (Bitmap)ResourceManager.GetObject("locked_l", resourceCulture);

        internal static Bitmap locked_s => (Bitmap)ResourceManager.GetObject("locked_s", resourceCulture);

        internal static Bitmap mnu_file_open_dictation_l => (Bitmap)ResourceManager.GetObject("mnu_file_open_dictation_l", resourceCulture);

        internal static Bitmap mnu_file_open_dictation_s => (Bitmap)ResourceManager.GetObject("mnu_file_open_dictation_s", resourceCulture);

        internal static Bitmap mnu_view_filtered_view_on_l => (Bitmap)ResourceManager.GetObject("mnu_view_filtered_view_on_l", resourceCulture);

        internal static Bitmap mnu_view_filtered_view_on_s => (Bitmap)ResourceManager.GetObject("mnu_view_filtered_view_on_s", resourceCulture);

        internal static Bitmap mnu_view_filtered_view_s => (Bitmap)ResourceManager.GetObject("mnu_view_filtered_view_s", resourceCulture);

        internal static Bitmap mnu_view_refresh_actual_folder_s => (Bitmap)ResourceManager.GetObject("mnu_view_refresh_actual_folder_s", resourceCulture);

        internal static Bitmap mnu_view_search_l => (Bitmap)ResourceManager.GetObject("mnu_view_search_l", resourceCulture);
    }
}
