using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Common.Property;
using SR = ValdeZa.SpeechExec.Recognition;
using System.Windows;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Internal;
using System.IO;
using ValdeZa.SpeechExec.Recognition;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming;
using ValdeZa.SpeechExec.Recognition.Helpers;
using SpExec.Common.Environment;
namespace ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel
{
    /// <summary>
    /// Provides UI data and functionality for Speech Recognition settings
    /// </summary>
    public sealed class SrViewModel : ViewModelBase, ISettingModifier
    {		
		/// <summary>
		/// The speech recognition profile initialized marker. 
		/// </summary>
		private bool _isInitialized;

        /// <summary>
        /// The UI initialized. 
        /// </summary>
        private bool _isUIInitialized;
		/// <summary>
		/// Indicates whether the speech recognition feature is available.
		/// </summary>
		private bool _isSrAvailable;
		/// <summary>
		/// Indicates whether the speech recognition feature is enabled.
		/// </summary>
		private bool _isSrEnabled;
        private bool _isLocalProfilesUsed;
        private bool _isShuttingDownDragonAllowed;

        #region Dragon Users
        private ValdeZa.SpeechExec.Recognition.Dragon.DragonUser _selectedDragonUser;
		private ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic _selectedDragonTopic;
		private ValdeZa.SpeechExec.Recognition.Dragon.DictationSource _selectedDragonSpeaker;
        private ValdeZa.SpeechExec.Recognition.Dragon.DictationSource _selectedDragonOfflineSpeaker;
        #endregion

        private Color _recordingColor;
		private bool _useRecordingColors;
		private bool _startQueueAutomaticallyAfterDictationWasAdded;
		private bool _startQueueAutomaticallyAfterDictationWasAddedLockedByAdmin;
		private bool _isDragonProcessAffinityMaskUsed;
        private bool _isAutoRetryNospeechIdxEnabled;
        private int _autoRetryNospeechIdxMaxRetryCount;

		/// <summary>
		/// Indicates whether the Dragon nsapps.ini file may be modified.
		/// </summary>
		private bool _isAllowToModifyDragonNSAppsIni;

		/// <summary>
		/// Indicates whether the Dragon AA warning is shown.
		/// </summary>
		private bool _isShowDragonAAWarning;

        #region DPMs
        private bool _isDpmConnected;
        private ValdeZa.SpeechExec.Recognition.Dragon.DragonUser _selectedDpmUser;

        private bool _isSrAllowedAfterDpmDownload;

        private bool _isCriteriaEnabledForSrAfterDpmDownload;
        private string _selectedCriteriaPropertyForSrAfterDpmDownload;
        private string _criteriaValueForSrAfterDpmDownload;
        #endregion

        private BindingSource _dragonUserNamesBS;
        private BindingSource _dpmUserNamesBS;

        private ValdeZa.SpeechExec.Common.Property.EnumValue _selectedDictFinishOption;

        private bool _isCollectDictationForAdaptationEnabled;
        private bool _isAdaptationOfAllRoamingProfilesEnabled;

        #region user/topic/speakers
        private BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonUser> _dragonUserNames = new BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonUser>();
		private BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic> _dragonTopics = new BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic>();
		private BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DictationSource> _dragonSpeakers = new BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DictationSource>();
        private BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DictationSource> _dragonOfflineSpeakers = new BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DictationSource>();
        #endregion

        private string _roamingPath = "";
        private string _oldRoamingPath;
        private SR.Dragon.DragonProfile _predefinedDragonProfile;

        private string _errorMessage;

        /// <summary>
        /// Occurs when the property value has changed.
        /// </summary>
        public event EventHandler SettingChanged;

        public event System.ComponentModel.CancelEventHandler PreviewUseLocalProfiles;
        public event System.ComponentModel.CancelEventHandler PreviewUseRoamingProfiles;

        public event System.ComponentModel.CancelEventHandler ShowDMPEEURoamingUserSelectionWindow;

        /// <summary>
        /// Occurs if "Enable Queue For Enterprise" is beeing checked by the user
        /// </summary>
        public event System.ComponentModel.CancelEventHandler PreviewEnableQueueForEnterprise;

        /// <summary>
        /// Occurs if an error occurred.
        /// </summary>
        public event Action<string> ErrorOccured;

        public event System.ComponentModel.CancelEventHandler ShowSimpleRoamingWizard;
        public event System.EventHandler SelectUserFinished;
        public event EventHandler ValidateCustomDragonProfileFolderPath;
        public event EventHandler SaveDragonProfileSkipIntegrityCheckSetting;
        public event EventHandler AfterDragonWrapperReset;

        private ValdeZa.SpeechExec.Common.Property.EnumValue _dragonCorrectionDialogType;

        private ValdeZa.SpeechExec.Common.Property.EnumValue _onlineDictFinishExportOption;
        private string _onlineDictFinishExportPath = "";

        private ValdeZa.SpeechExec.Common.Property.EnumValue _correctionFinishExportOption;
        private string _correctionFinishExportPath = "";


        private bool _isCorrectionHighlightEnabled;
        private bool _isCorrectionAutoBackspaceEnabled;
        private int _correctionAutoBackspaceWordsCount;

        private bool _isDigitalTranscriptionWorkflowUsedForCorrectionPending;

        private string _selectedDragonUserName;

        private bool _isExcludingSpokenInstructionsBeforeOfflineRecognition;

        private bool _isSRLicenseAvailable = true;

        private bool _isCustomDragonProfilePathEnabled;
        private string _CustomDragonProfilePath = "";
        private bool _isDragonProfileSkipIntegrityCheckEnabled;
        private bool _isDragonProfileSkipIntegrityCheckEnabledLocked;

        public bool IsAuthor = true;


        #region Constructor
        /// <summary>
        /// Constructor with UI lists start initialization.
        /// </summary>
        public SrViewModel()
		{
            Trace.LogEnter("SrViewModel", "SrViewModel");

            IsSrAvailable = SingletonManager.DragonEnvironment.CheckDragon(false);

            // Both binding sources are bound to the same user list. The DPM source is recreated
            // whenever DragonUserNames is replaced.
            _dragonUserNamesBS = new BindingSource(this, "DragonUserNames");
            _dpmUserNamesBS = new BindingSource(this, "DragonUserNames");
        }
        #endregion

        private void OnUISettingChanged()
        {
            Trace.LogEnter("SrViewModel", "OnUISettingChanged");

            // Changes made while loading values into an unopened dialog are not reported as user
            // edits.
            if (!IsUIInitialized)
            {
                return;
            }

            // Reached only if main dialog (general settings) is open

            if (SettingChanged != null)
            {
                SettingChanged(this, new EventArgs());
            }
        }



        /// <summary>
        /// Determines whether the 'use local profiles or roaming profiles' option is used or not.
        /// </summary>
        private void UpdateIsLocalProfilesUsed()
        {
            Trace.LogEnter("SrViewModel", "UpdateIsLocalProfilesUsed");

            try
            {
                // This is derived from the profile manager rather than from the radio buttons.
                // That makes this the single place where the local or roaming flag is pulled from
                // Dragon, and the change notifications below fire only when it actually flips.
                bool isLocalProfilesUsed = !SingletonManager.DragonProfileManager.IsDragonRoamingUsed;

                if (_isLocalProfilesUsed != isLocalProfilesUsed)
                {
                    _isLocalProfilesUsed = isLocalProfilesUsed;

                    try
                    {
                        // When switching to roaming, the integrity-check skip is forced on unless
                        // an admin lock holds it. The save event is raised either way, so the
                        // persisted setting matches what Dragon now uses.
                        if (!_isLocalProfilesUsed)
                        {
                            if (!IsDragonProfileSkipIntegrityCheckEnabledLocked)
                            {
                                IsDragonProfileSkipIntegrityCheckEnabled = true;
                            }
                            if (SaveDragonProfileSkipIntegrityCheckSetting != null)
                            {
                                SaveDragonProfileSkipIntegrityCheckSetting(this, new EventArgs());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }

                    OnPropertyChanged("IsRoamingProfilesUsed");
                    OnPropertyChanged("IsLocalProfilesUsed");
                    OnPropertyChanged("IsSrEnabledAndAvailableAndRoamingProfilesUsed");
                    OnPropertyChanged("IsRoamingEnabled");
                    OnPropertyChanged("IsCustomDragonProfilePathEditable");
                }
            }
            catch (SR.Dragon.DragonCallException) { /* Dragon may be still starting, try again in the next 1000 millisec */ }
        }

        /// <summary>
        /// Updates the roaming settings.
        /// </summary>
        public void UpdateRoamingSettings()
        {
            Trace.LogEnter("SrViewModel", "UpdateRoamingSettings");

            // The returned state decides everything below. Zero accepts the current path as the
            // new revert target. Any other value restores the previous path first. Only the value
            // 4 then continues, and every other value throws.
            int roamingState = SingletonManager.DragonWrapper.UpdateRoamingSettings();

            // no change in state
            if (roamingState == 0)
            {
                _oldRoamingPath = this.RoamingPath;
                return;
            }

            // revert back to old roaming folder path
            this.RoamingPath = _oldRoamingPath;

            // With state 4 the path is reverted but no exception is raised, and the user list is
            // reloaded from the restored path.
            if (roamingState != 4)
                throw new RoamingSettingsChangeException();

            this.UpdateUserList();
        }

        #region Event handlers
        public void Initialize()
        {
            Trace.LogEnter("SrViewModel", "Initialize");

            try
            {
                // Reset this.
                Deinitialize();

                UpdateIsLocalProfilesUsed();

                SingletonManager.DragonProfileManager.ClearProfileCache();
                SingletonManager.DragonProfileManager.RoamingSettingsChanged += DragonProfileManager_RoamingSettingsChanged;

                IsInitialized = true;
            }
            catch (SR.Dragon.DragonBaseException)
            {
                throw;
            }
            finally
            {
                this.IsSrAvailable = SingletonManager.DragonEnvironment.CheckDragon(false) && DragonInitializeMarker.IsInitialized;
            }
        }
        public void Deinitialize()
        {
            Trace.LogEnter("SrViewModel", "Deinitialize");

            try
            {
                SingletonManager.DragonProfileManager.RoamingSettingsChanged -= DragonProfileManager_RoamingSettingsChanged;
            }
            catch
            {
            }
        }

        private void DragonProfileManager_RoamingSettingsChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrViewModel", "DragonProfileManager_RoamingSettingsChanged");

            UpdateIsLocalProfilesUsed();
            UpdateUserList();
            OnAfterDragonWrapperReset();
        }

        #endregion

        /// <summary>
        /// Update the lists of users, topics and speakers.
        /// </summary>
        /// <exception cref="SR.Dragon.DragonCallException">Thrown if the Dragon-method call to get the specified stuff failed.</exception>
        public void UpdateUserList()
        {
            Trace.LogEnter("SrViewModel", "UpdateUserList");

            // Admin mode never loads Dragon users. IsSrEnabledAndAvailable is forced true there,
            // so without this return the code below would query Dragon.
            if (ApplicationInfo.I.IsInAdminMode)
            {
                return;
            }

            // For storing the current selections now, we might be able to save some time to update the UI below.
            SR.Dragon.DragonUser previousSelectedUser = this.SelectedDragonUser;
            SR.Dragon.DragonTopic previousSelectedTopic = this.SelectedDragonTopic;
            SR.Dragon.DictationSource previousSelectedSpeaker = this.SelectedDragonSpeaker;
            SR.Dragon.DictationSource previousSelectedOfflineSpeaker = this.SelectedDragonOfflineSpeaker;

            // de-select everything
            SelectedDragonUser = null;
            // The displayed name is reset to the not-set text. It stays that way if no user ends
            // up selected, for example when the list is empty.
            this.SelectedDragonUserName = Recognition.Settings.UI.Resources.UIStrings.TEXT_DRAGON_PRIMARY_PROFILE_NOT_SET;

            if (IsAuthor)
            {
                // The predefined profile is registered with the profile manager before the users
                // are queried, so it appears in the list even when its folder differs from the
                // current profile path.
                AddPredefinedProfileToProfileList();
            }

            if (IsSrEnabledAndAvailable)
            {
                BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonUser> userNames = new BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonUser>();

                // if there is a Dragon call exception, an empty list will be assigned to DragonUserNames
                try
                {
                    // Any failure, including a CurrentProfilePath exception for an empty roaming
                    // path, leaves the empty list. The UI then shows no users instead of an error.
                    userNames = AsBindingList(SingletonManager.DragonProfileManager.GetUsers(this.CurrentProfilePath));
                }
                catch
                {
                }

                // here we can save some time, if the update user name list is equal to the current one, we don't update it and do not call the auto select logic
                if (!ValdeZa.SpeechExec.Common.Utility.CollectionHelper.AreListsEqual(userNames, DragonUserNames))
                {
                    DragonUserNames = userNames;
                }

                // Only authors restore a selection. For other roles the user stays deselected
                // after a refresh.
                if (IsAuthor)
                {
                    // If there was a selection before the update, try to reselect that now
                    SelectProfileAfterProfileListRefresh(previousSelectedUser, previousSelectedTopic, previousSelectedSpeaker, previousSelectedOfflineSpeaker);
                }
            }
            else
            {
                // With recognition unavailable or disabled, the lists are emptied in place so
                // bound controls keep the same list instances.
                DragonUserNames.Clear();
                DragonTopics.Clear();
                DragonSpeakers.Clear();
                DragonOfflineSpeakers.Clear();
            }

            //update view
            OnPropertyChanged("IsDragonUsersAvailable");
            OnPropertyChanged("IsDragonUsersAvailabeAndNotDMPE4EU");
        }        

        /// <summary>
        /// Selects the previously selected profile after the profile list was refreshed. If that is not possible,
        /// the predefined profile is selected, otherwise the first user of the list.
        /// </summary>
        private void SelectProfileAfterProfileListRefresh(SR.Dragon.DragonUser previousSelectedUser, SR.Dragon.DragonTopic previousSelectedTopic,
                                                          SR.Dragon.DictationSource previousSelectedSpeaker, SR.Dragon.DictationSource previousSelectedOfflineSpeaker)
        {
            Trace.LogEnter("SrViewModel", "SelectProfileAfterProfileListRefresh");

            int index;

            // first try the previous selection
            if (previousSelectedUser != null && previousSelectedTopic != null && previousSelectedSpeaker != null && previousSelectedOfflineSpeaker != null)
            {
                // Users and topics are matched by name and sources by id, because the refreshed
                // lists hold new instances.
                index = SR.Dragon.DragonUser.IndexOf(DragonUserNames, previousSelectedUser.Name);
                if (index != -1)
                {
                    // Setting the user reloads topics and speakers through SelectedUserChanged.
                    // The following lookups therefore search the freshly loaded lists, and an item
                    // that is not found keeps the automatic choice.
                    SelectedDragonUser = DragonUserNames[index];

                    index = SR.Dragon.DragonTopic.IndexOf(DragonTopics, previousSelectedTopic.Name);
                    if (index != -1)
                        SelectedDragonTopic = DragonTopics[index];

                    index = SR.Dragon.DictationSource.IndexOf(DragonSpeakers, previousSelectedSpeaker.DictationSourceId);
                    if (index != -1)
                        SelectedDragonSpeaker = DragonSpeakers[index];

                    index = SR.Dragon.DictationSource.IndexOf(DragonOfflineSpeakers, previousSelectedOfflineSpeaker.DictationSourceId);
                    if (index != -1)
                        SelectedDragonOfflineSpeaker = DragonOfflineSpeakers[index];

                    // Once the user is found, the method stops even if the topic or sources were
                    // not found. Those keep the defaults chosen when the user was set.
                    return;
                }
            }

            // then try the predefined profile
            if (_predefinedDragonProfile != null && !String.IsNullOrEmpty(_predefinedDragonProfile.UserName))
            {
                index = SR.Dragon.DragonUser.IndexOf(DragonUserNames, _predefinedDragonProfile.UserName);
                if (index != -1)
                {
                    SelectedDragonUser = DragonUserNames[index];

                    index = SR.Dragon.DragonTopic.IndexOf(DragonTopics, _predefinedDragonProfile.Topic);
                    if (index != -1)
                        SelectedDragonTopic = DragonTopics[index];

                    index = SR.Dragon.DictationSource.IndexOf(DragonSpeakers, _predefinedDragonProfile.DictationSource);
                    if (index != -1)
                        SelectedDragonSpeaker = DragonSpeakers[index];

                    index = SR.Dragon.DictationSource.IndexOf(DragonOfflineSpeakers, _predefinedDragonProfile.OfflineDictationSource);
                    if (index != -1)
                        SelectedDragonOfflineSpeaker = DragonOfflineSpeakers[index];

                    return;
                }
            }

            // otherwise pick the first user
            if (DragonUserNames.Count > 0)
            {
                SelectedDragonUser = DragonUserNames[0];
            }
        }

        private void AddPredefinedProfileToProfileList()
        {
            Trace.LogEnter("SrViewModel", "AddPredefinedProfileToProfileList");

            // Without a predefined profile, or in admin mode, nothing is registered.
            if (_predefinedDragonProfile == null || ApplicationInfo.I.IsInAdminMode)
                return;

            //ensure predefined profile is in the list (no matter whether Nuance's UserPath or the expert path is used)
            SingletonManager.DragonProfileManager.AddUserTopicSource(_predefinedDragonProfile.RoamingFolderPath, _predefinedDragonProfile.UserName,
                                                                     _predefinedDragonProfile.Topic, _predefinedDragonProfile.DictationSource,
                                                                     _predefinedDragonProfile.OfflineDictationSource);
        }

        /// <summary>
        /// Sets the predefined dragon profile.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="topic">The topic.</param>
        /// <param name="speaker">The speaker.</param>
        public void SetPredefinedDragonProfile(string user, string topic, int speaker, int offlineSpeaker,
                                               string roamingFolderPath)
        {
            Trace.LogEnter("SrViewModel", "SetPredefinedDragonProfile", "{0}, {1}, {2}, {3}, {4}", user, topic,
                           speaker, offlineSpeaker, roamingFolderPath);

            _predefinedDragonProfile = new SR.Dragon.DragonProfile(user, topic, speaker, offlineSpeaker, roamingFolderPath);
        }

        public void SelectedUserChanged(string user)
        {
            Trace.LogEnter("SrViewModel", "SelectedUserChanged", "{0}", user);

            if (IsSrEnabledAndAvailable)
            {

                // Errors from the topic and source loads are collected, and only the last
                // DragonCallException is shown once after both loads. This way one failing step
                // does not hide the other list.
                ValdeZa.SpeechExec.Recognition.Dragon.DragonCallException dce = null;

                // if there is a Dragon call exception, an empty list will be assigned to DragonTopics
                try
                {
                    // The topic list is replaced rather than refilled, so DragonTopics must be
                    // re-announced for bindings to pick up the new instance.
                    _dragonTopics = AsBindingList(SingletonManager.DragonProfileManager.GetTopicsByUser(this.CurrentProfilePath, user));
                    OnPropertyChanged("DragonTopics");

                    // If the list is empty, then do not try to select the first element, as then an exception will be thrown
                    if (_dragonTopics.Count > 0)
                    {
                        SelectedDragonTopic = _dragonTopics[0];
                    }
                    else
                    {
                        SelectedDragonTopic = null;
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    _dragonTopics.Clear();
                    SelectedDragonTopic = null;
                    // Only Dragon call failures produce a user message. Other exceptions are just
                    // logged and leave the lists empty.
                    if (ex is SR.Dragon.DragonCallException)
                    {
                        dce = ex as SR.Dragon.DragonCallException;
                    }
                }
                finally
                {
                    OnPropertyChanged("IsDragonTopicsAvailable");
                }

                try
                {
                    SelectSpeakers(user, ref dce);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    _dragonSpeakers.Clear();
                    _dragonOfflineSpeakers.Clear();
                    SelectedDragonSpeaker = null;
                    SelectedDragonOfflineSpeaker = null;
                    if (ex is SR.Dragon.DragonCallException)
                    {
                        dce = ex as SR.Dragon.DragonCallException;
                    }
                }
                finally
                {
                    OnPropertyChanged("IsDragonSpeakersAvailable");
                    OnPropertyChanged("IsDragonOfflineSpeakersAvailable");
                    OnPropertyChanged("IsCreateSourceForDPMEnabled");
                    OnPropertyChanged("IsOfflineRoamingSourceCreationWarningVisible");
                }

                // If there was a Dragon exception, display its message now.
                if (dce != null)
                {
                    OnError(dce.LocalizedMessage);
                }

                // Raised only while recognition is enabled and available, after both lists are
                // loaded and any error has been reported.
                if (SelectUserFinished != null)
                {
                    SelectUserFinished(this, EventArgs.Empty);
                }
            }
        }

        private void SelectSpeakers(string user, ref ValdeZa.SpeechExec.Recognition.Dragon.DragonCallException dce)
        {
            Trace.LogEnter("SrViewModel", "SelectSpeakers", "{0}", user);

            try
            {
                // Online and offline lists are queried separately from the same call, giving two
                // distinct list instances. Each selection then only resolves against its own list.
                _dragonSpeakers = AsBindingList(SingletonManager.DragonProfileManager.GetSourcesByUser(this.CurrentProfilePath, user));
                OnPropertyChanged("DragonSpeakers");

                _dragonOfflineSpeakers = AsBindingList(SingletonManager.DragonProfileManager.GetSourcesByUser(this.CurrentProfilePath, user));
                OnPropertyChanged("DragonOfflineSpeakers");

                // The online source is chosen first, because the offline choice avoids whatever
                // was selected here.
                SelectedDragonSpeaker = GetOnlineSource();
                SelectedDragonOfflineSpeaker = GetNonCollisionOfflineSpeaker();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                _dragonSpeakers.Clear();
                _dragonOfflineSpeakers.Clear();
                SelectedDragonSpeaker = null;
                SelectedDragonOfflineSpeaker = null;
                if (ex is SR.Dragon.DragonCallException)
                {
                    dce = ex as SR.Dragon.DragonCallException;
                }
            }
            finally
            {
                OnPropertyChanged("IsDragonSpeakersAvailable");
                OnPropertyChanged("IsDragonOfflineSpeakersAvailable");
                OnPropertyChanged("IsCreateSourceForDPMEnabled");
                OnPropertyChanged("IsOfflineRoamingSourceCreationWarningVisible");
            }
        }

        /// <summary>
        /// Adds the wave files source to offline speakers.
        /// </summary>
        /// <param name="user">The user name.</param>
        public void AddWaveFilesSourceToOfflineSpeakers(string user)
        {
            Trace.LogEnter("SrViewModel", "AddWaveFilesSourceToOfflineSpeakers", "{0}", user);

            try
            {
                SR.Dragon.DictationSource newSource = new SR.Dragon.DictationSource(SR.Dragon.DragonWrapper.SPEAKER_TYPE_WAV, "");
                // The user's cached sources are marked stale so the following query returns the
                // newly created wave source.
                _selectedDragonUser.IsDictationSourcesQueried = false;
                
                _dragonOfflineSpeakers = AsBindingList(SingletonManager.DragonProfileManager.GetSourcesByUser(this.CurrentProfilePath, user));
                OnPropertyChanged("DragonOfflineSpeakers");
                // The new instance is only a key. The setter resolves it by source id to the
                // matching list entry, or to the first entry if the wave source is not listed yet.
                SelectedDragonOfflineSpeaker = newSource;
                OnPropertyChanged("SelectedDragonOfflineSpeaker");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
            finally
            {
                OnPropertyChanged("IsCreateSourceForDPMEnabled");
                OnPropertyChanged("IsOfflineRoamingSourceCreationWarningVisible");
            }
        }

        public bool ValidateDpmUserName(string name)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SrViewModel", "ValidateDpmUserName", "{0}", name);
            if (String.IsNullOrEmpty(name))
            {
                return false;
            }
            // Names of 1 to 15 characters pass. For example, "DrSmith" (7) is valid and a
            // 16-character name is rejected. Null and empty names are always rejected.
            return (name.Length < 16);
        }

        #region Private methods
        /// <summary>
        /// Gets the online source from the list of dragon speakers.
        /// </summary>
        /// <returns></returns>
        private SR.Dragon.DictationSource GetOnlineSource()
        {
            Trace.LogEnter("SrViewModel", "GetOnlineSource");

            // First, try to find an online source	
            foreach (ValdeZa.SpeechExec.Recognition.Dragon.DictationSource source in _dragonSpeakers)
            {
                if (source != null && SR.Dragon.DragonWrapper.GetSourceType(source.DictationSourceId) == SR.Dragon.DragonWrapper.SourceType.USB)
                {
                    return source;
                }
            }

            // if not found, pick up any source which is not an offline source
            foreach (SR.Dragon.DictationSource source in _dragonSpeakers)
            {
                if (source != null && SR.Dragon.DragonWrapper.GetSourceType(source.DictationSourceId) != SR.Dragon.DragonWrapper.SourceType.Digital)
                {
                    return source;
                }
            }

            // if still nothing found, return null or the first element of the list
            return (_dragonSpeakers.Count > 0) ? _dragonSpeakers[0] : null;
        }

        /// <summary>
        /// Gets the offline speaker which is different from the currently selected speaker.
        /// </summary>
        /// <returns></returns>
        private SR.Dragon.DictationSource GetNonCollisionOfflineSpeaker()
        {
            Trace.LogEnter("SrViewModel", "GetNonCollisionOfflineSpeaker");

            // if the list contains only one element, pick it up
            if (_dragonOfflineSpeakers.Count == 1)
            {
                return _dragonOfflineSpeakers[0];
            }

            // first try to select the wave source (most proper for customer at first)
            foreach (SR.Dragon.DictationSource source in _dragonOfflineSpeakers)
            {
                if (source != null && source.DictationSourceId == SR.Dragon.DragonWrapper.SPEAKER_TYPE_WAV && source != _selectedDragonSpeaker)
                {
                    return source;
                }
            }

            // if no usable wave source found, try to find any other offline source
            foreach (SR.Dragon.DictationSource source in _dragonOfflineSpeakers)
            {
                if (source != null && source != _selectedDragonSpeaker)
                {
                    return source;
                }
            }

            // if still not found, return null or the first element of the list
            return (_dragonOfflineSpeakers.Count > 0) ? _dragonOfflineSpeakers[0] : null;
        }

        /// <summary>
        /// Raises the <see cref="ErrorOccured"/> event.
        /// </summary>
        /// <param name="message">The message.</param>
        private void OnError(string message)
        {
            Trace.LogEnter("SrViewModel", "OnError", "{0}", message);

            if (ErrorOccured != null)
            {
                ErrorOccured(message);
            }
        }

        #endregion

        /// <summary>
        /// Returns true when a subscriber cancelled. With no subscribers the switch always
        /// proceeds.
        /// </summary>
        private bool OnPreviewUseLocalProfiles()
        {
            Trace.LogEnter("SrViewModel", "OnPreviewUseLocalProfiles");

            if (PreviewUseLocalProfiles != null)
            {
                System.ComponentModel.CancelEventArgs ecancel = new System.ComponentModel.CancelEventArgs();
                PreviewUseLocalProfiles(this, ecancel);
                return ecancel.Cancel;
            }

            return false;
        }

        private bool OnPreviewUseRoamingProfiles()
        {
            Trace.LogEnter("SrViewModel", "OnPreviewUseRoamingProfiles");

            if (PreviewUseRoamingProfiles != null)
            {
                System.ComponentModel.CancelEventArgs ecancel = new System.ComponentModel.CancelEventArgs();
                PreviewUseRoamingProfiles(this, ecancel);
                return ecancel.Cancel;
            }

            return false;
        }


        private bool OnShowDMPEEURoamingUserSelectionWindow()
        {
            Trace.LogEnter("SrViewModel", "OnShowDMPEEURoamingUserSelectionWindow");

            if (ShowDMPEEURoamingUserSelectionWindow != null)
            {
                System.ComponentModel.CancelEventArgs ecancel = new System.ComponentModel.CancelEventArgs();
                ShowDMPEEURoamingUserSelectionWindow(this, ecancel);
                return ecancel.Cancel;
            }

            return false;
        }


        private void OnShowSimpleRoamingWizard(System.ComponentModel.CancelEventArgs args)
        {
            Trace.LogEnter("SrViewModel", "OnShowSimpleRoamingWizard");

            if (ShowSimpleRoamingWizard != null)
            {
                ShowSimpleRoamingWizard(this, args);
            }
        }

        private void OnShowDMPEEURoamingUserSelectionWindow(System.ComponentModel.CancelEventArgs args)
        {
            Trace.LogEnter("SrViewModel", "OnShowSimpleRoamingWizard");

            if (ShowDMPEEURoamingUserSelectionWindow != null)
            {
                ShowDMPEEURoamingUserSelectionWindow(this, args);
            }
        }

        private bool OnPreviewEnableQueueForEnterprise()
        {
            Trace.LogEnter("SrViewModel", "OnPreviewEnableQueueForEnterprise");
            if (PreviewEnableQueueForEnterprise != null)
            {
                System.ComponentModel.CancelEventArgs ecancel = new System.ComponentModel.CancelEventArgs();
                PreviewEnableQueueForEnterprise(this, ecancel);
                return ecancel.Cancel;
            }
            return false;
        }


        /// <summary>
        /// Kills Dragon and initializes it again (after setting the profile paths was changed)
        /// </summary>
        public void ResetDragon()
        {
            Trace.LogEnter("SrViewModel", "ResetDragon");

            // The teardown order is: profile manager, online recognizer, then wrapper. The process
            // is killed only after all of them have released Dragon, and the profile manager is
            // started again before this view model re-initializes against it.
            SingletonManager.DragonProfileManager.DeInitialize();
            SR.Models.OnlineRecognizerModel.I.Deinitialize();
            SingletonManager.DragonWrapper.DeInitialize();
                       
            SR.Dragon.DragonWrapper.KillDragon(-1, true);
            // The recognition type is reset before restarting, so the new session does not carry
            // over the previous type.
            SingletonManager.DragonEnvironment.RecognitionType = RecognitionType.IldIdx;

            SingletonManager.DragonProfileManager.Initialize();

            Initialize();
            OnAfterDragonWrapperReset();

            // The current selection is captured as the predefined profile, so UpdateUserList below
            // reselects it from the freshly started Dragon. With no full selection, empty values
            // are stored and the first user is picked.
            if (SelectedDragonUser != null && SelectedDragonTopic != null && SelectedDragonSpeaker != null)
                SetPredefinedDragonProfile(SelectedDragonUser.Name, SelectedDragonTopic.Name, SelectedDragonSpeaker.DictationSourceId, SelectedDragonOfflineSpeaker.DictationSourceId, RoamingPath);
            else
                SetPredefinedDragonProfile("", "", 0, 0, "");  // use something like a default value

            UpdateUserList();
        }

        private void OnAfterDragonWrapperReset()
        {
            Trace.LogEnter("SrViewModel", "OnAfterDragonWrapperReset");

            if (AfterDragonWrapperReset != null)
            {
                AfterDragonWrapperReset(this, null);
            }
        }

        /// <summary>
        /// Creates the wave files dictation source.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        public void CreateWaveFilesDictationSource(string userName)
        {
            Trace.LogEnter("SrViewModel", "CreateWaveFilesDictationSource", "{0}", userName);

            try
            {
                string sourceDirectoryPath = "";


                // Local storage is detected by an empty path or either default speaker directory.
                // In that case the source goes under the default directory.
                if (String.IsNullOrEmpty(CurrentProfilePath) ||
                    CurrentProfilePath == SingletonManager.DragonWrapper.DefaultSpeakerDirectoryFromEngine || CurrentProfilePath == SingletonManager.DragonWrapper.DefaultSpeakerDirectory)
                {
                    // we are a local user, the default directory is used
                    sourceDirectoryPath = System.IO.Path.Combine(SingletonManager.DragonWrapper.DefaultSpeakerDirectory, userName);
                }
                else if (ValdeZa.SpeechExec.Core.ObjectFactory.GetInstance<IOOperation>().IsPathAccessible(CurrentProfilePath))
                {
                    // we are a roaming user with an accessible roaming path
                    sourceDirectoryPath = System.IO.Path.Combine(this.CurrentProfilePath, userName);
                }
                else
                {
                    // The roaming path is not reachable, so the local roaming cache is used. A
                    // missing cache folder means the profile was never opened here, and creation
                    // is refused with a localized message.
                    sourceDirectoryPath = System.IO.Path.Combine(SingletonManager.DragonWrapper.GetLocalRoamingCachePath(this.CurrentProfilePath), userName);

                    // we are a roaming user, but we currently make only a start, so no data put back to the roaming path currently
                    if (!ValdeZa.SpeechExec.Core.ObjectFactory.GetInstance<IOOperation>().DirectoryExists(sourceDirectoryPath))
                    {
                        throw(new SR.Exceptions.RoamingDragonProfileNeverOpenedException("The Dragon profile has never been opened.", ValdeZa.SpeechExec.Recognition.Resources.RecognitionErrorStrings.ERROR_DRAGON_PROFILE_HAS_NOT_BEEN_OPENED_BEFORE));
                    }
                }

                SingletonManager.DragonWrapper.CreateWaveFilesDictationSource(sourceDirectoryPath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the currently used profile path, which is either about a local folder or a roaming folder
        /// </summary>
        public string CurrentProfilePath
        {
            get
            {
                // In local mode a custom folder, if enabled, wins over Dragon's own directory.
                // Roaming mode requires a non-empty RoamingPath and throws otherwise. Callers that
                // only list users catch that exception.
                if(IsLocalProfilesUsed || !String.IsNullOrEmpty(this.RoamingPath))
                {
                    if(IsLocalProfilesUsed)
                    {
                        if(IsCustomDragonProfilePathEnabled)
                        {
                            return CustomDragonProfilePath;
                        }
                        else
                        {
                            // Determined by Dragon settings
                            return SingletonManager.DragonWrapper.DefaultSpeakerDirectoryFromEngine;
                        }
                    }
                    else
                    {
                        return this.RoamingPath;
                    }
                }
                else
                    throw new Exception("Roaming-profiles option is used, but the roaming-path is empty!");
            }
        }

        #region Properties

        public bool IsDragonProfileSkipIntegrityCheckEnabled
        {
            get
            {
                return _isDragonProfileSkipIntegrityCheckEnabled;
            }
            set
            {
                _isDragonProfileSkipIntegrityCheckEnabled = value;
                OnPropertyChanged("IsDragonProfileSkipIntegrityCheckEnabled");
                OnUISettingChanged();
            }
        }
        
        public bool IsDragonProfileSkipIntegrityCheckEnabledLocked
        {
            get
            {
                return _isDragonProfileSkipIntegrityCheckEnabledLocked;
            }
            set
            {
                _isDragonProfileSkipIntegrityCheckEnabledLocked = value;
                // The lock only changes whether the value can be edited, so the bound value is
                // re-announced without reporting a setting change.
                OnPropertyChanged("IsDragonProfileSkipIntegrityCheckEnabled");
            }
        }


        /// <summary>
        /// Indicates if custom dragon profile directory is used if local profiles are used instead of the default Dragon profile directory.
        /// </summary>
        public bool IsCustomDragonProfilePathEnabled
        {
            get
            {
                return _isCustomDragonProfilePathEnabled;
            }
            set
            {
                _isCustomDragonProfilePathEnabled = value;
                try
                {
                    ValdeZa.SpeechExec.Trace.LogEnter("SrViewModel", "IsCustomDragonProfilePathEnabledUpdating Dragon profile list!");

                    // Enabling the option with a blank path seeds it with Dragon's directory, so
                    // the profile list never points at an empty folder.
                    if (_isCustomDragonProfilePathEnabled && String.IsNullOrWhiteSpace(this._CustomDragonProfilePath))
                    {
                        // Sets the path to the default one from Dragon engine.
                        CustomDragonProfilePath = SingletonManager.DragonWrapper.DefaultSpeakerDirectoryFromEngine;
                    }

                    // Eg. the UI is not updated yet.
                    if (IsUIInitialized)
                    {
                        SingletonManager.DragonProfileManager.ClearProfileCache();
                        UpdateUserList();
                        Trace.LogEnter("SrViewModel", "IsCustomDragonProfilePathEnabledDragon profile list update completed!");
                    }

                    // This is invoked without a null check. With no subscriber it throws, and that
                    // exception is logged by the catch below.
                    ValidateCustomDragonProfileFolderPath(this, null);
                }
                catch (Exception ex)
                {
                    ValdeZa.SpeechExec.Trace.LogError(ex);
                }
                OnPropertyChanged("IsCustomDragonProfilePathEnabled");
                OnPropertyChanged("IsCustomDragonProfilePathEditable");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Indicates whether the current user can override location of profile folder.
        /// </summary>
        public bool IsCustomDragonProfilePathEditable
        {
            get
            {
                return this.IsCustomDragonProfilePathEnabled && this.IsLocalProfilesUsed;
            }
        }

        /// <summary>
        /// The value of the custom folder that is to be used.
        /// </summary>
        public string CustomDragonProfilePath
        {
            get
            {
                return _CustomDragonProfilePath;
            }
            set
            {
                _CustomDragonProfilePath = value;
                OnPropertyChanged("CustomDragonProfilePath");
                OnUISettingChanged();
            }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
            set { _isInitialized = value; }
        }

        /// <summary>
        /// Indicates whether the Dragon AA warning is shown.
        /// </summary>
        public bool IsShowDragonAAWarning
        {
            get { return _isShowDragonAAWarning; }
            set { _isShowDragonAAWarning = value; }
        }

        public bool IsAllowToModifyDragonNSAppsIni
        {
            get
            {
                return _isAllowToModifyDragonNSAppsIni;
            }
            set
            {
                _isAllowToModifyDragonNSAppsIni = value;
                OnPropertyChanged("IsAllowToModifyDragonNSAppsIni");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets the recording color.
        /// </summary>
        /// <value>The recording color.</value>
        public Color RecordingColor
        {
            get { return _recordingColor; }
            set { _recordingColor = value; OnPropertyChanged("RecordingColor"); OnUISettingChanged(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the recording colors should be used.
        /// </summary>
        /// <value><c>true</c> if [use recording colors]; otherwise, <c>false</c>.</value>
        public bool UseRecordingColors
        {
            get
            {
                return _useRecordingColors;
            }
            set
            {
                _useRecordingColors = value;
                OnPropertyChanged("UseRecordingColors");
                OnPropertyChanged("IsSrEnabledAndAvailableAndUseRecordingColors");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use affinity mask for the Dragon process.
        /// </summary>
        /// <value><c>true</c> if [Dragon process affinity mask used]; otherwise, <c>false</c>.</value>
        public bool IsDragonProcessAffinityMaskUsed
        {
            get
            {
                return _isDragonProcessAffinityMaskUsed;
            }
            set
            {
                _isDragonProcessAffinityMaskUsed = value;
                OnPropertyChanged("IsDragonProcessAffinityMaskUsed");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the automatic retry based on the no-speech index should be used 
        /// </summary>
        public bool IsAutoRetryNospeechIdxEnabled
        {
            get
            {
                return _isAutoRetryNospeechIdxEnabled;
            }
            set
            {
                _isAutoRetryNospeechIdxEnabled = value;
                OnPropertyChanged("IsAutoRetryNospeechIdxEnabled");
                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating how many times recognition should be retried because the recognized text may correspond to noise
        /// </summary>
        public int AutoRetryNospeechIdxMaxRetryCount
        {
            get
            {
                return _autoRetryNospeechIdxMaxRetryCount;
            }
            set
            {
                _autoRetryNospeechIdxMaxRetryCount = value;
                OnPropertyChanged("AutoRetryNospeechIdxMaxRetryCount");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets whether speech recognition is enabled, using recording colors and available
        /// </summary>
        public bool IsSrEnabledAndAvailableAndUseRecordingColors
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.UseRecordingColors;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to automatically start the job if all dictations where moved to RTT or SR
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [start queue automatically after dictation was added]; otherwise, <c>false</c>.
        /// </value>
        public bool StartQueueAutomaticallyAfterDictationWasAdded
        {
            get
            {
                return _startQueueAutomaticallyAfterDictationWasAdded;
            }
            set
            {
                _startQueueAutomaticallyAfterDictationWasAdded = value;
                OnPropertyChanged("StartQueueAutomaticallyAfterDictationWasAdded");
                OnPropertyChanged("StartQueueAutomaticallyAfterDictationWasAddedIsDisabledAndLockedByAdmin");
                OnPropertyChanged("IsQueueForEnterpriseCanBeSet");
                OnPropertyChanged("IsQueueForEnterpriseCanBeSetAndEnabled");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the  "StartQueueAutomaticallyAfterDictationWasAdded" value is locked/controlled by the Admin
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [start queue automatically after dictation was added]; otherwise, <c>false</c>.
        /// </value>
        public bool StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin
        {
            get
            {
                return _startQueueAutomaticallyAfterDictationWasAddedLockedByAdmin;
            }
            set
            {
                _startQueueAutomaticallyAfterDictationWasAddedLockedByAdmin = value;
                OnPropertyChanged("StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin");
                OnPropertyChanged("StartQueueAutomaticallyAfterDictationWasAddedIsDisabledAndLockedByAdmin");
                OnPropertyChanged("IsQueueForEnterpriseCanBeSet");
                OnPropertyChanged("IsQueueForEnterpriseCanBeSetAndEnabled");
                OnPropertyChanged("IsQueueForEnterpriseEnabledAndStartQueueAutomaticallyAfterDictationWasAddedNotLockedByAdmin");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets whether the StartQueueAutomaticallyAfterDictationWasAdded checkbox is deactivated and therefore the locked if the admin settings might be used
        /// </summary>
        public bool StartQueueAutomaticallyAfterDictationWasAddedIsDisabledAndLockedByAdmin
        {
            get
            {
                return StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin && !StartQueueAutomaticallyAfterDictationWasAdded;
            }
        }

        /// <summary>
        /// Gets or sets the type of the recognition correction dialog.
        /// </summary>
        /// <value>The type of the recognition correction dialog.</value>
        public ValdeZa.SpeechExec.Common.Property.EnumValue DragonCorrectionDialogType
        {
            get { return _dragonCorrectionDialogType; }
            set { _dragonCorrectionDialogType = value; OnPropertyChanged("DragonCorrectionDialogType"); OnUISettingChanged(); }
        }

        public ValdeZa.SpeechExec.Common.Property.EnumValue OnlineDictFinishExportOption
        {
            get { return _onlineDictFinishExportOption; }
            set { _onlineDictFinishExportOption = value; OnPropertyChanged("OnlineDictFinishExportOption"); OnPropertyChanged("IsExportToFileOptionSelected"); OnPropertyChanged("IsExportToFileOptionSelectedAndExportPathIsInvalid"); OnUISettingChanged(); }
        }

        public bool IsExportToFileOptionSelected
        {
            // The file-export options are identified by ids 2 and 3 of the enum value. This getter
            // also requires recognition to be enabled and available, unlike the correction
            // variant.
            get { return this.IsSrEnabledAndAvailable && (this.OnlineDictFinishExportOption.Value.Id == 3 || this.OnlineDictFinishExportOption.Value.Id == 2); }
        }

        public bool IsExportToFileOptionSelectedAndExportPathIsInvalid
        {
            get { return this.IsExportToFileOptionSelected && !DirectoryHelper.validateUNCPath(this.OnlineDictFinishExportPath); }
        }

        public string OnlineDictFinishExportPath
        {
            get { return _onlineDictFinishExportPath; }
            set { _onlineDictFinishExportPath = value; OnPropertyChanged("OnlineDictFinishExportPath"); OnPropertyChanged("IsExportToFileOptionSelectedAndExportPathIsInvalid"); OnUISettingChanged(); }
        }

        public ValdeZa.SpeechExec.Common.Property.EnumValue CorrectionFinishExportOption
        {
            get { return _correctionFinishExportOption; }
            set { _correctionFinishExportOption = value; OnPropertyChanged("CorrectionFinishExportOption"); OnPropertyChanged("IsCorrectionExportToFileOptionSelected"); OnPropertyChanged("IsCorrectionExportToFileOptionSelectedAndExportPathIsInvalid"); OnUISettingChanged(); }
        }


        public bool IsCorrectionExportToFileOptionSelected
        {
            // Same ids as the online export check, but without the availability condition.
            get { return (this.CorrectionFinishExportOption.Value.Id == 3 || this.CorrectionFinishExportOption.Value.Id == 2); }
        }

        public bool IsCorrectionExportToFileOptionSelectedAndExportPathIsInvalid
        {
            get { return this.IsCorrectionExportToFileOptionSelected && !DirectoryHelper.validateUNCPath(this.CorrectionFinishExportPath); }
        }

        public string CorrectionFinishExportPath
        {
            get { return _correctionFinishExportPath; }
            // Unchanged values are ignored, so retyping the same path does not report a setting
            // change.
            set { if (value != _correctionFinishExportPath)
                {
                    _correctionFinishExportPath = value; OnPropertyChanged("CorrectionFinishExportPath"); OnPropertyChanged("IsCorrectionExportToFileOptionSelectedAndExportPathIsInvalid"); OnUISettingChanged();
                }
            }
        }

        public bool IsDigitalTranscriptionWorkflowUsedForCorrectionPending
        {
            get
            {
                return _isDigitalTranscriptionWorkflowUsedForCorrectionPending;
            }
            set
            {
                if (value != _isDigitalTranscriptionWorkflowUsedForCorrectionPending)
                {
                    _isDigitalTranscriptionWorkflowUsedForCorrectionPending = value;
                    OnPropertyChanged("IsDigitalTranscriptionWorkflowUsedForCorrectionPending");
                    OnUISettingChanged();
                }
            }
        }

        public bool IsCorrectionHighlightEnabled
        {
            get
            {
                return _isCorrectionHighlightEnabled;
            }
            set
            {
                if (value != _isCorrectionHighlightEnabled)
                {
                    _isCorrectionHighlightEnabled = value;
                    OnPropertyChanged("IsCorrectionHighlightEnabled");
                    OnUISettingChanged();
                }
            }
        }


        public bool IsCorrectionAutoBackspaceEnabled
        {
            get
            {
                return _isCorrectionAutoBackspaceEnabled;
            }
            set
            {
                if (value != _isCorrectionAutoBackspaceEnabled)
                {
                    _isCorrectionAutoBackspaceEnabled = value;
                    OnPropertyChanged("IsCorrectionAutoBackspaceEnabled");
                    OnUISettingChanged();
                }
            }
        }

        public int CorrectionAutoBackspaceWordsCount
        {
            get
            {
                return _correctionAutoBackspaceWordsCount;
            }
            set
            {
                if (value != _correctionAutoBackspaceWordsCount)
                {
                    _correctionAutoBackspaceWordsCount = value;
                    OnPropertyChanged("CorrectionAutoBackspaceWordsCount");
                    OnUISettingChanged();
                }
            }
        }

        public string SelectedDragonUserName
        {
            get
            {
                return _selectedDragonUserName;
            }
            set
            {
                if (value != _selectedDragonUserName)
                {
                    // Null or empty names are shown as the not-set text, so the label is never
                    // blank.
                    _selectedDragonUserName = !String.IsNullOrEmpty(value) ? value : Resources.UIStrings.TEXT_DRAGON_PRIMARY_PROFILE_NOT_SET;
                    OnPropertyChanged("SelectedDragonUserName");
                }
            }
        }

        public bool IsExcludingSpokenInstructionsBeforeOfflineRecognition
        {
            get
            {
                return _isExcludingSpokenInstructionsBeforeOfflineRecognition;
            }
            set
            {
                if (_isExcludingSpokenInstructionsBeforeOfflineRecognition != value)
                {
                    _isExcludingSpokenInstructionsBeforeOfflineRecognition = value;
                    OnPropertyChanged("IsExcludingSpokenInstructionsBeforeOfflineRecognition");
                    OnUISettingChanged();
                }
            }
        }

        public bool IsCurrentProfileTrained
        {
            get
            {
                return SR.Helpers.SingletonManager.DragonProfileManager.IsProfileTrained(this.CurrentProfilePath, this.SelectedDragonUser, this.SelectedDragonSpeaker);
            }
        }

        /// <summary>
        /// Checks whether the currently selected dragon profile can be trained, e.g. user has selected a proper topic or specified a new one
        /// </summary>
        public bool IsCurrentProfileTrainable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && 
                    this.SelectedDragonUser != null && !this.SelectedDragonUser.IsDirty &&
                    this.SelectedDragonTopic != null && !this.SelectedDragonTopic.IsDirty && 
                    this.SelectedDragonSpeaker != null && !this.SelectedDragonSpeaker.IsDirty &&
                    !this.IsDigitalRecorderSourceSelectedForDragonSpeaker;
            }
        }

        public bool IsDragonUsersAvailable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && _dragonUserNames != null && _dragonUserNames.Count != 0;
            }
        }

        public bool IsDragonUsersAvailabeAndNotDMPE4EU
        {
            get
            {
                return this.IsDragonUsersAvailable && !SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU;
            }
        }

        public bool IsDragonTopicsAvailable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && _dragonTopics != null && _dragonTopics.Count != 0;
            }
        }

        public bool IsDragonSpeakersAvailable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && _dragonSpeakers != null && _dragonSpeakers.Count != 0;
            }
        }

        public bool IsDragonOfflineSpeakersAvailable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && _dragonOfflineSpeakers != null && _dragonOfflineSpeakers.Count != 0;
            }
        }

        public bool HasDragonSpeakerCollision
        {
            get
            {
                // This is true only when both lists are non-empty and the same instance is
                // selected as both online and offline source.
                return this.IsSrEnabledAndAvailable
                    && this.SelectedDragonSpeaker != null
                    && this.SelectedDragonOfflineSpeaker != null
                    && this.IsDragonOfflineSpeakersAvailable
                    && this.IsDragonSpeakersAvailable
                    && this.SelectedDragonOfflineSpeaker == this.SelectedDragonSpeaker;
            }
        }

        /// <summary>
        /// Gets or sets indication whether UI has been initialized
        /// </summary>
        public bool IsUIInitialized
        {
            get
            {
                return _isUIInitialized;
            }
            set
            {
                _isUIInitialized = value;
            }
        }

        public bool IsSrEnabledAndAvailable
        {
            get
            {
                return this.IsSrEnabled && this.IsSrAvailable;
            }
        }

        public bool IsSrEnadbledAndAvailableAndDragonRoamingSupported
        {
            get
            {
                try
                {
                    bool isDragonRoamingSupported = SingletonManager.DragonEnvironment.DragonProductInfo.IsDragonRoamingSupported;
                    Trace.Log("DragonEnvironment.DragonProductInfo.IsDragonRoamingSupported, return value: " + isDragonRoamingSupported.ToString());
                    // Uses a non-short-circuit AND, so the roaming support value is always read
                    // and logged. Any exception counts as unsupported.
                    return this.IsSrEnabledAndAvailable & isDragonRoamingSupported;
                }
                catch (Exception exception)
                {
                    Trace.LogError(exception);
                    return false;
                }
            }
        }

        public bool IsProfileCreationEnabled
        {
            get
            {
                if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU)
                    return false;
                return IsSrEnabledAndAvailable;
            }
        }

        /// <summary>
        /// Gets whether the Speech Recognition is disabled.
        /// </summary>
        public bool IsSrDisabled
        {
            get
            {
                return !this.IsSrEnabled;
            }
        }

        /// <summary>
        /// Gets whether the Speech Recognition is defined not available.
        /// </summary>
        public bool IsSrNotAvailable
        {
            get
            {
                return !this.IsSrAvailable;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether local speech profiles is used.
        /// </summary>
        /// <value><c>true</c> if local speech profiles is used and roaming profiles is not used; otherwise, <c>false</c>.</value>
        public bool IsLocalProfilesUsed
        {
            get
            {
                return _isLocalProfilesUsed;
            }
            set
            {
                // Bound controls write to this setter while the dialog is being built. Ignoring
                // writes until the UI is initialized keeps that initial binding from closing the
                // Dragon user and switching modes.
                if (!IsUIInitialized)
                    return;

                // This is one of two radio buttons. The false write comes from the other button
                // being checked, and that button's own setter performs the switch, so handling it
                // here would switch twice.
                if(!value)
                    return; //reset by roaming profiles radio button clicked

                if (_isLocalProfilesUsed != value)
                {
                    // A subscriber can cancel the switch, for example after asking the user. When
                    // cancelled, only the notifications below run, which resets the radio buttons
                    // to the unchanged state.
                    if (!this.OnPreviewUseLocalProfiles())
                    {
                        // The predefined profile belongs to the storage mode being left, so it is
                        // dropped. After the switch, selection falls back to the previous
                        // selection or the first user.
                        _predefinedDragonProfile = null;
                        
                        try
                        {
                            //must close user first!!!
                            SingletonManager.DragonWrapper.CloseUser(true);                           
                            SingletonManager.DragonProfileManager.IsDragonRoamingUsed = !value;

                            UpdateRoamingSettings();
                            OnUISettingChanged();
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                            // COM failures from Dragon are wrapped in DragonCallException so
                            // callers handle a single Dragon error type. Other exceptions are
                            // rethrown unchanged.
                            if (ex is COMException)
                            {
                                throw new SR.Dragon.DragonCallException(ex);
                            }
                            throw;
                        }
                        finally
                        {
                            // This runs on success and on failure. The cached flag is re-read from
                            // Dragon and the lists are reloaded, so the UI reflects the state
                            // Dragon actually ended in even after a partial switch.
                            UpdateIsLocalProfilesUsed();
                            UpdateUserList();
                        }
                    }

                    OnPropertyChanged("IsLocalProfilesUsed");
                    OnPropertyChanged("IsRoamingProfilesUsed");
                    OnPropertyChanged("IsRoamingEnabled");
                    OnPropertyChanged("IsRoamingPathValid");
                    OnPropertyChanged("IsSrEnabledAndAvailableAndRoamingProfilesUsed");
                    OnPropertyChanged("IsCustomDragonProfilePathEditable");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether -local user profiles and- roaming profiles is used.
        /// </summary>
        /// <value><c>true</c> if roaming profiles is used and local profiles is not used; otherwise, <c>false</c>.</value>
        public bool IsRoamingProfilesUsed
        {
            get
            {
                return !_isLocalProfilesUsed;
            }
            set
            {
                // This has the same guards as IsLocalProfilesUsed: it is ignored before UI
                // initialization, and the false half of the radio-button pair is ignored.
                if (!IsUIInitialized)
                    return;

                if(!value)
                    return; //reset by local profiles radio button clicked

                // The comparison is against the local flag. Equality here means local profiles are
                // still in use and roaming is being requested. The value written to the manager is
                // true, meaning roaming on.
                if (_isLocalProfilesUsed == value)
                {
                    if (!this.OnPreviewUseRoamingProfiles())
                    {
                        _predefinedDragonProfile = null;
                        
                        try
                        {
                            //must close user first!!!
                            SingletonManager.DragonWrapper.CloseUser(true);

                            SingletonManager.DragonProfileManager.IsDragonRoamingUsed = value;

                            // Unlike the local-profile setter, there is no OnUISettingChanged call
                            // on this path. The change is reported through the profile manager's
                            // RoamingSettingsChanged handling instead.
                            UpdateRoamingSettings();
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                            if (ex is COMException)
                            {
                                throw new SR.Dragon.DragonCallException(ex);
                            }
                            throw;
                        }
                        finally
                        {
                            UpdateIsLocalProfilesUsed();
                            UpdateUserList();
                        }
                    }

                    OnPropertyChanged("IsRoamingProfilesUsed");
                    OnPropertyChanged("IsLocalProfilesUsed");
                    OnPropertyChanged("IsRoamingPathValid");
                    OnPropertyChanged("IsSrEnabledAndAvailableAndRoamingProfilesUsed");
                    OnPropertyChanged("IsRoamingEnabled");                    
                }
            }
        }

        /// <summary>
        /// Gets whether Speech Recognition is enabled and the use of RoamingProfiles is activated
        /// </summary>
        public bool IsSrEnabledAndAvailableAndRoamingProfilesUsed
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.IsRoamingEnabled;
            }
        }

        /// <summary>
        /// Gets whether Speech Recognition is enabled and the use of local profiles is activated
        /// </summary>
        public bool IsSrEnabledAndAvailableAndLocalProfilesUsed
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.IsLocalProfilesUsed;
            }
        }

        public string DMPE4EUFixedRoamingPath
        {
            get
            {
                // The parent folder is returned only for an existing DMPE EU container folder,
                // checked with a 1000 ms timeout for network paths. In all other cases the result
                // is an empty string.
                if (!String.IsNullOrWhiteSpace(this.RoamingPath) && DirectoryHelper.directoryExistsWithTimeout(this.RoamingPath, 1000) &&
                    SR.Dragon.Helpers.DMPE4EURoamingProfileDirectoryFinder.IsDmpeEuContainerFolderPath(this.RoamingPath))
                {
                    System.IO.DirectoryInfo roamingContainerFolderInfo = new System.IO.DirectoryInfo(this.RoamingPath);

                    return roamingContainerFolderInfo.Parent.FullName;
                }

                return "";
            }
        }

        /// <summary>
        /// Gets or sets the roaming path.
        /// </summary>
        /// <value>The roaming path.</value>
        public string RoamingPath
        {
            get
            {
                return _roamingPath;
            }
            set
            {
                // The first value assigned while the stored path is still empty also becomes the
                // revert target. UpdateRoamingSettings restores it when the engine reports a
                // change, so the first real path is what a rejected later edit falls back to.
                if (String.IsNullOrEmpty(_roamingPath))
                {
                    _oldRoamingPath = value;
                }

                _roamingPath = value;
                OnPropertyChanged("RoamingPath");
                OnPropertyChanged("IsRoamingPathValid");

                //checks also whether roaming path exists during IsRoamingPathValid check ==> triggers updates which lead to error messages
                if (!IsUIInitialized)
                    return;

                if (!String.IsNullOrEmpty(value))
                {
                    // required for "cur" and "Manage Profile" dialogs
					try
					{
						// Failures are only logged. The path is kept even if Dragon cannot
						// register it.
						SingletonManager.DragonWrapper.AddUserNetworkDirectory(value);
					}
					catch (Exception ex)
					{
                        Trace.LogError(ex);
					}
                }
               
            }
        }

        /// <summary>
        /// Indicates whether the value of roaming path is valid for setting (wheter path exists and is not empty using roaming profiles)
        /// </summary>
        public bool IsRoamingPathValid
        {
            get
            {
                // This combination of product and role never yields a valid roaming path,
                // regardless of the path.
                if(SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU && ApplicationInfo.I.Role ==  Role.Researcher)
                {
                    //we do not allow researcher to use s.ex if DragonProduct is installed
                    return false;
                }

                bool isValid = false;
                try
                {
                    // The order matters: cheap checks first, then the Dragon existence check, then
                    // the file system. Any exception, for example from a malformed path, counts as
                    // invalid.
                    isValid = this.IsSrEnabledAndAvailable
                    && this.IsRoamingProfilesUsed
                    && !String.IsNullOrEmpty(this.RoamingPath)
                    && SingletonManager.DragonWrapper.IsRoamingPathExists(this.RoamingPath)
                    && Directory.Exists(this.RoamingPath);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex); // Wrong roaming path enteres, do not throw error, but just return false
                }

                return isValid;
            }
        }

        /// <summary>
        /// Indicates whether to display the warning that due to lack of network connection it is not possible to create offline roaming source
        /// </summary>
        public bool IsOfflineRoamingSourceCreationWarningVisible
        {
            get
            {
                return this.IsCreateSourceForDPMEnabled && this.IsRoamingProfilesUsed && !String.IsNullOrEmpty(this.RoamingPath) && SingletonManager.DragonWrapper.IsRoamingPathInaccessible(this.RoamingPath);
            }
        }

        /// <summary>
        /// Gets whether the current configuration allows the use of roaming profiles
        /// </summary>
        public bool IsRoamingEnabled
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.IsRoamingProfilesUsed;
            }
        }

        /// <summary>
        /// Gets or sets the selected DPM user value.
        /// </summary>
        /// <value>The selected DPM user.</value>
        public ValdeZa.SpeechExec.Recognition.Dragon.DragonUser SelectedDpmUser
        {
            get
            {
                return _selectedDpmUser;
            }
            set
            {
                _selectedDpmUser = value;
                OnPropertyChanged("SelectedDpmUser");
                OnPropertyChanged("IsDpmSrSynchronizeEnabledAndTheUserNameValid");
            }
        }

        #region DPMs
        /// <summary>
        /// Gets or sets a value indicating whether [is SR allowed after DPM download].
        /// </summary>
        /// <value><c>true</c> if [is SR enabled after DPM download]; otherwise, <c>false</c>.</value>
        public bool IsSrAllowedAfterDpmDownload
        {
            get { return _isSrAllowedAfterDpmDownload; }
            set
            {
                _isSrAllowedAfterDpmDownload = value;
                OnPropertyChanged("IsSrEnabledAfterDpmDownload");
                OnPropertyChanged("IsSrAllowedAfterDpmDownloadForNonSrControls");
                OnPropertyChanged("IsSrDisallowedAfterDpmDownloadForNonSrControls");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is criteria enabled for SR after DPM download].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is criteria enabled for SR after DPM download]; otherwise, <c>false</c>.
        /// </value>
        public bool IsCriteriaEnabledForSrAfterDpmDownload
        {
            get { return _isCriteriaEnabledForSrAfterDpmDownload; }
            set
            {
                _isCriteriaEnabledForSrAfterDpmDownload = value;
                OnPropertyChanged("IsCriteriaEnabledForSrAfterDpmDownload");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected criteria property for SR after DPM download.
        /// </summary>
        /// <value>The selected criteria property for SR after DPM download.</value>
        public string SelectedCriteriaPropertyForSrAfterDpmDownload
        {
            get { return _selectedCriteriaPropertyForSrAfterDpmDownload; }
            set
            {
                _selectedCriteriaPropertyForSrAfterDpmDownload = value;
                OnPropertyChanged("SelectedCriteriaPropertyForSrAfterDpmDownload");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets the value of the selected criteria property for SR after DPM download.
        /// </summary>
        /// <value>The value of the selected criteria property for SR after DPM download.</value>
        public string CriteriaValueForSrAfterDpmDownload
        {
            get
            {
                return _criteriaValueForSrAfterDpmDownload;
            }
            set
            {
                _criteriaValueForSrAfterDpmDownload = value;
                OnPropertyChanged("CriteriaValueForSrAfterDpmDownload");

                OnUISettingChanged();
            }
        }

        public bool IsSrAllowedAfterDpmDownloadForNonSrControls
        {
            get
            {
                return !this.IsSrDisallowedAfterDpmDownloadForNonSrControls;
            }
        }

        public bool IsSrDisallowedAfterDpmDownloadForNonSrControls
        {
            get
            {
                return !this.IsSrEnabledAndAvailable
                    || !this.IsSrAllowedAfterDpmDownload;
            }
        }


        /// <summary>
        /// Gets whether SR is enabled after DPM download.
        /// </summary>
        /// <value><c>true</c> if [is SR enabled and available]; otherwise, <c>false</c>.</value>
        public bool IsSrEnabledAfterDpmDownload
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.IsSrAllowedAfterDpmDownload;
            }
        }

        /// <summary>
        /// Gets whether DPM SR synchronization is enabled.
        /// </summary>
        /// <value><c>true</c> if [is DPM SR synchronize enabled]; otherwise, <c>false</c>.</value>
        public bool IsDpmSrSynchronizeEnabled
        {
            get
            {
                return this.IsSrEnabledAfterDpmDownload && this.IsDpmConnected && this.DragonUserNames != null && this.DragonUserNames.Count != 0;
            }
        }

        /// <summary>
        /// Gets whether DPM SR synchronization is enabled and the DPM username is valid.
        /// </summary>
        public bool IsDpmSrSynchronizeEnabledAndTheUserNameValid
        {
            get
            {
                return this.SelectedDpmUser != null && !String.IsNullOrEmpty(this.SelectedDpmUser.Name) && this.IsDpmSrSynchronizeEnabled && this.ValidateDpmUserName(this.SelectedDpmUser.Name);
            }
        }

        public bool IsDpmConnected
        {
            get { return _isDpmConnected; }
            set
            {
                _isDpmConnected = value;
                OnPropertyChanged("IsDpmConnected");
                OnPropertyChanged("IsDpmSrSynchronizeEnabled");
                OnPropertyChanged("IsDpmSrSynchronizeEnabledAndTheUserNameValid");
            }
        }
        #endregion

        /// <summary>
        /// Controls if SR license is available.
        /// </summary>
        public bool IsSRLicenseNotAvailable
        {
            get { return !_isSRLicenseAvailable; }
        }

        /// <summary>
        /// Gets or sets if SR license is available.
        /// </summary>
        public bool IsSRLicenseAvailable
        {
            get { return _isSRLicenseAvailable; }
            set
            {
                if (_isSRLicenseAvailable != value)
                {
                    _isSRLicenseAvailable = value;
                    OnPropertyChanged("IsSRLicenseAvailable");
                    OnPropertyChanged("IsSRLicenseNotAvailable");
                }
            }
        }

        /// <summary>
        /// Gets whether SR is available and SR license is available --> both must be true.
        /// </summary>
        public bool IsSRAndSRLicAvailable
        {
            get
            {
                return this.IsSrAvailable && !this.IsSRLicenseNotAvailable;
            }
        }

        /// <summary>
        /// Gets or sets whether the Speech Recognition is enabled.
        /// </summary>
        public bool IsSrEnabled
        {
            get
            {
                // Admin mode always reports recognition as enabled, whatever the stored flag and
                // license are. This keeps admin-editable controls active without Dragon.
                return ApplicationInfo.I.IsInAdminMode || (_isSrEnabled && !this.IsSRLicenseNotAvailable);
            }
            set
            {
                if (_isSrEnabled == value)
                    return;

                _isSrEnabled = value;

                // Save the changed values to the settings
                if (this.IsInitialized)
                {
                    OnUISettingChanged();
                }

                // Do not try to update the propertychanged events when the object is not initialized
                if (!this.IsInitialized)
                    return;

                OnPropertyChanged("IsSrEnabled");
                OnPropertyChanged("IsSrEnabledAndAvailable");
                OnPropertyChanged("IsSrDisabled");
                OnPropertyChanged("IsDragonTopicsAvailable");               
                OnPropertyChanged("IsDragonSpeakersAvailable");
                OnPropertyChanged("IsSrEnabledAfterDpmDownload");

                OnPropertyChanged("IsDpmSrSynchronizeEnabled");
                OnPropertyChanged("IsDpmSrSynchronizeEnabledAndTheUserNameValid");
     
                OnPropertyChanged("IsSrAllowedAfterDpmDownloadForNonSrControls");
                OnPropertyChanged("IsSrDisallowedAfterDpmDownloadForNonSrControls");
                
                OnPropertyChanged("HasDragonSpeakerCollision");
                OnPropertyChanged("IsRoamingPathValid");
                OnPropertyChanged("IsSrEnabledAndAvailableAndUseRecordingColors");
                OnPropertyChanged("IsDragonProcessAffinityMaskUsed");
                OnPropertyChanged("IsExportToFileOptionSelected");
                OnPropertyChanged("IsExportToFileOptionSelectedAndExportPathIsInvalid");
                OnPropertyChanged("IsSrEnabledAndAvailableAndNotDragon11OrHigherInstalled");
                OnPropertyChanged("IsCorrectionExportToFileOptionSelected");
                OnPropertyChanged("IsCorrectionExportToFileOptionSelectedAndExportPathIsInvalid");
                OnPropertyChanged("IsSrEnabledAndAvailableAndRoamingProfilesUsed");
                OnPropertyChanged("IsCreateSourceForDPMEnabled");
                OnPropertyChanged("IsQueueForEnterpriseCanBeSet");
                OnPropertyChanged("IsQueueForEnterpriseCanBeSetAndEnabled");
                OnPropertyChanged("IsSrEnabledAndAvailableAndQueueForEnterpriseDisabled");
                OnPropertyChanged("IsRoamingEnabled");
                OnPropertyChanged("IsProfileCreationEnabled");
                
                // The lists are refreshed only when recognition was switched on and Dragon is
                // available. Switching off leaves the lists as they are; the availability
                // properties hide them instead.
                if (value && this.IsSrAvailable)
                {
                    try
                    {
                        // Roaming mode with no path cannot list any users, because
                        // CurrentProfilePath would throw. The wizard is shown first, and the
                        // roaming settings are applied only if it was not cancelled.
                        if(IsRoamingProfilesUsed && string.IsNullOrEmpty(RoamingPath))
                        {
                            System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
                            OnShowSimpleRoamingWizard(args);
                            if (!args.Cancel)
                            {
                                UpdateRoamingSettings(); //will trigger a check for RoamingPath
                            }
                        }
						else
						{
                           UpdateUserList(); //could throw a COM-Exception if Dragon is in a bad state
						}
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Gets or set whether the speech recognition feature is available
        /// (true whether no exception is thrown when retrieveing the availability value).
        /// </summary>
        public bool IsSrAvailable
        {
            get
            {
                // Admin mode always reports recognition as available, even when Dragon is missing.
                return ApplicationInfo.I.IsInAdminMode || _isSrAvailable;
            }
            set
            {
                if (_isSrAvailable != value)
                {
                    // The change is reported before the field is written. Listeners reading
                    // IsSrAvailable during SettingChanged therefore still see the old value.
                    OnUISettingChanged();

                    _isSrAvailable = value;

                    OnPropertyChanged("IsSrAvailable");
                    OnPropertyChanged("IsSrEnabledAndAvailable");
                    OnPropertyChanged("IsSrNotAvailable");
                    OnPropertyChanged("IsSrEnabledAfterDpmDownload");
                    OnPropertyChanged("IsDpmSrSynchronizeEnabled");
                    OnPropertyChanged("IsDpmSrSynchronizeEnabledAndTheUserNameValid");
                    OnPropertyChanged("HasDragonSpeakerCollision");
                    OnPropertyChanged("IsRoamingPathValid");
                    OnPropertyChanged("IsSrEnabledAndAvailableAndUseRecordingColors");
                    OnPropertyChanged("IsDragonProcessAffinityMaskUsed");
                    OnPropertyChanged("IsExportToFileOptionSelected");
                    OnPropertyChanged("IsExportToFileOptionSelectedAndExportPathIsInvalid");
                    OnPropertyChanged("IsSRAndSRLicAvailable");
                    OnPropertyChanged("IsSrEnabledAndAvailableAndRoamingProfilesUsed");
                    OnPropertyChanged("IsQueueForEnterpriseCanBeSet");
                    OnPropertyChanged("IsQueueForEnterpriseCanBeSetAndEnabled");
                    OnPropertyChanged("IsSrEnabledAndAvailableAndQueueForEnterpriseDisabled");
                    OnPropertyChanged("IsRoamingEnabled");
                    OnPropertyChanged("IsProfileCreationEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Dragon process is able to shut down after not being used for a certain time.
        /// </summary>
        /// <value><c>true</c> if in example, Dragon is permitted to shut down; otherwise, <c>false</c>.</value>
        public bool IsShuttingDownDragonAllowed
        {
            get { return _isShuttingDownDragonAllowed; }
            set
            {
                if (_isShuttingDownDragonAllowed != value)
                {
                    _isShuttingDownDragonAllowed = value;
                    OnPropertyChanged("IsShuttingDownDragonAllowed");
                    OnUISettingChanged();
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds all available Dragon users.
        /// </summary>
        public BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonUser> DragonUserNames
        {
            get
            {
                return _dragonUserNames;
            }
            private set
            {
                _dragonUserNames = value;

                //force initialisation of auto select logic, if list was changed
                DragonUserNamesBS = new BindingSource(this, "DragonUserNames");
                DpmUserNamesBS = new BindingSource(this, "DragonUserNames");
            }    
        }

        public BindingSource DpmUserNamesBS
        {
            get { return _dpmUserNamesBS; }
            set
            {
                _dpmUserNamesBS = value;

                // The first DPM user is preselected for a non-empty list. Later cursor moves
                // update the selection through the handler.
                if (value != null && value.Count > 0)
                {
                    SelectedDpmUser = value[0] as ValdeZa.SpeechExec.Recognition.Dragon.DragonUser;
                }

                _dpmUserNamesBS.CurrentChanged += (obj, tmp) =>
                                                  {
                                                      SelectedDpmUser =
                                                          _dpmUserNamesBS.Current as ValdeZa.SpeechExec.Recognition.Dragon.DragonUser;
                                                      OnPropertyChanged("IsDpmSrSynchronizeEnabledAndTheUserNameValid");
                                                  };

                OnPropertyChanged("DpmUserNamesBS");
            }
        }

        public BindingSource DragonUserNamesBS
        {
            get { return _dragonUserNamesBS; }
            set
            {
                _dragonUserNamesBS = value;
                // A handler is attached to each new binding source. Moving the list cursor selects
                // the user, which reloads topics and sources.
                _dragonUserNamesBS.CurrentChanged += (obj, tmp) =>
                                                {
                                                    SelectedDragonUser =
                                                        _dragonUserNamesBS.Current as ValdeZa.SpeechExec.Recognition.Dragon.DragonUser;
                                                };

                OnPropertyChanged("DragonUserNamesBS");
            }
        }

        /// <summary>
        /// Gets or sets the Dragon user.
        /// </summary>
        /// <value>The Dragon user.</value>
        public ValdeZa.SpeechExec.Recognition.Dragon.DragonUser SelectedDragonUser
        {
            get
            {
                return _selectedDragonUser;
            }
            set
            {
                // Reassigning the same user is ignored, so there is no reload of topics and
                // sources.
                if (_selectedDragonUser != value)
                {
                    _selectedDragonUser = value;

                    // Update topics list on new user selection
                    string selectedUserName = (value != null) ? value.Name : "";
                    // The lists reload before the change is announced, so listeners of
                    // SelectedDragonUser see matching topics and sources.
                    SelectedUserChanged(selectedUserName);

                    OnPropertyChanged("SelectedDragonUser");
                    OnPropertyChanged("IsCurrentProfileTrainable");

                    OnUISettingChanged();

                    // Also change DPM user selection
                    this.SelectedDpmUser = value;
                    this.SelectedDragonUserName = selectedUserName;
                }
            }
        }

        /// <summary>
        /// Gets the dragon topics.
        /// </summary>
        /// <value>The dragon topics.</value>
        public BindingList<ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic> DragonTopics
        {
            get
            {
                return _dragonTopics;
            }
        }

        /// <summary>
        /// Gets or sets the selected Dragon topic.
        /// </summary>
        /// <value>The Dragon topic.</value>
        public ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic SelectedDragonTopic
        {
            get
            {
                return _selectedDragonTopic;
            }
            set
            {
                // Values are resolved to the list's own entry by name. An unknown topic falls back
                // to the first entry, and an empty list always yields null. A null value with a
                // non-empty list throws when Name is read.
                if ((_dragonTopics == null) || (_dragonTopics.Count == 0))
                {
                    _selectedDragonTopic = null;
                }
                else
                {
                    // Search the Topic-Element in the DragonTopics-list if it exists. 
                    // The comparison is made only via Name, as different instances may relate to the same topic.
                    ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic foundTopicRef = null;
                    foreach (ValdeZa.SpeechExec.Recognition.Dragon.DragonTopic topicRef in _dragonTopics)
                        if (topicRef.Name == value.Name)
                        {
                            foundTopicRef = topicRef;
                            break;
                        }

                    if (foundTopicRef != null)
                    {
                        _selectedDragonTopic = foundTopicRef;
                    }
                    else
                    {
                        _selectedDragonTopic = _dragonTopics[0];
                    }
                }

                OnPropertyChanged("SelectedDragonTopic");
                OnPropertyChanged("IsCurrentProfileTrainable");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets the online dragon speakers
        /// </summary>
        /// <value>The dragon speakers.</value>
        public BindingList<SR.Dragon.DictationSource> DragonSpeakers
        {
            get
            {
                return _dragonSpeakers;
            }
        }

        /// <summary>
        /// Gets the offline dragon speakers.
        /// </summary>
        /// <value>The dragon offline speakers.</value>
        public BindingList<SR.Dragon.DictationSource> DragonOfflineSpeakers
        {
            get
            {
                return _dragonOfflineSpeakers;
            }
        }

        /// <summary>
        /// Gets or sets the selected Dragon offline speaker.
        /// </summary>
        /// <value>The Dragon offline speaker.</value>
        public ValdeZa.SpeechExec.Recognition.Dragon.DictationSource SelectedDragonOfflineSpeaker
        {
            get
            {
                return _selectedDragonOfflineSpeaker;
            }
            set
            {
                // The same resolution as topics, but matched by source id, with the first entry as
                // fallback.
                if ((_dragonOfflineSpeakers == null) || (_dragonOfflineSpeakers.Count == 0))
                {
                    _selectedDragonOfflineSpeaker = null;
                }
                else
                {
                    // Search the Speaker-Element in the DragonOfflineSpeakers-list if it exists. 
                    // The comparison is made via the source id, as different instances may relate to the same speaker.
                    ValdeZa.SpeechExec.Recognition.Dragon.DictationSource foundSpeakerRef = null;
                    foreach (ValdeZa.SpeechExec.Recognition.Dragon.DictationSource speakerRef in _dragonOfflineSpeakers)
                        if (speakerRef.DictationSourceId == value.DictationSourceId)
                        {
                            foundSpeakerRef = speakerRef;
                            break;
                        }

                    if (foundSpeakerRef != null)
                    {
                        _selectedDragonOfflineSpeaker = foundSpeakerRef;
                    }
                    else
                    {
                        _selectedDragonOfflineSpeaker = _dragonOfflineSpeakers[0];
                    }
                }

                OnPropertyChanged("SelectedDragonOfflineSpeaker");
                OnPropertyChanged("IsCurrentProfileTrainable");
                OnPropertyChanged("HasDragonSpeakerCollision");
                OnPropertyChanged("IsSelectedDragonOfflineSpeakerTrainable");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected Dragon speaker.
        /// </summary>
        /// <value>The Dragon speaker.</value>
        public ValdeZa.SpeechExec.Recognition.Dragon.DictationSource SelectedDragonSpeaker
        {
            get
            {
                return _selectedDragonSpeaker;
            }
            set
            {
                // Resolved by source id against the online list. The result may be the first entry
                // when the requested source is absent.
                if ((_dragonSpeakers == null) || (_dragonSpeakers.Count == 0))
                {
                    _selectedDragonSpeaker = null;
                }
                else
                {
                    // Search the Speaker-Element in the DragonSpeaker-list if it exists. 
                    // The comparison is made via the source id, as different instances may relate to the same speaker.
                    ValdeZa.SpeechExec.Recognition.Dragon.DictationSource foundSpeakerRef = null;
                    foreach (ValdeZa.SpeechExec.Recognition.Dragon.DictationSource speakerRef in _dragonSpeakers)
                        if (speakerRef.DictationSourceId == value.DictationSourceId)
                        {
                            foundSpeakerRef = speakerRef;
                            break;
                        }

                    if (foundSpeakerRef != null)
                    {
                        _selectedDragonSpeaker = foundSpeakerRef;
                    }
                    else
                    {
                        _selectedDragonSpeaker = _dragonSpeakers[0];
                    }
                }

                OnPropertyChanged("SelectedDragonSpeaker");
                OnPropertyChanged("IsCurrentProfileTrainable");
                OnPropertyChanged("HasDragonSpeakerCollision");
                OnPropertyChanged("IsSelectedDragonOfflineSpeakerTrainable");
                OnPropertyChanged("IsDigitalRecorderSourceSelectedForDragonSpeaker");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Checks whether the selected offline speaker can be trained
        /// </summary>
        /// <value>
        /// <c>true</c> if the selected offline speaker can be trained; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectedDragonOfflineSpeakerTrainable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.SelectedDragonUser != null
                    && !this.SelectedDragonUser.IsDirty
                    && this.SelectedDragonTopic != null
                    && !this.SelectedDragonTopic.IsDirty
                    && (this.SelectedDragonOfflineSpeaker != null && !this.SelectedDragonOfflineSpeaker.IsDirty);
            }
        }

        public bool IsDictFinishAndSendToOfflineSelectedAndNotAvailable
        {
            get
            {
                // Id 2 is the offline recognition finish option, as the trailing comments state.
                return !this.IsSrEnabledAndAvailable && this.SelectedDictFinishOption.Value.Id == 2; // OfflineRecognition
            }
        }

        /// <summary>
        /// Gets whether sending to offline recognition is selected and speech recognition is available.
        /// </summary>
        public bool IsDictFinishAndSendToOfflineSelectedAndAvailable
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.SelectedDictFinishOption.Value.Id == 2; // OfflineRecognition
            }
        }

        public bool IsDictFinishAndSendToOfflineNotSelectedOrNotAvailable
        {
            get
            {
                return !this.IsSrEnabledAndAvailable || this.SelectedDictFinishOption.Value.Id != 2; // OfflineRecognition
            }
        }

        /// <summary>
        /// Gets or sets whether the audio collection for SR adaptation is enabled
        /// </summary>
        public bool IsCollectDictationForAdaptationEnabled
        {
            get
            {
                return _isCollectDictationForAdaptationEnabled;
            }
            set
            {
                _isCollectDictationForAdaptationEnabled = value;
                OnPropertyChanged("IsCollectDictationForAdaptationEnabled");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether the audio collection for SR adaptation by individual users is enabled
        /// </summary>
        public bool IsAdaptationOfAllRoamingProfilesEnabled
        {
            get
            {
                return _isAdaptationOfAllRoamingProfilesEnabled;
            }
            set
            {
                if (_isAdaptationOfAllRoamingProfilesEnabled != value)
                {
                    _isAdaptationOfAllRoamingProfilesEnabled = value;
                    OnPropertyChanged("IsAdaptationOfAllRoamingProfilesEnabled");

                    OnUISettingChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected dictation finish adapter option.
        /// </summary>
        /// <value>The selected dict finish adapter option.</value>
        public ValdeZa.SpeechExec.Common.Property.EnumValue SelectedDictFinishOption
        {
            get
            {
                return _selectedDictFinishOption;
            }
            set
            {
                _selectedDictFinishOption = value;
                OnPropertyChanged("SelectedDictFinishOption");
                OnPropertyChanged("IsDictFinishAndSendToOfflineSelectedAndNotAvailable");
                OnPropertyChanged("IsDictFinishAndSendToOfflineSelectedAndAvailable");
                OnPropertyChanged("IsDictFinishAndSendToOfflineNotSelectedOrNotAvailable");
                OnPropertyChanged("IsDictFinishAndMarkForSpeechKitSelected");

                OnUISettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }

        /// <summary>
        /// Gets whether SR is enabled, an offline speaker is selected and no wave files source exists yet
        /// </summary>
        /// <value><c>true</c> if [is create source for DPM enabled]; otherwise, <c>false</c>.</value>
        public bool IsCreateSourceForDPMEnabled
        {
            get
            {
                if (!IsSrEnabledAndAvailable)
                    return false;

                if (this.SelectedDragonOfflineSpeaker == null)
                    return false;

                // Creation is offered only while no wave-files source exists among the offline
                // sources.
                foreach (Dragon.DictationSource offlineSpeaker in _dragonOfflineSpeakers)
                {
                    if (offlineSpeaker.IsWaveFilesSource)
                        return false;
                }

                return true;
            }
        }

        public bool IsDigitalRecorderSourceSelectedForDragonSpeaker
        {
            get
            {
                return this.IsSrEnabledAndAvailable && this.SelectedDragonSpeaker != null && this.SelectedDragonSpeaker.DictationSourceId == SR.Dragon.DragonWrapper.SPEAKER_TYPE_WAV;
            }
        }

        /// <summary>
        /// Using a topic as a proxy, this method checks if the current topic's language is also supported for internal profile training using the TrainingDocument_{LanguageCode}.txt file resource.
        /// </summary>
        public bool IsTopicLanguageSupportedForInternalTraining
        {
            get
            {
                // Requires a selected user. The resource is looked up by two-letter language code.
                System.Globalization.CultureInfo currentSpeakerCulture = SingletonManager.DragonWrapper.GetSpeakerCulture(SelectedDragonUser.Name);
                return ValdeZa.SpeechExec.Recognition.Properties.Resources.ResourceManager.GetObject("TrainingDocument_" + currentSpeakerCulture.TwoLetterISOLanguageName) != null;
            }
        }

        /// <summary>
        /// Indicates whether the warning box asking for permission to shutdown LocalCommander and Dragon is being displayed to prevent a new box from being created
        /// </summary>
        public bool IsDisplayingWarningBeforeCreateDragonProfile { get; set; }

        public bool IsDragon11OrHigherInstalled
        {
            get
            {
                // This is the major version as reported by the Dragon environment. For example,
                // version 10 gives false and 11 gives true.
                return SingletonManager.DragonEnvironment.DragonMajorVersion >= 11;
            }
        }

        public bool IsSrEnabledAndAvailableAndNotDragon11OrHigherInstalled
        {
            get
            {
                return !this.IsDragon11OrHigherInstalled && this.IsSrEnabledAndAvailable;
            }
        }

        private bool _isQueueForEnterpriseEnabled;
        public bool IsQueueForEnterpriseEnabled
        {
            get
            {
                return _isQueueForEnterpriseEnabled;
            }
            set
            {
                if (value != _isQueueForEnterpriseEnabled)
                {
                    bool cancel = false;
                    // The confirmation is asked only when enabling would also force automatic
                    // queue start on. It is skipped while loading, because the UI is not
                    // initialized then.
                    if (IsUIInitialized && value && !this.StartQueueAutomaticallyAfterDictationWasAdded && !this.StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin)
                    {
                        cancel = this.OnPreviewEnableQueueForEnterprise();
                    }

                    if (!cancel)
                    {
                        // When the admin has locked automatic start off, the change is silently
                        // ignored and the checkbox reverts through the missing notification.
                        if (!this.StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin || this.StartQueueAutomaticallyAfterDictationWasAdded)
                        {
                            _isQueueForEnterpriseEnabled = value;
                            if (value && !this.StartQueueAutomaticallyAfterDictationWasAdded)
                            {
                                // The enterprise queue requires automatic start, so enabling it
                                // turns that on as well.
                                this.StartQueueAutomaticallyAfterDictationWasAdded = true; //this will trigger further setting changes
                            }
                            OnPropertyChanged("IsQueueForEnterpriseEnabled");
                            OnPropertyChanged("IsQueueForEnterpriseCanBeSetAndEnabled");
                            OnPropertyChanged("IsSrEnabledAndAvailableAndQueueForEnterpriseDisabled");
                            OnPropertyChanged("IsQueueForEnterpriseEnabledAndStartQueueAutomaticallyAfterDictationWasAddedNotLockedByAdmin");

                            OnUISettingChanged();
                        }
                    }
                }
            }
        }

        private ValdeZa.SpeechExec.Common.Property.EnumValue _QueueForEnterpriseWatchedSubfolderLevels;
        public ValdeZa.SpeechExec.Common.Property.EnumValue QueueForEnterpriseWatchedSubfolderLevels
        {
            get
            {
                return _QueueForEnterpriseWatchedSubfolderLevels;
            }
            set
            {
                _QueueForEnterpriseWatchedSubfolderLevels = value;
                OnPropertyChanged("QueueForEnterpriseWatchedSubfolderLevels");
                OnUISettingChanged();
            }
        }

        private string _queueForEnterprisePath;
        public string QueueForEnterprisePath
        {
            get
            {
                return _queueForEnterprisePath;
            }
            set
            {
                _queueForEnterprisePath = value;
                OnPropertyChanged("QueueForEnterprisePath");
                OnPropertyChanged("IsQueueForEnterprisePathValid");
                OnUISettingChanged();
            }
        }

        public bool IsQueueForEnterpriseCanBeSet
        {
            get
            {
                return this.IsSrEnabledAndAvailable && (!this.StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin || this.StartQueueAutomaticallyAfterDictationWasAdded);
            }
        }

        public bool IsQueueForEnterprisePathValid
        {
            get
            {
                return DirectoryHelper.validateUNCPath(_queueForEnterprisePath);
            }
        }

        public bool IsQueueForEnterpriseCanBeSetAndEnabled
        {
            get
            {
                return this.IsQueueForEnterpriseCanBeSet && this.IsQueueForEnterpriseEnabled;
            }
        }

        public bool IsQueueForEnterpriseEnabledAndStartQueueAutomaticallyAfterDictationWasAddedNotLockedByAdmin
        {
            get
            {
                return !this.StartQueueAutomaticallyAfterDictationWasAddedLockedByAdmin && this.IsQueueForEnterpriseEnabled;
            }
        }

        public bool IsSrEnabledAndAvailableAndQueueForEnterpriseDisabled
        {
            get
            {
                return this.IsSrEnabledAndAvailable && !this.IsQueueForEnterpriseEnabled;
            }
        }

        public bool IsDictFinishAndMarkForSpeechKitSelected
        {
            get
            {
                // This is always false, so controls bound to it stay hidden.
                return false; //not supported anymore
            }
        }
        #endregion

        #region Helper methods
        public static BindingList<string> AsBindingList(List<string> items)
        {
            Trace.LogEnter("SrViewModel", "AsBindingList");

            BindingList<string> result = new BindingList<string>();
            // Unlike the topic and source overloads, a null list is not accepted here; foreach
            // throws.
            foreach (string s in items)
            {
                result.Add(s);
            }

            return result;
        }

        public static BindingList<SR.Dragon.DragonUser> AsBindingList(List<SR.Dragon.DragonUser> items)
        {
            Trace.LogEnter("SrViewModel", "AsBindingList");

            BindingList<SR.Dragon.DragonUser> result = new BindingList<SR.Dragon.DragonUser>();
            foreach (SR.Dragon.DragonUser s in items)
            {
                result.Add(s);
            }

            return result;
        }

        public static BindingList<SR.Dragon.DragonTopic> AsBindingList(List<SR.Dragon.DragonTopic> items)
        {
            Trace.LogEnter("SrViewModel", "AsBindingList");

            BindingList<SR.Dragon.DragonTopic> result = new BindingList<SR.Dragon.DragonTopic>();
            // A null list gives an empty result, so callers can assign it directly after a failed
            // Dragon query.
            if (items != null)
                foreach (SR.Dragon.DragonTopic s in items)
                {
                    result.Add(s);
                }

            return result;
        }

        public static BindingList<SR.Dragon.DictationSource> AsBindingList(List<SR.Dragon.DictationSource> items)
        {
            Trace.LogEnter("SrViewModel", "AsBindingList");

            BindingList<SR.Dragon.DictationSource> result = new BindingList<SR.Dragon.DictationSource>();
            if (items != null)
                foreach (SR.Dragon.DictationSource s in items)
                {
                    result.Add(s);
                }

            return result;
        }
        #endregion
    }
}
