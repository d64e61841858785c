/*
 * Keeps a per-folder cache of Dragon users, their topics and their dictation sources, and fills or
 * refreshes it from the Dragon wrapper on demand. Cache keys are user folder paths, and the empty
 * string stands for the local machine. Entries that the engine has not confirmed carry an IsDirty
 * flag, and a later query from the engine clears that flag. The class also backs up and restores
 * the current profile through ProfileBackupRestoreHelper, runs a backup import first, and relays
 * the wrapper's roaming-settings event. A small closer class picks the speaker-close call by
 * engine major version.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using DNSTools;
using System.Linq;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Helpers;
using System.Collections;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions;
using ValdeZa.SpeechExec.Recognition.Dragon.Helpers;
using DirectoryHelper = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public class DragonProfileManager
    {   
        #region Internal Variables
        private static DragonProfileManager _instance = null;
        private ProfileBackupRestoreHelper _profileBackupRestoreHelper;
        /// <summary>
        /// Cached users per user folder path. Every path listed in _dragonUsersQueriedFrom also has
        /// a key here, because RealGetUsers creates the key before it records the path, and
        /// ClearProfileCache empties both collections together.
        /// </summary>
        private Dictionary<string, List<DragonUser>> _dragonUsers = new Dictionary<string, List<DragonUser>>();
        /// <summary>
        /// Paths whose user list has already been synced with the engine. RealGetUsers queries the
        /// wrapper only for paths missing from this list, so removing a path forces a fresh query.
        /// </summary>
        private List<string> _dragonUsersQueriedFrom = new List<string>();

        public event EventHandler UseProfilesChange;
        public event EventHandler RoamingSettingsChanged;
        public event Common.EventHandling.VoidDelegate ProfileTrained;
        #endregion Internal Variables

        #region Constructors

        /// <summary>
        /// Initialize runs before the backup helper is assigned, so an override of Initialize must
        /// not use _profileBackupRestoreHelper.
        /// </summary>
        public DragonProfileManager()
        {
            Trace.LogEnter("DragonProfileManager", "DragonProfileManager");
            Initialize();
            _profileBackupRestoreHelper = ObjectFactory.GetInstance<ProfileBackupRestoreHelper>();
        }

        #endregion Constructors

        #region Private functions

        /// <summary>
        /// Subscribes to the wrapper's roaming event. DeInitialize undoes this, and the two calls
        /// should be paired so the handler is not attached twice.
        /// </summary>
        public virtual void Initialize() 
        {
            Trace.LogEnter("DragonProfileManager", "Initialize");
            SingletonManager.DragonWrapper.RoamingSettingsChanged += DragonWrapper_RoamingSettingsChanged;
        }

        public virtual void DeInitialize()
        {
            Trace.LogEnter("DragonProfileManager", "DeInitialize");
            // Any exception from the wrapper during unsubscription is swallowed, so shutdown can
            // continue.
            try
            {
                SingletonManager.DragonWrapper.RoamingSettingsChanged -= DragonWrapper_RoamingSettingsChanged;
            }
            catch
            {
            }
        }

        private void DragonWrapper_RoamingSettingsChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("DragonProfileManager", "DragonWrapper_RoamingSettingsChanged");
            OnRoamingSettingsChanged();
        }

        /// <summary>
        /// Clearing both collections together keeps them in step, and it makes the next user lookup
        /// for every path query the engine again.
        /// </summary>
        public void ClearProfileCache()
        {
            Trace.LogEnter("DragonProfileManager", "ClearProfileCache");
            _dragonUsers.Clear();
            _dragonUsersQueriedFrom.Clear();
        }

        /// <summary>
        /// Does the specified profile exist?
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="topic">Topic</param>
        /// <param name="dictationSource">Dictation source</param>
        /// <param name="userFolderPath">User file path</param>
        public virtual bool DoesProfileExist(string userName, string topic, int dictationSource, string userFolderPath)
        {
            Trace.LogEnter("DragonProfileManager", "DoesProfileExist", "{0}, {1}, {2}, {3}",
                userName, topic, dictationSource, userFolderPath);

            // An empty userFolderPath is allowed because it means the local machine, but a null
            // path is rejected.
            if (string.IsNullOrEmpty(userName) || String.IsNullOrEmpty(topic) || userFolderPath == null)
                return false;

            // GetUser also adds a placeholder user when none is cached and refreshes topics and
            // sources. The dirty checks that follow are what tell a real profile from such a
            // placeholder.
            DragonUser user = GetUser(userFolderPath, userName);
            if (user == null || user.IsDirty)
                return false;

            // The position found in the name list is reused as a position in user.Topics, so the
            // check relies on both lists having the same order.
            int idx = DragonTopic.GetTopicNames(user.Topics).IndexOf(topic);
            if (idx == -1 || user.Topics[idx].IsDirty)
                return false;

            idx = DictationSource.GetSourceIds(user.DictationSources).IndexOf(dictationSource);
            if (idx == -1 || user.DictationSources[idx].IsDirty)
                return false;

            // True only when the user, the topic and the dictation source are all cached and none
            // of them is marked dirty.
            return true;
        }
        #endregion Private functions

        #region Public functions
        /// <summary>
        /// Add a Dragon user
        /// </summary>
        /// <param name="userPath">User file path</param>
        /// <param name="userName">User name</param>
        /// <param name="withDirtyFlag">Set the profile as dirty if it is newly created or imported</param>
        public void AddUser(string userPath, string userName, bool withDirtyFlag)
        {
            Trace.LogEnter("DragonProfileManager", "AddUser", "{0}, {1}, {2}", userPath, userName, withDirtyFlag);

            // Empty names are ignored. userPath must not be null, because it is used as a
            // dictionary key.
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }

            if (!_dragonUsers.ContainsKey(userPath))
            {
                _dragonUsers[userPath] = new List<DragonUser>();
            }

            // An existing user is left untouched, so withDirtyFlag applies only to a newly created
            // entry.
            DragonUser user = DragonUser.GetDragonUserByName(_dragonUsers[userPath], userName);
            if (user == null)
            {
                user = new DragonUser(userName);
                user.IsDirty = withDirtyFlag;
                _dragonUsers[userPath].Add(user);
            }
        }

        /// <summary>
        /// Add a Dragon user when the user is not in list
        /// </summary>
        /// <param name="userPath">User file path</param>
        /// <param name="userName">User name</param>
        /// <param name="topic">Topic</param>
        /// <param name="dictationSource">Dictation source</param>
        /// <param name="offlineDictationSource">Offline dictation source</param>
        public void AddUserTopicSource(string userPath, string userName, string topic, int dictationSource, int offlineDictationSource)
        {
            Trace.LogEnter("DragonProfileManager", "AddUserTopicSource", "{0}, {1}, {2}, {3}, {4}", userPath, userName, topic, dictationSource, offlineDictationSource);

            // Like AddUser, but it also adds the topic and both source IDs. Every new item is
            // marked dirty so that later engine queries can confirm it.
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }

            if (!_dragonUsers.ContainsKey(userPath))
            {
                _dragonUsers[userPath] = new List<DragonUser>();
            }

            DragonUser user = DragonUser.GetDragonUserByName(_dragonUsers[userPath], userName);

            // Create one new Dragon user.
            if (user == null)
            {
                user = new DragonUser(userName);
                user.IsDirty = true;
                _dragonUsers[userPath].Add(user);
            }

            // Add one new Topic
            if (DragonTopic.IndexOf(user.Topics, topic) == -1)
            {
                DragonTopic dt = new DragonTopic(topic);
                dt.IsDirty = true;
                user.Topics.Add(dt);
            }

            // Add two new Dictation Sources
            if (DictationSource.IndexOf(user.DictationSources, dictationSource) == -1)
            {
                DictationSource ds = new DictationSource(dictationSource, userName);
                ds.IsDirty = true;
                user.DictationSources.Add(ds);
            }
            // If the offline ID equals the online ID, the first add has already put it in the
            // list, so only one source is added. For example, with IDs 3 and 3 the second IndexOf
            // returns the new entry's index.
            if (DictationSource.IndexOf(user.DictationSources, offlineDictationSource) == -1)
            {
                DictationSource ds = new DictationSource(offlineDictationSource, userName);
                ds.IsDirty = true;
                user.DictationSources.Add(ds);
            }
        }

        /// <summary>
        /// Get all users from cache, excluding or including 'dirty' users.
        /// 'dirty' users are local users who found in cache only and not found in Dragon engine.
        /// </summary>
        public virtual List<DragonUser> GetUsers(string userPath, bool excludeDirty)
        {
            Trace.LogEnter("DragonProfileManager", "GetUsers", "{0}, {1}", userPath, excludeDirty);
            // The dirty entries are gathered first and removed in a second loop, because removing
            // items from a List while enumerating it with foreach throws.
            List<DragonUser> retUsers = GetUsers(userPath);
            if (excludeDirty)
            {
                List<DragonUser> removeList = new List<DragonUser>();
                foreach (DragonUser user in retUsers) 
                {
                    if (user.IsDirty)
                        removeList.Add(user);
                }
                foreach (DragonUser user in removeList)
                {
                    retUsers.Remove(user);
                }
            }
            return retUsers;
        }

        /// <summary>
        /// Get all Dragon users on the local machine or the folder specified on the network.
        /// </summary>
        /// <returns>Dragon users</returns>
        public virtual List<DragonUser> GetUsers(string userPath)
        {
            Trace.LogEnter("DragonProfileManager", "GetUsers", "{0}", userPath);
            return RealGetUsers(userPath);
        }

        /// <summary>
        /// The empty string is the cache key for users on the local machine.
        /// </summary>
        public virtual List<DragonUser> GetLocalUsers()
        {
            Trace.LogEnter("DragonProfileManager", "GetLocalUsers");
            return GetUsers("");
        }

        public virtual List<DragonUser> UpdateUsers(string userPath)
        {
            Trace.LogEnter("DragonProfileManager", "UpdateUsers", "{0}", userPath);
            // Forces a new engine query for this path by forgetting that it was already queried.
            // After the removal the path must not appear again, since RealGetUsers adds a path
            // only once.
            if (_dragonUsersQueriedFrom.Contains(userPath))
            {
                _dragonUsersQueriedFrom.Remove(userPath);
                if (_dragonUsersQueriedFrom.Contains(userPath))
                {
                    throw new Exception(string.Format("The DragonProfileManager._dragonUsersQueriedFrom should not contain the '{0}' path by now!", userPath));
                }
            }
            return RealGetUsers(userPath);
        }

        /// <summary>
        /// REALLY get all Dragon users on the local machine or the folder specified on the network.
        /// </summary>
        /// <returns>Dragon users</returns>
        public List<DragonUser> RealGetUsers(string userPath)
        {
            Trace.LogEnter("DragonProfileManager", "RealGetUsers", "{0}", userPath);
            // The engine is queried only once per path until UpdateUsers or ClearProfileCache
            // resets this, and later calls return the cached list.
            if (!_dragonUsersQueriedFrom.Contains(userPath))
            {
                bool existedCachedUsers = _dragonUsers.ContainsKey(userPath);
                if (!existedCachedUsers)
                {
                    _dragonUsers[userPath] = new List<DragonUser>();
                }
                // Names are matched case-insensitively with ToLower. An engine name that is not
                // cached is added as a new user, and a cached match is marked clean.
                List<string> dragonUsers = SingletonManager.DragonWrapper.GetUsers(userPath);
                foreach (string user in dragonUsers)
                {
                    DragonUser foundUser = _dragonUsers[userPath].Where(u => u.Name.ToLower().Equals(user.ToLower())).FirstOrDefault();
                    if (foundUser == null)
                    {
                        _dragonUsers[userPath].Add(new DragonUser(user));
                    }
                    else
                    {
                        foundUser.IsDirty = false;
                    }
                }
                // When the cache already held users for this path, every cached user is re-marked:
                // dirty if the engine did not report it, clean if it did. For example, with cached
                // {alpha, beta} and engine ["ALPHA", "gamma"], alpha becomes clean, gamma is added
                // and beta becomes dirty. No entry is removed by this loop.
                if (existedCachedUsers)
                {
                    for (int idx = _dragonUsers[userPath].Count - 1; idx >= 0; --idx)
                    {
                        DragonUser cachedUser = _dragonUsers[userPath][idx];
                        // An exception while comparing one cached user leaves its flag unchanged,
                        // and the loop continues with the others.
                        try
                        {
                            cachedUser.IsDirty = (dragonUsers.Where(
                                u => u.ToLower().Equals(cachedUser.Name.ToLower()))
                                .FirstOrDefault() == null);
                        }
                        catch
                        {
                        }
                    }
                }
                _dragonUsersQueriedFrom.Add(userPath);
            }

            // Sorting happens on every call, so the returned list is the cached list itself in its
            // sorted order.
            _dragonUsers[userPath].Sort();
            return _dragonUsers[userPath];
        }

        /// <summary>
        /// Get all topics of a Dragon user through Dragon wrapper or cache.
        /// </summary>
        /// <param name="userPath">User file path</param>
        /// <param name="userName">User name</param>
        /// <returns>Topics</returns>
        public virtual List<DragonTopic> GetTopicsByUser(string userPath, string userName)
        {
            Trace.LogEnter("DragonProfileManager", "GetTopicsByUser", "{0}, {1}", userPath, userName);
            if (string.IsNullOrEmpty(userName))
            {
                return null;
            }
            // A null path is treated as the local machine.
            if (userPath == null)
            {
                userPath = "";
            }

            // assure user path initialized
            if (!_dragonUsersQueriedFrom.Contains(userPath))
            {
                // Makes sure the engine users for this path are loaded. That call also creates the
                // dictionary key, and it may change the dirty flags of users that are already
                // cached.
                GetUsers(userPath);
            }

            if (!_dragonUsers.ContainsKey(userPath))
            {
                _dragonUsers[userPath] = new List<DragonUser>();
            }

            DragonUser user = DragonUser.GetDragonUserByName(_dragonUsers[userPath], userName);

            if (user == null)
            {
                // A user not found in the cache is added here without setting its dirty flag.
                user = new DragonUser(userName);
                _dragonUsers[userPath].Add(user);
            }

            List<DragonTopic> retTopics = user.Topics;

            bool isTopicsDirty = false;
            for (int i = 0; retTopics != null && i < retTopics.Count; ++i)
            {
                if (retTopics[i].IsDirty)
                {
                    isTopicsDirty = true;
                    break;
                }
            }

            // The engine is asked again when topics were never queried, when any cached topic is
            // dirty, or when the list is empty. Otherwise the cached topics are returned without
            // an engine call.
            if (!user.IsTopicsQueried || isTopicsDirty || retTopics.Count == 0)
            {
                try
                {
                    List<string> allTopics = SingletonManager.DragonWrapper.GetTopicsByUser(userPath, userName);
                    // Engine topics are merged into the cached list. A new topic is appended and a
                    // known one is marked clean. Cached topics the engine does not report keep
                    // their current flags.
                    foreach (string top in allTopics)
                    {
                        int index = DragonTopic.IndexOf(retTopics, top);
                        if (index == -1)
                            retTopics.Add(new DragonTopic(top));
                        else
                            retTopics[index].IsDirty = false;
                    }

                    retTopics.Sort();
                    user.IsTopicsQueried = true;
                }
                catch (DragonCallException)
                {
                    // An engine call failure is rethrown only when there is nothing cached to fall
                    // back on. Otherwise the cached topics are returned, and IsTopicsQueried stays
                    // unset so that the next call tries again.
                    if (retTopics.Count == 0)
                    {
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    // Other failures are logged, and the possibly partly merged cached list is
                    // returned.
                    Trace.LogError(ex);
                }
            }

            return retTopics;
        }

        /// <summary>
        /// Get all dictation sources of a Dragon user through Dragon wrapper or cache.
        /// </summary>
        /// <param name="userPath">User file path</param>
        /// <param name="userName">User name</param>
        /// <returns>Dictation sources</returns>
        public virtual List<DictationSource> GetSourcesByUser(string userPath, string userName)
        {
            Trace.LogEnter("DragonProfileManager", "GetSourcesByUser", "{0}, {1}", userPath, userName);
            if (string.IsNullOrEmpty(userName))
            {
                return null;
            }
            if (userPath == null)
            {
                userPath = "";
            }

            // assure user path initialized
            if (!_dragonUsersQueriedFrom.Contains(userPath))
            {
                GetUsers(userPath);
            }

            // fill in user attributes into data.
            DragonUser user = DragonUser.GetDragonUserByName(_dragonUsers[userPath], userName);
            if (user == null)
            {
                user = new DragonUser(userName);
                _dragonUsers[userPath].Add(user);
            }

            List<DictationSource> retSources = user.DictationSources;

            bool isDictationSourcesDirty = false;
            for (int i = 0; retSources != null && i < retSources.Count; ++i)
            {
                if (retSources[i].IsDirty)
                {
                    isDictationSourcesDirty = true;
                    break;
                }
            }
            // The refresh conditions are the same as for topics: never queried, any dirty entry,
            // or an empty list.
            if (!user.IsDictationSourcesQueried || isDictationSourcesDirty || retSources.Count == 0)
            {
                try
                {
                    List<DictationSource> dictSources = SingletonManager.DragonWrapper.GetSourcesByUser(userPath, userName);
                    foreach (DictationSource ds in dictSources)
                    {
                        int index = DictationSource.IndexOf(retSources, ds.DictationSourceId);
                        // The trained state costs one extra wrapper call per source. A source the
                        // engine reports replaces the cached object at the same index, so the
                        // cached object and its dirty flag are dropped in favour of the engine's
                        // object.
                        ds.IsTrained = SingletonManager.DragonWrapper.IsProfileTrained(userPath, userName, ds.DictationSourceId);
                        if (index == -1)
                            retSources.Add(ds);
                        else
                        {
                            retSources[index] = ds;
                        }
                    }

                    retSources.Sort();
                    user.IsDictationSourcesQueried = true;
                }
                catch (DragonCallException)
                {
                    // As with topics, an engine call failure is rethrown only when the cache is
                    // empty.
                    if (retSources.Count == 0)
                    {
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }

            return retSources;
        }

        public void OnUseProfilesChange()
        {
            Trace.LogEnter("DragonProfileManager", "OnUseProfilesChange");
            if (UseProfilesChange != null)
            {
                // The event is raised with null EventArgs, so handlers must not read e.
                UseProfilesChange(this, null);
            }
        }

        private void OnRoamingSettingsChanged()
        {
            Trace.LogEnter("DragonProfileManager", "OnRoamingSettingsChanged");
            if (RoamingSettingsChanged != null)
            {
                RoamingSettingsChanged(this, null);
            }
        }

        /// <summary>
        /// Is the specified folder path not available?
        /// </summary>
        /// <param name="folderPath">Folder path </param>
        /// <returns>True if can't determine whether path is accessible.</returns>
        public virtual bool IsFolderPathNotAvailable(string folderPath)
        {
            Trace.LogEnter("DragonProfileManager", "IsFolderPathNotAvailable", "{0}", folderPath);

            try
            {
                return !DirectoryHelper.directoryExists(folderPath);
            }
            catch
            {
            }

            return true;
        }

        public virtual void BackupCurrentProfile()
        {
            Trace.LogEnter("DragonProfileManager", "BackupCurrentProfile");

            // The backup is skipped without error on Dragon products that do not support it.
            if (!SingletonManager.DragonEnvironment.DragonProductInfo.IsProfileBackupAndRestoreBySESupported)
            {
                Trace.Log("Dragon profile backup skipped because it is not supported with this Dragon product!");
                return;
            }

            DragonProfile currentProfile = null;

            Exception exToWrap = null;

            try
            {
                currentProfile = SingletonManager.DragonWrapper.UsedDragonProfile;

                // Pending backup imports run first. If the current profile's import failed, that
                // exception leaves this method unwrapped, through the dedicated catch below.
                ImportWithProfileCheck(currentProfile.UserName);

                string profilePath = GetProfileLocalPath(currentProfile);

                // A new copy is made only when the helper reports the existing backup as old. The
                // steps run in order: create the root folder, clear the old backup, check the free
                // space for the profile size, then copy.
                if (_profileBackupRestoreHelper.IsProfileBackupOld(currentProfile.UserName))
                {
                    _profileBackupRestoreHelper.CreateProfileBackupRootDirectory(currentProfile.UserName);
                    _profileBackupRestoreHelper.CleanupProfileBackupDirectory(currentProfile.UserName, ProfileOperation.BACKUP);
                    _profileBackupRestoreHelper.CheckFreeSpaceForProfileBackup(profilePath);
                    _profileBackupRestoreHelper.CopyProfileIntoBackupDir(profilePath);
                }

                string profileBackupPath = _profileBackupRestoreHelper.GetProfileBackupPath(currentProfile.UserName);
                // The placeholder file is created on every successful pass, even when no new copy
                // was made. DeleteAdaptationPlaceholderFileFromCurrentProfileBackup and
                // RestoreCurrentProfile remove it later.
                _profileBackupRestoreHelper.CreateAdaptationPlaceholderFile(profileBackupPath);
            }

            catch (CurrentUserBackupImportFailedException)
            {
                throw;
            }

            catch (Exception ex)
            {
                Trace.LogError(ex);
                exToWrap = ex;
            }

            // After any other failure, the backup directory is cleared as a best effort, and the
            // error is raised as a ProfileBackupException. currentProfile is still null if reading
            // UsedDragonProfile failed or returned null, so no cleanup runs and the message uses
            // an empty name.
            if (exToWrap != null)
            {
                string userName = currentProfile != null ? currentProfile.UserName : string.Empty;
                try
                {
                    if (currentProfile != null)
                        _profileBackupRestoreHelper.CleanupProfileBackupDirectory(currentProfile.UserName, ProfileOperation.BACKUP);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                if (exToWrap is ProfileBackupException)
                {
                    throw exToWrap;
                }
                // An access-denied error gets a second message line naming the shared backup
                // folder. Any other exception gets only the generic could-not-back-up message.
                if (exToWrap is UnauthorizedAccessException)
                {
                    throw new ProfileBackupException(exToWrap.Message, string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_BACKUP_PROFILE, userName) + "\r\n" + string.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER), exToWrap);
                }
                throw new ProfileBackupException(exToWrap.Message, string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_BACKUP_PROFILE, userName), exToWrap);
            }
        }

        public virtual void DeleteAdaptationPlaceholderFileFromCurrentProfileBackup()
        {
            Trace.LogEnter("DragonProfileManager", "DeleteAdaptationPlaceholderFileFromCurrentProfileBackup");

            // Does nothing when no profile is in use. Only ProfileCleanupException is caught here,
            // logged and rethrown, and other exceptions pass through unlogged.
            try
            {
                if (SingletonManager.DragonWrapper.UsedDragonProfile != null)
                {
                    string profileName = SingletonManager.DragonWrapper.UsedDragonProfile.UserName;
                    _profileBackupRestoreHelper.DeleteAdaptationInProgressPlaceholderFile(profileName);
                }
            }
            catch (ProfileCleanupException ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        public virtual void RestoreCurrentProfile()
        {
            Trace.LogEnter("DragonProfileManager", "RestoreCurrentProfile");

            if (!SingletonManager.DragonEnvironment.DragonProductInfo.IsProfileBackupAndRestoreBySESupported)
            {
                Trace.Log("Dragon profile restore skipped because it is not supported with this Dragon product!");
                return;
            }

            // Import and obsolete-backup cleanup errors are logged and ignored so the restore can
            // continue. The one exception is a failed import of the current profile, which aborts
            // the restore.
            try
            {
                ImportWithProfileCheck(SingletonManager.DragonWrapper.UsedDragonProfile.UserName);

                _profileBackupRestoreHelper.DeleteObsoleteProfileBackups();
            }

            catch (CurrentUserBackupImportFailedException)
            {
                throw;
            }

            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            DragonProfile currentProfile = null;

            try
            {
                currentProfile = SingletonManager.DragonWrapper.UsedDragonProfile;

                // Returns without changes when the helper says the profile needs no restore.
                if (!_profileBackupRestoreHelper.IsProfileRestoreNeeded(currentProfile.UserName))
                {
                    return;
                }

                // The user is closed before its directory is deleted, and UsedDragonProfile is
                // cleared while the backup is copied back. It is set again only after a successful
                // copy, so if the copy throws it is left null.
                SingletonManager.DragonWrapper.CloseUser(false);

                string profilePath = GetProfileLocalPath(currentProfile);
                _profileBackupRestoreHelper.DeleteCorruptedProfileDirectory(profilePath);

                SingletonManager.DragonWrapper.UsedDragonProfile = null;

                // The first three characters give the drive root for the free-space check. For
                // example, "D:\Speakers\alpha" gives "D:\".
                _profileBackupRestoreHelper.CheckFreeSpaceForProfileRestore(currentProfile.UserName, profilePath.Substring(0, 3));
                _profileBackupRestoreHelper.CopyProfileBackup(currentProfile.UserName, profilePath);

                SingletonManager.DragonWrapper.UsedDragonProfile = currentProfile;

                // Removing the placeholder after the copy records that the restore finished.
                _profileBackupRestoreHelper.DeleteAdaptationInProgressPlaceholderFile(currentProfile.UserName);
            }

            catch (ProfileRestoreException ex)
            {
                Trace.LogError(ex);
                throw ex;
            }

            catch (Exception ex)
            {
                Trace.LogError(ex);
                string userName = currentProfile != null ? currentProfile.UserName : string.Empty;
                throw new ProfileRestoreException(String.Format("Could not restore profile '{0}'.", userName), String.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_RESTORE_PROFILE, userName), ex);
            }
        }

        public void DeleteOutdatedBackups()
        {
            Trace.LogEnter("DragonProfileManager", "DeleteOutdatedBackups");
            _profileBackupRestoreHelper.DeleteOutdatedBackups();
        }

        public virtual void DeleteCurrentUserBackupDir()
        {
            Trace.LogEnter("DragonProfileManager", "DeleteCurrentUserBackupDir");

            // Requires a profile in use. A null UsedDragonProfile fails when UserName is read.
            DragonProfile profile = SingletonManager.DragonWrapper.UsedDragonProfile;
            _profileBackupRestoreHelper.CleanupProfileBackupDirectory(profile.UserName, ProfileOperation.CLEANUP);
        }

        public string GetProfileLocalPath(DragonProfile profile)
        {
            Trace.LogEnter("DragonProfileManager", "GetProfileLocalPath");

            // A roaming profile resolves to the wrapper's local cache of its roaming folder, and
            // any other profile resolves to the default speaker directory. For example, base
            // "D:\Speakers" and user "alpha" give "D:\Speakers\alpha".
            string profileBasePath = profile.IsRoamingProfile ? SingletonManager.DragonWrapper.GetLocalRoamingCachePath(profile.RoamingFolderPath) : SingletonManager.DragonWrapper.DefaultSpeakerDirectory;

            if (string.IsNullOrEmpty(profileBasePath))
                throw new ArgumentException("Profile folder path is invalid.");
                
            return Path.Combine(profileBasePath, profile.UserName);
        }

        /// <summary>
        /// A non-roaming profile is never online roaming. A roaming profile counts as online only
        /// while its roaming folder can be reached.
        /// </summary>
        public virtual bool IsOnlineRoaming(DragonProfile profile)
        {
            Trace.LogEnter("DragonProfileManager", "IsOnlineRoaming");

            if (!profile.IsRoamingProfile)
                return false;

            return DirectoryHelper.isPathAccessible(profile.RoamingFolderPath);
        }

        public virtual bool IsDragonRoamingUsed
        {
            set
            {
                // The wrapper is written and UseProfilesChange is raised only when the value
                // actually changes. The getter has no null check on the wrapper.
                if (SingletonManager.DragonWrapper != null &&
                    SingletonManager.DragonWrapper.IsRoamingUsed != value)
                {
                    SingletonManager.DragonWrapper.IsRoamingUsed = value;
                    OnUseProfilesChange();
                }
            }
            get
            {
                return SingletonManager.DragonWrapper.IsRoamingUsed;
            }
        }

        public ProfileBackupRestoreHelper ProfileBackupHelper
        {
            get { return _profileBackupRestoreHelper; }
        }

        /// <summary>
        /// Get the specified Dragon user
        /// </summary>
        /// <param name="userPath">User file path</param>
        /// <param name="user">User name</param>
        /// <returns>Dragon user</returns>
        public DragonUser GetUser(string userPath, string user)
        {
            Trace.LogEnter("DragonProfileManager", "GetUser", "{0}, {1}", userPath, user);

            DragonUser retUser = null;
            string userName = user;

            // On this product variant, an author name is mapped to a Dragon profile name when
            // exactly one matching profile exists. In every other case the given name is used.
            if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU)
            { 
                IDragonProfileFinder profileFinder = DragonProfileFinder.Create();

                List<string> profiles = SingletonManager.DragonWrapper.GetUsers(userPath);
                if (profileFinder.IsSingleDragonProfileAvailableForAuthor(profiles, user))
                {
                    userName = profileFinder.GetMatchingDragonProfileNamesForAuthor(profiles, user).FirstOrDefault();
                    Trace.LogUsage("Dragon profile found for recognition: " + System.IO.Path.Combine(userPath ?? "", userName ?? ""));
                }
            }


            // userPath is used directly as a dictionary key, so it must not be null here, unlike
            // in GetTopicsByUser.
            if (_dragonUsers.ContainsKey(userPath))
            {
                retUser = DragonUser.GetDragonUserByName(_dragonUsers[userPath], userName);
            }
            else
            {
                _dragonUsers.Add(userPath, new List<DragonUser>());
            }

            if (retUser == null)
            {
                // A user not in the cache is added as a dirty placeholder. If this path has not
                // been queried yet, the GetTopicsByUser call below runs RealGetUsers, which clears
                // the flag when the engine knows the user.
                retUser = new DragonUser(userName);
                retUser.IsDirty = true;
                _dragonUsers[userPath].Add(retUser);
            }

            // Call whatever functions to fill in topic/source information
            GetTopicsByUser(userPath, userName);
            GetSourcesByUser(userPath, userName);

            return retUser;
        }

        public bool IsProfileTrained(string userPath, DragonUser user, DictationSource dictationSource)
        {
            Trace.LogEnter("DragonProfileManager", "IsProfileTrained", "{0}", userPath);
            if (user == null || dictationSource == null)
                return false;

            // Goes through GetUser so that the user, topics and sources are loaded and possibly
            // refreshed before the trained flag is read.
            user = GetUser(userPath, user.Name);
            if (user == null)
                return false;

            DictationSource ds = GetCachedSourceOfUser(userPath, user.Name, dictationSource.DictationSourceId);
            if (ds == null)
                return false;

            return ds.IsTrained;
        }

        /// <summary>
        /// Returns null when the path has never been cached, the user has no sources, or the ID is
        /// not among them. GetSourcesByUser may query the engine before the lookup.
        /// </summary>
        private DictationSource GetCachedSourceOfUser(string userPath, string user, int dictationSourceID)
        {
            Trace.LogEnter("DragonProfileManager", "GetCachedSourceOfUser", "{0}, {1}, {2}", userPath, user, dictationSourceID);
            if (!_dragonUsers.ContainsKey(userPath))
                return null;

            List<DictationSource> sources = GetSourcesByUser(userPath, user);
            if (sources == null || sources.Count == 0)
                return null;

            int index = DictationSource.IndexOf(sources, dictationSourceID);
            if (index == -1)
                return null;

            return sources[index];
        }

        /// <summary>
        /// Update IsTrained feature (cache only)
        /// </summary>
        /// <param name="userPath">Used file path</param>
        /// <param name="user">User name</param>
        /// <param name="dictationSource">Dictation source ID</param>
        public void UpdateIsTrained(string userPath, string user, int dictationSource)
        {
            Trace.LogEnter("DragonProfileManager", "UpdateIsTrained", "{0}, {1}, {2}", userPath, user, dictationSource);

            // Only a source that is already cached is refreshed, and ProfileTrained fires only in
            // that case. Unknown sources are ignored silently.
            DictationSource ds = GetCachedSourceOfUser(userPath, user, dictationSource);
            if (ds != null)
            {
                ds.IsTrained = SingletonManager.DragonWrapper.IsProfileTrained(userPath, user, dictationSource);
                if (ProfileTrained != null)
                {
                    ProfileTrained();
                }
            }
        }
        #endregion

        #region Profile Import

        public void ImportWithProfileCheck(string currentProfile)
        {
            Trace.LogEnter("DragonProfileManager", "ImportWithProfileCheck", "{0}", currentProfile);

            // Throws when the current profile name appears, compared case-insensitively, in the
            // list returned by TryImport, and the error message reports that as a failed import of
            // the current profile's backup. Other names in the list do not cause an error.
            List<string> importedProfiles = ObjectFactory.GetInstance<UserBackupImporter>().TryImport();

            foreach (string profileName in importedProfiles)
            {
                if (string.Compare(profileName, currentProfile, true) == 0)
                {
                    throw new CurrentUserBackupImportFailedException(
                        String.Format("Import of current dragon profile ({0}) failed.", currentProfile),
                        String.Format(RecognitionErrorStrings.MESSAGE_ERROR_CURRENT_BACKUP_IMPORT_FAILED, 
                        currentProfile, DirectoryHelper.ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER, DirectoryHelper.USER_LOCAL_SR_PROFILE_BACKUP_FOLDER));
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Closes the engine's current speaker, choosing the call by engine major version.
    /// </summary>
    internal class DragonProfileCloser
    {
        private DgnEngineControl m_engine;

        public DragonProfileCloser(DgnEngineControl engine)
        {
            m_engine = engine;
        }

        internal void Close()
        {
            DragonEngineInfoProvider provider = new DragonEngineInfoProvider(m_engine);

            // From major version 14 on, the forced close is used, and earlier versions use the
            // plain close. For example, version 13 takes the SpeakerClose branch.
            if (provider.DragonMajorVersion >= 14)
            {
                m_engine.SpeakerForceClose(false);
            }
            else
            {
                m_engine.SpeakerClose();
            }
        }
    }
}
