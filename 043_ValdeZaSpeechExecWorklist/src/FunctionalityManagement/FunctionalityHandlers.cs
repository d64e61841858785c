/*
 * Static command handlers that the worklist's menus, toolbar and hotkeys reach, each turning one
 * user action into calls on the main form, the active grid controller, the folder tree and the
 * dictation, delivery, device and playback controllers. Most list commands follow the same path:
 * take the active FileListController, read the selected file specs, drop those that are locked,
 * adaptation or otherwise ineligible, confirm through a dialog, act, then refresh rows, reselect
 * and update the enabled state of commands. The handlers share singleton state such as
 * WorklistMainClass.I, MainGridController.ActiveController, FolderDSManager.I,
 * UserSettController.QuickAccess and the single DictContWrapper.DictPropUI dialog object, so event
 * handlers attached to that object are detached again in finally blocks. Nearly every handler logs
 * its entry with Trace.LogEnter and turns exceptions into a user message through
 * ErrorHelper.ShowErrorMessage rather than letting them escape.
 */
using System;
using ValdeZa.SpeechExec.Worklist.DPMAutoDownload;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.ExtensionMethods;
using ValdeZa.SpeechExec.Common.Forms;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.EventHandling;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Properties;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.ViewModel;
using ValdeZa.SpeechExec.Worklist.Workflow;
using Process = System.Diagnostics.Process;
using DR = System.Windows.Forms.DialogResult;
using DBut = System.Windows.Forms.MessageBoxButtons;
using DIcon = System.Windows.Forms.MessageBoxIcon;
using GUICore = global::SpeechExec.Core.UI.WinForms.Forms;
using SharedStrings = global::SpExec.Core.UI.Resources.Strings;
using Help = ValdeZa.SpeechExec.Worklist.Forms.Help;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// Holds only static members; the sealed modifier and the private constructor below mean no
    /// instance is ever created, and every piece of state used here lives in other singletons.
    /// </summary>
    internal sealed class FunctionalityHandlers
    {
        /// <summary>
        /// Private so that callers reach the handlers only through the static members.
        /// </summary>
        private FunctionalityHandlers() { }

        #region App Management
        /// <summary>
        /// Activates the main window of the application (if it is minimized), brings it to front and gives keyboard focus to it
        /// </summary>
        internal static void activateApplication() {
            // Needs WorklistMainClass.I to be set: WLMainForm returns null otherwise, and the call
            // on the next line would then throw.
            Trace.LogEnter("FunctionalityHandlers", "activateApplication");
            WLMainForm.activateWindow();
        }

        /// <summary>
        /// Collapses the workflow client window into the Windows system tray
        /// </summary>
        internal static void hideApplication() {
            Trace.LogEnter("FunctionalityHandlers", "hideApplication");
            // The size is stored to local preferences first, while the window still has its
            // visible size; storing it after the move to the tray would capture the hidden state
            // instead.
            WLMainForm.storeSizeToUserLocalPreferences();
            WLMainForm.minimizeApplicationToTray();
        }

        /// <summary>
        /// Minimizes the workflow client window into the Windows task bar
        /// </summary>
        internal static void minimizeApplication() {
            // Unlike hideApplication, no size is stored here, because the window only goes to the
            // task bar.
            Trace.LogEnter("FunctionalityHandlers", "minimizeApplication");
            WLMainForm.minimizeApplication();
        }

        /// <summary>
        /// Shows confirmation dialog about logging off the currently authenticated user and logs off it if the user agrees with it
        /// </summary>
        internal static void logOffApplication() {
            // Any exception from the dialog or from closing is only logged, so a failed log-off
            // leaves the application running without showing an error.
            Trace.LogEnter("FunctionalityHandlers", "logOffApplication");
            try {
                // The confirmation text is filled with the current user name; only OK leads on,
                // and Cancel or closing the box leaves everything as it was.
                if (DR.OK == FormManager.MsgBox(
                        string.Format(WLStrings.MESSAGE_CONFIRM_LOG_OFF, SpeechExecEnvironment.I.UserName),
                        WLStrings.MESSAGE_TITLE_CONFIRM_LOG_OFF,
                        DBut.OKCancel, DIcon.Question)) {
                    // MainForm can be a form of another type, so the log-off flag is set only when
                    // it really is a FrmWorkListMain, and it is set before exitApplication so the
                    // closing form can already read it.
                    FrmWorkListMain frmWkLMain = WorklistMainClass.I.MainForm as FrmWorkListMain;
                    if (frmWkLMain != null) {
                        frmWkLMain.LoggedOffApplication = true;
                    }
                    // Log-off and plain exit end the same way; the only difference is the flag set
                    // above.
                    exitApplication();
                }
            } catch (Exception ex) {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Closes the application
        /// </summary>
        internal static void exitApplication() {
            Trace.LogEnter("FunctionalityHandlers", "exitApplication");
            // Goes through MainForm, which may be another form than the NormalMainForm behind
            // WLMainForm; when WorklistMainClass.I is null, MainForm is null and Close throws at
            // the caller.
            MainForm.Close();
        }

        /// <summary>
        /// Null-safe access to the application's main form: yields null instead of throwing while
        /// the main class singleton does not exist.
        /// </summary>
        private static Form MainForm {
            get { return WorklistMainClass.I != null ? WorklistMainClass.I.MainForm : null; }
        }

        /// <summary>
        /// The normal main window typed as FrmWorkListMain; most handlers in this class use it
        /// without a null test and so assume the main class is already initialized.
        /// </summary>
        internal static FrmWorkListMain WLMainForm {
            get { return WorklistMainClass.I != null ? WorklistMainClass.I.NormalMainForm : null; }
        }
        #endregion App Management

        #region Screen Management
        /// <summary>
        /// Toggles the visibility of the toolbar in the main window and updates the associated menu item and toolbar button state
        /// </summary>
        internal static void toggleShowToolbar() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowToolbar");
            // The new state is the negation of the current visibility; the preference is stored
            // after setShowToolbar, so the value read back is the visibility that really resulted.
            setShowToolbar(!WLMainForm.MainToolbarHost.Visible);
            // Preferences are keyed by the user role as an integer plus the menu item's
            // localization ID, so each role keeps its own toolbar choice.
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_TOOLBAR.LocalizationID, WLMainForm.MainToolbarHost.Visible);
        }

        /// <summary>
        /// Sets the visibility of the toolbar in the main window and updates the associated menu item and toolbar button state
        /// </summary>
        /// <param name="bVisible">
        /// <b>true</b>: the toolbar is shown as a result of this operation<br/><b>false</b>: the toolbar is hidden as a result of this operation
        /// </param>
        internal static void setShowToolbar(bool bVisible) {
            // Unlike toggleShowToolbar, this method does not store the preference; callers that
            // want the choice to persist must store it themselves.
            Trace.LogEnter("FunctionalityHandlers", "setShowToolbar", "{0}", bVisible);

            // The host is shown or hidden first, and the checked state of the toolbar command is
            // then set to the same value so menu and toolbar stay in step.
            WLMainForm.MainToolbarHost.Visible = bVisible;
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_TOOLBAR.ID, bVisible);
        }

        /// <summary>
        /// Toggles the visibility of the status bar in the main window and updates the associated menu item and toolbar button state
        /// </summary>
        internal static void toggleShowStatusbar() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowStatusbar");
            // The form performs the toggle and returns the resulting visibility, which is then
            // used for both the checked state and the stored preference.
            bool bVisible = WLMainForm.toggleShowStatusbar();
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_STATUSBAR.ID, bVisible);
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_STATUSBAR.LocalizationID, bVisible);
        }

        /// <summary>
        /// Toggles the visibility of the folder tree and updates the associated menu item and toolbar button state
        /// </summary>
        internal static void toggleShowFolderTree() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowFolderTree");
            // Panel toggles are handed to the form with the panel type; no preference is stored
            // here, unlike the toolbar, status bar and grid line toggles.
            WLMainForm.ToggleShowPanel(WorklistPanelType.FolderTree);
        }

        /// <summary>
        /// Toggles the visibility of the DPM devices list and updates the associated menu item and toolbar button state
        /// </summary>
        internal static void toggleShowDevicesTree() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowDevicesTree");

            // Devices tree visibility is switched by the form's own method rather than
            // ToggleShowPanel.
            WLMainForm.toggleShowDpmTree();
        }

        /// <summary>
        /// Toggles the visibility of the filtering panel in the current list view and updates the associated menu item and toolbar button state
        /// </summary>
        internal static void toggleShowFilterPanel() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowFilterPanel");
            // Same panel mechanism as the folder tree, with the filter panel type.
            WLMainForm.ToggleShowPanel(WorklistPanelType.Filter);
        }

        /// <summary>
        /// Toggles the visibility of the recognizable dictations panel and updates the associated menu item
        /// </summary>
        internal static void toggleShowRecognizableDictations() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowRecognizableDictations");
            // Same panel mechanism, with the speech recognition panel type.
            WLMainForm.ToggleShowPanel(WorklistPanelType.SpeechRecognition);
        }

        /// <summary>
        /// Toggles the visibility of the grid lines in the dictation list and updates the associated menu item and toolbar button state
        /// </summary>
        internal static void toggleShowGridLines() {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowGridLines");

            // The form toggles the grid lines and returns the new state, which drives both the
            // checked command state and the per-role preference.
            bool bShowGridLines = WLMainForm.toggleShowGridLines();
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_GRIDLINES.ID, bShowGridLines);
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_GRIDLINES.LocalizationID, bShowGridLines);
        }

        /// <summary>
        /// Reset the main window layout to it's defaut settings
        /// </summary>
        internal static void resetUIToDefaults() {
            Trace.LogEnter("FunctionalityHandlers", "resetUIToDefaults");
            // The dock layout is reset first; each element below is then set to its default in
            // three steps (form, command checked state, stored preference) so the next start shows
            // the same layout.
            WLMainForm.ResetDockLayout();

            // Hide Gridlines
            WLMainForm.setShowGridLines(false);
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_GRIDLINES.ID, false);
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_GRIDLINES.LocalizationID, false);

            // Show Toolbar
            WLMainForm.MainToolbarHost.Visible = true;
            // Toolbar is made visible directly here rather than through setShowToolbar, so the
            // preference is stored explicitly on the next line.
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_TOOLBAR.ID, true);
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_TOOLBAR.LocalizationID, true);

            // Show Speechrecognition
            if (UserSettController.QuickAccess.SR_UseDragonRecognition && SingletonManager.DragonEnvironment.IsDragonAvailable) {
                // The extra true argument is passed only for the recognition panel entry; the
                // other resets use the two-argument form.
                MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL.ID, true, true);
                LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_RECOGNITION_PANEL.LocalizationID, true);
            }

            // Show Statusbar
            WLMainForm.setShowStatusbar(true);
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_STATUSBAR.ID, true);
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_STATUSBAR.LocalizationID, true);
        }
        #endregion Screen Management

        #region Settings
        /// <summary>
        /// Shows the general settings dialog
        /// </summary>
        internal static void showGeneralSettingsDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showGeneralSettingsDialog");
            try {
                // Opens the dialog on its default page; any failure is shown to the user rather
                // than only logged.
                UserSettController.I.showGeneralSettingsDialog();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Shows the General Settings Diaolog and activates the Folders page
        /// </summary>
        internal static void showFolderSettingsInGeneralSettings() {
            Trace.LogEnter("FunctionalityHandlers", "showFolderSettingsInGeneralSettings");
            // Has no try/catch, unlike the sibling settings handlers, so an exception here reaches
            // the caller.
            UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.Folders);
        }

        /// <summary>
        /// Shows the OS audio properties dialog screen
        /// </summary>
        internal static void showOSAudioPropertiesDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showOSAudioPropertiesDialog");
            try {
                // Starts control.exe with the argument read from the registry settings; a failure
                // to start is only logged, with no message to the user.
                Process.Start("control.exe",
                              CommonRegistrySettings.CommonInstance.SoundsAndAudioDevicesControl);
            } catch (Exception ex) {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Shows the general settings dialog for the main DPM-related configuraiton item
        /// </summary>
        /// <remarks>THIS METHOD EXISTS TO NOT ENFORCE THE REFERENCING OF THE GENERAL SETTINGS MANAGEMENT OBJECT BY SPECIAL HANDLER FACTORIES</remarks>
        internal static void ShowDpmSettings() {
            Trace.LogEnter("FunctionalityHandlers", "ShowDpmSettings");
            try {
                // Opens the general settings dialog directly on the device advanced settings node.
                UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.DPMAdvSettings);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Shows the general settings dialog for the main SpeechAir-related configuraiton item
        /// </summary>
        /// <remarks>THIS METHOD EXISTS TO NOT ENFORCE THE REFERENCING OF THE GENERAL SETTINGS MANAGEMENT OBJECT BY SPECIAL HANDLER FACTORIES</remarks>
        internal static void ShowSpeechAirSettings() {
            Trace.LogEnter("FunctionalityHandlers", "ShowSpeechAirSettings");
            try {
                // Same as ShowDpmSettings, but preselects the download node of the other device
                // family.
                UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.SpeechAirDownload);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void ShowDpmOrSpeechAirSettings() {

            // Chooses the settings page by connection state: if the controller for the second
            // device family reports IsConnected, its download page is opened, otherwise the DPM
            // advanced settings page.
            Trace.LogEnter("FunctionalityHandlers", "ShowDpmOrSpeechAirSettings");
            try {
                if (SpeechAirController.I.IsConnected) {
                    UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.SpeechAirDownload);
                } else {
                    UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.DPMAdvSettings);
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void ShowMasterDataTemplateUploadDialog() {
        }

        /// <summary>
        /// Shows the general settings dialog for the FootControl settings
        /// </summary>
        internal static void ShowFootControlSettings() {
            Trace.LogEnter("FunctionalityHandlers", "ShowFootControlSettings");
            try {
                // Opens the general settings dialog on the foot control node.
                UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.FootControl);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Shows the configuration wizard for the SpeechMike devices
        /// </summary>
        internal static void ShowSpeechMikeSettings() {
            Trace.LogEnter("FunctionalityHandlers", "ShowSpeechMikeSettings");
            try {
                // Starts the device configuration wizard for every supported device type.
                SpeechMike2ConfigHelper.I.showSpeechMikeDeviceConfigWizard(AudioManager.Enums.SpeechMikeDeviceType.All);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Shows the configuration wizard for the SpeechOne microphone
        /// </summary>
        internal static void ShowSpeechOneSettings() {
            Trace.LogEnter("FunctionalityHandlers", "ShowSpeechOneSettings");
            try {
                // Same wizard as ShowSpeechMikeSettings, restricted to the single device type
                // passed here.
                SpeechMike2ConfigHelper.I.showSpeechMikeDeviceConfigWizard(AudioManager.Enums.SpeechMikeDeviceType.SpeechOne);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        #endregion Settings

        /// <summary>
        /// Outcome of showRemoveReadOnlyFlagOfDictation. A new value has both fields false; that
        /// combination is what a caller sees when the volume is read-only or when removing the flag
        /// threw an exception.
        /// </summary>
        internal struct RemoveReadOnlyResult {
            // results of the RemoveReadOnlyFlag operation
            internal bool UserCanceled; // prompt user about removing readonly flag
            internal bool ReadOnlyRemoved; // read-only flag removal procedure succeeded (or wasn't needed)
        }
        /// <summary>
        /// Decides whether a dictation may be written to. Trace: volume read-only gives both fields
        /// false; dictation not read-only gives ReadOnlyRemoved true without prompting; dictation
        /// read-only and skipConfirmation or OK clears the flag and gives ReadOnlyRemoved true;
        /// Cancel gives UserCanceled true.
        /// </summary>
        internal static RemoveReadOnlyResult showRemoveReadOnlyFlagOfDictation(string sDictFile, string confirmMessage, bool skipConfirmation) {
            Trace.LogEnter("FunctionalityHandlers", "showRemoveReadOnlyFlagOfDictation", "{0}, {1}, {2}", sDictFile, confirmMessage, skipConfirmation);
            RemoveReadOnlyResult result = new RemoveReadOnlyResult();
            try {
                // The check is made on the volume holding the dictation's directory; on a
                // read-only volume nothing is attempted and the flag cannot be removed.
                if (!new VolumeInfo(DirectoryHelper.getDirectory(sDictFile, true)).ReadOnly) {
                    if (WorkflowManager.isDictationReadOnly(sDictFile)) {
                        // The prompt is shown through the main form's worklist-thread helper;
                        // skipConfirmation short-circuits it, so callers can prompt once and clear
                        // later files silently.
                        if (skipConfirmation || DR.OK == WLMainForm.showMsgBoxInWLThread(confirmMessage, WLStrings.MESSAGE_TITLE_READONLY_DICT, DBut.OKCancel, DIcon.Question)) {
                            // Passing false to HandleReadOnlyFlag clears the flag; if it throws,
                            // ReadOnlyRemoved stays false and the catch below reports the error.
                            DictContWrapper.DictFileMan.HandleReadOnlyFlag(sDictFile, false);
                            result.ReadOnlyRemoved = true;
                        } else {
                            result.UserCanceled = true;
                        }
                    } else {
                        result.ReadOnlyRemoved = true;
                    }
                }
            } catch (Exception ex) {
                // The error is shown with the exception text appended; the result returned is
                // whatever was set before the failure, normally both flags false.
                MessageBox.Show(WLMainForm, WLStrings.MESSAGE_ERROR_CANT_REMOVE_READ_ONLY_FLAG + Environment.NewLine + ErrorHelper.ErrorString(ex), SharedStrings.ERROR_GENERIC_TITLE, DBut.OK, DIcon.Error);
            }

            // Callers treat UserCanceled as a stop; other outcomes let them continue, some in
            // locked or read-only mode.
            return result;
        }

        internal static void showDeliveryInfoDialog() {
            // Shows the delivery details of one dictation, taken from the selected row or, if no
            // row is selected, from the row of the selected cell.
            Trace.LogEnter("FunctionalityHandlers", "showDeliveryInfoDialog");
            FileListController flc = MainGridController.ActiveController as FileListController;
            if (flc == null) {
                // Reached only when the active grid controller is not a file list controller; the
                // raw text box is shown and nothing else happens.
                MessageBox.Show("FrmWorkListMain.showDeliveryInfoDialog() problem");
                return;
            }
            DSFILELIST.DICTATIONRow row = flc.Grid.SelectedDataRow as DSFILELIST.DICTATIONRow;
            if (row == null) {
                // Fallback for the case where the user selected a cell rather than a whole row.
                row = flc.Grid.SelectedCellsDataRow as DSFILELIST.DICTATIONRow;
            }

            if ((row != null) && (DeliveryController.I != null)) {
                // The row is refreshed by reference before use; the null test that follows also
                // covers a refresh that replaces the row with null.
                flc.refreshRow(ref row);
                // The dialog opens only for rows whose inner delivery flag is set; other rows are
                // silently ignored.
                if ((row != null && row.INNER_ISDELIVERY)) {
                    try {
                        // The delivery column is read with an as-cast, so a DBNull or non-string
                        // value is passed on as null.
                        DeliveryController.I.showDictationDeliveryPropDialog(row.FILESPEC, row["Delivery"] as string);
                    } catch (Exception exc) {
                        ErrorHelper.ShowErrorMessage(exc);
                    }
                }
            }
        }

        #region Control dictation list
        /// <summary>
        /// Sends all selected eligible dictations in the list to the transcription service
        /// </summary>
        internal static void SendSelectedDictationsForTranscriptionService() {
            // Path: active file list, archive check, selection, eligibility filter, confirmation
            // dialog with optional speaker count, clearing of previous service errors, then a
            // state change to TRANSCRIPTION_PENDING and a command state refresh.
            Trace.LogEnter("FunctionalityHandlers", "SendSelectedDictationsForTranscriptionService");
            FileListController flc = null;
            try {
                flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.SendSelectedDictationsForTranscriptionService() problem");
                    return;
                }

                // Dictations in an archive folder are refused as a whole with a warning, before
                // any file is inspected.
                if (FolderTreeController.IsArchiveFolderSelected) {
                    FormManager.MsgBox(WLStrings.MESSAGE_WARNING_ARCHIVED_DICTATIONS_CANNOT_BE_SENT_FOR_TS, CommonStrings.WARNING, DBut.OK, DIcon.Warning);
                    return;
                }

                // An empty selection ends the command silently.
                string[] selectedDictationFileSpecs = flc.SelectedDictationFileSpecs;
                if (selectedDictationFileSpecs.Length == 0) {
                    return;
                }

                List<string> arrDictFiles = new List<string>();
                // Each file is kept only when its property object exists and it is eligible both
                // by its properties and by its current state.
                foreach (string sDictFile in selectedDictationFileSpecs) {
                    IDictationProperty dictationProperty = DictContWrapper.getDictationPropertyObject(sDictFile);

                    if ((dictationProperty != null) && Utilities.IsDictationEligibleForTSOrSpeechLiveSR(dictationProperty) &&
                         Utilities.IsDictationEligibleForTSOrSpeechLiveSRByState(dictationProperty.State)) {
                        arrDictFiles.Add(sDictFile);
                    }
                }

                // The filtered list replaces the selection from here on; for example, three
                // selected files of which one is eligible continue as a one-element array, and
                // zero eligible ends silently.
                selectedDictationFileSpecs = arrDictFiles.ToArray();
                if (selectedDictationFileSpecs.Length == 0) {
                    return;
                }

                // The speaker count controls appear only when the multi-speaker setting is on; the
                // same flag gates filling and saving them below.
                bool showSpeakerOptions = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceMultiSpeakerTSEnabled;

                using (GUICore.FrmTaskDialog frmSendTSConfirmation = new GUICore.FrmTaskDialog()) {
                    frmSendTSConfirmation.Title = WLStrings.TITLE_SEND_FOR_TRANSCRIPTION_SERVICE;
                    frmSendTSConfirmation.Message = "";
                    frmSendTSConfirmation.Icon = System.Drawing.SystemIcons.Question;
                    if (showSpeakerOptions) {
                        frmSendTSConfirmation.NumberOfSpeakersText = WLStrings.TEXT_TS_NUMBER_OF_SPEAKERS;
                    }

                    // Button 0 returns 6 and button 1 returns 7, which are the numeric values of
                    // DialogResult.Yes and DialogResult.No; only the first button leads to
                    // sending.
                    frmSendTSConfirmation.SetButtonOptions(0, WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_YES, "", 
                                WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_YES_EXPLANATION_HIGHLIGHT, 6 /* DR.Yes */, null);
                    frmSendTSConfirmation.SetButtonOptions(1, WLStrings.TEXT_CANCEL,
                                WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_NO_EXPLANATION, 7 /* DR.No */);
                    frmSendTSConfirmation.IsCancelable = true;

                    if (showSpeakerOptions) {
                        // The drop-down must be filled before ShowDialog so the user can choose
                        // from it.
                        new FunctionalityHandlersHelpers().FillNumberOfSpeakers(frmSendTSConfirmation); // set up the speaker drop down items
                    }

                    // The dialog is owned by the top-most form; No, cancel or closing the dialog
                    // all end the command without changes.
                    if (frmSendTSConfirmation.ShowDialog(FormManager.I.TopMostForm) != (int)DR.Yes) {
                        return;
                    }

                    // The chosen speaker count is written only after the user confirmed, to the
                    // defaults and to the meta files of the filtered dictations.
                    if (showSpeakerOptions) {
                        int selectedSpeakerNumberIsOther = frmSendTSConfirmation.SelectedNumberOfSpeakersOption;
                        new FunctionalityHandlersHelpers().SaveSelectedNumberOfSpeakers(selectedDictationFileSpecs, selectedSpeakerNumberIsOther); // save it to the right defaults and meta files
                    }
                }

                // Previous service errors are cleared before the state change, so the queued
                // dictations do not carry errors from an earlier attempt.
                new FunctionalityHandlersHelpers().ClearSELiveLastDictationErrors(selectedDictationFileSpecs); // clear the SpeechLive service dictation errors

                // The last argument false means dictation positions are not reset by this state
                // change.
                DictStateHelper.ChangeDictationState(selectedDictationFileSpecs, enDictationState.TRANSCRIPTION_PENDING, false);
                // Re-evaluates which commands are enabled, since the selected rows now have a new
                // state.
                flc.updateRowRelatedFunctionality();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void SendSelectedDictationsForVoiceRecognition() {
            // Mirrors SendSelectedDictationsForTranscriptionService, but always asks for a
            // recognition language and queues the dictations for online speech recognition instead
            // of transcription.
            Trace.LogEnter("FunctionalityHandlers", "SendSelectedDictationsForVoiceRecognition");

            try {
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.SendSelectedDictationsForVoiceRecognition() problem");
                    return;
                }

                // Archive folders are refused with a warning specific to this service.
                if (FolderTreeController.IsArchiveFolderSelected) {
                    FormManager.MsgBox(WLStrings.MESSAGE_WARNING_ARCHIVED_DICTATIONS_CANNOT_BE_SENT_FOR_SPEECHLIVE_SR, CommonStrings.WARNING, DBut.OK, DIcon.Warning);
                    return;
                }

                string[] selectedDictationFileSpecs = flc.SelectedDictationFileSpecs;
                if (selectedDictationFileSpecs.Length == 0) {
                    return;
                }

                List<string> selectedDictFiles = new List<string>();
                foreach (string sDictFile in selectedDictationFileSpecs) {
                    IDictationProperty dictationProperty = DictContWrapper.getDictationPropertyObject(sDictFile);

                    // Uses the same two eligibility checks as the transcription command, so the
                    // same dictations qualify for both.
                    if ((dictationProperty != null) && Utilities.IsDictationEligibleForTSOrSpeechLiveSR(dictationProperty) &&
                         Utilities.IsDictationEligibleForTSOrSpeechLiveSRByState(dictationProperty.State)) {
                        selectedDictFiles.Add(sDictFile);
                    }
                }

                selectedDictationFileSpecs = selectedDictFiles.ToArray();
                if (selectedDictationFileSpecs.Length == 0) {
                    return;
                }

                using (GUICore.FrmTaskDialog frmSendSRConfirmation = new GUICore.FrmTaskDialog()) {
                    frmSendSRConfirmation.Title = WLStrings.TITLE_SEND_TO_SPEECHLIVE_VOICE_RECOGNITION;
                    frmSendSRConfirmation.Message = "";
                    frmSendSRConfirmation.Icon = System.Drawing.SystemIcons.Question;
                    // The dialog's speaker label property carries the language label here; the
                    // drop-down filled below holds languages.
                    frmSendSRConfirmation.NumberOfSpeakersText = WLStrings.TEXT_SPEECHLIVE_VOICE_RECOGNITION_LANGUAGE;

                    frmSendSRConfirmation.SetButtonOptions(0, WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_YES, "",
                                WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_YES_EXPLANATION_HIGHLIGHT, 6 /* DR.Yes */, null);
                    frmSendSRConfirmation.SetButtonOptions(1, WLStrings.TEXT_CANCEL,
                                WLStrings.TEXT_SEND_FOR_TRANSCRIPTION_SERVICE_NO_EXPLANATION, 7 /* DR.No */);
                    frmSendSRConfirmation.IsCancelable = true;

                    // Languages are loaded into the dialog before it is shown.
                    new FunctionalityHandlersHelpers().FillVoiceRecognitionLanguages(frmSendSRConfirmation); // set up the language drop down items

                    if (frmSendSRConfirmation.ShowDialog(FormManager.I.TopMostForm) != (int)DR.Yes) {
                        return;
                    }
                    // The selected language is saved to the defaults and meta files only after the
                    // user chose Yes.
                    var selectedOption = frmSendSRConfirmation.SelectedVoiceRecLanguageOption;
                    new FunctionalityHandlersHelpers().SaveSelectedVoiceRecognitionLanguage(selectedDictationFileSpecs, selectedOption); // save it to the right defaults and meta files
                }

                new FunctionalityHandlersHelpers().ClearSELiveLastDictationErrors(selectedDictationFileSpecs); // clear the SpeechLive service dictation errors

                // Dictation positions are not reset, as with the transcription command.
                DictStateHelper.ChangeDictationState(selectedDictationFileSpecs, enDictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION, false);

                flc.updateRowRelatedFunctionality();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        #endregion Control dictation list

        #region Dictation properties
        /// <summary>
        /// Shows the dictation properties dialog of the dictation opened in the player, or the dictation properties dialog for the dictations selected in the list
        /// </summary>
        internal static void ShowUiDependentDictationPropertiesDialog() {
            Trace.LogEnter("FunctionalityHandlers", "ShowUiDependentDictationPropertiesDialog");

            // When no file is open in the player, the list's properties dialog is shown only if
            // its command is currently enabled; otherwise the open player shows the dialog for its
            // own file.
            if (!PlayRecController.I.IsFileOpen) {
                if (FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_EDIT_DICT_PROPERTIES)) {
                    showDictationPropertiesDialog();
                }
            } else {
                PlayRecController.I.ShowDictationPropertyDialog();
            }
        }

        /// <summary>
        /// Shows the dictation properties dialog screen for the dictations currently selected in the list
        /// </summary>
        internal static void showDictationPropertiesDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showDictationPropertiesDialog");

            try {
                // Resolves the active file list and hands its grid and controller to the overload
                // below, which does the work.
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    // Shown only when the active grid controller is not a file list controller.
                    MessageBox.Show("FrmWorkListMain.showDictationPropertiesDialog() problem");
                    return;
                }

                showDictationPropertiesDialog(flc.Grid, flc);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Shows the dictation properties dialog screen for the dictations currently selected in the list or the current cell in the given grid
        /// </summary>
        internal static bool showDictationPropertiesDialog(WorklistGrid grid, FileListController _c) {
            // Shows the shared properties dialog for the selected rows, or for the row of the
            // selected cell with that cell's column preselected. Returns true only when the dialog
            // was confirmed and properties were saved for at least one dictation; every early
            // exit, cancel or error returns false. The wait cursor is reset in the finally block.
            Trace.LogEnter("FunctionalityHandlers", "showDictationPropertiesDialog");
            try {
                WorklistMainClass.I.MainForm.Cursor = Cursors.WaitCursor;
                string sIDToEdit = null;

                // sDictFileNames is sized from the selected rows and filled below; when nothing is
                // selected, both arrays are replaced with single-element ones for the cell's row.
                DataRow[] drSelectedRows = grid.SelectedDataRows;
                string[] sDictFileNames = new string[drSelectedRows.Length];
                bool bCanTransferOptionsBeSetToEditable = true;
                if (drSelectedRows.Length == 0) {
                    drSelectedRows = new DataRow[1];
                    // no selected row: use the row of the selected cell
                    drSelectedRows[0] = (DataRow)grid.SelectedCellsDataRow as DSFILELIST.DICTATIONRow;
                    // No row and no cell: the properties command is disabled only when a
                    // controller was passed, and the method returns false.
                    if (drSelectedRows[0] == null){
                        if (_c != null) FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_DICT_PROPERTIES);
                        return false;
                    }

                    sDictFileNames = new string[1];
                    sDictFileNames[0] = ((DSFILELIST.DICTATIONRow)drSelectedRows[0]).FILESPEC;
                    // The cell's column key becomes the property the dialog will focus on when it
                    // opens.
                    sIDToEdit = grid.SelectedCell.Column.Key;
                }else {
                    for (int i = 0; i < drSelectedRows.Length; i++) {
                        sDictFileNames[i] = ((DSFILELIST.DICTATIONRow)drSelectedRows[i]).FILESPEC;
                    }
                }

                DSFILELIST.DICTATIONRow rw;
                bool bIsExtListDetected = false;
                // Each row is refreshed, checked for accessibility and cleared of its read-only
                // flag. Only the first row prompts, because skipConfirmation is true for every row
                // that is not drSelectedRows[0]; with three rows the user is asked once and rows
                // two and three are cleared silently.
                foreach (DataRow currentRow in drSelectedRows) {
                    if (currentRow == null) {
                        // Reached only for a null entry in the row array; the cell's row is then
                        // used and its column becomes the focused property.
                        rw = grid.SelectedCellsDataRow as DSFILELIST.DICTATIONRow;
                        if (rw == null) {
                            if (_c != null) FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_DICT_PROPERTIES);
                            return false;
                        }
                        sIDToEdit = grid.SelectedCell.Column.Key;
                    } else {
                        rw = currentRow as DSFILELIST.DICTATIONRow;
                    }

                    if (_c != null) {
                        // The refresh can replace the row with null when the dictation is gone,
                        // which the next test catches.
                        _c.refreshRow(ref rw);
                    }
                    // A dictation that disappeared while the dialog was being prepared disables
                    // the command, shows a warning and ends with false.
                    if ((currentRow == null) || (rw == null)) {
                        FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_DICT_PROPERTIES);
                        MessageBox.Show(WLMainForm, WLStrings.MESSAGE_SELECTED_DICTATION_HAS_BECOME_UNACCESSIBLE, SharedStrings.ERROR_GENERIC_TITLE, DBut.OK, DIcon.Warning);
                        return false;
                    }

                    RemoveReadOnlyResult removeReadOnlyResult = showRemoveReadOnlyFlagOfDictation(rw.FILESPEC, WLStrings.MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROP_EDIT, !ReferenceEquals(currentRow, drSelectedRows[0]));
                    // Cancelling the read-only prompt ends the whole command, even if other rows
                    // were already cleared.
                    if (removeReadOnlyResult.UserCanceled) {
                        return false;
                    }
                    // If one dictation keeps its read-only flag, the loop stops, and later rows
                    // are neither checked nor unlocked; the dialog is then forced into locked mode
                    // here.
                    if (!removeReadOnlyResult.ReadOnlyRemoved) {
                        bCanTransferOptionsBeSetToEditable = false;
                        DictContWrapper.DictPropUI.ShowAsLocked = true;
                        break;
                    }

                    // ShowAsLocked lives on the shared dialog object; once any row sets it, later
                    // rows skip these checks and the dialog opens read-only for all.
                    if (!DictContWrapper.DictPropUI.ShowAsLocked) {
                        // Any one of these makes the dialog read-only: the row is locked, a row
                        // kept its read-only flag, the user may not edit properties, the file is a
                        // DPM file, or a mail folder is selected.
                        if (rw.LOCKED || !bCanTransferOptionsBeSetToEditable || !DictContWrapper.isDictPropEditableByUser(rw.FILESPEC) || DictContWrapper.isDPMFile(rw.FILESPEC) || FolderTreeController.IsMailFolderSelected) {
                            DictContWrapper.DictPropUI.ShowAsLocked = true;
                        } else {

                            var dictPropObj = DictContWrapper.getDictationPropertyObject(rw.FILESPEC);

                            if (dictPropObj != null) {
                                // A dictation already sent to the transcription or online
                                // recognition service marks the set, and the test after the loop
                                // then locks the dialog.
                                if (Utilities.IsDictationSentForTS(dictPropObj.State) || Utilities.IsDictationSentForSpeechLiveSR(dictPropObj.State))
                                    // Dictation was already sent and processed by TS or SpeechLive
                                    bIsExtListDetected = true;
                            }
                        }
                    }
                }

                // Locks the dialog when a sent dictation was found and nothing had locked it yet.
                if (!DictContWrapper.DictPropUI.ShowAsLocked && bIsExtListDetected) {
                    DictContWrapper.DictPropUI.ShowAsLocked = true;
                }

                // A read-only dialog has no OK button, so only Cancel can close it.
                DictContWrapper.DictPropUI.OKButtonVisible = !DictContWrapper.DictPropUI.ShowAsLocked;
                // Null lets the dialog use its default set of properties.
                DictContWrapper.DictPropUI.AllowedDictPropIDs = null; // use default settings
                // The dialog adapts its contents to the current user role.
                DictContWrapper.DictPropUI.Role = RoleInfo.UserRole;

                //use SettController.UserSettings directly, because it could be changed in Advanced settings
                DictContWrapper.DictPropUI.ShowAuthorAsLocked = UserSettController.QuickAccess.WL_ProhibitToModifyAllFile;

                // Hidden property IDs come from the settings first; when those give no list, the
                // per-role local preferences are used instead.
                HiddenDictPropertiesInfo hiddenDictPropertiesInfo = new HiddenDictPropertiesInfo(UserSettController.QuickAccess.Dict_HiddenDictPropIDs);
                if (hiddenDictPropertiesInfo.HiddenPropertyIDs == null) {
                    hiddenDictPropertiesInfo = LocalPreferencesManager.I.loadHiddenDictationPropertiesInfo(RoleInfo.UserRoleAsInt);
                }

                // The second argument shows the main document entry unless the hidden list
                // contains MAIN_DOCUMENT.
                DictContWrapper.DictPropUI.PrepareDialogBox(sDictFileNames, !hiddenDictPropertiesInfo.HiddenPropertyIDs.Contains(CommonDeclarations.MAIN_DOCUMENT), false);
                // Null when rows were selected, or the selected cell's column key, in which case
                // the dialog focuses that property.
                DictContWrapper.DictPropUI.EditedPropertyID = sIDToEdit;

                // Add Recognition Properties to the Dictation Properties dialog
                if (sDictFileNames.Length == 1) {
                    // get the information
                    var recorgnitionPropertiesToAdd = ValdeZa.SpeechExec.Recognition.RecognitionInformation.RecognitionProperties.DeSerialize(DictContWrapper.DictPropUI.getDictationPropertyObject(sDictFileNames[0], true)
                        .SRInformation);
                    // Recognition details are added only for a single dictation: its stored
                    // recognition information is deserialized and, when that yields an object,
                    // shown as names and values on an extra named tab.
                    if (recorgnitionPropertiesToAdd != null) {
                        DictContWrapper.DictPropUI.AddDictationPropertiesToNamedTab(ValdeZa.SpeechExec.Recognition.Resources.Strings.RECOGNITION_TABNAME, recorgnitionPropertiesToAdd.GetRecognitionPropertiesNames(), recorgnitionPropertiesToAdd.GetRecognitionPropertiesValues());
                    }
                }

                if (hiddenDictPropertiesInfo != null) {
                    // Pushes the hidden list into the dialog after PrepareDialogBox, which was
                    // given only the main-document flag.
                    DictContWrapper.DictPropUI.HiddenPropertyIDs = hiddenDictPropertiesInfo.HiddenPropertyIDs;
                }

                // The same parsing type is reused for the property order setting; its
                // HiddenPropertyIDs list here holds the display order, not hidden IDs.
                hiddenDictPropertiesInfo = new HiddenDictPropertiesInfo(UserSettController.QuickAccess.Dict_DictPropsOrder);
                if (hiddenDictPropertiesInfo != null && hiddenDictPropertiesInfo.HiddenPropertyIDs != null) {
                    // the last offline SR result text is shown at the position of the offline SR retry count
                    try {
                        // The last offline result text is inserted at the position of the retry
                        // count; any failure is only logged, so the dialog still opens with the
                        // order read from settings.
                        int curDialogIndex = hiddenDictPropertiesInfo.HiddenPropertyIDs.IndexOf(CommonDeclarations.SPEECHKIT_OFFLINESR_RETRYCOUNT);
                        hiddenDictPropertiesInfo.HiddenPropertyIDs.InsertOrAdd(curDialogIndex, CommonDeclarations.SPEECHKIT_OFFLINESR_LASTRESULTTEXT);
                    } catch (Exception exc) {
                        Trace.LogError(exc);
                    }

                    DictContWrapper.DictPropUI.PropertiesOrder = hiddenDictPropertiesInfo.HiddenPropertyIDs;
                }

                // The validation handler is attached only for an editable dialog, since a locked
                // dialog has nothing to save.
                if (!DictContWrapper.DictPropUI.ShowAsLocked) {
                    DictContWrapper.DictPropUI.CloseDialogBox += onShowDictPropsDialog_CloseDialogBox;
                }

                // Lets the user change property visibility and order from inside the dialog;
                // detached again in the finally block below.
                DictContWrapper.DictPropUI.EditDictationPropertiesVisibilityAndOrder += ValdeZa.SpeechExec.Worklist.Helpers.ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;

                try {
                    // The wait cursor is removed just before the modal dialog appears, so the user
                    // does not see it while editing.
                    WorklistMainClass.I.MainForm.Cursor = Cursors.Default;
                    DictContWrapper.DictPropUI.ShowDialogBox(WLMainForm);
                } finally {
                    try {
                        // Both handlers are removed after the dialog closes so the shared
                        // DictPropUI object does not carry them into its next use, where they
                        // would run twice.
                        DictContWrapper.DictPropUI.CloseDialogBox -= onShowDictPropsDialog_CloseDialogBox;
                    } catch { /* this might faile if no event handler is attached to the event */ }
                    try {
                        DictContWrapper.DictPropUI.EditDictationPropertiesVisibilityAndOrder -= ValdeZa.SpeechExec.Worklist.Helpers.ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;
                    } catch { /* this might faile if no event handler is attached to the event */ }
                }

                // After a confirmed dialog, only dictations that still exist, are not locked for
                // the current user and are not adaptation dictations receive the changes.
                if (!DictContWrapper.DictPropUI.DialogCanceled) {
                    // remove all locked dictations from the file list
                    List<string> allowedDictFiles = new List<string>(sDictFileNames.Length);
                    IDictationProperty dictPropObj = null;
                    foreach (string curFileName in sDictFileNames) {
                        dictPropObj = DictContWrapper.getDictationPropertyObject(curFileName);

                        if (dictPropObj != null && !DictContWrapper.isLockedForCurrentUser(dictPropObj.Locked, dictPropObj.State, dictPropObj.LastUserName) && !Utilities.isAdaptationDictation(dictPropObj.State)) {
                            allowedDictFiles.Add(curFileName);
                        }
                    }

                    // Nothing writable: for a single file a locked-dictation exception is thrown
                    // and shown by the catch below; for several files the method just returns
                    // false.
                    if (allowedDictFiles.Count == 0) {
                        if (sDictFileNames.Length == 1) {
                            string sNewDictName = Path.GetFileName(sDictFileNames[0]);
                            string sMessage = string.Format("The dictation properties cannot be applied, because the {0} dictation is locked.", sNewDictName);
                            string sUserMessage = string.Format(WLStrings.MESSAGE_ERROR_DICTATION_PROPERTY_SET_FAILED_BECAUSE_IT_IS_LOCKED, sNewDictName);
                            throw new ValdeZa.SpeechExec.Shared.Exceptions.FileOperation.DictationLockedException(sMessage, sUserMessage);
                        }
                        return false;
                    } else {
                        // Saves in normal mode to the allowed subset only, then refreshes command
                        // states on the controller if one was passed.
                        DictContWrapper.DictPropUI.SaveDictationProperties(SpeechExec.DictController.enPropertySaveMode.Save_Normal, allowedDictFiles);
                        if (_c != null) _c.updateRowRelatedFunctionality(true);
                        return true;
                    }
                }
            }catch(Exception ex){
                ErrorHelper.ShowErrorMessage(ex);
            }finally{
                // Runs on every exit path, including the early returns, so the wait cursor never
                // stays on.
                WorklistMainClass.I.MainForm.Cursor = Cursors.Default;
            }
            return false;
        }

        /// <summary>
        /// Attached to the dialog's close event while the properties dialog is editable; all logic
        /// is in validateRequiredDictPropsInDialog.
        /// </summary>
        private static void onShowDictPropsDialog_CloseDialogBox(DictPropUI.DictPropDialogButtonPressedEventArgs e) {
            Trace.LogEnter("FunctionalityHandlers", "onShowDictPropsDialog_CloseDialogBox");
            validateRequiredDictPropsInDialog(e);
        }

        /// <summary>
        /// Sets e.Cancel to keep the properties dialog open. Missing required values with OK:
        /// cancel and list them. Missing values with Cancel, when values were already missing
        /// before the dialog opened: ask, and a Cancel answer keeps the dialog open. All required
        /// values present with OK but invalid directory or file attributes: cancel and show those.
        /// </summary>
        internal static void validateRequiredDictPropsInDialog(DictPropUI.DictPropDialogButtonPressedEventArgs e) {
            Trace.LogEnter("FunctionalityHandlers", "validateRequiredDictPropsInDialog");
            // Without event data or a property set there is nothing to validate, and the close
            // proceeds.
            if (e == null || e.Properties == null) {
                return;
            } else {
                if (!PropertyControls.Classes.PropertyControlHelperFunctions.validateAllRequiredAttributes(e.Properties)) {
                    if (e.PressedButton == DictPropUI.enDictPropDialogPressedButtonEnum.OK) {
                        e.Cancel = true;
                        PropertyHelper.showMissingRequiredPropertiesDialog(FormManager.I.TopMostForm);
                    } else if ((e.PressedButton == DictPropUI.enDictPropDialogPressedButtonEnum.Cancel) && (!e.AllRequiredPropertiesFilledBeforeShow) &&
                               (DR.Cancel == FormManager.MsgBox(WLStrings.MESSAGE_CONFIRM_EMPTY_REQ_DICT_PROP_REALLY_CANCEL, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                                                DBut.OKCancel, DIcon.Warning))) {
                        e.Cancel = true;
                    }
                } else {
                    if (!PropertyControls.Classes.PropertyControlHelperFunctions.validateDirectoryAndFileAttributes(e.Properties, false) &&
                        e.PressedButton == DictPropUI.enDictPropDialogPressedButtonEnum.OK) {
                        e.Cancel = true;
                        PropertyHelper.showProblematicDirectoryAndFilePropertiesDialog(FormManager.I.TopMostForm);
                    }
                }
            }
        }
        #endregion Dictation properties

        #region Filtering
        /// <summary>
        /// Shows Filtering dialog.
        /// </summary>
        internal static void showFilterDesignerDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showFilterDesignerDialog");
            try {
                // Filters are edited on the Filters node of the general settings dialog.
                UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.Filters);
            } catch(Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }

        }
        #endregion Filtering

        #region Import
        /// <summary>
        /// Shows the sounds and audio devices page of the general settings dialog for selecting input and output devices
        /// </summary>
        internal static void showSoundsAndAudioDevicesDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showSoundsAndAudioDevicesDialog");

            try {
                // Input and output devices are chosen on this node of the general settings dialog.
                UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.SoundsAndAudioDevices);
            } catch(Exception exc) {
                ErrorHelper.ShowErrorMessage(exc);
            }
        }

        /// <summary>
        /// Calculates the dictations from the list of provided file names that do not belong to an Adaptation flow
        /// </summary>
        /// <param name="arrDictFiles">The array dictation file names</param>
        /// <returns>The array of the file names belonging to a regular dictation</returns>
        private static string[] GetNonAdaptationDictations(string[] arrDictFiles) {
            // Keeps the order of the input; files with no property object and adaptation
            // dictations are dropped, and an empty input gives an empty array.
            Trace.LogEnter("FunctionalityHandlers", "GetNonAdaptationDictations");
            List<string> dictationFiles = new List<string>();

            IDictationProperty dictionaryObj = null;

            foreach (string dictationFile in arrDictFiles) {
                dictionaryObj = DictContWrapper.getDictationPropertyObject(dictationFile);

                if (dictionaryObj != null && !ValdeZa.SpeechExec.DictController.Utilities.isAdaptationDictation(dictionaryObj.State)) {
                    dictationFiles.Add(dictationFile);
                }
            }

            return dictationFiles.ToArray();

        }


        /// <summary>
        /// Displays the Import Dictation dialog
        /// </summary>
        internal static void showImportDictationDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showImportDictationDialog");

            try {
                // The dialog's request for a destination folder is answered by
                // onImportRequestDestinationFolder, which opens the folder tree picker.
                using (FrmImportDict frmImportDict = new FrmImportDict()) {
                    frmImportDict.RequestDestinationFolder += onImportRequestDestinationFolder;
                    // showing the dialog
                    if (frmImportDict.ShowDialog(MainForm) == DialogResult.Cancel) {
                        return;
                    }

                    // An empty destination ends the import without copying, even after OK.
                    if (string.IsNullOrEmpty(frmImportDict.DestinationPath)) {
                        return;
                    }

                    // DeleteSourceFiles turns the copy into a move, which also selects the
                    // progress title; the new dictation state chosen in the dialog is applied, and
                    // the list is refreshed once after all files are copied.
                    var sourceFilesList = DictCopyHelper.copyDictations(frmImportDict.DestinationPath, frmImportDict.SelectedFiles, frmImportDict.DeleteSourceFiles, true,
                                                                        frmImportDict.DeleteSourceFiles ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING, true, false,
                                                                        frmImportDict.NewDictState, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);

                    // After a move, source files that could not be deleted are listed in a
                    // separate dialog; for a plain copy this list is not checked.
                    if (frmImportDict.DeleteSourceFiles &&
                        sourceFilesList.SourceFilesWasNotDelete != null &&
                        sourceFilesList.SourceFilesWasNotDelete.Count > 0) {
                        using (FrmFileList frmFileList = new FrmFileList(sourceFilesList.SourceFilesWasNotDelete)) {
                            frmFileList.Text = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
                            frmFileList.ShowDialog(WorklistMainClass.I.NormalMainForm);
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Opens the folder picker over the folder tree roots and writes the choice into the event
        /// arguments that FrmImportDict reads.
        /// </summary>
        private static void onImportRequestDestinationFolder(ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.BrowseForFolderEventArgs e) {
            Trace.LogEnter("FunctionalityHandlers", "onImportRequestDestinationFolder");
            try {
                FolderInputHelper.I.showDialog(FolderTreeController.RootTreeNodes, WLStrings.FORM_TITLE_IMPORT_TO_FOLDER, e);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        #endregion Import

        #region Help
        /// <summary>
        /// Offers on-line help about the application
        /// </summary>
        internal static void showHelpContents() {
            Trace.LogEnter("FunctionalityHandlers", "showHelpContents");
            try {
                // Opens the general help; failures are shown to the user.
                Help.I.Show();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void showF1HelpForActiveWindow() {
            Trace.LogEnter("FunctionalityHandlers", "showF1HelpForActiveWindow");
            // The top-most form shows its own help only when it is a FrmBase that opts in to F1
            // help; any other window falls back to the general help contents.
            ValdeZa.SpeechExec.UICommon.Forms.FrmBase activeForm = FormManager.I.TopMostForm as ValdeZa.SpeechExec.UICommon.Forms.FrmBase;
            if ((activeForm != null) && (activeForm.UseF1Help)) {
                activeForm.ShowHelp();
            } else {
                showHelpContents();
            }
        }
        #endregion Help

        #region Dictation list
        internal static void toggleFilteringOfDictationList() {
            Trace.LogEnter("FunctionalityHandlers", "toggleFilteringOfDictationList");
            try {
                // The new state is the opposite of the data source's current UseFilters value.
                bool bFilteringActive = !FolderDSManager.I.UseFilters;
                ValdeZa.SpeechExec.Common.Filtering.GridFilter filter = UserSettController.I.getDefaultFilter();
                // Stores the filter state with the default filter before applying it, so the
                // preference block exists even if applying fails.
                LocalPreferencesManager.I.storeFilteringInfo(RoleInfo.UserRoleAsInt, bFilteringActive, filter); // force create the necessary XML block, if needed
                changeFilteringOfDictationList(bFilteringActive);
                // Turning filtering on can hide rows that are still selected; they are dropped
                // from the selection so later commands act only on rows the user can see.
                if (bFilteringActive) {
                    FileListController flc = MainGridController.ActiveController as FileListController;
                    if (flc != null) {
                        bool bOneOrMoreRowsHidden = false;
                        List<UltraGridRow> lstVisibleSelectedRows = new List<UltraGridRow>();
                        foreach (UltraGridRow gr in flc.Grid.SelectedRows) {
                            // A negative VisibleIndex marks a row the filter has hidden; for
                            // example, four selected rows with one filtered out leave a selection
                            // of three.
                            if (gr.VisibleIndex >= 0) {
                                lstVisibleSelectedRows.Add(gr);
                            } else {
                                bOneOrMoreRowsHidden = true;
                            }
                        }

                        if (bOneOrMoreRowsHidden) {
                            // The selection is replaced only when something was hidden, to avoid
                            // resetting it needlessly.
                            flc.Grid.SelectedRows.All = lstVisibleSelectedRows.ToArray();
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        internal static void changeFilteringOfDictationList(bool bFilteringActive) {
            // Applies a filter state without storing it; toggleFilteringOfDictationList stores the
            // preference before calling here.
            Trace.LogEnter("FunctionalityHandlers", "changeFilteringOfDictationList", "{0}", bFilteringActive);
            try {
                MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_FILTERED_VIEW.ID, bFilteringActive, false);
                FolderDSManager.I.UseFilters = bFilteringActive;
                // The typist tray may not exist, so its filter is updated only when it does.
                if ((TypistTrayManager.I != null)) {
                    TypistTrayManager.I.updateFilter();
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                // Folder node texts are refreshed even when applying the filter failed, since node
                // texts can depend on the filter state.
                FolderTreeController.refreshAllNodeTexts();
            }
        }

        internal static void showColumnSettingsDialog() {
            Trace.LogEnter("FunctionalityHandlers", "showColumnSettingsDialog");
            // The dialog receives the current hidden column IDs and column order as
            // comma-separated strings and returns the edited values in the same arguments.
            var eArgs = new SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventArgs();
            eArgs.HiddenProperties  = UserSettController.QuickAccess.WL_HiddenDictationListColumnIDs;
            eArgs.PropertiesOrder =  UserSettController.QuickAccess.WL_DictationListColumnsOrder;
            ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationListColumnsVisibilityAndOrder(eArgs);
            if (!eArgs.Cancel) {
                // store in the setting item, too, but only if the dialog screen wasn't cancelled
                UserSettController.QuickAccess.WL_HiddenDictationListColumnIDs = eArgs.HiddenProperties;
                UserSettController.QuickAccess.WL_DictationListColumnsOrder = eArgs.PropertiesOrder;
                GridControllerBase activeController = MainGridController.ActiveController;
                // Without an active grid there is nothing to apply to now.
                if (activeController == null) return;
                var propertiesOrder = new System.Collections.Specialized.StringCollection();
                var hiddenProperties = new System.Collections.Specialized.StringCollection();
                propertiesOrder.AddRange(eArgs.PropertiesOrder.Split(','));
                hiddenProperties.AddRange(eArgs.HiddenProperties.Split(','));
                int positionIndex = 1;
                try {
                    // Position tracking is off while columns are moved, so these programmatic
                    // moves are not recorded as user changes; the finally block turns it on again.
                    activeController.watchColPosChanges(false);
                    foreach (string curColID in propertiesOrder) {
                        // A column is visible only when it is neither hidden by the user nor in
                        // the controller's always-hidden list.
                        activeController.setColumnVisibility(curColID, !hiddenProperties.Contains(curColID) && !FileListController.Instance.AlwaysHiddenColumnIDs.Contains(curColID));
                        // Positions are counted from 1 over columns not hidden by the user. Order
                        // "A,B,C" with "B" hidden gives A position 1 and C position 2; an
                        // always-hidden column still takes a position number.
                        if (!hiddenProperties.Contains(curColID)) {
                            activeController.setColumnVisiblePosition(curColID, positionIndex);
                            positionIndex++;
                        }
                    }
                }finally {
                    activeController.watchColPosChanges(true);
                }
            }
        }

        /// <summary>
        /// Determines the index of the first selected row
        /// </summary>
        /// <param name="rows">The collection of selected rows</param>
        /// <returns>The index of the first selected row, -1 if rows is empty </returns>
        private static int GetFirstSelectionIndex(SelectedRowsCollection rows) {
            // Returns the smallest row Index in the collection, not the first one enumerated; for
            // rows with indexes 7, 3 and 5 it returns 3, and for an empty collection -1.
            Trace.LogEnter("FunctionalityHandlers", "GetFirstSelectionIndex");
            int firstSelectionIndex = -1;

            var counter = 0;

            foreach (UltraGridRow gridRow in rows) {
                // The counter only marks the first row, which seeds the minimum.
                if (counter == 0) {
                    firstSelectionIndex = gridRow.Index;
                    counter++;
                } else {
                    if (gridRow.Index < firstSelectionIndex) {
                        firstSelectionIndex = gridRow.Index;
                    }
                }
            }
            return firstSelectionIndex;
        }

        private static void refreshList(bool bWithDSReload) {
            // Defaults: unknown folder existence and, through the next overload, cached reload.
            refreshList(bWithDSReload, null);
        }
        private static void refreshList(bool bWithDSReload, bool? doesFolderExist) {
            // Cache use defaults to true.
            refreshList(bWithDSReload, doesFolderExist, true);
        }
        private static void refreshList(bool bWithDSReload, bool? doesFolderExist, bool useCache) {
            // Refreshes the list while preserving what the user sees: focused control, grid
            // settings, first visible row, selection and first selection index are captured, the
            // folder is optionally reloaded, the list rebuilt, and everything restored afterwards.
            // Nothing happens when no folder node is selected.
            Trace.LogEnter("FunctionalityHandlers", "refreshList", "{0}, {1}, {2}", bWithDSReload, doesFolderExist.HasValue ? doesFolderExist.Value.ToString() : "null", useCache);
            var fn = FolderTreeController.SelectedFolderNode;
            if (fn != null) {
                Control fo = null;
                try {
                    // Reading the active control may throw; the refresh goes on without restoring
                    // focus.
                    fo = WLMainForm.ActiveControl;
                } catch {
                }

                // store selected row(s)
                List<string> selectedIDs = null; // starting value
                // The file spec at the top of the visible area is restored after the refresh so
                // the list does not jump.
                string firstSelectedFileSpec = "";
                WLMainForm.Cursor = Cursors.WaitCursor;
                try {
                    // Grid settings are stored before reloading so the rebuilt grid can pick them
                    // up.
                    MainGridController.storeGridSettings();

                    int firstSelInd = -1;

                    if (MainGridController.ActiveController != null) {
                        firstSelectedFileSpec = MainGridController.ActiveController.Grid.FirstVisibleRowFileSpec;
                        selectedIDs = MainGridController.ActiveController.SelectedDictationFileSpecsAsColl;
                        try {
                            // A failure computing the first selection index only leaves it at -1.
                            firstSelInd = GetFirstSelectionIndex(MainGridController.ActiveController.Grid.SelectedRows);
                        } catch (Exception) {
                            // ignore
                        }
                    }

                    if (bWithDSReload) {
                        // Only this step reloads the folder's data source; without it the list is
                        // rebuilt from existing data.
                        fn.reload(useCache);
                    }
                    // The list elements are rebuilt with the first selection index, so the
                    // refreshed grid can place its selection near where it was.
                    WLMainForm.refreshTreeNodeRelatedDictationElements(false, firstSelInd, doesFolderExist);


                    if (MainGridController.ActiveController != null) {
                        MainGridController.ActiveController.Grid.FirstVisibleRowFileSpec = firstSelectedFileSpec;
                        // Selection is restored by file spec, so rows that moved still end up
                        // selected and removed files simply drop out.
                        MainGridController.ActiveController.reselectSelectedDictations(selectedIDs);
                    }

                    // A quick filter active before the refresh is applied again to the rebuilt
                    // rows.
                    WLMainForm.ReapplyQuickFilterIfActive();
                }
                catch (Exception ex) {
                    // Errors are only logged; the finally block still restores focus and the
                    // cursor.
                    Trace.LogErrorC(ex, "refreshList");
                }finally {
                    if ((fo != null)) {
                        try {
                            // Focus may no longer be settable, for example when the control was
                            // disposed; that failure is ignored.
                            WLMainForm.ActiveControl = fo;
                        } catch {
                        }

                    }

                    WLMainForm.refreshTreeNodeRelatedElements(doesFolderExist); // call this last
                    WLMainForm.Cursor = Cursors.Default;
                }
            }
        }

        internal static void refreshByHotkey() {
            Trace.LogEnter("FunctionalityHandlers", "refreshByHotkey");
            // The hotkey refreshes only when the main worklist window is the top-most form, so it
            // does nothing while another dialog is in front.
            if (FormManager.I.TopMostForm == FormManager.I.WLMain) {
                refreshWithDSReload();
            }
        }

        internal static void refreshWithDSReload() {
            Trace.LogEnter("FunctionalityHandlers", "refreshWithDSReload");
            // Reloads the data source with unknown folder existence.
            refreshWithDSReload(null);
        }

        internal static void refreshWithDSReload(bool? doesFolderExist) {
            Trace.LogEnter("FunctionalityHandlers", "refreshWithDSReload");
            // Reloads the folder data source with cache use on.
            refreshList(true, doesFolderExist);
        }

        internal static void refreshWithoutDSReload() {
            Trace.LogEnter("FunctionalityHandlers", "refreshWithoutDSReload");
            refreshWithoutDSReload(null);
        }


        internal static void refreshWithoutDSReload(bool? doesFolderExist) {
            Trace.LogEnter("FunctionalityHandlers", "refreshWithoutDSReload");
            // Rebuilds the list from the data already loaded, without reloading the folder.
            refreshList(false, doesFolderExist);
        }

        internal static void synchronize() {
            Trace.LogEnter("FunctionalityHandlers", "synchronize");
            // Local work is synchronized first so the reload below sees the result.
            LocalWorkSyncHelper.Synchronize(SynchronizationType.Normal);
            refreshList(true); // always use caching in order to arrive to the same state as it was at start
        }

        internal static void synchronizeWithoutCache() {
            Trace.LogEnter("FunctionalityHandlers", "synchronizeWithoutCache");
            LocalWorkSyncHelper.Synchronize(SynchronizationType.Normal);
            // Same as synchronize, but the reload bypasses the cache.
            refreshList(true, null, false);
        }
        #endregion Dictation list

        #region Clipboard
        /// <summary>
        /// Copy the selected dictation in the dictation list to the clipboard. This will copy the dictation files and use them for pasting
        /// </summary>
        internal static void clipboardCopySelectedDictationByHotkey() {
            Trace.LogEnter("FunctionalityHandlers", "clipboardCopySelectedDictationByHotkey");

            // Only react when the main form or one of its childs has the focus
            // this method is also called when the event is fired from a dictation properties dialog which is still using the hotkey
            if (FormManager.I.TopMostForm == FormManager.I.WLMain) {
                clipboardCopySelectedDictation();
            }
        }

        /// <summary>
        /// Cut the selected dictation in the dictation list to the clipboard. This will copy the dictation files and use them for pasting
        /// </summary>
        internal static void clipboardCutSelectedDictationByHotkey() {
            Trace.LogEnter("FunctionalityHandlers", "clipboardCutSelectedDictationByHotkey");

            // Only react when the main form or one of its childs has the focus
            // this method is also called when the event is fired from a dictation properties dialog which is still using the hotkey
            if (FormManager.I.TopMostForm == FormManager.I.WLMain) {
                clipboardCutSelectedDictation();
            }
        }

        /// <summary>
        /// Paste the dictation stored in the clipboard to the current folder
        /// </summary>
        internal static void clipboardPasteSelectedDictationByHotkey() {
            Trace.LogEnter("FunctionalityHandlers", "clipboardPasteSelectedDictationByHotkey");

            // Only react when the main form or one of its childs has the focus
            // this method is also called when the event is fired from a dictation properties dialog which is still using the hotkey
            if (FormManager.I.TopMostForm == FormManager.I.WLMain) {
                clipboardPasteSelectedDictation();
            }
        }
        #endregion Clipboard

        #region Commands

        #region Dictation list control commands
        /// <summary>
        /// Opens the next dictation which is in a proper state for transcription
        /// </summary>
        internal static void processNextTranscription() {
            Trace.LogEnter("FunctionalityHandlers", "processNextTranscription");
            // Starts with no previous dictation, with the priority check on and with the "nothing
            // to transcribe" message allowed.
            processNextTranscription("", true, true);
        }

        internal static void processNextTranscription(string sPrevProcessedFileSpec, bool bPerformPriorityCheck, bool showNoMoreToTranscribe) {
            Trace.LogEnter("FunctionalityHandlers", "processNextTranscription", "{0}, {1}, {2}", sPrevProcessedFileSpec, bPerformPriorityCheck, showNoMoreToTranscribe);
            // An empty result means no dictation qualifies, and nothing is opened.
            string nextTranscription = getNextTranscription(sPrevProcessedFileSpec, bPerformPriorityCheck, showNoMoreToTranscribe);
            if (!string.IsNullOrEmpty(nextTranscription)) {
                processExistingDictation(nextTranscription);
            }
        }

        /// <summary>
        /// Searches the typist tray view for the next dictation to open. The first pass with
        /// bPerformPriorityCheck honours the urgent-only notification setting; if that pass finds
        /// nothing, a second pass runs without it. The previous file, locked rows and finished
        /// dictations are skipped. Returns the file name, or an empty string.
        /// </summary>
        internal static string getNextTranscription(string sPrevProcessedFileSpec, bool bPerformPriorityCheck, bool bShowNoMoreToTranscribe) {
            Trace.LogEnter("FunctionalityHandlers", "getNextTranscription", "{0}, {1}, {2}", sPrevProcessedFileSpec, bPerformPriorityCheck, bShowNoMoreToTranscribe);

            if (sPrevProcessedFileSpec == null) {
                sPrevProcessedFileSpec = "";
            } else {
                // The previous spec is trimmed and lower-cased, and then compared with FILESPEC
                // exactly as the row stores it.
                sPrevProcessedFileSpec = sPrevProcessedFileSpec.Trim().ToLower();
            }

            DSFILELIST.DICTATIONRow dictRow = null;
            // Stays true only while every inspected dictation is finished; across both passes it
            // decides whether the "nothing to transcribe" message may appear.
            bool bNoMoreLeftBehindFileSpec = true;

            while (true) {
                System.Data.DataView dv = TypistTrayManager.I.TypistTrayDictationsDV;
                for (int i = 0; i < dv.Count; i++) {
                    try {
                        // A row can become invalid while the view is walked; such an entry is
                        // skipped.
                        dictRow = dv[i].Row as DSFILELIST.DICTATIONRow;
                    } catch {
                        continue; // a 'Row' object of the collection might become invalid while processing it!
                    }
                    if (dictRow != null) {
                        // The refresh returns the current property object and may replace the row
                        // with null, so both are tested before use.
                        IDictationProperty propObj = FileListController.Instance.refreshRow(ref dictRow);
                        if ((dictRow != null) && (propObj != null)) {
                            if (propObj.State != enDictationState.TRANSCRIPTION_FINISHED) {
                                bNoMoreLeftBehindFileSpec = false;
                            }

                            if (!(sPrevProcessedFileSpec == dictRow.FILESPEC) && !dictRow.LOCKED) {
                                // The priority filter applies only when both the check and the
                                // urgent-only setting are on; then only urgent rows pass, and in
                                // every other case all rows pass.
                                if (!bPerformPriorityCheck || !UserSettController.QuickAccess.Notif_ForUrgentDictationsOnly || dictRow.INNER_ISURGENT) {
                                    // isDictationProcessable() covers all the conditions needed for opening a dictation. This also handles dictation with RetryAfter attribute.
                                    if (propObj.State != enDictationState.TRANSCRIPTION_FINISHED &&
                                        WorkflowManager.isDictationProcessable(propObj)) {
                                        return propObj.DictationFileName;
                                    }
                                }
                            }
                        }
                    }
                }
                // The loop runs at most twice: once with the priority check when it was requested,
                // then once without it.
                if (!bPerformPriorityCheck) break;

                bPerformPriorityCheck = false;
            }

            // The message appears only when the caller allows it, every inspected dictation was
            // finished and the view is not empty.
            if (bShowNoMoreToTranscribe && (bNoMoreLeftBehindFileSpec) && TypistTrayManager.I.TypistTrayDictationsDV.Count > 0) {
                MessageBox.Show(FormManager.I.TopMostForm, WLStrings.MESSAGE_NOTHING_TO_TRANSCRIBE_NEXT,
                    FormManager.I.TopMostForm.Title, DBut.OK, DIcon.Asterisk);
            }

            // The empty string is the agreed "nothing found" value checked by callers.
            return "";
        }

        internal static void processExistingDictation() {
            Trace.LogEnter("FunctionalityHandlers", "processExistingDictation");
            try {
                // Opens the dictation selected in the active file list through the overloads
                // below.
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.processExistingDictation() problem");
                    return;
                }

                string sDictFileSpec = flc.SelectedDictationFileSpec;
                // Nothing is selected, so the command ends silently.
                if (sDictFileSpec == null || sDictFileSpec == "") {
                    return;
                }

                processExistingDictation(sDictFileSpec);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void processExistingDictation(string sDictFileSpec) {
            Trace.LogEnter("FunctionalityHandlers", "processExistingDictation", "{0}", sDictFileSpec);
            // Passing null makes the main overload load the property object itself during its
            // processable check.
            processExistingDictation(sDictFileSpec, null);
        }

        internal static void processExistingDictation(string sDictFileSpec, IDictationProperty dictPropObj, bool startedFromWaitingList = false) {
            // Opens an existing dictation for the current role: finished dictations go to the
            // simple player, authors dictate into editable ones, transcriptionists transcribe
            // editable ones, and non-editable ones open in the simple player. The finally block
            // re-enables creation commands, refreshes the list when needed, restores the scroll
            // position, clears the temporary password and forces a garbage collection.
            Trace.LogEnter("FunctionalityHandlers", "processExistingDictation", "{0}", sDictFileSpec);

            if (FormManager.I.IsAModalDialogOpen) {
                // IsCarouselWindowOpen always returns false, so any open modal dialog makes this
                // method return before doing anything.
                if (!IsCarouselWindowOpen()) {
                    return;
                }
            }

            // Playback is stopped before a dictation is opened for processing.
            PlayStopToggleHelper.stop();

            var result = showRemoveReadOnlyFlagOfDictation(sDictFileSpec, WLStrings.MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROCESSING, false);
            // Only an explicit Cancel stops here; a read-only volume or failed flag removal still
            // lets the dictation open.
            if (result.UserCanceled) {
                return;
            }

            string firstVisibleRowFileSpec = "";
            if (MainGridController.ActiveController != null) {
                firstVisibleRowFileSpec = MainGridController.ActiveController.Grid.FirstVisibleRowFileSpec;
            }

            bool bDataRowMayBeNotAvailable = false;
            try {
                // With a property object passed in, only its processable state is checked;
                // otherwise the overload with out fills dictPropObj, which the rest of the method
                // uses.
                if ((dictPropObj != null ? !WorkflowManager.isDictationProcessable(dictPropObj) : !WorkflowManager.isDictationProcessable(sDictFileSpec, out dictPropObj)))
                    return;

                if (dictPropObj.State == enDictationState.TRANSCRIPTION_FINISHED) {
                    // A finished dictation is only played back, not reopened for editing, whatever
                    // the role.
                    openSimplePlayer(sDictFileSpec);
                    return;
                }

                if (RoleInfo.UserRole == enWorklistUserRoleEnum.Author) {
                    // Marks that the list may change while the author dictates, so the finally
                    // block refreshes it.
                    bDataRowMayBeNotAvailable = true;

                    // Creation, dictation, training and adaptation commands are disabled while
                    // dictating; the finally block turns creation back on, and the recognition
                    // commands only when recognition is available.
                    FunctionalityController.disableFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION);
                    FunctionalityController.disableFunctionality(FunctionalityID.MNU_FILE_AUTHOR_DICTATE);
                    FunctionalityController.disableFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR);
                    FunctionalityController.disableFunctionality(FunctionalityID.MNU_SR_TRAIN_USER);
                    FunctionalityController.disableFunctionality(FunctionalityID.MNU_SR_START_ADAPTATION);

                    if (DictContWrapper.isSoundFileEditableByUser(dictPropObj)) {
                        // Runs the author's dictation on the existing file; dictPropObj is read
                        // again afterwards to see how the dictation ended.
                        WorkflowManager.dictateExistingDictation(sDictFileSpec, dictPropObj, startedFromWaitingList);

                        enDictationState dictState = dictPropObj.State;
                        // An UNKNOWN state combined with the finished-after-click flag starts a
                        // chain of new dictations: from a suspended starting state, each new
                        // dictation's resulting state decides through IsAutoStartingNewDictation
                        // whether another one starts.
                        if (dictState == enDictationState.UNKNOWN &&
                            WorkflowManager.DictationFinishedAfterClick) {
                            bool isSr = dictPropObj.IsSrDictation;
                            dictState = enDictationState.DICTATION_SUSPENDED;

                            while (WorkflowManager.IsAutoStartingNewDictation(isSr, dictState)) {
                                dictState = WorkflowManager.createNewDictation(isSr, null);
                                PlayRecController.I.resetNewDictRecordingState();
                            }
                        }
                    } else {
                        // Show disabled dictations in simple player
                        openSimplePlayer(sDictFileSpec);
                        // The dictate command is enabled again here because this branch returns
                        // early, and no list refresh is needed.
                        FunctionalityController.enableFunctionality(FunctionalityID.MNU_FILE_AUTHOR_DICTATE);
                        bDataRowMayBeNotAvailable = false;
                        return;
                    }
                } else if (RoleInfo.UserRole == enWorklistUserRoleEnum.Transcriptionist) {
                    // Marks that the list may change during transcription, so the finally block
                    // refreshes it.
                    bDataRowMayBeNotAvailable = true;

                    FunctionalityController.disableFunctionality(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE);

                    // Records the file as being processed while it is transcribed; it is reset
                    // right after and again in the finally block.
                    FileListController.Instance.CurrentProcessingFileName = sDictFileSpec;

                    if (DictContWrapper.isDictPropEditableByUser(dictPropObj)) {
                        // Editable dictations are transcribed; others go to the simple player by
                        // the branch below.
                        WorkflowManager.transcribeExistingDictation(sDictFileSpec, dictPropObj);
                    } else {
                        // Show disabled dictations in simple player
                        openSimplePlayer(sDictFileSpec);
                    }

                    FileListController.Instance.ResetCurrentProcessingFileName();

                    // With the auto-continue setting on, the next candidate after this file is
                    // searched without the priority check, and the user is asked before it is
                    // opened.
                    if (UserSettController.QuickAccess.Dict_StartNextTransWhenFinishedPrevious) {
                        string sNextDict = getNextTranscription(sDictFileSpec, false, true);
                        if (!string.IsNullOrEmpty(sNextDict)) {
                            DialogResult dr = FrmAskStartingNextDictation.showDialog();
                            if (dr == DialogResult.Yes) {
                                // The nested call does its own refresh, so this call skips the
                                // refresh in its finally block.
                                bDataRowMayBeNotAvailable = false;
                                // Recursion: each accepted prompt opens the next dictation in a
                                // nested call, and unwinds once the user declines or nothing is
                                // left.
                                processExistingDictation(sNextDict);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                // Runs on every exit path, including the early returns for finished or
                // non-editable dictations.
                FileListController.Instance.ResetCurrentProcessingFileName();
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION);

                // Recognition commands come back only when the recognition setting is on and the
                // engine reports itself available.
                if (UserSettController.QuickAccess.SR_UseDragonRecognition && SingletonManager.DragonEnvironment.IsDragonAvailable) {
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR);
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_SR_TRAIN_USER);
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_SR_START_ADAPTATION);
                }

                if (bDataRowMayBeNotAvailable) {
                    // Rebuilds the list only when a role branch processed the dictation, since its
                    // row may have changed or disappeared.
                    WLMainForm.refreshTreeNodeRelatedDictationElements(true);
                }

                if (MainGridController.ActiveController != null) {
                    // Restores the top visible row captured before processing, so the list does
                    // not jump.
                    MainGridController.ActiveController.Grid.FirstVisibleRowFileSpec = firstVisibleRowFileSpec;
                }

                // Any temporary password entered during processing is discarded.
                EncryptionHelper.clearTempPassword();

                GC.Collect();
            }
        }

        private static bool IsCarouselWindowOpen() {
            Trace.LogEnter("FunctionalityHandlers", "IsCarouselWindowOpen");
            // Always returns false, so at both call sites any open modal dialog makes the caller
            // return early.
            return false;
        }

        internal static void createNewFolderNode() {
            Trace.LogEnter("FunctionalityHandlers", "createNewFolderNode");

            try {
                // This and the folder handlers below each hand one folder tree action to
                // FolderTreeController and show any exception to the user.
                FolderTreeController.showNewFolderContextMenu();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void renameActiveFolderNode() {
            Trace.LogEnter("FunctionalityHandlers", "renameActiveFolderNode");

            try {
                // Renames the folder node that is currently active in the tree.
                FolderTreeController.renameActiveFolderNode();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void removeActiveFolderNodeFromList() {
            Trace.LogEnter("FunctionalityHandlers", "removeActiveFolderNodeFromList");

            try {
                // Removes the active node from the tree view only, as opposed to
                // deleteActiveFolderNodeFromDisk.
                FolderTreeController.removeActiveFolderNodeFromTree();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void showActiveFolderNodeProperties() {
            Trace.LogEnter("FunctionalityHandlers", "showActiveFolderNodeProperties");

            try {
                // Null is passed as the argument to the folder properties call.
                FolderTreeController.showActiveFolderNodeProperties(null);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteActiveFolderNodeFromDisk() {
            Trace.LogEnter("FunctionalityHandlers", "deleteActiveFolderNodeFromDisk");

            try {
                // Deletes the active folder node's folder from disk through the folder tree
                // controller.
                FolderTreeController.deleteActiveFolderNodeFromDisk();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void createSubFolderUnderActiveFolderNode() {
            Trace.LogEnter("FunctionalityHandlers", "createSubFolderUnderActiveFolderNode");

            try {
                // Creates a subfolder below the active folder node.
                FolderTreeController.createSubFolderUnderActiveFolderNode();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        #endregion Dictation list control commands

        #region Authoring Commands
        /// <summary>
        /// plays the selected dictation including the special instruction in the simple player
        /// </summary>
        internal static void hiddenPlaySelectedDictationSpecialInstruction() {
            Trace.LogEnter("FunctionalityHandlers", "hiddenPlaySelectedDictationSpecialInstruction");
            try {
                // True makes playback include the special instruction of the selected dictation.
                PlayStopToggleHelper.playSelectedDictation(true);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// plays the selected dictation in the simple player
        /// </summary>
        internal static void hiddenPlaySelectedDictation() {
            Trace.LogEnter("FunctionalityHandlers", "hiddenPlaySelectedDictation");
            try {
                // False plays the selected dictation without its special instruction.
                PlayStopToggleHelper.playSelectedDictation(false);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void openSimplePlayer() {
            Trace.LogEnter("FunctionalityHandlers", "openSimplePlayer");
            try {
                // Plays the single selected dictation in the simple player through the overload
                // below.
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.openSimplePlayer() problem");
                    return;
                }
                string sDictFileSpec = flc.SelectedDictationFileSpec;
                if (sDictFileSpec == null || sDictFileSpec == "") {
                    return;
                }

                openSimplePlayer(sDictFileSpec);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void openSimplePlayer(string sDictFileSpec) {
            // Opens one dictation read-only in the simple player. Encrypted dictations are
            // decrypted to a temporary file first, and that file is deleted in the finally block;
            // a property-dialog handler is attached only while the player is opening.
            Trace.LogEnter("FunctionalityHandlers", "openSimplePlayer", "{0}", sDictFileSpec);

            if (FormManager.I.IsAModalDialogOpen) {
                // As in processExistingDictation, any open modal dialog ends the method here.
                if (!IsCarouselWindowOpen()) {
                    return;
                }
            }

            PlayStopToggleHelper.stop();

            var result = showRemoveReadOnlyFlagOfDictation(sDictFileSpec, WLStrings.MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROCESSING, false);
            // Only an explicit Cancel stops here; other read-only outcomes still open the player.
            if (result.UserCanceled) {
                return;
            }
            string sTempFile = "";
            string sTempTransferFolder = string.Empty;
            string metaFileName = string.Empty;
            try {
                if (WorkflowManager.isDictationEncrypted(sDictFileSpec)) {
                    // The dictation is decrypted to a temporary file and the player uses that
                    // file; an empty name means decryption did not happen, and the method returns.
                    sTempFile = EncryptionHelper.decryptToTemp(sDictFileSpec).FileName;
                    if (sTempFile == "") {
                        return;
                    }
                    sDictFileSpec = sTempFile;
                }

                var objDictFiles = new WorkflowManager.DictFiles(sDictFileSpec);

                var psObj = new PlayRecStartingInfo();

                // The original dictation file spec is passed to the player, not the name of the
                // encrypted or temporary file.
                psObj.DictationFileSpec = objDictFiles.OrigDictFileSpec; //don't use the encrypted name
                // Properties are read from the file actually opened, which is the temporary file
                // for an encrypted dictation.
                psObj.DictationProperty = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                var fileExtension = Path.GetExtension(objDictFiles.OrigDictFileSpec);
                // A special instruction file is attached only for these three extensions, compared
                // exactly as written, so the comparison is case-sensitive.
                if (fileExtension == ".wav" || fileExtension == ".dss" || fileExtension == ".ds2") {
                    psObj.SpecialInstructionFileSpec = objDictFiles.OrigSpecInstrFileSpec;
                }

                try {
                    // The handler lets the player open the properties dialog; it is detached in
                    // the finally block once openSimplePlayer returns.
                    PlayRecController.I.DictPropertyClicked += onOpenExistingDict_DictPropertyClicked;
                    // Current hotkeys are passed to the player before it opens so its shortcuts
                    // match the user's settings.
                    PlayRecController.I.UpdateHotkeys(UserSettController.I.getAllHotkeyItems());
                    PlayRecController.I.openSimplePlayer(psObj);
                } finally {
                    try {
                        PlayRecController.I.DictPropertyClicked -= onOpenExistingDict_DictPropertyClicked;
                    } catch {
                        // this might faile if no event handler is attached to the event
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                if (sTempFile != "") {
                    try {
                        // The decrypted temporary copy is deleted even when opening failed; a
                        // failed deletion is ignored.
                        DictContWrapper.deleteDictation(sTempFile);
                    } catch {
                        // ignore
                    }
                }

                if (!string.IsNullOrWhiteSpace(sTempTransferFolder)) {
                    // remove the temporary released files in the temp transfer folder
                    if (DirectoryHelper.CommonFastFileExists(metaFileName)) {
                        // copy meta file back
                        DirectoryHelper.copyFile(metaFileName, sDictFileSpec + ".xml", true);
                    }
                    DirectoryHelper.deleteDirectorySafe(sTempTransferFolder, true);
                }

                // Forced collection after the player closes, as at the end of
                // processExistingDictation.
                GC.Collect();
            }
        }

        /// <summary>
        /// Handles a properties request from the open player. The event argument is cast to
        /// EventArg&lt;bool&gt;, and its Value tells the player whether properties were changed:
        /// false after a successful validation of pending changes, otherwise true only when the
        /// dialog was not cancelled.
        /// </summary>
        private static void onOpenExistingDict_DictPropertyClicked(object sender, EventArgs e) {
            Trace.LogEnter("FunctionalityHandlers", "onOpenExistingDict_DictPropertyClicked");
            if (PlayRecController.I.IsFileOpen) {
                // open properties dialog screen
                if (PlayRecController.I.ValidateDictationPropertyChanges()) {
                    ((EventArg<bool>)(object)e).Value = false;
                    return;
                }
                // The dialog is shown for the file the player has open, with a button handler that
                // validates required properties on OK.
                WorkflowManager.displayDictPropDlg(PlayRecController.I.OpenedFileName, onOpenExistingDict_PropDlgButtonClick, true);

                if (!DictContWrapper.DictPropUI.DialogCanceled) {
                    // Properties are saved only when the dialog was confirmed.
                    DictContWrapper.DictPropUI.SaveDictationProperties();
                }

                ((EventArg<bool>)(object)e).Value = !DictContWrapper.DictPropUI.DialogCanceled;
            }
        }

        private static void onOpenExistingDict_PropDlgButtonClick(DictPropUI.DictPropDialogButtonPressedEventArgs e) {
            // Validation runs only for the OK button, so cancelling is never blocked here.
            Trace.LogEnter("FunctionalityHandlers", "onOpenExistingDict_PropDlgButtonClick");
            if (e.PressedButton == DictPropUI.enDictPropDialogPressedButtonEnum.OK) {
                validateRequiredDictPropsInDialog(e);
            }
        }

        internal static void copySelectedDictations(bool bDeleteSourceFiles) {
            // Copies or, with bDeleteSourceFiles, moves the selected dictations into a folder the
            // user picks from the folder tree. A move needs dictations the user may delete, a copy
            // only unlocked ones. Missing archive folders are created, and command states are
            // updated at the end.
            Trace.LogEnter("FunctionalityHandlers", "copySelectedDictations", "{0}", bDeleteSourceFiles);

            try {
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.copySelectedDictations() problem");
                    return;
                }

                // Selection is narrowed by role of the operation; an empty result ends the command
                // before the folder dialog appears.
                string[] validDictFiles = bDeleteSourceFiles ? DictContWrapper.getDeletableDictForCurrentUser(flc.SelectedDictationFileSpecs) : DictContWrapper.getNotLockedDictsForCurrentUser(flc.SelectedDictationFileSpecs); // for copy: don't allow locked files only
                if (validDictFiles.Length == 0) {
                    return;
                }

                ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.BrowseForFolderEventArgs e = new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.BrowseForFolderEventArgs("");
                FolderInputHelper.I.showDialog(FolderTreeController.RootTreeNodes,
                                               bDeleteSourceFiles ? WLStrings.FORM_TITLE_MOVE_TO_FOLDER : WLStrings.FORM_TITLE_COPY_TO_FOLDER, e);
                // A cancelled folder dialog skips the copy, but command states are still refreshed
                // below.
                if (!e.Cancel) {
                    var ioOperObj = Core.ObjectFactory.GetInstance<ValdeZa.SpeechExec.Common.Utility.IOOperation>();
                    // Archive folders may not exist yet, so the directory is created; if the
                    // matching archive node is expanded its contents are refreshed so the new
                    // folder appears.
                    if (e.IsArchiveFolder) {
                        if (!ioOperObj.DirectoryExists(e.FolderPath)) {
                            try {
                                ioOperObj.CreateDirectory(e.FolderPath);
                                // The archive folder type follows the role: author archive for
                                // authors, transcriptionist archive otherwise.
                                var subFolderItem = UserSettController.I.getFolderItem(RoleInfo.IsAuthor ? FolderType.AUTH_ARCHIVE_FOLDER : FolderType.TRAN_ARCHIVE_FOLDER);
                                if (subFolderItem != null) {
                                    var fnBase = FolderTreeController.getNode(subFolderItem.ID);
                                    if (fnBase != null && fnBase.Expanded) {
                                        fnBase.refreshInfo();
                                    }
                                }
                            } catch { /* already exists */ }

                        }
                    }
                    // An inaccessible destination produces a warning naming the path, and nothing
                    // is copied.
                    if (DirectoryHelper.isPathAccessible(e.FolderPath)) {
                        try {
                            // File name conflicts are not resolved automatically while copying;
                            // the flag is reset in finally so other operations keep their usual
                            // behaviour.
                            UserSettController.QuickAccess.ForceNonAutoResolveFilenameConflicts = true;
                            DictCopyHelper.copyDictations(e.FolderPath, validDictFiles, bDeleteSourceFiles, true,
                                                          bDeleteSourceFiles ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING, true, false,
                                                          enDictationState.UNKNOWN, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);
                        } finally {
                            UserSettController.QuickAccess.ForceNonAutoResolveFilenameConflicts = false;
                        }
                    } else {
                        FormManager.MsgBox(string.Format(WLStrings.MESSAGE_WARNING_FILE_OPERATION_DESTINATION_FOLDER_UNAVAILABLE, e.FolderPath), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    }
                }

                // The active controller is fetched again because the copy may have changed it.
                FileListController flcUpd = MainGridController.ActiveController as FileListController;
                if (flcUpd != null) {
                    flcUpd.updateRowRelatedFunctionality();
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        #endregion Authoring Commands

        #region Dictation list commands
        internal static void convertSelectedDictations() {
            // Converts the selected dictations to a format the user chooses. Recognition
            // dictations and .m4a files are dropped with a warning, locked and adaptation
            // dictations are skipped, and the selection is rebuilt with the converted file names.
            // The temporary password is cleared at start and in finally.
            Trace.LogEnter("FunctionalityHandlers", "convertSelectedDictations");
            List<string> modSelFileLstAsColl = null;
            try {
                EncryptionHelper.clearTempPassword();

                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.convertSelectedDictations() problem");
                    return;
                }

                // The selection is kept as a list so renamed files can be swapped in and
                // reselected after conversion.
                modSelFileLstAsColl = flc.SelectedDictationFileSpecsAsColl;
                string[] origSelFileLst = flc.SelectedDictationFileSpecs;

                List<string> modSelFileLst = new List<string>();
                bool dragonDictationExist = false;
                foreach (string dictationFile in origSelFileLst) {
                    // A recognition dictation is dropped and remembered; .m4a files are dropped by
                    // extension, compared case-insensitively.
                    if (DirectoryHelper.IsDragonDictation(dictationFile)) {
                        dragonDictationExist = true;
                    } else if (Path.GetExtension(dictationFile).ToLower() != ".m4a") {
                        modSelFileLst.Add(dictationFile);
                    }
                }

                // Unsupported dictations are left out of modSelFileLst; if any were selected the
                // warning is shown, and the method returns before converting when none remain.
                if (modSelFileLst.Count != origSelFileLst.Length) {
                    // When both kinds were dropped, the recognition-dictation warning is the one
                    // shown. Example: a.dss, b.m4a and c.ds2 selected leaves two files and shows
                    // the .m4a warning.
                    MessageBox.Show(dragonDictationExist ? WLStrings.WARNING_CONVERTING_DRA_FILES_IS_NOT_SUPPORTED : WLStrings.WARNING_CONVERTING_M4A_FILES_IS_NOT_SUPPORTED, FormManager.I.WLMain.Text, DBut.OK, DIcon.Warning);
                }
                origSelFileLst = modSelFileLst.ToArray();

                if (origSelFileLst.Length == 0) {
                    return;
                }

                bool bAllFilesAreEncrypted = true, bOneOrMoreFilesAreEncrypted = false;

                foreach (string origSelFile in origSelFileLst) {
                    var modObj = DictContWrapper.getDictationPropertyObject(origSelFile);
                    if (modObj != null) {
                        bAllFilesAreEncrypted = bAllFilesAreEncrypted && modObj.Encrypted;
                        bOneOrMoreFilesAreEncrypted = bOneOrMoreFilesAreEncrypted || modObj.Encrypted;
                    }
                }

                // Nothing is converted unless the target format dialog returns OK.
                if (DR.OK == ConvertHelper.showChooseTargetConvertFormatDialog()) {
                    List<string> dictFilesList = new List<string>(origSelFileLst.Length);

                    IDictationProperty propObj = null;
                    foreach (string currentFileSpec in origSelFileLst) {
                        propObj = DictContWrapper.getDictationPropertyObject(currentFileSpec);
                        // Same writability filter as the properties dialog: property object
                        // present, not locked for this user, not an adaptation dictation.
                        if (propObj != null && !DictContWrapper.isLockedForCurrentUser(propObj.Locked, propObj.State, propObj.LastUserName) && !Utilities.isAdaptationDictation(propObj.State)) {
                            dictFilesList.Add(currentFileSpec);
                        }
                    }

                    // No writable file: a single selected file throws a locked-dictation exception
                    // that the catch shows; several files end silently.
                    if (dictFilesList.Count == 0) {
                        if (origSelFileLst.Length == 1) {
                            string sNewDictName = Path.GetFileName(origSelFileLst[0]);
                            string sMessage = string.Format("The {0} dictation cannot be converted, because it is locked.", sNewDictName);
                            string sUserMessage = string.Format(WLStrings.MESSAGE_ERROR_DICTATION_CONVERT_FAILED_BECAUSE_IT_IS_LOCKED, sNewDictName);
                            throw new ValdeZa.SpeechExec.Shared.Exceptions.FileOperation.DictationLockedException(sMessage, sUserMessage);
                        }
                        return;
                    }

                    origSelFileLst = dictFilesList.ToArray();

                    // Convert files and get list of changed filenames
                    var convertNamesCollection = ConvertHelper.convertDictations(origSelFileLst, true);
                    // if necessary, update list of selected file names
                    try {
                        // The result maps each old file name to its new one; a pair that differs
                        // ignoring case replaces the old name in the selection, for example a.ds2
                        // becoming a.dss.
                        foreach (string key in convertNamesCollection.Keys) {
                            if (string.Compare(key, convertNamesCollection[key], true) != 0) {
                                if (modSelFileLstAsColl.Contains(key)) {
                                    modSelFileLstAsColl.Remove(key);
                                    modSelFileLstAsColl.Add(convertNamesCollection[key]);
                                }
                            }
                        }
                    } catch { /* ignore, but restore selection */ }

                    // Reselects by the updated names so converted files stay selected; failures
                    // while swapping names are ignored so this still runs.
                    flc.reselectSelectedDictations(modSelFileLstAsColl);
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                EncryptionHelper.clearTempPassword();
            }
        }

        internal static void copySelectedDictations() {
            Trace.LogEnter("FunctionalityHandlers", "copySelectedDictations");

            try {
                // Plain copy: the source files are kept.
                copySelectedDictations(false);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void moveSelectedDictations() {
            Trace.LogEnter("FunctionalityHandlers", "moveSelectedDictations");

            try {
                // Move: the source files are deleted after copying.
                copySelectedDictations(true);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteDictations(string[] arrFileSpecs) {
            Trace.LogEnter("FunctionalityHandlers", "deleteDictations");

            try {
                // Defaults: the active grid is locked during the delete and files are not sent to
                // the recycle bin.
                deleteDictations(arrFileSpecs, false);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteDictations(string[] arrFileSpecs, bool bDeleteToRecycleBin) {
            Trace.LogEnter("FunctionalityHandlers", "deleteDictations", "{0}", bDeleteToRecycleBin);

            try {
                // Locks the active grid and passes the recycle-bin choice through.
                deleteDictations(arrFileSpecs, true, bDeleteToRecycleBin);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteDictations(StringCollection collFileSpecs, bool bLockActiveGrid, bool bDeleteToRecycleBin) {
            Trace.LogEnter("FunctionalityHandlers", "deleteDictations", "{0}, {1}", bLockActiveGrid, bDeleteToRecycleBin);

            try {
                // Copies the collection to an array and uses the main array overload.
                string[] arrFileSpecs = new string[collFileSpecs.Count];
                collFileSpecs.CopyTo(arrFileSpecs, 0);
                deleteDictations(arrFileSpecs, bLockActiveGrid, bDeleteToRecycleBin);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteDictations(StringCollection collFileSpecs) {
            Trace.LogEnter("FunctionalityHandlers", "deleteDictations");

            try {
                // Defaults: grid locked, no recycle bin.
                deleteDictations(collFileSpecs, true, false);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteDictations(StringCollection collFileSpecs, bool bLockActiveGrid) {
            Trace.LogEnter("FunctionalityHandlers", "deleteDictations", "{0}", bLockActiveGrid);

            try {
                // Recycle bin off, grid locking as given.
                deleteDictations(collFileSpecs, bLockActiveGrid, false);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Main delete path. Only files the current user may delete are kept; dictation events of
        /// the data source are switched off while files are deleted and list entries removed, and
        /// the finally block turns them on, ends the grid update and resets the cursor.
        /// </summary>
        internal static void deleteDictations(string[] arrFileSpecs, bool bLockActiveGrid, bool bDeleteToRecycleBin) {
            Trace.LogEnter("FunctionalityHandlers", "deleteDictations", "{0}, {1}", bLockActiveGrid, bDeleteToRecycleBin);
            FilesByFolderCollection collFailedFileSpecs = null;
            try {
                FormManager.I.TopMostForm.FormCursor = Cursors.WaitCursor;
                arrFileSpecs = DictContWrapper.getDeletableDictForCurrentUser(arrFileSpecs);
                // With nothing deletable the method returns, and the finally block still restores
                // events and cursor.
                if (arrFileSpecs.Length == 0) {
                    return;
                }

                // the active grid is locked while deleting the dictations, so that its refresh events don't interfere with the playback
                FolderDSManager.I.DictationEventsEnabled = false;
                // The collection returned here is what deleteDictationEntries later removes from
                // the list.
                collFailedFileSpecs = DeleteHelper.deleteDictations(arrFileSpecs, bDeleteToRecycleBin, true);
                // The grid update is begun after the files are deleted and before selection and
                // entries are cleared; EndUpdate in finally uses the same condition, so begin and
                // end stay paired.
                if (bLockActiveGrid && MainGridController.ActiveGrid != null) {
                    MainGridController.ActiveGrid.BeginUpdate();
                }

                // Timestamps around removing the entries, written to the trace log.
                Trace.Log("deleteDictations - delete entries START:" + DateTime.Now.ToString("HH:mm:ss.fffff"));
                // Selection is cleared before entries disappear so the grid does not keep selected
                // rows that no longer exist.
                GridHelper.clearSelectionRowsFast(MainGridController.ActiveGrid);
                FolderDSManager.I.deleteDictationEntries(collFailedFileSpecs);
                Trace.Log("deleteDictations - delete entries END:" + DateTime.Now.ToString("HH:mm:ss.fffff"));
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                FolderDSManager.I.DictationEventsEnabled = true;
                if (bLockActiveGrid && MainGridController.ActiveGrid != null) {
                    MainGridController.ActiveGrid.EndUpdate();
                }

                FormManager.I.TopMostForm.FormCursor = Cursors.Default;
            }
        }

        internal static void deleteSelectedDictations() {
            Trace.LogEnter("FunctionalityHandlers", "deleteSelectedDictations");

            try {
                // Manual deletion can be switched off in the settings; the command then does
                // nothing.
                if (!UserSettController.QuickAccess.WL_AllowToDeleteDictOrFolderManually) {
                    return;
                }
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.deleteSelectedDictations() problem");
                    return;
                }

                string[] selectedDictationFileSpecs = flc.SelectedDictationFileSpecs;

                if (selectedDictationFileSpecs.Length == 0) {
                    return;
                }

                // Mail folder items cannot be deleted while a delivery run is in progress.
                if (FolderTreeController.IsMailFolderSelected && (DeliveryController.I != null) && (DeliveryController.I.IsDeliveryRunning)) {
                    MessageBox.Show(WLStrings.MESSAGE_ERROR_CANT_DELETE_MAIL_ITEM_WHILE_DELIVERY_RUNNING, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only an explicit Yes leads to deletion.
                if (DialogResult.Yes != MessageBox.Show(WLStrings.MESSAGE_CONFIRM_DELETE_DICT, WLStrings.MESSAGE_TITLE_DELETE_DICT_GENERIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    return;
                }

                // The first selected index is remembered so the selection lands on the same
                // position, or on the last row, after the deleted rows disappear.
                int firstSelRowIndex = flc.Grid.FirstSelectedRowIndex;
                try {
                    if (FolderTreeController.IsMailFolderSelected) {
                        // Mail folder dictations need the folder-aware deletion below; other
                        // folders use the recycle-bin setting.
                        deleteMailFolderDictations(selectedDictationFileSpecs);
                    } else {
                        deleteDictations(selectedDictationFileSpecs, UserSettController.QuickAccess.WL_DeleteToRecycleBin);
                    }
                } finally {
                    // Runs even when deletion failed, so some row is always selected afterwards.
                    GridHelper.setRowSelectedByIndexOrLastRow(flc.Grid, firstSelRowIndex);
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        private static void deleteMailFolderDictations(string[] arrFileSpecs) {
            Trace.LogEnter("FunctionalityHandlers", "deleteMailFolderDictations");

            try {
                // Works only when the selected folder node is a mail folder node with a non-empty
                // path; otherwise nothing is deleted.
                var mnf = FolderTreeController.SelectedFolderNode as ValdeZa.SpeechExec.Worklist.Controls.Treenodes.MailFolderNode;
                if (mnf == null) {
                    return;
                }

                string sMailFolderRootDirectory = mnf.FolderPath;
                if (sMailFolderRootDirectory == null || sMailFolderRootDirectory == "") {
                    return;
                }

                deleteMailFolderDictations(sMailFolderRootDirectory, arrFileSpecs);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        private static void deleteMailFolderDictations(string sMailFolderRootDirectory, string[] arrFileSpecs) {
            // Deletes mail folder dictations. A file directly in the mail root is deleted on its
            // own; a file in a subfolder of the root has that whole subfolder removed, and its
            // spec is collected so the list entry is removed too.
            Trace.LogEnter("FunctionalityHandlers", "deleteMailFolderDictations", "{0}", sMailFolderRootDirectory);

            // Root and file directories are both lower-cased so the comparison below ignores case.
            sMailFolderRootDirectory = DirectoryHelper.addMissingBackslash(sMailFolderRootDirectory).ToLower();

            WLMainForm.Cursor = Cursors.WaitCursor;

            FilesByFolderCollection collFailedFileSpecs = new FilesByFolderCollection();
            try {
                string sDictFolder;
                foreach (string sFileSpec in arrFileSpecs) {
                    sDictFolder = DirectoryHelper.getDirectory(sFileSpec, true).ToLower();
                    // Example: root c:\mail\ and file c:\mail\msg1\a.dss give directory
                    // c:\mail\msg1\, which differs from the root, so the whole msg1 folder is
                    // deleted.
                    if (sDictFolder != sMailFolderRootDirectory) {
                        DirectoryHelper.deleteDirectorySafe(sDictFolder, true);
                        collFailedFileSpecs.Add(sFileSpec);
                    } else {
                        deleteDictations(new string[] { sFileSpec }, UserSettController.QuickAccess.WL_DeleteToRecycleBin);
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                // Entries of removed subfolders are dropped from the list even when a later file
                // failed.
                FolderDSManager.I.deleteDictationEntries(collFailedFileSpecs);
                WLMainForm.Cursor = Cursors.Default;
            }
        }

        internal static void changeSelectedDictationState() {
            Trace.LogEnter("FunctionalityHandlers", "changeSelectedDictationState");

            try {
                // The wait cursor covers the whole command; finally sets it back to the default.
                FormManager.I.WLMain.Cursor = Cursors.WaitCursor;

                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.convertSelectedDictations() problem");
                    return;
                }

                string[] selectedDictationFileSpecs = flc.SelectedDictationFileSpecs;
                if (selectedDictationFileSpecs.Length == 0) {
                    return;
                }

                // The state dialog and the state change are handled by changeDictationState.
                changeDictationState(selectedDictationFileSpecs);

                // Command states are re-evaluated for the rows with changed state.
                flc.updateRowRelatedFunctionality();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                FormManager.I.WLMain.Cursor = Cursors.Default;
            }
        }

        private static void changeDictationState(string[] arrDictFiles) {
            // Lets the user choose a new state for the selected non-adaptation dictations and
            // applies it. The state options depend on the role and on whether recognition is
            // enabled and available; if no option exists an error message names the pending and
            // suspended states.
            Trace.LogEnter("FunctionalityHandlers", "changeDictationState");

            bool isAnyDict = false;

            // Recognition counts only when the setting is on and the availability check passes;
            // this decides which state options the view model offers.
            isAnyDict = UserSettController.QuickAccess.SR_UseDragonRecognition && SingletonManager.DragonEnvironment.CheckDragon(false);

            string[] dictationFiles = GetNonAdaptationDictations(arrDictFiles);

            if (dictationFiles.Length == 0) {
                return;
            }

            // The view model is prepared for the role and recognition flag before the file paths
            // are set.
            ChangeDictationStateVM.I.Initialize(RoleInfo.IsAuthor, isAnyDict);//preselect
            ChangeDictationStateVM.I.DictationFilePaths = dictationFiles;


            if (ChangeDictationStateVM.I.StateOptions == null || ChangeDictationStateVM.I.StateOptions.Count == 0) {
                FormManager.MsgBoxError(string.Format(WLStrings.MESSAGE_ERROR_DICT_STATE_CHANGE_NOT_POSSIBLE, new Dictation.DictationStateOption(enDictationState.TRANSCRIPTION_PENDING).Name, new Dictation.DictationStateOption(enDictationState.DICTATION_SUSPENDED).Name));
                return;
            }

            Dictation.DictationStateOption dictationStateOption = null;

            // Resetting positions is the default unless the dialog reports otherwise.
            bool resetDictationPosition = true; /* default as before */

            DialogResult dr = DialogResult.Cancel;

            using (FrmDictationStates frmDictState = new FrmDictationStates()) {
                frmDictState.AutomaticallyResetDictationPositions = UserSettController.QuickAccess.WL_AutomaticallyResetDictationPositionsWhenChangingDictationState;

                // The dialog is shown through the main form's worklist-thread helper; the chosen
                // option is read from the view model after it closes.
                dr = WLMainForm.showModalFormInWLThread(frmDictState);

                dictationStateOption = ChangeDictationStateVM.I.SelectedStateOption;
                resetDictationPosition = frmDictState.ResetDictationPosition;
            }

            // Cancel, no option, or the UNKNOWN state all end without changes.
            if (dr == DialogResult.Cancel || dictationStateOption == null || dictationStateOption.State == enDictationState.UNKNOWN) {
                return;
            }

            // Previous service errors are cleared before the new state is set.
            new FunctionalityHandlersHelpers().ClearSELiveLastDictationErrors(dictationFiles); // clear the SpeechLive service dictation errors

            // The state change applies the dialog's choice for resetting dictation positions.
            DictStateHelper.ChangeDictationState(dictationFiles, dictationStateOption.State, resetDictationPosition);
        }

        /// <summary>
        /// Cut the selected dictation to the clipboard
        /// </summary>
        internal static void clipboardCutSelectedDictation() {
            Trace.LogEnter("FunctionalityHandlers", "clipboardCutSelectedDictation");

            // Cuts the selected dictations to the clipboard as file paths; only dictations the
            // current user may delete take part, since a cut removes the source on paste.
            var flc = MainGridController.ActiveController as FileListController;

            try {
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.clipboardCutSelectedDictation() problem");
                    return;
                }
                var arrFileSpecs = flc.SelectedDictationFileSpecs;

                if (arrFileSpecs.Length < 1) {
                    return;
                }

                // Gets the OS files

                var cutDictationFiles = new System.Collections.ArrayList();

                foreach (var fileSpec in arrFileSpecs) {
                    // Dictations the user may not delete are left out without notice.
                    if (DictContWrapper.isDeletableForCurrentUser(fileSpec)) {
                        string[] dictationFiles = null;
                        // GetDictationFiles fills the array with the names of every file that
                        // makes up the dictation, which are combined below with the dictation's
                        // folder.
                        DictContWrapper.DictFileMan.GetDictationFiles(ref dictationFiles, fileSpec);
                        foreach (string dictationFile in dictationFiles) {
                            // only append metadata file when intented
                            if (UserSettController.QuickAccess.WL_DragDropDictOutsideWithMetadata || Path.GetExtension(dictationFile).ToLower() != ".xml") {
                                cutDictationFiles.Add(Path.Combine(Path.GetDirectoryName(fileSpec), dictationFile));
                            }
                        }
                    }
                }

                // The collected paths are handed over as a string array for a cut operation.
                CopyPasteController.I.CutFilesToClipboard((string[])cutDictationFiles.ToArray(typeof(string)));
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
            }
        }

        /// <summary>
        /// Copy the selected dictation to the clipboard.
        /// </summary>
        internal static void clipboardCopySelectedDictation() {
            Trace.LogEnter("FunctionalityHandlers", "clipboardCopySelectedDictation");

            // Same as the cut, but every selected dictation takes part, since copying leaves the
            // source in place.
            var flc = MainGridController.ActiveController as FileListController;

            try {
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.clipboardCopySelectedDictation() problem");
                    return;
                }
                var arrFileSpecs = flc.SelectedDictationFileSpecs;

                if (arrFileSpecs.Length < 1) {
                    return;
                }

                // Gets the OS files

                var copiedDictationFiles = new System.Collections.ArrayList();

                foreach (var fileSpec in arrFileSpecs) {
                    string[] dictationFiles = null;
                    DictContWrapper.DictFileMan.GetDictationFiles(ref dictationFiles, fileSpec);
                    foreach (string dictationFile in dictationFiles) {
                        // only append metadata file when intented
                        if (UserSettController.QuickAccess.WL_DragDropDictOutsideWithMetadata || Path.GetExtension(dictationFile).ToLower() != ".xml") {
                            copiedDictationFiles.Add(Path.Combine(Path.GetDirectoryName(fileSpec), dictationFile));
                        }
                    }
                }

                // The paths go to the clipboard as a copy operation.
                CopyPasteController.I.CopyFilesToClipboard((string[])copiedDictationFiles.ToArray(typeof(string)));
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
            }
        }

        /// <summary>
        /// Paste the clipboard content to the current folder on the file system
        /// </summary>
        internal static void clipboardPasteSelectedDictation() {
            Trace.LogEnter("FunctionalityHandlers", "clipboardPasteSelectedDictation");
            // Has no hotkey guard or error handling of its own; all work is done by the copy-paste
            // controller.
            CopyPasteController.I.PasteFilesFromClipboard();
        }

        internal static void selectAllDictation() {
            Trace.LogEnter("FunctionalityHandlers", "selectAllDictation");

            try {
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc != null) {
                    // The grid gets focus first so the selection is shown as active.
                    if (!flc.Grid.Focused) flc.Grid.Focus();
                    List<UltraGridRow> allRows = new List<UltraGridRow>();
                    foreach (UltraGridRow gr in flc.Grid.Rows) {
                        // Only rows the filter leaves visible are selected, so hidden rows never
                        // take part in later commands.
                        if (gr.VisibleIndex >= 0) {
                            allRows.Add(gr);
                        }
                    }
                    flc.Grid.SelectedRows.All = allRows.ToArray();
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static Process openDocument(string sFileName) {
            // Returns the process started for the file, or null when the file does not exist or
            // opening failed, in which case an error is shown.
            Trace.LogEnter("FunctionalityHandlers", "openDocument", "{0}", sFileName);

            Process p = null;
            try {
                if (DirectoryHelper.CommonFastFileExists(sFileName)) {
                    p = OpenFileHelper.showFile(sFileName);
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
            return p;
        }

        internal static void openDocument() {
            // Opens the main document attached to the single selected dictation. An encrypted
            // document is decrypted into a uniquely named, read-only copy in the user's temporary
            // Documents folder, and that copy is opened instead.
            Trace.LogEnter("FunctionalityHandlers", "openDocument");
            try {
                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.openDocument() problem");
                    return;
                }

                var arrFileSpecs = flc.SelectedDictationFileSpecs;
                // Anything other than exactly one selected dictation ends the command.
                if (arrFileSpecs.Length != 1) {
                    return;
                }

                IDictationProperty dictPropObj = DictContWrapper.getDictationPropertyObject(arrFileSpecs[0]);

                // An empty document name means nothing is attached.
                if (dictPropObj.MainDocumentFileName != "") {
                    // The document is expected in the dictation's own directory.
                    string sFileName = DirectoryHelper.getDirectory(arrFileSpecs[0], true) + dictPropObj.MainDocumentFileName;

                    string sTempDirFileName = null;

                    if (DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(sFileName)) {
                        // The user must agree to open an encrypted document; No ends the command.
                        if (FormManager.MsgBox(WLStrings.MESSAGE_CONFIRM_OPEN_ENCRYPTED_ATTACHED_DOCUMENT, WLStrings.FORM_TITLE_OPEN_ENCRYPTED_DOCUMENT, DBut.YesNo, DIcon.Question) == DialogResult.No) {
                            return;
                        }

                        string encryptedPassword =
                            EncryptionHelper.GetPasswordForFile(
                                sFileName, dictPropObj.Author,
                                UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                                    EncryptionHelper.enCheckAuthorProfiles.YES : EncryptionHelper.enCheckAuthorProfiles.NO);

                        // An empty password means none was entered or found, and the document is
                        // not opened.
                        if (string.IsNullOrEmpty(encryptedPassword)) {
                            return;
                        }

                        // for a decrypted attached document: copy to the temp folder that will be deleted at app exit
                        string tempFileName = Path.Combine(UserSettController.QuickAccess.USER_TEMP_PATH, "Documents");
                        // Decryption needs a writable temporary folder; otherwise a warning names
                        // the folder.
                        if (!DirectoryHelper.directoryWritable(tempFileName)) {
                            MessageBox.Show(FormManager.I.TopMostForm, string.Format(WLStrings.MESSAGE_ERROR_TEMP_FOLDER_X_UNAVAILABLE_FOR_DECRYPTION, tempFileName), SharedStrings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // first: delete files on folder item for speed (more than 20 files-> use recursive deletion, adaptive polling interval allowed to speed it up)
                        try {
                            DirectoryHelper.deleteFilesFromDirectory(tempFileName, true, 20);
                        } catch {
                            // ignore
                        }

                        // assume that temporary files will be available at app exit -> no recursive deletion is needed!
                        sTempDirFileName = Path.Combine(tempFileName, Guid.NewGuid().ToString()) + Path.GetExtension(sFileName);
                        DirectoryHelper.copyFileWithReadOnlyClear(sFileName, sTempDirFileName);

                        // The stored password is decrypted and used to decrypt the copied file in
                        // place; the original stays encrypted.
                        DictContWrapper.DictFileMan.DecryptFileWithSpeechExecEncryption(sTempDirFileName, UICommon.Forms.FrmPwdDlg.EncryptionObject.DecryptString(encryptedPassword));

                        // The decrypted copy is made read-only.
                        DirectoryHelper.setReadOnlyFileAttributeSafe(sTempDirFileName);
                    }

                    // Opens the decrypted copy when one was made, otherwise the original document.
                    if (string.IsNullOrEmpty(sTempDirFileName))
                        openDocument(sFileName);
                    else
                        openDocument(sTempDirFileName);
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void attachDocument() {
            // Attaches a document chosen in a file dialog to the single selected dictation, asking
            // before replacing an existing attachment and asking for the password of an encrypted
            // dictation. The selected row is refreshed in finally so its columns show the change.
            Trace.LogEnter("FunctionalityHandlers", "attachDocument");
            FileListController flc = MainGridController.ActiveController as FileListController;
            try {
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.attachDocument() problem");
                    return;
                }

                string[] arrFileSpecs = flc.SelectedDictationFileSpecs;
                // Anything other than exactly one selected dictation ends the command.
                if (arrFileSpecs.Length != 1) {
                    return;
                }

                string sDictFileSpec = arrFileSpecs[0];
                var requestedDictObj = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                if (requestedDictObj == null) {
                    return;
                }

                // An existing attachment is only replaced after the user answers Yes.
                if (requestedDictObj.MainDocumentFileName != "") {
                    if (System.Windows.Forms.DialogResult.No == FormManager.MsgBox(WLStrings.MESSAGE_CONFIRM_OVERWRITE_ATTACHED_DOCUMENT, WLStrings.FORM_TITLE_ATTACH_DOCUMENT, DBut.YesNo, DIcon.Question)) {
                        return;
                    }
                }

                // The helper builds the file dialog from the user settings and remembers the last
                // browsed folder.
                CommonFileDialogHelper openFileDialogHelper = new CommonFileDialogHelper(UserSettController.I.SettingsObject);
                using (OpenFileDialog ofDlg = openFileDialogHelper.getOpenFileDialog(WLStrings.FILTER_ATTACH_DOCUMENT)) {
                    if (ofDlg.ShowDialog(FormManager.I.TopMostForm) == DialogResult.OK) {
                        string encryptedPassword = null;

                        // Encrypted dictations need their password so the attachment can be stored
                        // encrypted; an empty answer cancels.
                        if (requestedDictObj.Encrypted) {
                            encryptedPassword =
                                EncryptionHelper.GetPasswordForFile(
                                    sDictFileSpec, requestedDictObj.Author,
                                    UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                                        EncryptionHelper.enCheckAuthorProfiles.YES : EncryptionHelper.enCheckAuthorProfiles.NO,
                                    EncryptionHelper.enUseTmpPassword.NO, false, WLStrings.TEXT_ATTACH_DOCUMENT_TO_ENCRYPTED_DICTATION_EXPLANATION);

                            if (string.IsNullOrEmpty(encryptedPassword)) {
                                return;
                            }
                        }

                        try {
                            // Null is passed as the password for unencrypted dictations; a file
                            // type the dictation cannot hold raises ExInvalidFile, which is
                            // reported as not allowed.
                            DictContWrapper.DictFileMan.AttachDocument(sDictFileSpec, CommonDeclarations.MAIN_DOCUMENT, ofDlg.FileName, string.IsNullOrEmpty(encryptedPassword) ? null : UICommon.Forms.FrmPwdDlg.EncryptionObject.DecryptString(encryptedPassword));
                        } catch (SpeechExec.Shared.Exceptions.ExInvalidFile) {
                            FormManager.MsgBoxError(WLStrings.MESSAGE_ERROR_NOT_ALLOWED_FILE_TYPE_FOR_ATTACHED_DOCUMENT);
                            return;
                        }

                        // With a document now attached, the open and detach commands become
                        // available.
                        FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT);
                        FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT);

                        try {
                            // Saving the last browsed folder is best effort; a failure is only
                            // logged at debug level.
                            openFileDialogHelper.SaveLastBrowsedPath(DirectoryHelper.getDirectory(ofDlg.FileName));
                        } catch (Exception exBrowsPath) {
                            Trace.LogDebug(exBrowsPath);
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                if (flc != null) {
                    // The row is refreshed even after a cancel or error, so its columns reflect
                    // the file on disk.
                    DSFILELIST.DICTATIONRow dr = flc.Grid.SelectedDataRow as DSFILELIST.DICTATIONRow;
                    if (dr != null) {
                        flc.refreshRow(ref dr);
                    }
                }
            }
        }

        internal static void detachDocument() {
            // Moves the attached main document out of the single selected dictation into a folder
            // the user picks. The dictation's state may be changed and its recognition data
            // removed first, depending on the state option for detaching; commands are updated and
            // the row refreshed at the end.
            Trace.LogEnter("FunctionalityHandlers", "detachDocument");

            FileListController flc = MainGridController.ActiveController as FileListController;
            try {
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.detachDocument() problem");
                    return;
                }

                string[] arrFileSpecs = flc.SelectedDictationFileSpecs;
                if (arrFileSpecs.Length != 1) {
                    return;
                }

                string sDictFileSpec = arrFileSpecs[0];
                var requestedDictObj = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                if (requestedDictObj.MainDocumentFileName != "") {
                    string sFileName = DirectoryHelper.getDirectory(sDictFileSpec, true) + requestedDictObj.MainDocumentFileName;
                    if (DirectoryHelper.CommonFastFileExists(sFileName)) {
                        // The state option for the current state says whether a warning is needed,
                        // which state follows and whether recognition data must be removed.
                        var stateOption = DictationHelper.GetDictationStateOptionForDocumentDetach(requestedDictObj.State);
                        // With a warning, only Yes continues.
                        if (stateOption.HasWarning && (DialogResult.No == FormManager.MsgBox(stateOption.WarningMessage, WLStrings.FORM_TITLE_DETACH_DOCUMENT, DBut.YesNo, DIcon.Warning))) {
                            return;
                        }

                        CommonFolderDialogHelper folderDialogHelper = new CommonFolderDialogHelper(UserSettController.I.SettingsObject);
                        using (global::SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog fbdFolder = folderDialogHelper.getFolderBrowserdialog(null, WLStrings.DESCRIPTION_DETACH_DOCUMENT)) {
                            if (fbdFolder.ShowDialog(FormManager.I.TopMostForm)) {
                                // The property object is read again so the target name uses the
                                // current document name.
                                var requestedUpdatedDictObj = DictContWrapper.getDictationPropertyObject(sDictFileSpec); // get it in case document was adapted in between (very unlikely)
                                string fullUnassignedDocFileName = Path.Combine(fbdFolder.SelectedPath, requestedUpdatedDictObj.MainDocumentFileName);
                                requestedUpdatedDictObj = null;
                                // An existing file of that name in the target folder is
                                // overwritten only after the user agrees.
                                if (DirectoryHelper.CommonFastFileExists(fullUnassignedDocFileName) && DialogResult.No == FormManager.MsgBox(WLStrings.MESSAGE_FILE_ALREADY_EXISTS_AT_DEATCH_DOCUMENT, WLStrings.FORM_TITLE_DETACH_DOCUMENT, DBut.YesNo, DIcon.Question)) {
                                    return;
                                }


                                string encryptedPassword = null;

                                // Encrypted dictations need the password to decrypt the document
                                // on detach; an empty answer cancels.
                                if (requestedDictObj.Encrypted) {
                                    encryptedPassword =
                                        EncryptionHelper.GetPasswordForFile(
                                            sFileName, requestedDictObj.Author,
                                            UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                                                EncryptionHelper.enCheckAuthorProfiles.YES : EncryptionHelper.enCheckAuthorProfiles.NO,
                                            EncryptionHelper.enUseTmpPassword.NO, false, WLStrings.TEXT_DETACH_ENCRYPTED_DOCUMENT_EXPLANATION);

                                    if (string.IsNullOrEmpty(encryptedPassword)) {
                                        return;
                                    }
                                }

                                // When the option demands it, the dictation becomes a standard one
                                // without recognition data, and this is saved before the state
                                // change.
                                if (stateOption.RemoveIsSrDictation) {
                                    requestedDictObj.IsSrDictation = false;
                                    requestedDictObj.DictationType = DictController.DictationType.Standard;
                                    requestedDictObj.SRInformation = "";
                                    requestedDictObj.SaveDictationProperties();
                                }

                                // The state is changed only when it differs from the option's
                                // state.
                                if (requestedDictObj.State != stateOption.State) {
                                    // Method 'ChangeDictationState' backups current state of dictation into the metafile,
                                    // and changes it to the new one. The passed in "DictationProperty" shouldn't be changed,
                                    // because it contain the new state in the metafile could be overwritten, by the backuped state!
                                    DictStateHelper.ChangeDictationState(new string[] { requestedDictObj.DictationFileName }, stateOption.State, false);
                                }

                                // Detaches into the chosen folder; null is passed as the password
                                // for unencrypted dictations.
                                DictContWrapper.DictFileMan.DetachDocument(sDictFileSpec, CommonDeclarations.MAIN_DOCUMENT, fbdFolder.SelectedPath, string.IsNullOrEmpty(encryptedPassword) ? null : UICommon.Forms.FrmPwdDlg.EncryptionObject.DecryptString(encryptedPassword));

                                // Without an attachment, open and detach are disabled and attach
                                // is enabled.
                                FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT);
                                FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT);
                                FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_ATTACH_DOCUMENT);

                                try {
                                    // Saving the last browsed folder is best effort and only
                                    // logged on failure.
                                    folderDialogHelper.SaveLastBrowsedPath(fbdFolder.SelectedPath);
                                } catch (Exception exBrowsPath) {
                                    Trace.LogDebug(exBrowsPath);
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                if (flc != null) {
                    DSFILELIST.DICTATIONRow dr = flc.Grid.SelectedDataRow as DSFILELIST.DICTATIONRow;
                    if (dr != null) {
                        flc.refreshRow(ref dr);
                    }
                }
            }
        }

        internal static void renameSelectedDictation() {
            Trace.LogEnter("FunctionalityHandlers", "renameSelectedDictation");

            FileListController flc = MainGridController.ActiveController as FileListController;
            try { 
                // Manual renaming can be switched off in the settings; the command then does
                // nothing.
                if (!UserSettController.QuickAccess.WL_AllowToRenameDictManually) {
                    return;
                }
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.renameSelectedDictation() problem");
                    return;
                }
                string[] arrFileSpecs = flc.SelectedDictationFileSpecs;
                // Exactly one dictation must be selected.
                if (arrFileSpecs.Length != 1) {
                    return;
                }
                string sDictFile = arrFileSpecs[0];

                string sNewDictFile = DictRenameHelper.renameDictation(sDictFile); // does the rename in both cases: user-entry OR auto-generated name
                // An empty result means no rename took place; otherwise the old entry is removed
                // first and the row under the new name is selected.
                if (sNewDictFile != "") {
                    FolderDSManager.I.deleteDictationEntry(sDictFile); // first remove the old dictation entry
                    MainGridController.ActiveController.reselectSelectedDictations(new List<string> { sNewDictFile });
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
            }
        }

        internal static void encryptSelectedDictations() {
            Trace.LogEnter("FunctionalityHandlers", "encryptSelectedDictations");

            // Encryption and decryption share one implementation chosen by the operation value.
            innerEncryptOrDecryptSelectedDictations(EncryptionHelper.enEncryptionOp.ENCR);
        }
        internal static void decryptSelectedDictations() {
            Trace.LogEnter("FunctionalityHandlers", "decryptSelectedDictations");

            // Decrypts the selected dictations through the shared implementation.
            innerEncryptOrDecryptSelectedDictations(EncryptionHelper.enEncryptionOp.DECR);
        }

        internal static void innerEncryptOrDecryptSelectedDictations(EncryptionHelper.enEncryptionOp operation) {
            // Encrypts or decrypts each selected dictation whose state differs from the target,
            // skipping locked and adaptation dictations. File names may change (DS2 to DSS,
            // encrypted names), so the selection list is updated with the new names and reselected
            // at the end. The temporary password is cleared at start and in finally.
            Trace.LogEnter("FunctionalityHandlers", "innerEncryptOrDecryptSelectedDictations");
            List<string> modSelFileLstAsColl = null;
            try {
                EncryptionHelper.clearTempPassword();

                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.innerEncryptOrDecryptSelectedDictations() problem");
                    return;
                }

                modSelFileLstAsColl = flc.SelectedDictationFileSpecsAsColl;
                string[] origSelFileLst = flc.SelectedDictationFileSpecs;

                if (origSelFileLst.Length == 0) {
                    return;
                }

                string sDictFileSpec = "";
                // True for encryption, false for decryption.
                bool bEncr = (operation == EncryptionHelper.enEncryptionOp.ENCR);

                // in DSS mode, DS2 files need a confirmation
                if (UserSettController.QuickAccess.Dict_ModeDSS) {
                    // In DSS mode the user is asked at most once: for the first .ds2 file when
                    // decrypting, or when encrypting one that is not yet encrypted; a negative
                    // answer ends the command.
                    foreach (string sDictFile in origSelFileLst) {
                        if (Path.GetExtension(sDictFile).ToLower() == ".ds2")
                            if (!bEncr || !DictContWrapper.DictFileMan.IsFileEncrypted(sDictFile)) {
                                if (DialogResult.OK != FormManager.MsgBox(WLStrings.MESSAGE_DECRYPT_DS2_IN_DSS_MODE, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OKCancel, DIcon.Warning)) {
                                    return;
                                }
                                break;
                            }
                    }
                }

                if (UserSettController.QuickAccess.Dict_ModeDSSPro) {
                    // In DSS Pro mode, encrypting any .dss file triggers a single confirmation.
                    foreach (string sDictFile in origSelFileLst) {

                        if ((Path.GetExtension(sDictFile).ToLower() == ".dss") & (bEncr)) {
                            if (DialogResult.OK != FormManager.MsgBox(WLStrings.MESSAGE_ENCRYPT_DSS_IN_DSS_PRO_MODE, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OKCancel, DIcon.Warning)) {
                                return;
                            }
                            break;
                        }
                    }
                }

                // convert DS2 files to DSS before encryption, if needed
                if (bEncr) {
                    // DS2 files are converted to DSS before encryption. The returned names line up
                    // by index with the input; each changed name replaces the old one in the
                    // selection, and the loop stops at the shorter array.
                    string[] converteNames = ConvertHelper.convertDS2ToDSSIfNeeded(origSelFileLst, false, false);
                    try {
                        for (int i = 0; i < origSelFileLst.Length; i++) {
                            if (converteNames.Length <= i) {
                                break;
                            }
                            if (modSelFileLstAsColl.Contains(origSelFileLst[i])) {
                                modSelFileLstAsColl.Remove(origSelFileLst[i]);
                                modSelFileLstAsColl.Add(converteNames[i]);
                            }
                        }
                    } catch { /* ignore, but restore selection */ }
                    // Work continues on the converted names.
                    origSelFileLst = converteNames;
                }

                IDictationProperty dictPropObj = null;
                string encryptedFileSpec = "";
                StringCollection allDictFiles = new StringCollection();

                for (int i = 0; i < origSelFileLst.Length; i++) {
                    sDictFileSpec = origSelFileLst[i];
                    dictPropObj = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                    // A file is processed only when its property object exists, its encryption
                    // differs from the target, it is not locked for the current user and it is not
                    // an adaptation dictation.
                    if (dictPropObj != null && (dictPropObj.Encrypted != bEncr) && !DictContWrapper.isLockedForCurrentUser(dictPropObj.Locked, dictPropObj.State, dictPropObj.LastUserName) && !Utilities.isAdaptationDictation(dictPropObj.State)) {
                        try {
                            // The file is marked as being processed and set to the new name after
                            // the operation; finally resets the mark.
                            FileListController.Instance.CurrentProcessingFileName = sDictFileSpec;

                            // The temporary password is used so the user is asked once for the
                            // whole run; the password dialog can be cancelled during encryption.
                            encryptedFileSpec = bEncr ?
                                EncryptionHelper.encryptDictation(sDictFileSpec, EncryptionHelper.enUseTmpPassword.YES, EncryptionHelper.enCanCancelPwdDialog.YES, null) :
                                EncryptionHelper.decryptDictation(sDictFileSpec, EncryptionHelper.enUseTmpPassword.YES).FileName;

                            if (!bEncr) // DS2 to dss conversation after decryption
                            {
                                // After decryption the file is converted from DS2 to DSS if
                                // needed, which can change its name again.
                                encryptedFileSpec = ConvertHelper.convertDS2ToDSSIfNeeded(encryptedFileSpec, false, false);
                            }

                            FileListController.Instance.CurrentProcessingFileName = encryptedFileSpec;

                            // An empty name means the operation did not complete, for example a
                            // cancelled password dialog; the loop stops, and the finally block
                            // still runs for this file.
                            if (encryptedFileSpec == "") {
                                break;
                            }

                            // The data row of the resulting file is refreshed, then the selected
                            // rows are redrawn and command states updated.
                            FolderDSManager.I.refreshDictationEntry(encryptedFileSpec); // refresh data row of the encrypted/decrypted dictation

                            if (MainGridController.ActiveController != null) MainGridController.ActiveController.redrawSelectedRows();
                            if (MainGridController.ActiveController != null) MainGridController.ActiveController.updateRowRelatedFunctionality();
                        } finally {
                            FileListController.Instance.ResetCurrentProcessingFileName();

                            // Same name: the file is queued for the final refresh. Different name:
                            // the selection swaps old for new, and the old name is queued so its
                            // entry is refreshed. After a stop with an empty name only the old
                            // name is queued and the selection is left as is.
                            if (sDictFileSpec.ToLower() == encryptedFileSpec.ToLower()) {
                                allDictFiles.Add(encryptedFileSpec);
                            } else {
                                // update the selection with the new file name of the encrypted/decrypted dictation
                                try {
                                    if (!string.IsNullOrEmpty(encryptedFileSpec) && modSelFileLstAsColl.Contains(sDictFileSpec)) {
                                        modSelFileLstAsColl.Remove(origSelFileLst[i]);
                                        modSelFileLstAsColl.Add(encryptedFileSpec);
                                    }
                                } catch { /* ignore, but restore selection */ }
                                allDictFiles.Add(sDictFileSpec);
                            }
                        }
                    }
                }

                // All touched entries are refreshed together before the selection is restored by
                // name.
                FolderDSManager.I.refreshDictationEntries(allDictFiles);
                flc.reselectSelectedDictations(modSelFileLstAsColl);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                EncryptionHelper.clearTempPassword();
            }
        }

        internal static void SplitDictation() {
            Trace.LogEnter("FunctionalityHandlers", "SplitDictation");
        }
        #endregion Dictation list commands
        #endregion Commands

        #region Info dialogs
        internal static void showAboutBox() {
            Trace.LogEnter("FunctionalityHandlers", "showAboutBox");
            // Each information source is filled in its own try so one failing source only leaves
            // its part empty and is logged.
            using (FrmAboutBoxBase frmAboutBox = new FrmAboutBoxBase()) {
                try {
                    // Device information of the DPM controller for the about box.
                    frmAboutBox.DPMInfo = DPMController.I.DPMInfoForAboutBox;
                } catch (Exception ex) {
                    Trace.LogError(ex);
                }
                try {
                    // Site licence details and the remaining offline days text.
                    frmAboutBox.SetSiteLicenseInfo(SiteLicHelper.I.SiteLicInfo, SiteLicHelper.I.RemainingOfflineDayText);
                } catch (Exception ex) {
                    Trace.LogError(ex);
                }
                try {
                    frmAboutBox.SpeechMikeInfo = SpeechMike2ConfigHelper.I.ConnectedSpeechMikeInfo;
                } catch (Exception ex) {
                    Trace.LogError(ex);
                }
                try {
                    frmAboutBox.SpeechAirInfo = SpeechAirController.I.SpeechAirInfoForAboutBox;
                } catch (Exception ex) {
                    Trace.LogError(ex);
                }
                // Picture, title and product name come from the application resources and the main
                // window text.
                frmAboutBox.Picture = AppSpecificResources.AboutBoxImage;
                frmAboutBox.Text = frmAboutBox.GALNENIAProdName = WorklistMainClass.I.NormalMainForm.Text;
                try {
                    // Failing to copy the main form's icon is ignored.
                    frmAboutBox.Icon = WorklistMainClass.I.MainForm.Icon;
                } catch {
                    // ignore
                }
                frmAboutBox.ShowDialog(FormManager.I.TopMostForm);
            }
        }

        internal static void showSearchPanel() {
            // Opens the search panel over the active file list; nothing happens without a file
            // list grid.
            Trace.LogEnter("FunctionalityHandlers", "showSearchPanel");
            FileListController flc = MainGridController.ActiveController as FileListController;
            if (flc == null || flc.Grid == null) {
                return;
            }
            // A list with no rows, or with all rows filtered out, gets a warning instead of the
            // panel.
            if (flc.Grid.Rows == null || flc.Grid.Rows.Count == 0 || flc.Grid.Rows.FilteredInRowCount == 0) {
                MessageBox.Show(WLStrings.MESSAGE_NO_DICTATION_IN_THE_LIST, FormManager.I.WLMain.Text, DBut.OK, DIcon.Warning);
                return;
            }
            // The panel is created and shown only once; while it exists this command does nothing.
            if (DictSearchHelper.SearchPanel == null) {
                DictSearchHelper.InitializeSearchPanel();
                DictSearchHelper.SearchPanel.Show(FormManager.I.TopMostForm);
            }
        }

        internal static void showSystemInfoDialog() {
            // Collects delivery plug-in test results, when a delivery controller exists, and shows
            // them in a summary dialog.
            Trace.LogEnter("FunctionalityHandlers", "showSystemInfoDialog");
            System.Collections.ArrayList logItems = new System.Collections.ArrayList();
            if (DeliveryController.I != null) {
                DeliveryController.I.TestPlugins(logItems);
            }
            using (FrmSummary frmSummary = new FrmSummary()) {
                foreach (LogItem logItem in logItems) {
                    if (logItem != null && !string.IsNullOrEmpty(logItem.ItemName)) {
                        // the simple MAPI delivery is not listed for transcriptionists
                        if (logItem.ItemName.Trim().ToLower() != WLStrings.DELIVERY_SIMPLE_MAPI.Trim().ToLower() || !RoleInfo.IsTranscriptionist) {
                            frmSummary.AddLogItem(logItem);
                        }
                    }
                }
                frmSummary.Text = WLStrings.FORM_TITLE_SYSTEM_INFO;
                frmSummary.ShowDialog(WorklistMainClass.I.MainForm);
            }
        }
        #endregion Info dialogs

        #region DPM
        private static void showDPMSettDlg(bool bShowWizard) {
            Trace.LogEnter("FunctionalityHandlers", "showDPMSettDlg", "{0}", bShowWizard);
            // Opens the DPM settings with the default value of the advanced settings page enum.
            showDPMSettDlg(bShowWizard, default(ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.DPMAdvancedSettingsPage));
        }

        private static void showDPMSettDlg(bool bShowWizard, ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.DPMAdvancedSettingsPage advSettPage) {
            // Shows the DPM settings dialog or wizard, optionally on a given advanced page, under
            // a wait cursor; finally forces a collection and resets the cursor.
            Trace.LogEnter("FunctionalityHandlers", "showDPMSettDlg", "{0}", bShowWizard);
            try {
                WLMainForm.Cursor = Cursors.WaitCursor;
                DPMController.I.showSettingsDialog(bShowWizard, advSettPage);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                WorklistMainClass.forceGC();
                WLMainForm.Cursor = Cursors.Default;
            }
        }

        internal static void showDPMAdvSettingsDownloadSettingsPage() {
            Trace.LogEnter("FunctionalityHandlers", "showDPMAdvSettingsDownloadSettingsPage");
            // Opens the advanced settings directly on the download page.
            showDPMSettDlg(false, ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.DPMAdvancedSettingsPage.DownloadSettings);
        }

        internal static void showDPMAdvSettings() {
            Trace.LogEnter("FunctionalityHandlers", "showDPMAdvSettings");
            // Advanced settings without the wizard.
            showDPMSettDlg(false);
        }

        internal static void showDPMWizard() {
            Trace.LogEnter("FunctionalityHandlers", "showDPMWizard");
            // The wizard form of the DPM settings.
            showDPMSettDlg(true);
        }

        internal static void performDPMManualDownload() {
            Trace.LogEnter("FunctionalityHandlers", "performDPMManualDownload");
            // Manual download: forced regardless of the automatic download conditions.
            performDPMDownload(true);
        }

        internal static void performDPMAutoDownload() {
            Trace.LogEnter("FunctionalityHandlers", "performDPMAutoDownload");
            // Automatic download from the device.
            performDPMDownload(false);
        }

        private static void performDPMDownload(bool bForcedDownload) {
            // Starts a DPM download unless a form that blocks downloading is open. The open form
            // types are bit flags, each tested by masking; either one present ends the call with a
            // debug trace.
            Trace.LogEnter("FunctionalityHandlers", "performDPMDownload", "{0}", bForcedDownload);
            Trace.LogCBegin("performDPMDownload");
            if ((FormManager.I.CurrentlyOpenFormTypes & OpenFormTypes.DpmSourceTrainingInfo) == OpenFormTypes.DpmSourceTrainingInfo ||
                (FormManager.I.CurrentlyOpenFormTypes & OpenFormTypes.FlexNetLicenseWindow) == OpenFormTypes.FlexNetLicenseWindow) {
                Trace.LogDebug("A from preventing DPM dL is open, exit from performDPMDownload()");
                return;
            }
            try {
                // The wait cursor is set on the top-most form and reset in finally.
                FormManager.I.TopMostForm.FormCursor = Cursors.WaitCursor;
                if (bForcedDownload) {
                    DPMAutoDownloadHelper.I.performDPMManualDownload();
                } else {
                    DPMAutoDownloadHelper.I.performDPMAutoDownload(enDPMDownloadType.FromDPM);
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                FormManager.I.TopMostForm.FormCursor = Cursors.Default;
            }
        }

        internal static void transferSettingsToDPM() {
            Trace.LogEnter("FunctionalityHandlers", "transferSettingsToDPM");
            try {
                // Settings go to the device through the DPM controller; errors are shown.
                DPMController.I.transferSettingsToDPM();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void transferSettingsFromDPM() {
            Trace.LogEnter("FunctionalityHandlers", "transferSettingsFromDPM");
            try {
                // Settings are read back from the device; errors are shown.
                DPMController.I.transferSettingsFromDPM();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void importDPMSettings() {
            Trace.LogEnter("FunctionalityHandlers", "importDPMSettings");
            // Requires the controller and exactly one connected device; the two messages passed in
            // are shown for no device and for too many devices.
            if (DPMController.I == null || !DPMController.I.isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_NO_CONNECTED_DEVICE, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES)) {
                return;
            }
            DPMController.I.importDPMSettingsFromFile();
        }

        internal static void exportDPMSettings() {
            Trace.LogEnter("FunctionalityHandlers", "exportDPMSettings");
            // Same single-device requirement as the import.
            if (DPMController.I == null || !DPMController.I.isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_NO_CONNECTED_DEVICE, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES)) {
                return;
            }
            DPMController.I.exportDPMSettingsToFile();
        }
        #endregion DPM

        #region External applications
        internal static void startExternalApplication(SettingID enablingSettID, SettingID appPathSettID, SettingID appCmdLineSettID) {
            // Starts an external program configured by three setting IDs: an enabling flag, a path
            // and a command line. The path is trimmed, the parameters are passed unchanged, and
            // nothing starts when the flag is off.
            Trace.LogEnter("FunctionalityHandlers", "startExternalApplication");
            if (UserSettController.I.getBoolItem(enablingSettID).BoolValue) {
                string appFileName = UserSettController.I.getStringItem(appPathSettID).Value.Trim();
                string commandLineParams = UserSettController.I.getStringItem(appCmdLineSettID).Value;
                startExternalApplication(appFileName, commandLineParams);
            }
        }

        internal static void startExternalApplication(string appFileName, string commandLineParams) {
            // An empty file name starts nothing.
            if (!string.IsNullOrEmpty(appFileName)) {
                Trace.Log(string.Format("startExternalApplication: {0} [{1}]", appFileName, commandLineParams));
                Process externalProcess = new Process();
                externalProcess.StartInfo.FileName = appFileName;
                externalProcess.StartInfo.Arguments = commandLineParams;
                // Shell execution lets the path be a document or program, and Windows shows its
                // own error dialog, owned by the main form, if starting fails.
                externalProcess.StartInfo.UseShellExecute = true;
                externalProcess.StartInfo.ErrorDialog = true;
                externalProcess.StartInfo.ErrorDialogParentHandle = WorklistMainClass.I.MainForm.Handle;
                try {
                    externalProcess.Start();
                } catch {
                    // the error dialog has already been shown
                }
            }
        }
        #endregion External applications

        #region Purge, synchronization and unarchiving
        internal static void performAutoPurge() {
            // Purges only when purging is enabled. With common settings the same three values are
            // used for both folder slots, and only when all-folder purging is on; otherwise
            // archive and backup folders use their own enable, days and keep-documents settings.
            Trace.LogEnter("FunctionalityHandlers", "performAutoPurge");
            try {
                if (UserSettController.QuickAccess.WL_PurgingEnabled) {
                    if (UserSettController.QuickAccess.WL_PurgeByCommonSetts) {
                        if (UserSettController.QuickAccess.WL_PurgingAllFoldersEnable) {
                            PurgeHelper.startPurge(UserSettController.QuickAccess.WL_PurgingAllFoldersEnable, UserSettController.QuickAccess.WL_PurgingDays, UserSettController.QuickAccess.WL_DoNotPurgeAttachedDocuments,
                                                   UserSettController.QuickAccess.WL_PurgingAllFoldersEnable, UserSettController.QuickAccess.WL_PurgingDays, UserSettController.QuickAccess.WL_DoNotPurgeAttachedDocuments);
                        }
                    } else {
                        PurgeHelper.startPurge(UserSettController.QuickAccess.WL_PurgeArchiveFolder, UserSettController.QuickAccess.WL_PurgeArchiveDays, UserSettController.QuickAccess.WL_PurgeArchiveKeepDocs,
                                               UserSettController.QuickAccess.WL_PurgeBackupFolder, UserSettController.QuickAccess.WL_PurgeBackupDays, UserSettController.QuickAccess.WL_PurgeBackupKeepDocs);
                    }
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void performLocalWorkSynchronize() {
            Trace.LogEnter("FunctionalityHandlers", "performLocalWorkSynchronize");
            try {
                // Synchronizes local work and always lets the user choose the folders.
                LocalWorkSyncHelper.Synchronize(SynchronizationType.AlwaysShowFolderChoosingDialog);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void performDictationUnarchive() {
            Trace.LogEnter("FunctionalityHandlers", "performDictationUnarchive");
            try {
                // Unarchiving goes through the unarchive helper; command states are updated in
                // finally even after a failure.
                DictUnarchiveHelper.UnarchiveDictation();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                FileListController.Instance.updateRowRelatedFunctionality();
            }
        }

        internal static void performTakeOverDictation() {
            Trace.LogEnter("FunctionalityHandlers", "performTakeOverDictation");
            // Takes over a dictation through the same helper; exceptions are not caught here.
            DictUnarchiveHelper.TakeOverDictation();
        }

        internal static void PerformRecallFromSpeechLive() {
            Trace.LogEnter("FunctionalityHandlers", "PerformRecallFromSpeechLive");
            // Recalls a dictation from the online service through the same helper, also without a
            // catch.
            DictUnarchiveHelper.RecallSpeechLiveServiceDictation();
        }
        #endregion Purge, synchronization and unarchiving

        #region Delivery
        internal static void sendNow() {
            Trace.LogEnter("FunctionalityHandlers", "sendNow");
            try {
                // Delivery starts only when a transfer is possible; otherwise the command does
                // nothing.
                if (DeliveryController.IsDeliveryTransferPossible) {
                    DeliveryController.I.start();
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        private static void manualDeliverSelectedDictation(bool bEmail, bool bFTP) {
            // Delivers the selected non-adaptation dictations by e-mail or FTP, with optional
            // quick send through the default mail program, optional encryption before sending and
            // optional removal of the originals afterwards.
            Trace.LogEnter("FunctionalityHandlers", "manualDeliverSelectedDictation", "{0}, {1}", bEmail, bFTP);
            try {
                FormManager.I.WLMain.Cursor = Cursors.WaitCursor;
                if (!DeliveryController.IsDeliverySubsystemAvailable) {
                    Trace.Log("FunctionalityHandlers.manualDeliverSelectedDictation: delivery subsystem is not available!");
                    return;
                }

                FileListController flc = MainGridController.ActiveController as FileListController;
                if (flc == null) {
                    MessageBox.Show("FunctionalityHandlers.manualDeliverSelectedDictation() problem");
                    return;
                }

                string[] dictFiles = GetNonAdaptationDictations(flc.SelectedDictationFileSpecs);
                if (dictFiles.Length == 0) {
                    return;
                }

                bool bQuickSend = bEmail && UserSettController.QuickAccess.Del_EmailUseQuickSend;
                // Quick send needs a default e-mail program registered; otherwise an error is
                // shown and nothing is sent.
                if (bQuickSend && string.IsNullOrEmpty(CommonRegistrySettings.CommonInstance.DefaultEmailProgramName)) {
                    MessageBox.Show(FormManager.I.TopMostForm, CommonErrorStrings.ERROR_NO_DEFAULT_EMAIL_PROGRAM, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OK, DIcon.Error);
                    return;
                }

                // at most 5 dictations can be sent in one e-mail
                if (bEmail && dictFiles.Length > 5) {
                    if (bQuickSend) {
                        if (DR.Cancel == FormManager.MsgBox(string.Format(WLStrings.MESSAGE_CONFIRM_SENDING_MORE_DICTATIONS_IN_GROUPS, Math.Ceiling(dictFiles.Length / 5d)), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OKCancel, DIcon.Warning)) {
                            return;
                        }
                    } else {
                        FormManager.MsgBox(WLStrings.WARNING_MAX_NUMBER_OF_DICTS_PER_EMAIL_IS_FIVE, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OK, DIcon.Warning);
                        return;
                    }
                }

                // With encryption required for manual delivery, the first unencrypted dictation
                // triggers one confirmation; then DS2 files of the whole list are converted and
                // every unencrypted file is encrypted.
                if ((bEmail || bFTP) && UserSettController.QuickAccess.Encr_EncryptSentByMailFtpAuth) {
                    IDictationProperty dictPropObj = null;
                    List<string> encryptedDictFiles = new List<string>();
                    bool bEncryptionPerformed = false;
                    foreach (string dictFile in dictFiles) {
                        dictPropObj = DictContWrapper.getDictationPropertyObject(dictFile);
                        if (dictPropObj != null && !dictPropObj.Encrypted) {
                            if (DR.Cancel == FormManager.MsgBox(WLStrings.MESSAGE_CONFIRM_SENDING_DICTATIONS_MANUALLY_UNENCRYPTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OKCancel, DIcon.Warning)) {
                                return;
                            }
                            bEncryptionPerformed = true;
                            dictFiles = ConvertHelper.convertDS2ToDSSIfNeeded(dictFiles, true, false);
                            foreach (string convertedDictFile in dictFiles) {
                                dictPropObj = DictContWrapper.getDictationPropertyObject(convertedDictFile);
                                if (dictPropObj != null && !dictPropObj.Encrypted) {
                                    string encryptedFileSpec = EncryptionHelper.encryptDictation(convertedDictFile);
                                    // An empty name means encryption did not succeed, and
                                    // encryption stops; the count check below then rejects the
                                    // send.
                                    if (string.IsNullOrEmpty(encryptedFileSpec)) {
                                        break;
                                    }
                                    encryptedDictFiles.Add(encryptedFileSpec);
                                } else {
                                    encryptedDictFiles.Add(convertedDictFile);
                                }
                            }
                            // Leaves the outer search, since the whole list has already been
                            // handled.
                            break;
                        }
                    }

                    if (bEncryptionPerformed) {
                        // All files must have an encrypted counterpart; a shorter list shows an
                        // error and nothing is sent.
                        if (encryptedDictFiles.Count == dictFiles.Length) {
                            dictFiles = encryptedDictFiles.ToArray();
                        } else {
                            MessageBox.Show(WorklistMainClass.I.NormalMainForm, WLStrings.MESSAGE_ERROR_DICT_FILES_WERE_NOT_SENT_ENCRYPTION_NOT_SUCCEEDED, CommonStrings.ERROR, DBut.OK, DIcon.Error);
                            return;
                        }
                    }
                }

                bool bDelivered = false;
                bool bRemoveOriginalDicts = UserSettController.QuickAccess.ManDel_RemoveOriginalDict;
                // When asking is configured, the user's answer replaces the remove-originals
                // setting.
                if (UserSettController.QuickAccess.ManDel_AskToRemoveOriginalDict) {
                    bRemoveOriginalDicts = WLMainForm.showMsgBoxInWLThread(WLStrings.MANDEL_ASK_DELETE_ORIGINAL_DICTATIONS, WLStrings.MESSAGE_TITLE_DELIVERY_GENERIC, DBut.YesNo, DIcon.Question) == DR.Yes;
                }

                List<string> deliveredDictFiles = new List<string>();
                if (bQuickSend) {
                    List<string> dictFileGroup = new List<string>();
                    // Quick send groups five files at a time and sends the last partial group; 12
                    // files go out as 5, 5 and 2. A failed group stops the rest, and only groups
                    // sent before it count as delivered.
                    for (int i = 0; i < dictFiles.Length; i++) {
                        dictFileGroup.Add(dictFiles[i]);
                        if (dictFileGroup.Count == 5 || (i == dictFiles.Length - 1 && dictFileGroup.Count > 0)) {
                            bDelivered = DeliveryController.I.quickSendDictationsWithDefaultProgram(dictFileGroup.ToArray(), UserSettController.QuickAccess.ManDel_MailContentsXML);
                            if (!bDelivered) {
                                break;
                            }
                            deliveredDictFiles.AddRange(dictFileGroup.ToArray());
                            dictFileGroup.Clear();
                        }
                    }
                } else {
                    // Normal delivery sends file by file; delivered files are collected, and the
                    // completion message appears when the last file attempted reports delivered.
                    foreach (string dictFile in dictFiles) {
                        if (bEmail) {
                            bDelivered = DeliveryController.I.manualEMailDeliverDictationIfConfigured(dictFile);
                        } else if (bFTP) {
                            bDelivered = DeliveryController.I.manualFTPDeliverDictationIfConfigured(dictFile);
                        }
                        if (bDelivered) {
                            deliveredDictFiles.Add(dictFile);
                        }
                    }
                    if (bDelivered) {
                        WLMainForm.showMsgBoxInWLThread(bEmail ? WLStrings.MESSAGE_MANUAL_EMAIL_DELIVERY_DONE : WLStrings.MESSAGE_MANUAL_FTP_DELIVERY_DONE, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, DBut.OK, DIcon.Asterisk);
                    }
                }

                if (bRemoveOriginalDicts) {
                    // Only files that were actually delivered are deleted when originals are to be
                    // removed.
                    deliveredDictFiles.ForEach(dictFile => DictContWrapper.deleteDictation(dictFile));
                }
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            } finally {
                FormManager.I.WLMain.Cursor = Cursors.Default;
            }
        }

        internal static void manualEMailDictationIfPossible() {
            Trace.LogEnter("FunctionalityHandlers", "manualEMailDictationIfPossible");
            try {
                manualDeliverSelectedDictation(true, false);
                // Focus goes back to the main form after e-mail delivery.
                MainForm.Focus();
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void manualFTPDictationIfPossible() {
            Trace.LogEnter("FunctionalityHandlers", "manualFTPDictationIfPossible");
            try {
                // FTP delivery through the same path, without refocusing the main form.
                manualDeliverSelectedDictation(false, true);
            } catch (Exception ex) {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
        #endregion Delivery

        #region Play and record
        internal static void prAdaptivePB(FunctionalityID funcID) {
            Trace.LogEnter("FunctionalityHandlers", "prAdaptivePB");
            // Only adaptive playback IDs carry a change amount; any other ID is ignored.
            AdaptivePlaybackHotkeyableFunctionalityID adaptivePBFuncID = funcID as AdaptivePlaybackHotkeyableFunctionalityID;
            if (adaptivePBFuncID != null) {
                PlayRecController.I.doAdaptivePB(adaptivePBFuncID.ChangeBy);
            }
        }

        internal static void prRecStopDictToggle() {
            Trace.LogEnter("FunctionalityHandlers", "prRecStopDictToggle");
            // This and the following play and record handlers pass one command unchanged to the
            // PlayRecController singleton, adding only the entry trace.
            PlayRecController.I.prRecStopDictToggle();
        }

        internal static void prRecStopSpecInstrToggle() {
            Trace.LogEnter("FunctionalityHandlers", "prRecStopSpecInstrToggle");
            PlayRecController.I.prRecStopSpecInstrToggle();
        }

        internal static void prRecStopSpokenInstrToggle() {
            Trace.LogEnter("FunctionalityHandlers", "prRecStopSpokenInstrToggle");
            PlayRecController.I.prRecStopSpokenInstrToggle();
        }

        internal static void prGoToPrevSpokenInstr() {
            Trace.LogEnter("FunctionalityHandlers", "prGoToPrevSpokenInstr");
            PlayRecController.I.prGoToPrevSpokenInstr();
        }

        internal static void prGoToNextSpokenInstr() {
            Trace.LogEnter("FunctionalityHandlers", "prGoToNextSpokenInstr");
            PlayRecController.I.prGoToNextSpokenInstr();
        }

        internal static void prStop() {
            Trace.LogEnter("FunctionalityHandlers", "prStop");
            // Stops the current playback or recording through the controller.
            PlayRecController.I.prStop();
        }

        internal static void prPlay() {
            Trace.LogEnter("FunctionalityHandlers", "prPlay");
            PlayRecController.I.prPlay();
        }

        internal static void prFFWD() {
            Trace.LogEnter("FunctionalityHandlers", "prFFWD");
            PlayRecController.I.prFFWD();
        }

        internal static void prRew() {
            Trace.LogEnter("FunctionalityHandlers", "prRew");
            PlayRecController.I.prRew();
        }

        internal static void prInsOverwriteToggle() {
            Trace.LogEnter("FunctionalityHandlers", "prInsOverwriteToggle");
            PlayRecController.I.prInsOverwriteToggle();
        }

        internal static void prFinish() {
            Trace.LogEnter("FunctionalityHandlers", "prFinish");
            PlayRecController.I.prFinish();
        }

        internal static void prSuspend() {
            Trace.LogEnter("FunctionalityHandlers", "prSuspend");
            PlayRecController.I.prSuspend();
        }

        internal static void prCancel() {
            Trace.LogEnter("FunctionalityHandlers", "prCancel");
            PlayRecController.I.prCancel();
        }

        internal static void prGoToBeginningOfDict() {
            Trace.LogEnter("FunctionalityHandlers", "prGoToBeginningOfDict");
            PlayRecController.I.prGoToBeginningOfDict();
        }

        internal static void prGoToEndOfDict() {
            Trace.LogEnter("FunctionalityHandlers", "prGoToEndOfDict");
            PlayRecController.I.prGoToEndOfDict();
        }

        internal static void prMarkBeginningOfSelection() {
            Trace.LogEnter("FunctionalityHandlers", "prMarkBeginningOfSelection");
            PlayRecController.I.prMarkBeginningOfSelection();
        }

        internal static void prMarkEndOfSelection() {
            Trace.LogEnter("FunctionalityHandlers", "prMarkEndOfSelection");
            PlayRecController.I.prMarkEndOfSelection();
        }

        internal static void prMarkUndoMark() {
            Trace.LogEnter("FunctionalityHandlers", "prMarkUndoMark");
            PlayRecController.I.prMarkUndoMark();
        }

        internal static void prDeleteMarkedSelection() {
            Trace.LogEnter("FunctionalityHandlers", "prDeleteMarkedSelection");
            PlayRecController.I.prDeleteMarkedSelection();
        }

        internal static void prUndoDeleteSelection() {
            Trace.LogEnter("FunctionalityHandlers", "prUndoDeleteSelection");
            PlayRecController.I.prUndoDeleteSelection();
        }

        internal static void prStartNewSequence() {
            Trace.LogEnter("FunctionalityHandlers", "prStartNewSequence");
            PlayRecController.I.prStartNewSequence();
        }

        internal static void prCreateNewIndexMarker() {
            Trace.LogEnter("FunctionalityHandlers", "prCreateNewIndexMarker");
            PlayRecController.I.prCreateNewIndexMarker();
        }

        internal static void adjustAudioFeature(FunctionalityID funcID) {
            Trace.LogEnter("FunctionalityHandlers", "adjustAudioFeature");
            // Only audio feature IDs carry a function type and a change amount; any other ID, or
            // an unlisted type, does nothing.
            AudioFeatureHotkeyableFunctionalityID audioFeatureFuncID = funcID as AudioFeatureHotkeyableFunctionalityID;
            if (audioFeatureFuncID != null) {
                switch (audioFeatureFuncID.FunctionType) {
                case enFunctionalityType.Speed:
                    PlayRecController.I.adjustSpeed(audioFeatureFuncID.ChangeBy);
                    break;
                case enFunctionalityType.Tone:
                    PlayRecController.I.adjustTone(audioFeatureFuncID.ChangeBy);
                    break;
                case enFunctionalityType.Volume:
                    PlayRecController.I.adjustVolume(audioFeatureFuncID.ChangeBy);
                    break;
                case enFunctionalityType.RecordingVolume:
                    PlayRecController.I.adjustRecordingVolume(audioFeatureFuncID.ChangeBy);
                    break;
                }
            }
        }
        #endregion Play and record

        #region Teaser
        internal static void ShowSRTeaser(bool displayDoNotShowAgain) {
            Trace.LogEnter("FunctionalityHandlers", "ShowSpeechLiveOrSRTeaser");
            // The teaser view model closes the window through the Close delegate set below, and
            // its result is read after the modal dialog returns.
            TeaserWindow teaserWindow = new TeaserWindow();
            TeaserViewModel teaserViewModel = new TeaserViewModel(displayDoNotShowAgain);
            teaserViewModel.Close = res => teaserWindow.Close();
            teaserWindow.DataContext = teaserViewModel;
            // The window is owned by the top-most form's handle.
            teaserWindow.ShowDialog(FormManager.I.TopMostForm.Handle);
            // The result either opens one of two web pages in the default browser or stores the
            // do-not-show-again preference; any other result does nothing.
            switch (teaserViewModel.TeaserResult) {
            case TeaserResult.ShowSpeechRecognitionWebsite:
                Process.Start("https://www.speech-vendor.example/speech-recognition");
                break;
            case TeaserResult.ShowDealerLocatorWebsite:
                Process.Start("https://www.speech-vendor.example/support/where-to-buy");
                break;
            case TeaserResult.DoNotShowAgain:
                LocalPreferencesManager.I.StoredDoNotShowTeasersSwitchedOn();
                break;
            }
        }
        #endregion Teaser

        /// <summary>
        /// Plain data holder for a begin and end time plus a dictation type and subtype.
        /// </summary>
        internal class SendToBackEndProperties {
            internal DateTime BeginTime { get; set; }
            internal DateTime EndTime { get; set; }
            internal int DictationType { get; set; }
            internal string DictationSubType { get; set; }
        }
    }
}
