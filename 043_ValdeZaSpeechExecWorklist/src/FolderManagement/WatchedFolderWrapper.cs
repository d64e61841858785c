using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.Controllers;

namespace ValdeZa.SpeechExec.Worklist.FolderManagement
{
    /// <summary>
    /// One watched folder of FolderDSManager: the folder item it was added for, the directory controller's watch
    /// handle and the folder's dictation list (FolderDataSet, null while not loaded).
    /// </summary>
    internal sealed class WatchedFolderWrapper
    {
        private readonly FolderItem m_folderItem;

        internal WatchedFolderWrapper(FolderItem folderItem, int iDirWatchHandle, DSFILELIST folderDataSet)
        {
            m_folderItem = folderItem;
            DirWatchHandle = iDirWatchHandle;
            FolderDataSet = folderDataSet;
            Path = DirectoryHelper.addMissingBackslash(DirectoryHelper.resolvePath(folderItem.Path).Trim().ToLower());
        }

        internal string ID => m_folderItem.ID;

        internal FolderType Type => m_folderItem.Type;

        /// <summary>The resolved folder, lower case, with a trailing backslash (the key of the path table).</summary>
        internal string Path { get; }

        /// <summary>Whether the subfolders' dictations are listed too.</summary>
        internal bool Recursive => m_folderItem.ShowSubfolderContents;

        internal int DirWatchHandle { get; }

        internal DSFILELIST FolderDataSet { get; set; }

        /// <summary>Taken while the data set is replaced or its locked-by-state values reapplied.</summary>
        internal object DataSetResettingLockObject { get; } = new object();

        /// <summary>A transcription pending folder: the typist tray watches its new dictations.</summary>
        internal bool IsTypistTrayInputFolder => m_folderItem.Type == FolderType.TRAN_PENDING_FOLDER;

        /// <summary>The Enterprise waiting list folder, when the user's settings enable the waiting list.</summary>
        internal bool IsWaitingListFolder
        {
            get
            {
                if (m_folderItem.Type == FolderType.WAITING_LIST_FOLDER)
                {
                    return true;
                }

                var settings = UserSettController.I;
                if (settings == null || !settings.getBoolItem(SettingIDs.Enterprise_WaitingListEnabled).BoolValue)
                {
                    return false;
                }

                string waitingList = settings.getStringItem(SettingIDs.Enterprise_WaitingListFolder).Value;
                return !string.IsNullOrEmpty(waitingList)
                    && DirectoryHelper.addMissingBackslash(DirectoryHelper.resolvePath(waitingList).Trim().ToLower()) == Path;
            }
        }

        /// <summary>Drops the dictation list; checkFolderDS loads it again when the folder is back.</summary>
        internal void clearDataObjects()
        {
            lock (DataSetResettingLockObject)
            {
                FolderDataSet?.Clear();
                FolderDataSet = null;
            }
        }
    }
}
