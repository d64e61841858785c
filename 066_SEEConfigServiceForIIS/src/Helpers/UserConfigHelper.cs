/*
 * Pushes a user's local settings file to a central user configuration folder, merging item by item
 * when the central file already exists. The constructor only stores the SEE root, environment,
 * local file path, user role and system settings. SynchronizeToRemoteUserConfigFile checks the
 * folders and derives the central path, then hands both files to SynchronizeSettingFile. That
 * method either copies the whole file or loads both files and merges the deleted-folder lists,
 * setting items, folders and hotkeys before it saves the destination. File writes go through
 * DoActionWithRetry, and the _userSettings field, when set, adds its deleted-folder list to the
 * merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.Utility;


namespace SEEConfigServiceForIIS.Helpers
{
    public class UserConfigHelper
    {
        #region Members
        /// <summary>
        /// Read only by the merge steps, for its deleted-folder list; when it is null, those steps
        /// rely only on the lists inside the two files.
        /// </summary>
        private UserSettings _userSettings = null;
        private ValdeZa.SpeechExec.Common.SystemSettings.SpeechExecEnvironment _seEnvironment;
        private string _seeRootPath = "";
        private enWorklistUserRoleEnum _role;
        private SysSettings _systemSettings = null;

        /// <summary>
        /// Full path of the local settings file; it is both the sync source and the target when
        /// local folder removals are written back.
        /// </summary>
        private string _settingsFileSpec = "";

        #endregion Members

        #region Constructor

        /// <summary>
        /// Only stores its arguments; no path is checked until a sync runs.
        /// </summary>
        public UserConfigHelper(string seeRootPath, ValdeZa.SpeechExec.Common.SystemSettings.SpeechExecEnvironment seEnvironment, string settingsFileSpec, enWorklistUserRoleEnum role, SysSettings systemSettings)
        {
            Trace.LogEnter("UserConfigHelper", "UserConfigHelper", "seeRootPath: {0}, settingsFileSpec: {1}, role: {2}", seeRootPath, settingsFileSpec, role);
            this._seeRootPath = seeRootPath;
            this._seEnvironment = seEnvironment;
            this._settingsFileSpec = settingsFileSpec;
            this._role = role;
            this._systemSettings = systemSettings;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns false without touching any files when the SEE root or the central folder is
        /// missing; otherwise returns the result of the local-to-central sync.
        /// </summary>
        public bool SynchronizeToRemoteUserConfigFile()
        {
            Trace.LogEnter("UserConfigHelper", "synchronizeToRemoteUserConfigFileInner");

            if (!Directory.Exists(_seeRootPath))
            {
                return false;
            }

            string sCentralUserFolder = "";

            try
            {
                // Reading the path and creating the folder share one try block; an exception is
                // only logged, and the existence check below decides the result.
                sCentralUserFolder = _seEnvironment.CentralUserConfigDirPath;
                // An empty path skips creation; Directory.Exists returns false for it, so the
                // method returns false below.
                if (sCentralUserFolder != "" && !Directory.Exists(sCentralUserFolder))
                {
                    Directory.CreateDirectory(sCentralUserFolder);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            if (!Directory.Exists(sCentralUserFolder))
            {
                return false;
            }

            // The remote config file = the central user folder + the file name of the local config file
            var dh = new DirectoryHelper();
            string sLocalFileName = dh.GetFileName(_settingsFileSpec);
            string sRemoteFile = Path.Combine(sCentralUserFolder, sLocalFileName);
            // false marks the source as local, so locked central items are kept and only missing
            // or unlocked ones are overwritten.
            return SynchronizeSettingFile(_settingsFileSpec, sRemoteFile, false);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The generic synchronize setting file function.
        /// </summary>
        /// <param name="sSourceFile">The source file to synchronize.</param>
        /// <param name="sDestFile">The destination file.</param>
        /// <param name="sourceIsTheRemoteFile">If this is true then the soruce file is the remote settings file on the server. In this case a number of checks are skipped (for optimalization).</param>
        /// <returns></returns>
        private bool SynchronizeSettingFile(string sSourceFile, string sDestFile, bool sourceIsTheRemoteFile)
        {
            // Returns false if the source file is missing or any step of the copy or merge throws.
            // Returns true when both paths are the same, or when the copy or merge finishes.
            Trace.LogEnter("UserConfigHelper", "synchronizeSettingFile", "{0}, {1}, {2}", sSourceFile, sDestFile, sourceIsTheRemoteFile);
            var dh = new DirectoryHelper();
            if (!dh.CommonFastFileExists(sSourceFile))
            {
                return false;
            }

            enSynchronizationType syncType;
            // An existing destination leads to an item-by-item merge; a missing one leads to a
            // plain file copy.
            if (dh.CommonFastFileExists(sDestFile))
            {
                FileInfo fileSource = new FileInfo(sDestFile);
                FileInfo fileDest = new FileInfo(sSourceFile);

                // Paths are compared after trimming, ignoring case. Identical paths mean there is nothing to
                // sync, and that counts as success.
                if (string.Equals(sDestFile.Trim(), sSourceFile.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else
                {
                    syncType = enSynchronizationType.CopyOneByOne;
                }
            }
            else
            {
                syncType = enSynchronizationType.CopyFile;
            }

            try
            {
                    // A source that fails validation skips the switch, so nothing is written and
                    // the method still returns true.
                    if (SettingsValidator.validateFile(sSourceFile))
                    {
                        switch (syncType)
                        {
                            case enSynchronizationType.CopyFile:
                                {
                                    // File.Copy runs without overwrite, because this branch is
                                    // chosen only when the destination was not found just before.
                                    // A failure is retried and, once the retries run out, rethrown
                                    // to the outer catch.
                                    DoActionWithRetry(() => File.Copy(sSourceFile, sDestFile));
                                    break;
                                }
                            case enSynchronizationType.CopyOneByOne:
                                {

                                    //Create settings instances
                                    UserSettings sourceSett = new UserSettings(true, _role, false, false, _systemSettings);
                                    // Each file is parsed into its own UserSettings object;
                                    // destSett is saved at the end, and sourceSett is written only
                                    // by the local write-back below.
                                    sourceSett.initFromFile(sSourceFile, false, false, _systemSettings, false);
                                    UserSettings destSett = new UserSettings(true, _role, false, false, _systemSettings);
                                    destSett.initFromFile(sDestFile, false, false, _systemSettings, false);

                                    #region FolderDeletion

                                    // xSett is always the central side: the source when pulling
                                    // from the remote file, the destination when pushing to it.
                                    // The lock flags are read from it, so the central locks decide
                                    // what may be overwritten.
                                    UserSettings xSett = (sourceIsTheRemoteFile ? sourceSett : destSett);

                                    // the new settings object will have the merged list as its deleted folders list, therefore make sure these are updated once again to the real settings files
                                    MergeAndRemoveDeletedFoldersList(sourceSett, destSett);

                                    #endregion

                                    // retrieve the source setting array to be able to copy one by one
                                    SettingItemBase[] sourceSettValues = sourceSett.getItemArray((int)_role);
                                    // Items are read for the configured role; a null array skips
                                    // item copying, but folders and hotkeys are still synced.
                                    if (sourceSettValues != null)
                                    {
                                        foreach (SettingItemBase si in sourceSettValues)
                                        {
                                            // 7. skip setting if a. it's a null item or b. it's 'DeletedFoldersList'
                                            if (si == null || si.ID == SettingIDs.DeletedFoldersList)
                                            {
                                                // DeletedFoldersList is skipped because the merge
                                                // above already wrote the same merged value into
                                                // both objects.
                                                continue;
                                            }

                                            // 8. check settings to determine what and how to move
                                            if (si.ID == SettingIDs.DeletedFoldersList || si.ID == SettingIDs.WL_FiltersLock)
                                            {
                                                // lock settings should always come from remote
                                                if (si.ID == SettingIDs.WL_FiltersLock)
                                                {
                                                    // Only WL_FiltersLock reaches this point. It is
                                                    // copied only from remote to local, so a push never
                                                    // changes the central lock.
                                                    if (sourceIsTheRemoteFile)
                                                    {
                                                        destSett.setItem(si);
                                                    }
                                                }
                                                continue;
                                            }
                                            else if (si.ID == SettingIDs.WL_Filters)
                                            {
                                                // When the destination has no filter item or the
                                                // source is remote, the item is copied outright: the
                                                // whole item from remote, only the value from local.
                                                SettingItemBase destSi = destSett.getItem(SettingIDs.WL_Filters);
                                                if (destSi == null || sourceIsTheRemoteFile)
                                                {
                                                    if (sourceIsTheRemoteFile)
                                                    {
                                                        destSett.setItem(si);
                                                    }
                                                    else
                                                    {
                                                        destSett.setItem(SettingIDs.WL_Filters, si.Value);
                                                    }
                                                    continue;
                                                }
                                                else
                                                {
                                                    //Special sync for Filter setting, which stores a list of filters
                                                    SettingItemBase xSi = xSett.getItem(SettingIDs.WL_Filters);
                                                    // The lock mode comes from the destination, which in
                                                    // a push is the central file; a missing or
                                                    // unparsable lock skips the filter item and leaves
                                                    // the central list as it was.
                                                    SettingItemBase destLockSi = destSett.getItem(SettingIDs.WL_FiltersLock);
                                                    FilterLockType lockType = FilterLockType.Unlocked;
                                                    if (destLockSi == null || !Enum.TryParse<FilterLockType>(destLockSi.Value, out lockType))
                                                        continue;

                                                    switch (lockType)
                                                    {
                                                        // With no lock, the local filter list replaces the
                                                        // central one.
                                                        case FilterLockType.Unlocked:
                                                            //set the list on enterprise layer
                                                            destSett.setItem(SettingIDs.WL_Filters, si.Value);
                                                            break;
                                                        case FilterLockType.LockFilterList:
                                                        case FilterLockType.LockFilterListAndDefaultFilter:
                                                            {
                                                                // In the locked modes the central list stays, and
                                                                // only its default filter can move to one the user
                                                                // picked locally.
                                                                var filterListFromLocal = new FilterList();
                                                                var filterListFromCentral = new FilterList();

                                                                //handle defaultFilter
                                                                if (string.IsNullOrEmpty(si.Value) || string.IsNullOrEmpty(destSi.Value))
                                                                {
                                                                    // If either stored list is empty, the central value
                                                                    // stays untouched.
                                                                    continue;
                                                                }

                                                                filterListFromLocal.FromBase64(si.Value);
                                                                filterListFromCentral.FromBase64(destSi.Value);

                                                                //if local defaultFilter is not null(only possible when centralDefaultFilter=Quickfilter),
                                                                //and the difference between the local, and central defaultFilter is updated on central side,
                                                                //let's update this on enterprise layer
                                                                if (filterListFromLocal.DefaultFilter != filterListFromLocal.QuickFilter && filterListFromLocal.DefaultFilterGuid != filterListFromCentral.DefaultFilterGuid)
                                                                {
                                                                    // The local default is taken only if the central
                                                                    // list has a filter with that GUID. Example: local
                                                                    // default G2 (not the quick filter), central default
                                                                    // G1, central list holds G2, so the central default
                                                                    // becomes G2 and the list is re-encoded; if G2 is
                                                                    // absent, nothing changes.
                                                                    if (filterListFromCentral.GetFilterByGuid(filterListFromLocal.DefaultFilterGuid) is not null)
                                                                    {
                                                                        filterListFromCentral.DefaultFilterGuid = filterListFromLocal.DefaultFilterGuid;
                                                                        destSett.setItem(SettingIDs.WL_Filters, filterListFromCentral.ToBase64());
                                                                    }
                                                                }

                                                                break;
                                                            }
                                                        default:
                                                            break;
                                                    }

                                                    // Every WL_Filters path ends here, so the generic
                                                    // copy below never handles the filter item too.
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                // if the item doesn't exist at the destination or the source is the remote settings or the item is not locked at source then copy it
                                                SettingItemBase destSi = destSett.getItem(si.ID);
                                                SettingItemBase xSi = xSett.getItem(si.ID);
                                                // An item is copied when the destination lacks it,
                                                // when pulling from remote, or when the central item
                                                // exists and is unlocked. In a push, a locked
                                                // central item keeps its central value.
                                                if (destSi == null || sourceIsTheRemoteFile || (xSi != null && xSi.Locked == false))
                                                {
                                                    if (sourceIsTheRemoteFile)
                                                    {
                                                        // From remote the whole item, with its flags, is
                                                        // set; from local only the ID and value are passed
                                                        // to the destination.
                                                        destSett.setItem(si);
                                                    }
                                                    else
                                                    {
                                                        destSett.setItem(si.ID, si.Value);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    #region SynchronizeRemovableFolders

                                    if (sourceIsTheRemoteFile == false)
                                    {
                                        // If we are syncing local -> central config then check for trusted removable folders that don't need to be stored in the central config
                                        if (DeleteRemovedFolders(sourceSett, xSett))
                                        {
                                            // When folders were dropped from the local settings,
                                            // the local file is saved again so they stay removed;
                                            // a failed save is only logged, and the sync
                                            // continues.
                                            if (string.IsNullOrWhiteSpace(_settingsFileSpec) == false)
                                            {
                                                try
                                                {
                                                    DoActionWithRetry(() => sourceSett.saveToFile(_settingsFileSpec));
                                                }
                                                catch (Exception ex)
                                                {
                                                    Trace.LogError(ex);
                                                }
                                            }
                                        }
                                    }

                                    // Now copy the folders
                                    FolderItem[] folder = sourceSett.getFolderItems();
                                    if (folder != null)
                                    {
                                        foreach (FolderItem fi in folder)
                                        {
                                            if (fi != null)
                                            {
                                                FolderItem destFi = destSett.getFolderItem(fi.ID);
                                                FolderItem xFi = xSett.getFolderItem(fi.ID);
                                                // Folders follow the rule used for items with one
                                                // more case: a central folder created by the system
                                                // admin is overwritten from local even when it is
                                                // locked for the user.
                                                if (destFi == null || sourceIsTheRemoteFile || (xFi != null && (xFi.LockedForCurrentUser == false || xFi.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_BY_SYSADMIN)))
                                                {
                                                    destSett.setFolderItem(fi);
                                                }
                                            }
                                        }
                                    }

                                    // Now check if there are folder which have to be deleted from the dest settings
                                    if (sourceIsTheRemoteFile)
                                    {
                                        // When pulling, destination folders created by a user
                                        // admin or through a user relationship are removed if the
                                        // central settings no longer have them.
                                        DeleteRemovedFolders(destSett, xSett);
                                    }
                                    else
                                    {
                                        // when deleting from local config, compare against the delete list in m_userSettings, because the one in the sourceSett is the same copy as the destSett and therefore cannot tell which folder is deleted
                                        // if userSettings have DeleteFolderList then the user has deleted a central folder
                                        // if it is so, then no matter if the folder is locked or not, need to delete it
                                        // otherwise the folder will be led back with its dormatter information
                                        if (_userSettings is not null)
                                        {
                                            List<string> deleteList = _userSettings.DeletedFoldersList;
                                            if (deleteList is not null && deleteList.Count > 0)
                                            {
                                                FolderItem[] remoteFoldItems = xSett.getFolderItems();
                                                if (remoteFoldItems is not null)
                                                {
                                                    // In a push, xSett is destSett, so this rewrites the
                                                    // central folder list before it is saved. Example:
                                                    // deleted list {A} and central folders A, B, C
                                                    // remove A; if A were locked for the user, it would
                                                    // stay.
                                                    List<FolderItem> foldersToKeep = new List<FolderItem>();
                                                    foreach (FolderItem fi in remoteFoldItems)
                                                    {
                                                        if (fi != null)
                                                        {
                                                            // The list collects the folders to
                                                            // keep: every folder not in the delete list, plus
                                                            // folders locked for the user even when they are
                                                            // listed.
                                                            if (!deleteList.Contains(fi.ID) || fi.LockedForCurrentUser)
                                                            {
                                                                foldersToKeep.Add(fi);
                                                            }
                                                        }
                                                    }
                                                    xSett.setAllFolderItems(foldersToKeep.ToArray(), true);
                                                }
                                            }
                                        }
                                    }

                                    #endregion


                                    // Hotkeys move as one block, replacing all destination
                                    // hotkeys, under the same missing/remote/unlocked rule used
                                    // for items.
                                    SettingItemBase destHotkeyItem = destSett.getItem(SettingIDs.WL_HotkeyOverrideSettingsItem);
                                    SettingItemBase xSiHotkey = xSett.getItem(SettingIDs.WL_HotkeyOverrideSettingsItem);
                                    if (destHotkeyItem == null || sourceIsTheRemoteFile || (xSiHotkey != null && xSiHotkey.Locked == false))
                                    {
                                        HotkeyItem[] hs = sourceSett.getAllHotkeyItems();
                                        ((SettingsBase)destSett).setAllHotkeyItems(hs, true, (int)_role);
                                    }

                                    // Only destSett is written to the destination file; a save
                                    // that still fails after the retries is caught below and gives
                                    // false.
                                    DoActionWithRetry(() => ((SettingsBase)destSett).saveToFile(sDestFile));
                                    break;
                                }
                        }
                    }
            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown by DoActionWithRetry, is logged with both
                // paths and turned into false.
                Trace.LogError(string.Format("Can't sync. user cfg. file from {0} to {1}", sSourceFile, sDestFile));
                Trace.LogError(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the deleted-folder lists of both files, plus the _userSettings list when it has
        /// entries, into one comma-joined string written to both objects. It then removes the
        /// listed folders from each object. This runs before items are copied, which is why the
        /// item loop skips DeletedFoldersList.
        /// </summary>
        private void MergeAndRemoveDeletedFoldersList(UserSettings sourceSett,
            UserSettings destSett)
        {
            Trace.LogEnter("UserConfigHelper", "MergeAndRemoveDeletedFoldersList");


            if (sourceSett == null || destSett == null)
                return;


            //merge up the source and the destination deleted folders list
            SettingItemBase sourceVal = sourceSett.getItem(SettingIDs.DeletedFoldersList);
            SettingItemBase destVal = destSett.getItem(SettingIDs.DeletedFoldersList);


            // A missing item counts as an empty list, so the merge still runs.
            string srcStr = (sourceVal == null ? "" : sourceVal.Value);
            string destStr = (destVal == null ? "" : destVal.Value);
            List<string> merged = StringHelper.MergeStringLists(srcStr, destStr, ",", false);

            if (_userSettings != null && _userSettings.DeletedFoldersList != null && _userSettings.DeletedFoldersList.Count > 0)
            {
                merged = StringHelper.MergeStringLists(merged.ToArray(), _userSettings.DeletedFoldersList.ToArray(), false);
            }

            string mergedStr = string.Join(",", merged.ToArray());


            sourceSett.setItem(SettingIDs.DeletedFoldersList, mergedStr);
            destSett.setItem(SettingIDs.DeletedFoldersList, mergedStr);


            // now remove the folders that are in the delete list and update the merged list without the removed folders (because those don't exist anymore)
            sourceSett.RemoveFoldersMarkedForDelete();
            destSett.RemoveFoldersMarkedForDelete();
        }

        /// <summary>
        /// Removes from localSett every folder created by a user admin or through a user
        /// relationship whose ID is no longer in remoteSett, and reports whether the local list
        /// changed. Returns false without changes when either folder list is null.
        /// </summary>
        private bool DeleteRemovedFolders(UserSettings localSett, UserSettings remoteSett)
        {
            Trace.LogEnter("UserConfigHelper", "DeleteRemovedFolders");

            // The local settings might have some folders removed because it supports "Removal of Shared and Personal Folders" feature
            // those folders have to be removed from the central/main config as well.
            FolderItem[] localFoldItems = localSett.getFolderItems();
            FolderItem[] remoteFoldItems = remoteSett.getFolderItems();
            if (localFoldItems == null || remoteFoldItems == null)
                return false;

            int localCount = localFoldItems.Length;
            List<FolderItem> fitems = new List<FolderItem>();

            bool toContinue = false;
            foreach (FolderItem fi in localFoldItems)
            {
                // Null entries are not carried into the new list, so they also count as a change
                // in the return value.
                if (fi == null)
                {
                    continue;
                }

                toContinue = false;

                // Folders of any other origin are always kept.
                if (fi.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_BY_USERADMIN || fi.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_BY_USER_RELATIONSHIP)
                {
                    toContinue = true;

                    //was it removed by the user?
                    foreach (FolderItem remfi in remoteFoldItems)
                    {
                        if (remfi == null)
                        {
                            continue;
                        }

                        // IDs match after trimming and lower-casing, so " Abc" and "abc" name the
                        // same folder.
                        if (remfi.ID.Trim().ToLower() == fi.ID.Trim().ToLower())
                        {
                            //if it's still there then DON'T delete it from the local settings!
                            toContinue = false;
                            break;
                        }
                    }
                }

                if (!toContinue)
                {
                    fitems.Add(fi);
                }
            }

            // The local folder list is replaced even when no folder was dropped.
            localSett.setAllFolderItems(fitems.ToArray(), true);

            // Example: 4 local folders with one user-admin folder missing from remote leaves 3
            // kept, so the method returns true.
            return localCount != fitems.Count;
        }

        /// <summary>
        /// Runs the action up to 11 times and retries on any exception type. After each of the
        /// first 10 failures it sleeps 500 ms, so a lasting failure is rethrown after about 5
        /// seconds of waiting.
        /// </summary>
        private void DoActionWithRetry(Action action)
        {
            Trace.LogEnter("UserConfigHelper", "DoActionWithRetry");

            int retryCount = 0;

            while (true)
            {
                try
                {
                    action();
                    break;
                }
                catch (Exception ex)
                {
                    if (retryCount < 10)
                    {
                        retryCount++;
                        Thread.Sleep(500);
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
