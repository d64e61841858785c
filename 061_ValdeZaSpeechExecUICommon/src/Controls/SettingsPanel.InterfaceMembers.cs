/*
 * Drives the "Profiles and Settings" tree panel in three ways. It shows or hides speech
 * recognition tree nodes from a visible flag combined with role and application type checks. It
 * implements ISettingsPanel by routing typed get and set calls through SettingsObject, always with
 * the current UserRoleAsInt. Typed getters fall back to 0, 0.0 or false when the item is missing
 * or stored with another data type, and setters turn values into strings before storing them.
 * Dispose unhooks handlers from WinForms controls, hosted WPF view models and the speech
 * recognition view model, mostly each in its own try/catch, then disposes components and calls the
 * base class.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinToolbars;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Controls;
using System.Security.Policy;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Provides management of the "Profiles and Settings" dialog.
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider
    {
        #region --> Setting Properties

        /// <summary>
        /// Set the visible property of the SpeechMagic nodes.
        /// </summary>
        /// <param name="visible">True/False</param>
        private void SetSpeechMagicNodeVisibleProperties(bool visible)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(SetSpeechMagicNodeVisibleProperties), $"{nameof(visible)}={visible.ToString()}");
            // Every SpeechMagic node is looked up under the SR_TOP parent key, and each one gets
            // the visible flag ANDed with its own role condition. For example, with visible true,
            // isAdmin true and isSysAdmin false, profiles are shown while the autotext manager and
            // advanced nodes are hidden.
            string key = TreeNodeKeysEnum.SR_TOP.ToString();
            // Profiles are hidden for system admins even when the SpeechMagic branch is visible.
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHMAGIC_PROFILES.ToString(), visible && !isSysAdmin);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHMAGIC_RECORDING_SETTINGS.ToString(), visible);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHMAGIC_RECORDER_APPEARANCE.ToString(), visible);
            // The autotext manager shows for non-admins and for system admins, so only an admin
            // who is not a system admin loses it. For example, isAdmin false gives true, isAdmin
            // true with isSysAdmin true gives true, and isAdmin true with isSysAdmin false gives
            // false.
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHMAGIC_AUTOTEXT_MANAGER.ToString(), visible && (!isAdmin || isSysAdmin));
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHMAGIC_ADVANCED.ToString(), visible && isSysAdmin);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHMAGIC_AUTO_SAVE.ToString(), visible);
        }

        /// <summary>
        /// Set the visible property of the Speechkit nodes.
        /// </summary>
        /// <param name="visible">True/False</param>
        private void SetSpeechKitNodeVisibleProperties(bool visible)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(SetSpeechKitNodeVisibleProperties), $"{nameof(visible)}={visible.ToString()}");
            // Every SpeechKit node also needs IsProAppType, so a non-Pro application hides the
            // whole set whatever visible says.
            string key = TreeNodeKeysEnum.SR_TOP.ToString();
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_SERVER_ADDRESS.ToString(), visible && IsProAppType);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_PROFILE_SETTINGS.ToString(), visible && IsProAppType);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_LANGUAGES_AND_TOPICS.ToString(), visible && IsProAppType);
            // Recording and background SR nodes need IsAuthor, while SR server and advanced SR
            // server nodes need !IsAuthor. With visible and IsProAppType both true, an author sees
            // the first pair and a non-author sees the second, never both.
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_RECORDING_SETTINGS.ToString(), visible && IsProAppType && IsAuthor);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_CORRECTION_SETTINGS.ToString(), visible && IsProAppType);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_AUTO_SAVE_SETTINGS.ToString(), visible && IsProAppType);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_SRSERVER_SETTINGS.ToString(), visible && IsProAppType && !IsAuthor);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_BACKGROUND_SR.ToString(), visible && IsProAppType && IsAuthor);
            SetNodeProperties(key, TreeNodeKeysEnum.SR_SPEECHKIT_ADVANCED_SRSERVER_SETTINGS.ToString(), visible && IsProAppType && !IsAuthor);
        }
        #endregion

        /// <summary>
        /// Forwards the cancel request to every page in _tabPagesMapping, and does nothing if the
        /// mapping has not been created.
        /// </summary>
        internal void CancelAnyRunningTask()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(CancelAnyRunningTask));
            if (_tabPagesMapping != null)
            {
                _tabPagesMapping.Values.ForEach(x => x.CancelAnyRunningTask());
            }
        }

        #region --> Methods

        #region --> ISettingsPanel: SetToolTipFormatted
        /// <summary>
        /// Wraps the already formatted text in a new UltraToolTipInfo and registers it with
        /// toolTipManager for the given control.
        /// </summary>
        void global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider.SetToolTipFormatted(System.Windows.Forms.Control control, string formattedToolTip)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider.SetToolTipFormatted));
            toolTipManager.SetUltraToolTip(control, new UltraToolTipInfo() { ToolTipTextFormatted = formattedToolTip });
        }
        #endregion

        #region --> ISettingsPanel: IsAuthor
        /// <summary>
        /// Explicit interface member that exposes the class's own IsAuthor to page code holding
        /// only an ISettingsPanel.
        /// </summary>
        bool ISettingsPanel.IsAuthor
        {
            get { return IsAuthor; }
        }
        #endregion

        #region --> ISettingsPanel: WorkingStyle
        /// <summary>
        /// Exposes the class's WorkingStyle through the interface, which IsSettingLocked also uses
        /// to decide locking.
        /// </summary>
        SettingsWorkingStyleEnum ISettingsPanel.WorkingStyle
        {
            get { return WorkingStyle; }
        }
        #endregion

        #region --> ISettingsPanel: GetStringValue
        /// <summary>
        /// Returns the stored string of the item looked up for the current role, with no data type
        /// check, so it reads items of any type in their stored form.
        /// </summary>
        string ISettingsPanel.GetStringValue(SettingID settingID)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.GetStringValue), $"{nameof(settingID)} = {settingID}");
            return SettingsObject.getItem(settingID, UserRoleAsInt).Value;
        }
        #endregion

        #region --> ISettingsPanel: SetStringValue
        /// <summary>
        /// Stores the string unchanged for the current role; typed setters below convert first and
        /// then take the same path.
        /// </summary>
        void ISettingsPanel.SetStringValue(SettingID settingID, string value)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.SetStringValue), $"{nameof(settingID)} = {settingID}, {nameof(value)} = {value}");
            SettingsObject.setItem(settingID, value, UserRoleAsInt);
        }
        #endregion

        #region --> ISettingsPanel: GetIntValue
        /// <summary>
        /// Returns the item's IntValue only when it exists and its DataType is INT. A missing or
        /// differently typed item yields 0, which cannot be told apart from a stored zero.
        /// </summary>
        int ISettingsPanel.GetIntValue(SettingID settingID)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.GetIntValue), $"{nameof(settingID)} = {settingID}");
            SettingItemBase settingItem = SettingsObject.getItem(settingID, UserRoleAsInt);
            if (settingItem != null && settingItem.DataType == Common.Constants.SettingDataType.INT)
            {
                return ((IntSettingItem)settingItem).IntValue;
            }
            return 0;
        }
        #endregion

        #region --> ISettingsPanel: SetIntValue
        void ISettingsPanel.SetIntValue(SettingID settingID, int value)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.SetIntValue), $"{nameof(settingID)} = {settingID}, {nameof(value)} = {value}");
            // The int is converted with intToInnerString before storing, because
            // SettingsObject.setItem takes a string value.
            SettingsObject.setItem(settingID, value.intToInnerString(), UserRoleAsInt);
        }
        #endregion

        #region --> ISettingsPanel: GetFloatValue
        /// <summary>
        /// Same pattern as GetIntValue but for FLOAT items; a missing or mismatched item reads as
        /// 0.0.
        /// </summary>
        double ISettingsPanel.GetFloatValue(SettingID settingID)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.GetFloatValue), $"{nameof(settingID)} = {settingID}");
            SettingItemBase settingItem = SettingsObject.getItem(settingID, UserRoleAsInt);
            if (settingItem != null && settingItem.DataType == Common.Constants.SettingDataType.FLOAT)
            {
                return ((FloatSettingItem)settingItem).FloatValue;
            }
            return 0.0;
        }
        #endregion

        #region --> ISettingsPanel: SetFloatValue
        void ISettingsPanel.SetFloatValue(SettingID settingID, double value)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.SetFloatValue), $"{nameof(settingID)} = {settingID}, {nameof(value)} = {value}");
            // The double is converted with floatToInnerString so it can be stored through the
            // string based setItem.
            SettingsObject.setItem(settingID, value.floatToInnerString(), UserRoleAsInt);
        }
        #endregion

        #region --> ISettingsPanel: GetBoolValue
        bool ISettingsPanel.GetBoolValue(SettingID settingID)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.GetBoolValue), $"{nameof(settingID)} = {settingID}");
            SettingItemBase settingItem = SettingsObject.getItem(settingID, UserRoleAsInt);
            // Short-circuit evaluation means the cast to BoolSettingItem only runs after the null
            // and BOOL checks pass. Missing or differently typed items read as false.
            return (settingItem != null && settingItem.DataType == Common.Constants.SettingDataType.BOOL && ((BoolSettingItem)settingItem).BoolValue);
        }
        #endregion

        #region --> ISettingsPanel: SetBoolValue
        void ISettingsPanel.SetBoolValue(SettingID settingID, bool value)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.SetBoolValue), $"{nameof(settingID)} = {settingID}, {nameof(value)} = {value}");
            // Booleans are stored as the lowercase literals "true" and "false".
            SettingsObject.setItem(settingID, value ? "true" : "false", UserRoleAsInt);
        }
        #endregion

        #region --> ISettingsPanel: IsLocked
        bool ISettingsPanel.IsSettingLocked(SettingID settingID)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.IsSettingLocked), $"{nameof(settingID)} = {settingID}");
            SettingItemBase settingItem = SettingsObject.getItem(settingID, UserRoleAsInt);
            // An item is locked if it has a system override and the working style is anything but
            // SYSTEM_ADMIN, or if it is user locked and the style is USER. For example, UserLocked
            // true with SysOverride false is locked in USER style but editable in the other
            // styles, and SysOverride true locks everywhere except SYSTEM_ADMIN.
            return ((settingItem.SysOverride && WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN) || (settingItem.UserLocked && WorkingStyle == SettingsWorkingStyleEnum.USER));
        }
        #endregion

        #region --> ISettingsPanel: ShowHelp
        /// <summary>
        /// Forwards to the class's own ShowHelp with the same help id.
        /// </summary>
        void ISettingsPanel.ShowHelp(int helpId)
        {
            ShowHelp(helpId);
        }
        #endregion

        #region --> ISettingsPanel: SelectTreeNode
        void ISettingsPanel.SelectTreeNode(TreeNodeKeysEnum node)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.SelectTreeNode), $"{nameof(node)} = {node}");
            // Forwards the node key to selectTreeNode.
            selectTreeNode(node);
        }
        #endregion

        #region --> ISettingsPanel: BrowseForFolder
        string ISettingsPanel.BrowseForFolder(string folderPath)
        {
            // Only the trace text replaces null with an empty string; the unchanged folderPath,
            // null included, is what reaches BrowseForFolder.
            Trace.LogEnter(nameof(SettingsPanel), nameof(ISettingsPanel.BrowseForFolder), $"{nameof(folderPath)} = {folderPath??""}");
            return BrowseForFolder(folderPath);
        }
        #endregion

        #region --> Dispose
        /// <summary>
        /// Managed cleanup runs only when disposing is true; when it is false, only base.Dispose
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(Dispose), $"{disposing}");
            if (disposing)
            {
                try
                {
                    // The two text box handlers are unhooked only when _customControls exists.
                    // Each custom control is then disposed and the list cleared, and the outer
                    // catch keeps a failure here from stopping the rest of the cleanup.
                    if (_customControls != null)
                    {
                        try { txtWLFTPActiveFTPProfileID.TextChanged -= txtWLFTPActiveFTPProfileID_TextChanged; } catch { }
                        try { txtRulesActiveAuthorProfileName.TextChanged -= txtRulesActiveAuthorProfileName_TextChanged; } catch { }

                        _customControls.ForEach(x => x.Dispose());
                        _customControls.Clear();
                    }
                }
                catch { }

                // Bindings get their own try block, so an exception while disposing custom
                // controls does not leave them undisposed.
                try
                {
                    if (_vmControlSettingBindings != null)
                    {
                        _vmControlSettingBindings.ForEach(binding => binding.Dispose());
                        _vmControlSettingBindings.Clear();
                    }
                }
                catch { }

                // The hosted WPF toolbar customizer is cleaned up only if its child is a
                // UserControl. SettingChanged is unhooked only when the DataContext implements
                // ISettingModifier, while the right-button handler is unhooked regardless.
                if (wpfEHToolbarCustomizor != null && wpfEHToolbarCustomizor.Child != null)
                {
                    if (wpfEHToolbarCustomizor.Child is System.Windows.Controls.UserControl ctrl)
                    {
                        if (ctrl.DataContext is ISettingModifier model)
                        {
                            try
                            {
                                model.SettingChanged -= OnSettingsChanged;
                            }
                            catch { }
                        }

                        try
                        {
                            ctrl.PreviewMouseRightButtonUp -= ToolbarCustomizingControl_PreviewMouseRightButtonUp;
                        }
                        catch { }
                    }
                }

                try
                {
                    // Unhooks the item click handler from the command line properties context menu
                    // when that menu exists.
                    if (_contextMenuCommandLineProperties != null)
                    {
                        _contextMenuCommandLineProperties.ItemClicked -= _contextMenuCommandLineProperties_ItemClicked;
                    }
                }
                catch { }
                // Each view model unsubscription sits in its own try/catch, so one failure does
                // not skip the others. panFolderList and templateList.ViewModel have no null check
                // and rely on the catch alone.
                try { if (_vocabularyExtensionScheduleVM != null) _vocabularyExtensionScheduleVM.SettingChanged -= OnSettingsChanged; } catch { }
                try { panFolderList.SettingsChanging -= OnSettingsChanged; } catch { }
                try { if (_acousticAdaptationScheduleVM != null) _acousticAdaptationScheduleVM.SettingChanged -= OnSettingsChanged; } catch { }
                try { if (_proxySettingsVM != null) _proxySettingsVM.SettingChanged -= OnSettingsChanged; } catch { }
                try { if (_interoperabilitySettingsVM != null) _interoperabilitySettingsVM.SettingChanged -= OnSettingsChanged; } catch { }
                try { if (_carouselSettingsVM != null) _carouselSettingsVM.SettingChanged -= OnSettingsChanged; } catch { }
                try { if (_deliveryViewModel != null) _deliveryViewModel.SettingChanged -= OnSettingsChanged; } catch { }
                try { if (_rulesTemplatesViewModel != null) _rulesTemplatesViewModel.SettingChanged -= OnSettingsChanged; } catch { }
                try { templateList.ViewModel.UISettingChanged -= OnSettingsChanged; } catch { }
                try { if (_tranFinishViewModel != null) _tranFinishViewModel.SettingChanged -= OnSettingsChanged; } catch { }


                // Removing a newly constructed EventHandler works because delegate equality
                // compares the target and the method. DragonProfileComboBox_DropDown is shared by
                // four combo boxes: user name, topic, speaker and offline speaker.
                try { this.cmbSrDragonUserName.EnabledChanged -= new System.EventHandler(this.cmbSrDragonUserName_EnabledChanged); } catch { }
                try { this.cmbSrDragonUserName.SelectedIndexChanged -= new System.EventHandler(this.cmbSrDragonUserName_SelectedIndexChanged); } catch { }
                try { this.cmbSrDragonUserName.DropDown -= new System.EventHandler(this.DragonProfileComboBox_DropDown); } catch { }
                try { this.cmbSRDictFinishOptions.SelectedIndexChanged -= new System.EventHandler(this.cmbSRDictFinishOptions_SelectedIndexChanged); } catch { }
                try { this.cmbSrEnabledAfterDpmDownloadCriteria.SelectedIndexChanged -= new System.EventHandler(this.cmbSrEnabledAfterDpmDownloadCriteria_SelectedIndexChanged); } catch { }
                try { this.chkSrQueueEnabled.CheckedChanged -= new System.EventHandler(this.chkSrQueueEnabled_CheckedChanged); } catch { }
                try { this.txtSrQueuePath.TextChanged -= new System.EventHandler(this.txtSrQueuePath_TextChanged); } catch { }

                try { this.cmbSrDragonTopic.EnabledChanged -= new System.EventHandler(this.cmbSrDragonTopic_EnabledChanged); } catch { }
                try { this.cmbSrDragonTopic.SelectedIndexChanged -= new System.EventHandler(this.cmbSrDragonTopic_SelectedIndexChanged); } catch { }
                try { this.cmbSrDragonTopic.DropDown -= new System.EventHandler(this.DragonProfileComboBox_DropDown); } catch { }
                try { this.cmbSrDragonSpeaker.EnabledChanged -= new System.EventHandler(this.cmbSrDragonSpeaker_EnabledChanged); } catch { }
                try { this.cmbSrDragonSpeaker.SelectedIndexChanged -= new System.EventHandler(this.cmbSrDragonSpeaker_SelectedIndexChanged); } catch { }
                try { this.cmbSrDragonSpeaker.DropDown -= new System.EventHandler(this.DragonProfileComboBox_DropDown); } catch { }
                try { this.cmbSrDragonOfflineSpeaker.EnabledChanged -= new System.EventHandler(this.cmbSrDragonOfflineSpeaker_EnabledChanged); } catch { }
                try { this.cmbSrDragonOfflineSpeaker.SelectedIndexChanged -= new System.EventHandler(this.cmbSrDragonOfflineSpeaker_SelectedIndexChanged); } catch { }
                try { this.cmbSrDragonOfflineSpeaker.DropDown -= new System.EventHandler(this.DragonProfileComboBox_DropDown); } catch { }
                try { this.cmbDpmSRAvailableProfiles.SelectedIndexChanged -= new System.EventHandler(this.cmbDpmSRAvailableProfiles_SelectedIndexChanged); } catch { }
                try { this.radSrIsLocalProfileUsed.CheckedChanged -= new System.EventHandler(this.radSrIsLocalProfileUsed_CheckedChanged); } catch { }
                try { this.radSrIsSimpleRoamingUsed.CheckedChanged -= new System.EventHandler(this.radSrIsSimpleRoamingUsed_CheckedChanged); } catch { }
                try { this.panFolderList.FolderSettingsChanged -= new System.EventHandler(this.panFolderList_FolderSettingsChanged); } catch { }
                try
                {
                    // Every _srViewModel handler is removed first. Deinitialize, together with the
                    // ProfileTrained unhook, runs only if the model was initialized and the
                    // application is not in admin mode. The field is set to null in all cases once
                    // the model existed.
                    if (_srViewModel != null)
                    {
                        try { _srViewModel.PreviewUseLocalProfiles -= _srViewModel_PreviewUseLocalProfiles; }   catch { }
                        try { _srViewModel.PreviewUseRoamingProfiles -= _srViewModel_PreviewUseRoamingProfiles; } catch { }
                        try { _srViewModel.PreviewEnableQueueForEnterprise -= _srViewModel_PreviewEnableQueueForEnterprise; } catch { }
                        try { _srViewModel.ErrorOccured -= _srViewModel_ErrorOccured; } catch { }
                        try { _srViewModel.ShowSimpleRoamingWizard -= _srViewModel_ShowSimpleRoamingWizard; } catch { }
                        try { _srViewModel.SettingChanged -= OnSettingsChanged; } catch { }
                        try { _srViewModel.SelectUserFinished -= _srViewModel_SelectUserFinished; } catch { }
                        try { _srViewModel.AfterDragonWrapperReset -= _srViewModel_AfterDragonWrapperReset; } catch { }
                        if (_srViewModel.IsInitialized && !SpExec.Common.Environment.ApplicationInfo.I.IsInAdminMode)
                        {
                            try { SingletonManager.DragonProfileManager.ProfileTrained -= UpdateSRProfileTrainedWarning; } catch { }
                            _srViewModel.Deinitialize();
                        }
                        _srViewModel = null;
                    }
                }
                catch { }

                // Unhooks the startup folder panel's change and image callbacks, then disposes the
                // dictation list filter page explicitly.
                try { panStartupFolder.FolderChanged -= OnSettingsChanged; } catch { }
                try { panStartupFolder.GetTreeNodeImage -= OnGetTreeNodeImage; } catch { }
                try { tpWLLayoutDictListFilters.Dispose(); } catch { }
                // Detaches external page events for every mapped page; unlike the steps above,
                // this loop is not wrapped in try/catch.
                if (_tabPagesMapping != null)
                {
                    _tabPagesMapping.Values.ForEach(page =>
                    {
                        DetachExternalPageEvents(page);
                    });
                }

                // Disposes the container that holds the components registered in it.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base class always gets the call, with the same disposing value, after the local
            // cleanup.
            base.Dispose(disposing);
        }
        #endregion

        #endregion
    }
}
