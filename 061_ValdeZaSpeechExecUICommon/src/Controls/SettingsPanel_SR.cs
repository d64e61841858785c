using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Helpers;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : ISettingsPanel
    {
        #region Private Methods used for Tab2: Speech Recognition

        /// <summary>
        /// Creates a Dictionary of DMP EU roaming settings to be displayed. This method requires UI thread
        /// </summary>
        /// <returns>
        /// A collection of DMP EU roaming settings to be displayed
        /// </returns>
        private ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming.DMPEEURoamingSettingsVM CreateDMPEEURoamingSettingsVM()
        {
            // Setup return variable
            ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming.DMPEEURoamingSettingsVM retVal = null;

            // Querying is done while showing a progress window.
            using (ValdeZa.SpeechExec.UICommon.Forms.FrmInitSREngine frmProgress = new ValdeZa.SpeechExec.UICommon.Forms.FrmInitSREngine())
            {
                Form callingForm = this.FindForm();
                frmProgress.FormText = Resources.UICommonStrings.SR_TEXT_DRAGON_ROAMING;
                frmProgress.LabelText = Resources.UICommonStrings.SR_DMPE_EU_TEXT_QUERYING_DRAGON_ROAMING_SETTING;
                // The work runs from the progress window's SecondPaint handler, so the dialog is
                // already painted when the slow Dragon queries start, and ShowDialog below blocks
                // until the finally block closes it.
                frmProgress.SecondPaint += delegate
                {
                    // Get the information we need
                    try
                    {
                        // First verify that roaming is indeed configured using DPI
                        if (!SingletonManager.DragonWrapper.IsRoamingUsed)
                        {
                            MessageBox.Show(this.FindForm(), Resources.UICommonStrings.WARNING_SR_DMPE_EU_MANUAL_ROAMING_SET_NEEDED, Common.Resources.CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Find out what the roaming path is
                            string[] dpiCurrentRoamingNetworkDirectoryPath = SingletonManager.DragonWrapper.GetRoamingUserNetworkDirectories();
                            // FirstOrDefault gives null for an empty array, which the whitespace
                            // check below turns into the error branch.
                            string dmpe_EU_FirstRoamingNetworkDirectoryPath = dpiCurrentRoamingNetworkDirectoryPath.FirstOrDefault();
                            Trace.LogDebug("DMPE_EU_FirstRoamingNetworkDirectoryPath = " + dmpe_EU_FirstRoamingNetworkDirectoryPath);
                            if (!string.IsNullOrWhiteSpace(dmpe_EU_FirstRoamingNetworkDirectoryPath))
                            {
                                string roamingFolderRootPath = DMPE4DragonProfileContainerPathHelper.GetActualRoamingFolderRootPath(dmpe_EU_FirstRoamingNetworkDirectoryPath);
                                if (!string.IsNullOrWhiteSpace(roamingFolderRootPath))
                                {
                                    DirectoryInfo rootFolderInfo = new DirectoryInfo(roamingFolderRootPath);
                                    if (rootFolderInfo == null)
                                    {
                                        Trace.LogError("Failed to find or access Romaing Folder: " + roamingFolderRootPath);
                                    }
                                    // We need to get a list of folders which matches the EU container folder name pattern (unique ID based)
                                    List<DirectoryInfo> dirs = new List<DirectoryInfo>();

                                    DirectoryInfo[] allRoamingFolders = new DirectoryInfo[] { };
                                    try
                                    {
                                        // A failed listing is logged and leaves the empty array,
                                        // so the result is an empty container list rather than an
                                        // aborted query.
                                        allRoamingFolders = rootFolderInfo.GetDirectories("*_*"); // Includes user folders, e.g. DMP_DMPROUser
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.LogError(ex);
                                    }

                                    // Only folders recognised as DMPE EU unique ID containers are
                                    // kept; other folders matching the pattern, such as user
                                    // folders, are dropped here.
                                    foreach (DirectoryInfo roamingFolderInfo in allRoamingFolders)
                                    {
                                        // Is this a valid EU container folder?
                                        if (DMPE4EURoamingProfileDirectoryFinder.IsDmpeEuContainerFolderPath(roamingFolderInfo.FullName))
                                        {
                                            // This is a DMPE EU unique ID folder, we have a match !
                                            dirs.Add(roamingFolderInfo);
                                        }
                                    }

                                    // Now for each folder that match the container folder, check in any language sub folders exists
                                    List<ValdeZa.SpeechExec.Recognition.Dragon.DMPEEURoamingUserContainer> cvDMPEEURoamingUserContainers = new List<ValdeZa.SpeechExec.Recognition.Dragon.DMPEEURoamingUserContainer>();
                                    foreach (DirectoryInfo dmpeUniqueIdDir in dirs)
                                    {
                                        // Get the language containers
                                        DirectoryInfo[] langSubDirs = new DirectoryInfo[] { };
                                        try
                                        {
                                            // A container whose listing fails is still added, with
                                            // an empty language list, so it remains visible in the
                                            // selection window.
                                            langSubDirs = dmpeUniqueIdDir.GetDirectories("*_*");
                                        }
                                        catch(Exception ex)
                                        {
                                            Trace.LogError(ex);
                                        }
                                        List<string> langDirs = new List<string>();
                                        langSubDirs.ForEach(x => langDirs.Add(x.Name));
                                        // Each entry pairs the container's full path with the
                                        // names only, not the paths, of its language subfolders.
                                        cvDMPEEURoamingUserContainers.Add(new ValdeZa.SpeechExec.Recognition.Dragon.DMPEEURoamingUserContainer(dmpeUniqueIdDir.FullName, langDirs));
                                    }

                                    // State if we shall enable delete button. 
                                    // Deletion of roaming user profile folder will only be available for SR Authors (deleting current user must also be possible)
                                    bool bEnableDeleteOfRoamingProfiles = SpExec.Common.Environment.ApplicationInfo.I.Role == SpExec.Common.Environment.Role.Author;

                                    // Deletion is enabled for the Author role only; the same flag
                                    // is given to the user settings view model below.
                                    retVal = new ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming.DMPEEURoamingSettingsVM(bEnableDeleteOfRoamingProfiles);

                                    // Only the first configured network directory is scanned, so
                                    // the view model is told to warn whenever more than one is
                                    // configured.
                                    if (dpiCurrentRoamingNetworkDirectoryPath != null && dpiCurrentRoamingNetworkDirectoryPath.Length > 1)
                                    {
                                        retVal.ShowMultipleRoamingNetworkDirectoriesWarning = true;
                                    }

                                    retVal.RoamingUserSettings = new ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming.DMPEEURoamingUserSettingsVM(roamingFolderRootPath, cvDMPEEURoamingUserContainers, bEnableDeleteOfRoamingProfiles);
                                }
                                else
                                {
                                    Trace.LogError("Failed to get actual DMPE EU roaming directory!");
                                }
                            }
                            else
                            {
                                Trace.LogError("No configured DMPE EU roaming network directory found!");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        retVal = null;
                        // Error could happen for a number of reasons, such as non-domain login. These users (Mobile clients),
                        // should not reach here, however, drop an error message in case there is an exception
                        MessageBox.Show(this.FindForm(), Resources.UICommonStrings.WARNING_SR_DMPE_EU_UNKNOWN_ERROR, Common.Resources.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // Closing here in finally is what ends the modal ShowDialog call; without
                        // it the progress window stays open after an exception or an early warning
                        // and the method never returns.
                        frmProgress.Close();
                    }
                };

                // Show it
                frmProgress.ShowDialog(callingForm);
            }
            // Stays null when roaming is not configured, no network directory or root path is
            // found, or any step threw; callers treat null as failure to gather the information.
            return retVal;
        }

        /// <summary>
        /// Method must be called on UI thread !
        /// </summary>
        /// <returns>
        /// true if no error occured
        /// </returns>
        private bool ShowDMPEEURoamingUserSelectionWindow()
        {
            Trace.LogEnter("SettingsPanel", "ShowDMPEEURoamingUserSelectionWindow");
            try
            {
                // Guard
                if (!SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU ||
                    !SingletonManager.DragonWrapper.IsRoamingUsed)
                {
                    Trace.LogError("Non DMPE EU product detected, or Roaming is non On, cannot open DMPE EU roaming options window.");
                    return false;
                }
                // We need to collect information in a state/way independent of the user selections take in 
                // the DragonConfigurationWindow .

                ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming.DMPEEURoamingSettingsVM vm = null;
                // This is really just a check for compliance, this is always called on the UI thread today
                if (this.InvokeRequired)
                {
                    // BeginInvoke does not wait, so on this path vm is read before the delegate
                    // has run.
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        vm = CreateDMPEEURoamingSettingsVM();
                    }));
                }
                else
                {
                    vm = CreateDMPEEURoamingSettingsVM();
                }

                // Reached when the query found nothing usable or failed; the progress step has
                // already logged the reason.
                if (vm == null)
                {
                    Trace.LogError("Failed to gather information to open DMPE EU roaming user select window!");
                    return false;
                }

                // Now we are ready to show the Roaming options DMPEEU window
                ValdeZa.SpeechExec.Recognition.Settings.UI.Windows.DragonRoaming.DMPE_EU_RoamingSettingsWindow roamingSelectWindow = new ValdeZa.SpeechExec.Recognition.Settings.UI.Windows.DragonRoaming.DMPE_EU_RoamingSettingsWindow(vm, 109);

                // The WPF window is shown modally against this control's Win32 handle.
                roamingSelectWindow.ShowDialog(this.Handle);
                // DialogResult is a nullable bool; closing the window without a choice gives null,
                // which is treated like cancel.
                if (roamingSelectWindow.DialogResult.HasValue && roamingSelectWindow.DialogResult.Value)
                {
                    // Roaming is checked again after the dialog, since the configuration can
                    // change while it is open; the path is only stored while roaming is still in
                    // use.
                    if (SingletonManager.DragonWrapper.IsRoamingUsed)
                    {
                        _srViewModel.RoamingPath = roamingSelectWindow.SelectedUserContainer.ContainerFolderFullPath;
                        // The view model value and the persisted setting are updated together so
                        // both hold the same container path.
                        setSettingFromValue(_srViewModel.RoamingPath, SettingIDs.SR_DragonRoamingDirectory);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(this.FindForm(), Resources.UICommonStrings.WARNING_SR_DMPE_EU_MANUAL_ROAMING_SET_NEEDED, Common.Resources.CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }                   
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Occurs because the user clicked on the '...' to set the roaming user (with DMPE EU only)
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void _srViewModel_ShowDMPEEURoamingUserSelectionWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_ShowDMPEEURoamingUserSelectionWindow");
            // Any failure, including cancel in the selection window, cancels the event so the view
            // model keeps its previous roaming user.
            if (!ShowDMPEEURoamingUserSelectionWindow())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The ViewModel/Presentation model want to save changes to this setting
        /// </summary>
        /// <param name="sender"> not used
        /// </param>
        /// <param name="e"> not used
        /// </param>
        private void _srViewModel_SaveDragonProfileSkipIntegrityCheckSetting(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_SaveDragonProfileSkipIntegrityCheckSetting");
            SaveDragonProfileSkipIntegrityCheckSettingAndUpdateDragonWrapperIfNecessary();
        }

        /// <summary>
        /// Applies the enable/disable setting to Dragon Wrapper. 
        /// Note that it only updates the DragonWrapper setting IF the setting is NOT locked 
        /// AND not an admin is logged in and has manipulated the setting (being a Dragon AA option).
        /// </summary>
        private void SaveDragonProfileSkipIntegrityCheckSettingAndUpdateDragonWrapperIfNecessary()
        {
            Trace.LogEnter("SettingsPanel", "SaveDragonProfileSkipIntegrityCheckSettingAndUpdateDragonWrapperIfNecessary");
            try
            {
                // The setting is always persisted first; the Dragon wrapper is only updated below
                // when the rule allows it.
                setSettingFromValue(_srViewModel.IsDragonProfileSkipIntegrityCheckEnabled,SettingIDs.SR_Dragon_SkipIntegrityCheckOfDragonProfiles);

                Common.SystemSettings.SettingItems.SettingItemBase sett = m_settObj.getItem(SettingIDs.SR_Dragon_SkipIntegrityCheckOfDragonProfiles, UserRoleAsInt);
                // A locked setting, or an administrator editing it, changes only the stored value
                // and not the running Dragon wrapper.
                if (!sett.Locked && !isAdmin)
                {
                    DragonWrapper.SetSkipDragonProfileIntegrityCheck(_srViewModel.IsDragonProfileSkipIntegrityCheckEnabled);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// User or the view model wants to see if the custom path of the Dragon profiles has been correctly set...
        /// </summary>
        private void _srViewModel_ValidateCustomDragonProfileFolderPath(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_ValidateCustomDragonProfileFolderPath");
            ValidateCustomDragonProfileFolderPath();
        }

        /// <summary>
        /// User selected either simple roaming or local profiles
        /// </summary>
        private void radSrIsSimpleRoamingUsed_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "radSrIsSimpleRoamingUsed_CheckedChanged");

            try
            {
                // Unchecking roaming implies local profiles, as there are only the two options;
                // checking it is handled by the other radio button's handler.
                if (!radSrIsSimpleRoamingUsed.Checked)  // We just use local profiles now
                {
                    _srViewModel.IsLocalProfilesUsed = true;
                }
            }
            finally
            {
                // Update error provider to give the user best knowledge of the current state
                ValidateSrRoamingPath();
            }
        }

        /// <summary>
        /// User selected either simple roaming or local profiles
        /// </summary>
        private void radSrIsLocalProfileUsed_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "radSrIsLocalProfileUsed_CheckedChanged");
            // Unchecking local profiles implies roaming profiles.
            if (!radSrIsLocalProfileUsed.Checked)  // We just use simple roaming now for sure since there is no other option :-)
            {
                _srViewModel.IsRoamingProfilesUsed = true;
            }
        }

        /// <summary>
        /// User just selected this user from the Speech Manager server pre-defined list. Check if its a 
        /// bit too long...
        /// </summary>
        private void cmbDpmSRAvailableProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbDpmSRAvailableProfiles_SelectedIndexChanged");

            // If DPI is set to do user roaming DO NOT allow the DPM user to be to long since they
            // will become the user name of the user and that may cause a profile overflow...
            // This one WILL also be dealt with at screening but may confuse the user!
            if (_srViewModel.IsDpmSrSynchronizeEnabled && 
                !_srViewModel.ValidateDpmUserName(((DragonUser)cmbDpmSRAvailableProfiles.SelectedItem).Name))
            {
                errProvider.SetError(cmbDpmSRAvailableProfiles, Resources.UICommonStrings.ERROR_DRAGON_NAME_IS_TOO_LONG);
                errProvider.SetIconAlignment(cmbDpmSRAvailableProfiles, ErrorIconAlignment.MiddleRight);
                errProvider.SetIconPadding(cmbDpmSRAvailableProfiles, 2);
            }
            else
            {
                // An empty string clears the error icon for this control.
                errProvider.SetError(cmbDpmSRAvailableProfiles, "");
            }
        }

        private void cmbSrDragonOfflineSpeaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonOfflineSpeaker_SelectedIndexChanged");
            _srViewModel.SelectedDragonOfflineSpeaker = (DictationSource)(cmbSrDragonOfflineSpeaker.SelectedItem);
            // The four flags choose which of user, topic, online source and offline source are
            // checked; only the offline source is checked here.
            ValidateSRComboBoxes(false, false, false, true);
        }

        private void cmbSrDragonOfflineSpeaker_EnabledChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonOfflineSpeaker_EnabledChanged");
            if (!cmbSrDragonOfflineSpeaker.Enabled)
            {
                // When the combo is disabled its error icon is cleared so no stale error remains
                // on a control the user cannot change.
                errProvider.SetError(picSrDragonOfflineSource, "");
            }
        }

        /// <summary>
        /// User just updated the selected speaker...
        /// </summary>
        private void cmbSrDragonSpeaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonSpeaker_SelectedIndexChanged");
            _srViewModel.SelectedDragonSpeaker = (DictationSource)(cmbSrDragonSpeaker.SelectedItem);
            // Checking the online source also refreshes the untrained profile warning.
            ValidateSRComboBoxes(false, false, true, false);
        }

        private void cmbSrDragonSpeaker_EnabledChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonSpeaker_EnabledChanged");
            if (!cmbSrDragonSpeaker.Enabled)
            {
                errProvider.SetError(picSrDragonOnlineSource, "");
            }
        }

        /// <summary>
        /// User changed the Speech topic...
        /// </summary>
        private void cmbSrDragonTopic_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonTopic_SelectedIndexChanged");
            _srViewModel.SelectedDragonTopic = (DragonTopic)cmbSrDragonTopic.SelectedItem;
            ValidateSRComboBoxes(false, true, false, false);
        }

        private void cmbSrDragonTopic_EnabledChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonTopic_EnabledChanged");
            if (!cmbSrDragonTopic.Enabled)
            {
                errProvider.SetError(picSrDragonTopic, "");
            }
        }

        /// <summary>
        /// Enterprise field got changed...
        /// </summary>
        private void txtSrQueuePath_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "txtSrQueuePath_TextChanged");
            ValidateQueueForEnterprisePath();
        }

        private void chkSrQueueEnabled_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "chkSrQueueEnabled_CheckedChanged");
            ValidateQueueForEnterprisePath();
        }

        private void cmbSRDictFinishOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSRDictFinishOptions_SelectedIndexChanged");
            // The same option is kept in both the speech recognition and the SpeechLive view
            // models so they stay in step.
            _srViewModel.SelectedDictFinishOption = (EnumValue)cmbSRDictFinishOptions.SelectedItem;
            _speechLiveServiceViewModel.SelectedDictFinishOption = (EnumValue)cmbSRDictFinishOptions.SelectedItem;
            OnSettingsChanged(sender, e);
        }

        private void cmbSrEnabledAfterDpmDownloadCriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrEnabledAfterDpmDownloadCriteria_SelectedIndexChanged");
            // Only the unique ID of the selected criteria item is stored, not the item itself.
            _srViewModel.SelectedCriteriaPropertyForSrAfterDpmDownload = ((VisPropCheckItem)cmbSrEnabledAfterDpmDownloadCriteria.SelectedItem).UniqueID; 
        }

        /// <summary>
        /// Check required state of SR Playback checkbox and update GUI 
        /// </summary>
        private void DragonSrEnabledStateChangedByUser(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "DragonSrEnabledStateChangedByUser");

            // Update visibility of SR related warnings
            SetSRRelatedWarningsVisibility();

            // Update display
            ShowDragonAAWarningIfRequired();
            ValidateSrRoamingPath();

            // Clear error providers, users may want to change settings for dictation devices... But guard so that UI filtering is respected. Guarding is
            // performed by ValidateSR also, not initializing the error provider which is empty anyway at start-up. But should just be a safety...
            if (IsAuthor && _srViewModel.IsSrEnabled)
            {
                errProvider.Clear();
                warningProvider.Clear();
                // The detailed error text is taken from the label after clearing, keeping the
                // property in step with what is displayed.
                DragonRecognizerDetailedError = lblDragonErrorDescription.Text;
            }
        }

        private void cmbSrDragonUserName_EnabledChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonUserName_EnabledChanged");
            if (!cmbSrDragonUserName.Enabled)
            {
                errProvider.SetError(picSrDragonUserName, "");
            }
        }

        /// <summary>
        /// If its valid set it
        /// </summary>
        private void cmbSrDragonUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "cmbSrDragonUserName_SelectedIndexChanged");
            _srViewModel.SelectedDragonUser = (DragonUser)cmbSrDragonUserName.SelectedItem;
            ValidateSRComboBoxes(true, false, false, false);

            // The sequence of events tends to mismatch total UI repaint, the delay below deals with it. Note this
            // depends on all SR controls being re-added last in the Add (since the visible layering is applied in the opposite order of the Add order)
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate(object o, EventArgs ee) 
            {
                t.Stop();

                // Ensure UI layering is reflected graphically
                cmbSrDragonUserName.Invalidate();
                cmbSrDragonTopic.Invalidate();
                cmbSrDragonSpeaker.Invalidate();
                cmbSrDragonOfflineSpeaker.Invalidate();
            };
            t.Start();
        }

        private void _srViewModel_AfterDragonWrapperReset(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_AfterDragonWrapperReset");

            // The handler is copied-free; raised with a null EventArgs.
            if (AfterDragonWrapperReset != null)
            {
                AfterDragonWrapperReset(this, null);
            }
        }

        private void picSROfflineRoamingSourceCreationWarning_VisibleChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "picSROfflineRoamingSourceCreationWarning_VisibleChanged");
            toolTipManager.SetUltraToolTip(picSROfflineRoamingSourceCreationWarning, new UltraToolTipInfo { ToolTipTextFormatted = Resources.UICommonStrings.WARNING_OFFLINE_ROAMING_SOURCE_CREATION });
        }

        /// <summary>
        /// Tedious method trying to prepare the UI for SR - Dragon...
        /// </summary>
        private void ValidateSRComboBoxes(bool user, bool topic, bool onlineSpeaker, bool offlineSpeaker)
        {
            Trace.LogEnter("SettingsPanel", "ValidateSRComboBoxes", "{0}, {1}, {2}, {3}", user, topic, onlineSpeaker, offlineSpeaker);

            // Its the setting dialog for authors only...
            if (!IsAuthor)
            {
                return;
            }

            bool invalid;
            // User validation
            if (user)
            {
                // The user is flagged when SR and users are available and either any of user,
                // topic, online or offline source is missing, or the selected user is dirty. The
                // dirty check only runs when all four are set, so it cannot hit a null user.
                invalid = (
                             (_srViewModel.IsSrEnabledAndAvailable && _srViewModel.IsDragonUsersAvailable) && ((_srViewModel.SelectedDragonUser == null || _srViewModel.SelectedDragonTopic == null ||
                             _srViewModel.SelectedDragonSpeaker == null || _srViewModel.SelectedDragonOfflineSpeaker == null) ||
                                                                                                                _srViewModel.SelectedDragonUser.IsDirty)
                         );
                string errorProviderText = string.Empty;
                if (invalid)
                {
                    // The message depends on whether local or roaming profiles are in use.
                    errorProviderText = _srViewModel.IsLocalProfilesUsed
                                            ? Resources.UICommonStrings.WARNING_DRAGON_USER_NOT_AVAILABLE
                                            : Resources.UICommonStrings.WARNING_DRAGON_ROAMING_USER_NOT_AVAILABLE;
                }
                errProvider.SetError(picSrDragonUserName, errorProviderText);
                errProvider.SetIconPadding(picSrDragonUserName, 5);
            }

            // Topic validation only matters if the user is selected, never diabled once selected
            if (topic && _srViewModel.SelectedDragonTopic != null)
            {
                // The topic is flagged when SR and topics are available and the user is missing or
                // dirty, or the topic itself is dirty.
                invalid = ((_srViewModel.IsSrEnabledAndAvailable && _srViewModel.IsDragonTopicsAvailable) &&
                                ((_srViewModel.SelectedDragonUser == null || _srViewModel.SelectedDragonUser.IsDirty) || _srViewModel.SelectedDragonTopic.IsDirty)
                                );
                errProvider.SetError(picSrDragonTopic, invalid ? Resources.UICommonStrings.WARNING_DRAGON_TOPIC_NOT_AVAILABLE : "");
                errProvider.SetIconPadding(picSrDragonTopic, 5);
            }

            // Online source validation only matters if the user is selected, never diabled once selected
            if (onlineSpeaker && _srViewModel.SelectedDragonSpeaker != null)
            {
                // Same rule as the topic, applied to the online source.
                invalid = ((_srViewModel.IsSrEnabledAndAvailable && _srViewModel.IsDragonSpeakersAvailable) &&
                                ((_srViewModel.SelectedDragonUser == null || _srViewModel.SelectedDragonUser.IsDirty) || _srViewModel.SelectedDragonSpeaker.IsDirty)
                                );
                errProvider.SetError(picSrDragonOnlineSource, invalid ? Resources.UICommonStrings.WARNING_DRAGON_SPEAKER_NOT_AVAILABLE : "");
                errProvider.SetIconPadding(picSrDragonOnlineSource, 5);

                // Information about profile state must be updated since the state follows roaming specific AND speaker specific
                UpdateSRProfileTrainedWarning();
            }

            // Offline source validation only matters if the user is selected, never diabled once selected
            if (offlineSpeaker && _srViewModel.SelectedDragonOfflineSpeaker != null)
            {
                // Same rule as the topic, applied to the offline source.
                invalid = ((_srViewModel.IsSrEnabledAndAvailable && _srViewModel.IsDragonOfflineSpeakersAvailable) &&
                                ((_srViewModel.SelectedDragonUser == null || _srViewModel.SelectedDragonUser.IsDirty) || _srViewModel.SelectedDragonOfflineSpeaker.IsDirty)
                                );
                errProvider.SetError(picSrDragonOfflineSource, invalid ? Resources.UICommonStrings.WARNING_DRAGON_SPEAKER_NOT_AVAILABLE : "");
                errProvider.SetIconPadding(picSrDragonOfflineSource, 5);

                // Information about profile state must be updated since the state follows roaming specific AND speaker specific
                UpdateSRProfileTrainedWarning();
            }
        }

        /// <summary>
        /// Occurs because the user wants to select a Dragon user
        /// </summary>
        private void _srViewModel_ShowSimpleRoamingWizard(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_ShowSimpleRoamingWizard");

            try
            {
                // A false result from the wizard cancels the event so the view model does not
                // accept the change.
                e.Cancel = !ShowSimpleRoamingWizard();
            }
            finally
            {
                // Update error provider to give the user best knowledge of the current state
                ValidateSrRoamingPath();
            }
        }

        /// <summary>
        /// User selected new user - validate the relationship user/Topic and Dictation source
        /// </summary>
        private void _srViewModel_SelectUserFinished(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_SelectUserFinished");
            // A new user affects topic and both sources, so all four are validated.
            ValidateSRComboBoxes(true, true, true, true);
        }

        /// <summary>
        /// Checks for source collision warning.
        /// </summary>
        private void CheckSourceCollision()
        {
            Trace.LogEnter("SettingsPanel", "CheckSourceCollision");
        }

        /// <summary>
        /// Queries Dragon UI Tracking state for the running application
        /// </summary>
        private void UpdateSrUITrackingControls()
        {
            Trace.LogEnter("SettingsPanel", "UpdateSrUITrackingControls");

            // It is the hosting application that decides UI Tracking state. If non can be found just let it be 
            // disabled by setting the _isSrUITrackingTurnedOn value to false.
            Assembly asm = Assembly.GetEntryAssembly();
            if (asm == null)
            {
                _isSrUITrackingTurnedOn = false;
            }
            else
            {
                // The state is looked up by the host executable's file name without extension,
                // together with the Dragon major version.
                _isSrUITrackingTurnedOn = DragonUITrackingManager.IsUITrackingTurnedOnForAssembly(Path.GetFileNameWithoutExtension(asm.Location), (int)SingletonManager.DragonEnvironment.DragonMajorVersion);
            }

            // The button offers the opposite of the current state.
            btnModifyDragonsUITracking.Text = _isSrUITrackingTurnedOn ? Resources.UICommonStrings.TEXT_TURN_OFF : Resources.UICommonStrings.TEXT_TURN_ON;
        }

        /// <summary>
        /// Is the dragon profile trained warning. 
        /// Only checks online profile!
        /// </summary>
        private void UpdateSRProfileTrainedWarning()
        {
            Trace.LogEnter("SettingsPanel", "UpdateSRProfileTrainedWarning");

            // Nothing is shown until the view model is initialised, so start-up does not raise a
            // warning from incomplete data.
            if (!_srViewModel.IsInitialized)
            {
                return;
            }

            // The warning needs the train button enabled, SR enabled and available, and an
            // untrained current profile; otherwise it is cleared.
            if (btnSrTrainProfile.Enabled && _srViewModel.IsSrEnabledAndAvailable && !_srViewModel.IsCurrentProfileTrained)
            {
                CommonErrorHelper.SetErrorProvider(warningProvider, btnSrTrainProfile, Resources.UICommonStrings.TOOLTIP_SR_THE_SELECTED_PROFILE_IS_NOT_TRAINED, System.Windows.Forms.ErrorIconAlignment.MiddleLeft, 5);
            }
            else
            {
                CommonErrorHelper.ClearErrorProvider(warningProvider, btnSrTrainProfile);
            }
        }
        #endregion

        #region Treenode Helpers
        /// <summary>
        /// Create a new Top node (in 2015 UX navigation), which schedules the content of a Tab Page to be visible or hidden depending
        /// upon the same page control as specified in associatedTabControl
        /// </summary>
        /// <param name="enKey">The key of the created node (must be unique within the tree)</param>
        /// <param name="associatedTabControl">The tab control of which the visibility must be managed</param>
        /// <param name="nodeImage">The image of the node</param>
        /// <returns>The created node</returns>
        private ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode createTopNode(TreeNodeKeysEnum enKey, Infragistics.Win.UltraWinTabControl.UltraTabPageControl associatedTabControl, System.Drawing.Image nodeImage)
        {
            Trace.LogEnter("SettingsPanel", "createTopNode");

            // Keys come from the enum name, so each enum value can be used once per tree.
            ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode retVal = createTopNode(enKey.ToString(), associatedTabControl);

            // Apply DPI scaling to the image...
            float dpiScaler = DpiHelper.GetScaleFactor(true);
            // nodeImage is dereferenced, so this overload needs a non-null image; use the overload
            // without an image otherwise.
            retVal.Override.ImageSize = new System.Drawing.Size((int)(nodeImage.Width * dpiScaler), (int)(nodeImage.Height * dpiScaler));
            retVal.Image = nodeImage;

            return retVal;
        }

        /// <summary>
        /// Create a new Top node (in 2015 UX navigation), which schedules the content of a Tab Page to be visible or hidden depending
        /// upon the same page control as specified in associatedTabControl
        /// </summary>
        /// <param name="enKey">The key of the created node (must be unique within the tree)</param>
        /// <param name="associatedTabControl">The tab control of which the visibility must be managed</param>
        /// <returns>The created node</returns>
        private ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode createTopNode(TreeNodeKeysEnum enKey, Infragistics.Win.UltraWinTabControl.UltraTabPageControl associatedTabControl)
        {
            Trace.LogEnter("SettingsPanel", "createTopNode");
            return createTopNode(enKey.ToString(), associatedTabControl);
        }

        /// <summary>
        /// Create a new node (in 2015 UX navigation), which schedules the content of a Tab Page to be visible or hidden depending
        /// upon the same page control as specified for associatedTabControl
        /// </summary>
        /// <param name="parentNode">The parent node of this node</param>
        /// <param name="enKey">The key of the created node (must be unique within the tree)</param>
        /// <param name="associatedTabControl">The tab control of which the visibility must be managed</param>
        /// <returns>The created node</returns>
        private ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode createNewNode(ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode parentNode, TreeNodeKeysEnum enKey, Infragistics.Win.UltraWinTabControl.UltraTabPageControl associatedTabControl)
        {
            Trace.LogEnter("SettingsPanel", "createNewNode");
            // This is convenience for SR, setting a page without image
            return createNewNode(parentNode, enKey, associatedTabControl, null);
        }

        /// <summary>
        /// Create a new node (in 2015 UX navigation), which schedules the content of a Tab Page to be visible or hidden depending
        /// upon the same page control as specified in associatedTabControl
        /// </summary>
        /// <param name="parentNode">The parent node of this node</param>
        /// <param name="enKey">The key of the created node (must be unique within the tree)</param>
        /// <param name="associatedTabControl">The tab control of which the visibility must be managed</param>
        /// <param name="nodeImage">The image of the node</param>
        /// <returns>The created node</returns>
        private ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode createNewNode(ValdeZa.SpeechExec.UICommon.Controls.Treenodes.SettingsTreeNode parentNode, TreeNodeKeysEnum enKey, Infragistics.Win.UltraWinTabControl.UltraTabPageControl associatedTabControl, System.Drawing.Image nodeImage)
        {
            Trace.LogEnter("SettingsPanel", "createNewNode");
            return createNewNode(parentNode, enKey.ToString(), associatedTabControl, nodeImage);
        }

        #endregion

        #region Text Editing Delegates

        /// <summary>
        /// Allow SpeechExec to have the option to edit include/exclude options like combo boxes / text boxes etc.
        /// Call event handler that will perform the action.
        /// </summary>
        private void OnEditRenameByDictationProperties(UltraTextEditor idTextBox, UltraTextEditor separatorTextBox)
        {
            Trace.LogEnter("SettingsPanel", "OnEditRenameByDictationProperties");

            // Without a subscriber nothing happens and the text boxes keep their values.
            if (EditRenameByDictationProperties != null)
            {
                ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditRenameByDictationPropertiesEventArgs eArgs = new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditRenameByDictationPropertiesEventArgs(idTextBox.Text);
                // A separator is only requested and returned when a separator text box is passed.
                eArgs.NeedSeparator = (separatorTextBox != null); // RFE Text replacement...
                if (eArgs.NeedSeparator)
                {
                    eArgs.Separator = separatorTextBox.Text;
                }

                EditRenameByDictationProperties(eArgs);

                // The text boxes are only overwritten when the handler did not cancel.
                if (!eArgs.Cancel)
                {
                    idTextBox.Text = eArgs.DictPropIDs;
                    if (separatorTextBox != null)
                    {
                        separatorTextBox.Text = eArgs.Separator;
                    }
                }
            }
        }

        /// <summary>
        /// Allow SpeechExec to have the option to edit include/exclude options like combo boxes / text boxes etc.
        /// Call event handler that will perform the action.
        /// </summary>
        private void OnEditBarcodeTargetPropertiesIDs(UltraTextEditor idTextBox)
        {
            Trace.LogEnter("SettingsPanel", "OnEditBarcodeTargetPropertiesIDs");

            if (EditBarcodeTargetPropertiesIDs != null)
            {
                ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventArgs eArgs = new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventArgs(idTextBox.Text);

                EditBarcodeTargetPropertiesIDs(eArgs);

                // The ID text box is only overwritten when the handler did not cancel.
                if (!eArgs.Cancel)
                {
                    idTextBox.Text = eArgs.DictPropIDs;
                }
            }
        }

        #endregion
    }
}
