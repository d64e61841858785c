/*
 * Keeps the worklist's registry of user commands (menu, toolbar, hotkey, playback and recording
 * actions) as a chain of three EnabledFunctionalities levels: application, role and UI. It runs
 * execution and enable or lock changes through the innermost UI level. initialize builds the chain
 * and must run before the register methods, which add each entry with its initial enabled state
 * and its handler. The static constructor separately fills a table of handlers for context entries
 * that are added and removed at run time. executeFunctionality checks that an entry can run, hides
 * the toolbar tooltip and calls one of three delegate shapes. Add, remove, enable and lock changes
 * reach subscribers through static events, and enable changes also go to the main toolbar view
 * model.
 */
using ValdeZa.SpeechExec.AudioManager.Interfaces;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// This class controls the underlying functionality structures,
    /// registers/manages the available functionalities and
    /// triggers the GUI according to the state of them.
    /// </summary>
    internal sealed class FunctionalityController
    {
        #region Member variables

        /// <summary>
        /// Outermost level of the chain, created fresh by initialize. Both register methods add
        /// their entries here, and it is null before initialize runs.
        /// </summary>
        private static EnabledFunctionalities m_AppDependentFunctionalities = null;
        /// <summary>
        /// Middle level, created by the application level's createNextLevelFunctionalitiesObject.
        /// Only its FunctionalityAdded event is used; nothing in this class adds entries to it
        /// directly.
        /// </summary>
        private static EnabledFunctionalities m_RoleDependentFunctionalities = null;
        /// <summary>
        /// Innermost level, created from the role level. WorkListFunctionalities returns it, so
        /// every lookup, enable change and execution uses this object. It is also the only level
        /// whose FunctionalityRemoved event is relayed.
        /// </summary>
        private static EnabledFunctionalities m_UIDependentFunctionalities = null;

        /// <summary>
        /// Handlers for context-dependent entries, keyed by the string FunctionalityID.ID. The
        /// static constructor fills it once, and addContextDependentFunctionality reads it when an
        /// entry is added to the UI level.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, DelVoidFunctionality> m_hshUIDepFuncHandlers;

        /// <summary>
        /// Cached reflection handle for the toolbar manager's non-public HideToolTip method.
        /// executeFunctionality looks it up on first use; it stays null, and the lookup is retried,
        /// while no such method is found.
        /// </summary>
        private static MethodInfo m_HideTooltipMethod = null;

        #endregion Member variables

        #region Construction & Destruction

        /// <summary>
        /// Static Constructor
        /// </summary>
        static FunctionalityController()
        {
            // The static constructor runs once, before the first use of any member. So this table
            // exists and is filled before initialize is called, and later initialize/deinitialize
            // cycles do not refill or clear it.
            m_hshUIDepFuncHandlers = new System.Collections.Generic.Dictionary<string, DelVoidFunctionality>();

            // Only the handler table is filled here. The entries themselves go into the UI level
            // later, through addContextDependentFunctionality.
            registerContextDependentFunctionalities();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal static void initialize()
        {
            // Calling initialize a second time drops the previous chain together with every entry
            // registered in it. The register methods then have to run again, or every lookup
            // reports the functionality as missing or disabled.
            Trace.LogEnter("FunctionalityController", "initialize");

            // deinitialize if there is a running instance
            deinitialize();

            // initialize the root functionalities object and add the event handlers
            m_AppDependentFunctionalities = new EnabledFunctionalities();
            // The same private relay is attached to all three levels, so an entry added at any
            // level raises the controller's single FunctionalityAdded event.
            m_AppDependentFunctionalities.FunctionalityAdded += new DelFunctionalityAdded(OnFunctionalityAdded);

            // get the role dependent functionalities object and add the event handlers
            m_RoleDependentFunctionalities = m_AppDependentFunctionalities.createNextLevelFunctionalitiesObject();
            // The role level is derived from the application level, and the UI level is derived
            // from the role level in the next step. This order fixes the chain app → role → UI
            // that WorkListFunctionalities ends on.
            m_RoleDependentFunctionalities.FunctionalityAdded += new DelFunctionalityAdded(OnFunctionalityAdded);

            // get the UI dependent functionalities object and add the event handlers
            m_UIDependentFunctionalities = m_RoleDependentFunctionalities.createNextLevelFunctionalitiesObject();
            // FunctionalityRemoved is hooked only here, because
            // removeContextDependentFunctionality removes only from the UI level.
            m_UIDependentFunctionalities.FunctionalityAdded += new DelFunctionalityAdded(OnFunctionalityAdded);
            // Subscribers to the controller's static events stay attached across
            // re-initialization; only the level objects are replaced.
            m_UIDependentFunctionalities.FunctionalityRemoved += new DelFunctionalityRemoved(OnFunctionalityRemoved);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        private static void deinitialize()
        {
            // Each level is detached and cleared separately, so calling this before the first
            // initialize, with all fields null, does nothing.
            Trace.LogEnter("FunctionalityController", "deinitialize");

            // After this block WorkListFunctionalities returns null. isFunctionalityEnabled then
            // reports false, and setFunctionalityEnabledState updates only the toolbar, until
            // initialize runs again.
            if (m_AppDependentFunctionalities != null)
            {
                m_AppDependentFunctionalities.FunctionalityAdded -= new DelFunctionalityAdded(OnFunctionalityAdded);
                m_AppDependentFunctionalities = null;
            }

            if (m_RoleDependentFunctionalities != null)
            {
                m_RoleDependentFunctionalities.FunctionalityAdded -= new DelFunctionalityAdded(OnFunctionalityAdded);
                m_RoleDependentFunctionalities = null;
            }

            if (m_UIDependentFunctionalities != null)
            {
                m_UIDependentFunctionalities.FunctionalityAdded -= new DelFunctionalityAdded(OnFunctionalityAdded);
                m_UIDependentFunctionalities = null;
            }
        }

        #endregion Construction & Destruction

        #region Public interface

        /// <summary>
        /// Register all available functionalities.
        /// They are enabled and get the default handler.
        /// </summary>
        internal static void registerAppDependentFunctionalities(WorklistAppType appType) // FTI_CR_1450
        {
            Trace.LogEnter("FunctionalityController", "registerAppDependentFunctionalities");

            // Every entry below goes into the application level, so initialize must have run
            // first; otherwise the first addFunctionality call dereferences a null field.
            EnabledFunctionalities tmpFunctionalities = m_AppDependentFunctionalities;

            // global functionalities
            //                                                                                   | isEnabled   | isHotkeyRelevant | dedicated handler
            // =========================================================================================================    
            // Menu/Toolbar
            // ============
            // GALNENIA
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_CONVERT, false, new DelVoidFunctionality(FunctionalityHandlers.convertSelectedDictations));
            // Entries with true start enabled. Entries with false stay disabled until something
            // calls enableFunctionality or setFunctionalityEnabledState for them.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_IMPORT_DICT, true, new DelVoidFunctionality(FunctionalityHandlers.showImportDictationDialog));

            // toolbar is not visible or at least present only in worklist application
            // for the other applications this menu entries are only visible
            // but never enabled. toolbar functionality was separated from the menue
            // such that this  awkward way could be skipped

            // not visible anymore
            //
            // hidden menu entries - are from the menu and toolbar management delegated entries
            // they can only enabled by the standard functionality entries
            //  
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE, false, new DelVoidFunctionality(FunctionalityHandlers.hiddenPlaySelectedDictation));
            // These entries are registered disabled and are switched on only through the
            // enable-state calls in this class.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_PLAY_SPEC_INSTR, false, new DelVoidFunctionality(FunctionalityHandlers.hiddenPlaySelectedDictationSpecialInstruction));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_SEND_RECEIVE_NOW, false, new DelVoidFunctionality(FunctionalityHandlers.sendNow));

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_MOVE_FROM_LOCALWORK, true, new DelVoidFunctionality(FunctionalityHandlers.performLocalWorkSynchronize));

            // FTI_CR_1450
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_START_DPM_DOWNLOAD, false, new DelVoidFunctionality(FunctionalityHandlers.performDPMManualDownload));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_UNARCHIVE_DICTATION, false, new DelVoidFunctionality(FunctionalityHandlers.performDictationUnarchive));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_DECRYPT_SELECTED, false, new DelVoidFunctionality(FunctionalityHandlers.decryptSelectedDictations));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_ENCRYPT_SELECTED, false, new DelVoidFunctionality(FunctionalityHandlers.encryptSelectedDictations));

            // Enabled state and hotkey relevance both come from the same check, so on a
            // terminal-services session minimize starts disabled and is not hotkey relevant. The
            // audio service is fetched from ObjectFactory twice, once for each argument.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_MINIMIZE_APP, !ObjectFactory.GetInstance<ISmAudioFunctionality>().IsRunningInTerminalServices, !ObjectFactory.GetInstance<ISmAudioFunctionality>().IsRunningInTerminalServices, new DelVoidFunctionality(FunctionalityHandlers.minimizeApplication));
            // Exit is registered enabled with a handler, so it passes isFunctionalityExecutableNow
            // as long as nothing disables it.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_EXIT_APP, true, new DelVoidFunctionality(FunctionalityHandlers.exitApplication));

            // HOTKEY
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_DELETE_DICT, false, new DelVoidFunctionality(FunctionalityHandlers.deleteSelectedDictations));
            // The edit entries on selected dictations start disabled; their enabled state has to
            // be set at run time through the enable methods below.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_RENAME_DICT, false, new DelVoidFunctionality(FunctionalityHandlers.renameSelectedDictation));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_CUT, false, new DelVoidFunctionality(FunctionalityHandlers.clipboardCutSelectedDictation));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_COPY, false, new DelVoidFunctionality(FunctionalityHandlers.clipboardCopySelectedDictation));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_PASTE, false, new DelVoidFunctionality(FunctionalityHandlers.clipboardPasteSelectedDictation));

            // HOTKEY
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL, true, new DelVoidFunctionality(FunctionalityHandlers.selectAllDictation));

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SPLIT_DICT, false, new DelVoidFunctionality(FunctionalityHandlers.SplitDictation)); // P3-231

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT, false, new DelVoidFunctionality(FunctionalityHandlers.openDocument));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_ATTACH_DOCUMENT, false, new DelVoidFunctionality(FunctionalityHandlers.attachDocument));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT, false, new DelVoidFunctionality(FunctionalityHandlers.detachDocument));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER, false, new DelVoidFunctionality(FunctionalityHandlers.copySelectedDictations));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER, false, new DelVoidFunctionality(FunctionalityHandlers.moveSelectedDictations));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_CHANGE_STATE, false, new DelVoidFunctionality(FunctionalityHandlers.changeSelectedDictationState));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_DICT_PROPERTIES, false, new DelVoidFunctionality(FunctionalityHandlers.showDictationPropertiesDialog));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_TRANSCRIPTION_SERVICE, false, new DelVoidFunctionality(FunctionalityHandlers.SendSelectedDictationsForTranscriptionService));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_RECALL_FROM_SPEECHLIVE_SERVICE, false, new DelVoidFunctionality(FunctionalityHandlers.PerformRecallFromSpeechLive));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION, false, new DelVoidFunctionality(FunctionalityHandlers.SendSelectedDictationsForVoiceRecognition));

            // FTI_CR_2535
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SHOW_DELIVERY_INFO, false, new DelVoidFunctionality(FunctionalityHandlers.showDeliveryInfoDialog));

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION, false, new DelVoidFunctionality(FunctionalityHandlers.performTakeOverDictation));

            // HOTKEY
            tmpFunctionalities.addFunctionality(FunctionalityID.HOTKEY_SHOW_DICT_PROPERTIES, true, new DelVoidFunctionality(FunctionalityHandlers.ShowUiDependentDictationPropertiesDialog));

            // context menu functionalities
            //                                                                                                                                                 | isEnabled | hot key activity | dedicated handler
            // =================================================================================================================================================================================================
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FOLDER_PROPERTIES, false, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.showActiveFolderNodeProperties));
            // The tree variant shares its handler with MNU_FOLDER_PROPERTIES; only the ID differs,
            // so each can be enabled or locked on its own.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_TREE_FOLDER_PROPERTIES, false, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.showActiveFolderNodeProperties)); // P3-194
            // The four-argument overload is used from here on. The folder entries start disabled,
            // and their hotkey relevance follows ViewNotProtected.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE, false, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.removeActiveFolderNodeFromList));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FOLDER_DELETE, false, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.deleteActiveFolderNodeFromDisk));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FOLDER_RENAME, false, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.renameActiveFolderNode));
            // Shares removeActiveFolderNodeFromList with MNU_FOLDER_REMOVE_FROM_TREE under a
            // separate ID.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_TREE_REMOVE_FOLDER_FROM_TREE, false, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.removeActiveFolderNodeFromList)); // P3-194
            // Creating a top folder starts enabled exactly when the worklist is not view
            // protected; for example, a protected view gives false for both flags.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER, ViewNotProtected, ViewNotProtected, new DelVoidFunctionality(FunctionalityHandlers.createNewFolderNode));

            // view
            //                                                                                                                                                 | isEnabled | hot key activity | dedicated handler
            // =================================================================================================================================================================================================
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_DPM_CONFIG, !DPMProtected && UserSettController.QuickAccess.DPM_DPMConfigButtonEnabled, !DPMProtected && UserSettController.QuickAccess.DPM_DPMConfigButtonEnabled, new DelVoidFunctionality(FunctionalityHandlers.showDPMAdvSettings));
            // Same rule as the config entry, but using the wizard button setting.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_DPM_WIZARD, !DPMProtected && UserSettController.QuickAccess.DPM_DPMWizardButtonEnabled, !DPMProtected && UserSettController.QuickAccess.DPM_DPMWizardButtonEnabled, new DelVoidFunctionality(FunctionalityHandlers.showDPMWizard));
            // Both DPM transfer entries start disabled whatever DPMProtected is; only their hotkey
            // relevance follows the DPM protection flag.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE, DPMProtected ? false : false, !DPMProtected, new DelVoidFunctionality(FunctionalityHandlers.transferSettingsFromDPM));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_DPM_UPLOAD_SETT_TO_DEVICE, DPMProtected ? false : false, !DPMProtected, new DelVoidFunctionality(FunctionalityHandlers.transferSettingsToDPM));
            // Import and export start enabled unless DPM protection is on. In that case they are
            // disabled and not hotkey relevant.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_DPM_IMPORT_DPM_SETTINGS, DPMProtected ? false : true, !DPMProtected, new DelVoidFunctionality(FunctionalityHandlers.importDPMSettings));   //AB#5611 item 10
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_DPM_EXPORT_DPM_SETTINGS, DPMProtected ? false : true, !DPMProtected, new DelVoidFunctionality(FunctionalityHandlers.exportDPMSettings)); //AB#5611 item 10

            // HOTKEY
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_TREE_DPM_FOLDER_PROPERTIES, DPMProtected ? false : true, !DPMProtected, new DelVoidFunctionality(FunctionalityHandlers.showActiveFolderNodeProperties));

            // The settings entries start enabled with no protection check, except the master data
            // template entry below.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_GENERAL, true, new DelVoidFunctionality(FunctionalityHandlers.showGeneralSettingsDialog));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_OS_AUDIO_PROPERTIES, true, new DelVoidFunctionality(FunctionalityHandlers.showSoundsAndAudioDevicesDialog));									
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_FOLDER_SETTINGS, true, new DelVoidFunctionality(FunctionalityHandlers.showFolderSettingsInGeneralSettings));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_DPM_SETTINGS, true, new DelVoidFunctionality(FunctionalityHandlers.ShowDpmSettings));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_SPEECHAIR_SETTINGS, true, new DelVoidFunctionality(FunctionalityHandlers.ShowSpeechAirSettings));
            // Starts disabled in every case; only its hotkey relevance follows DPM protection.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_ADD_MASTERDATA_TEMPLATE_FILE, false, !DPMProtected, new DelVoidFunctionality(FunctionalityHandlers.ShowMasterDataTemplateUploadDialog));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_FOOTCONTROL_SETTINGS, true, new DelVoidFunctionality(FunctionalityHandlers.ShowFootControlSettings));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_SPEECHMIKE_SETTINGS, true, new DelVoidFunctionality(FunctionalityHandlers.ShowSpeechMikeSettings));
			tmpFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_SPEECHONE_DEVICE_SETTINGS, true, new DelVoidFunctionality(FunctionalityHandlers.ShowSpeechOneSettings));
			
			// view
            //                                                                                                                                                 | isEnabled | hot key activity | dedicated handler
            // =================================================================================================================================================================================================

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_TOOLBAR, true, new DelVoidFunctionality(FunctionalityHandlers.toggleShowToolbar));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_TREE, true, new DelVoidFunctionality(FunctionalityHandlers.toggleShowFolderTree));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_DEVICES_TREE, true, new DelVoidFunctionality(FunctionalityHandlers.toggleShowDevicesTree));
            // The recognition panel starts enabled only when the speech recognition setting is on
            // and the environment check succeeds. The check is run once here, so later changes to
            // either are not reflected by this registration.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL, UserSettController.QuickAccess.SR_UseDragonRecognition && ValdeZa.SpeechExec.Recognition.Helpers.SingletonManager.DragonEnvironment.CheckDragon(false), new DelVoidFunctionality(FunctionalityHandlers.toggleShowRecognizableDictations));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_FILTER_PANEL, true, new DelVoidFunctionality(FunctionalityHandlers.toggleShowFilterPanel));

            // HOTKEY
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_RESET_UI, true, new DelVoidFunctionality(FunctionalityHandlers.resetUIToDefaults));

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_STATUSBAR, true, new DelVoidFunctionality(FunctionalityHandlers.toggleShowStatusbar));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_GRIDLINES, true, new DelVoidFunctionality(FunctionalityHandlers.toggleShowGridLines));
            // Two refresh entries: one calls synchronize, the other synchronizeWithoutCache. The
            // handler names suggest the second skips cached data.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER, true, new DelVoidFunctionality(FunctionalityHandlers.synchronize));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE, true, new DelVoidFunctionality(FunctionalityHandlers.synchronizeWithoutCache));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW, true, new DelVoidFunctionality(FunctionalityHandlers.toggleFilteringOfDictationList));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_EDIT_FILTER, true, new DelVoidFunctionality(FunctionalityHandlers.showFilterDesignerDialog));

            // Add/sort columns
            //                                                                                                                                                 | isEnabled | hot key activity | dedicated handler
            // =================================================================================================================================================================================================
            StringSettingItem tmpSort = UserSettController.I.getStringItem(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DictationListColumnsOrder);
            // bEnabled is true only when the view is not protected and the column-order setting
            // either does not exist or is not locked. For example, an unprotected view with a
            // locked setting gives false.
            bool bEnabled = ViewNotProtected && (tmpSort == null || tmpSort.Locked == false);

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_SEARCH, true, new DelVoidFunctionality(FunctionalityHandlers.showSearchPanel));
            // Registered with a null handler, so isFunctionalityExecutableNow rejects it and
            // executeFunctionality does nothing for this ID. It still takes part in enable and
            // lock state.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_SORT_TOP, false, true, (DelVoidFunctionality)null);
            // Uses the bEnabled result computed above. A view-protected worklist, or a locked
            // column-order setting, leaves the column dialog disabled and not hotkey relevant.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG, ViewNotProtected && bEnabled, ViewNotProtected && bEnabled, new DelVoidFunctionality(FunctionalityHandlers.showColumnSettingsDialog));

            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_CONTENTS, true, new DelVoidFunctionality(FunctionalityHandlers.showHelpContents));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_ABOUT, true, new DelVoidFunctionality(FunctionalityHandlers.showAboutBox));
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_SYSTEM_CHECK, true, new DelVoidFunctionality(FunctionalityHandlers.showSystemInfoDialog));

            // hot key
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_SHOW_F1_HELP, true, new DelVoidFunctionality(FunctionalityHandlers.showF1HelpForActiveWindow));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_REFRESH_BY_HOTKEY, true, new DelVoidFunctionality(FunctionalityHandlers.refreshByHotkey));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_COPY_BY_HOTKEY, true, new DelVoidFunctionality(FunctionalityHandlers.clipboardCopySelectedDictationByHotkey));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_CUT_BY_HOTKEY, true, new DelVoidFunctionality(FunctionalityHandlers.clipboardCutSelectedDictationByHotkey));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_PASTE_BY_HOTKEY, true, new DelVoidFunctionality(FunctionalityHandlers.clipboardPasteSelectedDictationByHotkey));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_DPM_AUTO_DOWNLOAD, true, new DelVoidFunctionality(FunctionalityHandlers.performDPMAutoDownload));
            // Follows the same protection-and-setting rule as MNU_DPM_CONFIG but opens the
            // download settings page.
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_DPM_CONFIG_DOWNLOAD_SETTINGS, !DPMProtected && UserSettController.QuickAccess.DPM_DPMConfigButtonEnabled, !DPMProtected && UserSettController.QuickAccess.DPM_DPMConfigButtonEnabled, new DelVoidFunctionality(FunctionalityHandlers.showDPMAdvSettingsDownloadSettingsPage));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_AUTO_PURGE, true, new DelVoidFunctionality(FunctionalityHandlers.performAutoPurge));

            // playback
            // ========
            // Active keys
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_SPEED_UP, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_SPEED_DOWN, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_TONE_UP, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_TONE_DOWN, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_VOLUME_UP, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_VOLUME_DOWN, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_RECORDING_VOLUME_UP, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));
            tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_RECORDING_VOLUME_DOWN, true, new DelAudioFunctionality(FunctionalityHandlers.adjustAudioFeature));

            // Active keys - these functionalities are stored via the playback keys in the player's keypad map
            foreach (FunctionalityID tmpPlaybackKey in new FunctionalityID[] { FunctionalityID.PR_FUNC_ADAPT_PB1, FunctionalityID.PR_FUNC_ADAPT_PB2, FunctionalityID.PR_FUNC_ADAPT_PB3, FunctionalityID.PR_FUNC_ADAPT_PB4, FunctionalityID.PR_FUNC_ADAPT_PB5, FunctionalityID.PR_FUNC_ADAPT_PB6, FunctionalityID.PR_FUNC_ADAPT_PB7, FunctionalityID.PR_FUNC_ADAPT_PB8, FunctionalityID.PR_FUNC_ADAPT_PB9, FunctionalityID.PR_FUNC_ADAPT_PB10 })
            {
                tmpFunctionalities.addFunctionality(tmpPlaybackKey, true, new DelAdaptivePBFunctionality(FunctionalityHandlers.prAdaptivePB));
            }

            // The playback and recorder actions below are all registered enabled with void
            // handlers; they take no argument from executeFunctionality.
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_PREV_SPOKEN_INSTR, true, new DelVoidFunctionality(FunctionalityHandlers.prGoToPrevSpokenInstr));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_NEXT_SPOKEN_INSTR, true, new DelVoidFunctionality(FunctionalityHandlers.prGoToNextSpokenInstr));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_STOP, true, new DelVoidFunctionality(FunctionalityHandlers.prStop));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_PLAY, true, new DelVoidFunctionality(FunctionalityHandlers.prPlay));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_FFWD, true, new DelVoidFunctionality(FunctionalityHandlers.prFFWD));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_REW, true, new DelVoidFunctionality(FunctionalityHandlers.prRew));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_INS_OVRWRITE_TOGGLE, true, new DelVoidFunctionality(FunctionalityHandlers.prInsOverwriteToggle));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_START_NEW_SEQUENCE, true, new DelVoidFunctionality(FunctionalityHandlers.prStartNewSequence));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_CREATE_NEW_INDEX_MARKER, true, new DelVoidFunctionality(FunctionalityHandlers.prCreateNewIndexMarker));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_FINISH, true, new DelVoidFunctionality(FunctionalityHandlers.prFinish));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_SUSPEND, true, new DelVoidFunctionality(FunctionalityHandlers.prSuspend));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_CANCEL, true, new DelVoidFunctionality(FunctionalityHandlers.prCancel));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_BEGINNING_OF_DICTATION, true, new DelVoidFunctionality(FunctionalityHandlers.prGoToBeginningOfDict));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_END_OF_DICTATION, true, new DelVoidFunctionality(FunctionalityHandlers.prGoToEndOfDict));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_MARK_BEGINNING_OF_SELECTION, true, new DelVoidFunctionality(FunctionalityHandlers.prMarkBeginningOfSelection));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_MARK_END_OF_SELECTION, true, new DelVoidFunctionality(FunctionalityHandlers.prMarkEndOfSelection));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_UNDO_MARKED_SELECTION, true, new DelVoidFunctionality(FunctionalityHandlers.prMarkUndoMark));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_DELETE_MARKED_SELECTION, true, new DelVoidFunctionality(FunctionalityHandlers.prDeleteMarkedSelection));
            tmpFunctionalities.addFunctionality(FunctionalityID.PR_UNDO_IN_RECORDER, true, new DelVoidFunctionality(FunctionalityHandlers.prUndoDeleteSelection));
        }

        /// <summary>
        /// Register all available functionalities.
        /// They get default handlers. Handlers and the enable state depend on the user role.
        /// </summary>
        internal static void registerRoleDependentFunctionalities(WorklistAppType appType, enWorklistUserRoleEnum userRole)
        {
            Trace.LogEnter("FunctionalityController", "registerRoleDependentFunctionalities");

            // take all functionalities from the app dependent root
            // since there has been no disabling due to the app dependent selection
            EnabledFunctionalities tmpFunctionalities = m_AppDependentFunctionalities;

            // Only Author and Transcriptionist add extra entries; any other role falls through the
            // switch and gets just the e-mail entry below. Entries go into the application level,
            // so initialize must have run.
            switch (userRole)
            {
                case enWorklistUserRoleEnum.Author:
                    {
                        // Authors get manual FTP upload, registered disabled, and three
                        // record/stop toggles, registered enabled.
                        tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_UPLOAD_FTP, false, new DelVoidFunctionality(FunctionalityHandlers.manualFTPDictationIfPossible));

                        tmpFunctionalities.addFunctionality(FunctionalityID.PR_REC_STOP_DICT_TOGGLE, true, new DelVoidFunctionality(FunctionalityHandlers.prRecStopDictToggle));
                        tmpFunctionalities.addFunctionality(FunctionalityID.PR_REC_STOP_SPEC_INSTR_TOGGLE, true, new DelVoidFunctionality(FunctionalityHandlers.prRecStopSpecInstrToggle));
                        tmpFunctionalities.addFunctionality(FunctionalityID.PR_REC_STOP_SPOKEN_INSTR_TOGGLE, true, new DelVoidFunctionality(FunctionalityHandlers.prRecStopSpokenInstrToggle));
                    }
                    break;
                case enWorklistUserRoleEnum.Transcriptionist:
                    {
                        // Transcriptionists get transcription of an existing dictation, registered
                        // disabled, and start-next-transcription, registered enabled.
                        tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE, false, new DelVoidFunctionality(FunctionalityHandlers.processExistingDictation));
                        tmpFunctionalities.addFunctionality(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION, true, new DelVoidFunctionality(FunctionalityHandlers.processNextTranscription));
                    }
                    break;
            }

            // Registered for every role and starts disabled.
            tmpFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_SEND_EMAIL, false, new DelVoidFunctionality(FunctionalityHandlers.manualEMailDictationIfPossible));
        }

        // Change toolbar item state for System.Windows.Forms.Toolbar.

        /// <summary>
        /// Change toolbar item state for System.Windows.Forms.Toolbar.
        /// </summary>
        /// <param name="functionalityId">functionality id</param>
        /// <param name="isEnabled">enabled state</param>
        internal static void UpdateToolbarItemEnableState(FunctionalityID functionalityId, bool isEnabled)
        {
            // Only the enabled flag is logged here, not the functionality ID.
            Trace.LogEnter("FunctionalityController",
                "UpdateToolbarItemEnableState", "{0}", isEnabled);

            // Does nothing unless the ID has a toolbar binding and the main toolbar view model
            // exists. Entries without a toolbar button therefore skip all the form checks.
            if (ToolbarFunctionalityBindings.HasFunctionalityBinding(functionalityId.ID) &&
                WorklistMainClass.I.MainToolbarVM != null)
            {
                Form worklistForm = WorklistMainClass.I.MainForm;
                // A null, disposing or disposed main form makes the update a no-op; neither the
                // marshalling nor the view-model call happens.
                bool validForm = worklistForm != null && !worklistForm.Disposing && !worklistForm.IsDisposed;

                // When called off the UI thread, the same method is re-run on the form's thread
                // through Control.Invoke, which blocks the caller until it finishes. The
                // re-entered call then takes the direct branch.
                if (validForm && worklistForm.InvokeRequired)
                {
                    worklistForm.Invoke(new Action<FunctionalityID, bool>(UpdateToolbarItemEnableState), functionalityId, isEnabled);
                    return;
                }

                if (validForm)
                {
                    // Translates the functionality ID into the toolbar's own binding object before
                    // setting its enabled state.
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityEnabled(ToolbarFunctionalityBindings.GetFunctionality(functionalityId.ID), isEnabled);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateToolbarItemEnableState, this method does not marshal to the UI thread or
        /// check the form and view model; it runs on whichever thread calls it.
        /// </summary>
        internal static void UpdateToolbarItemCheckedState(string functionalityId, bool isChecked)
        {
            Trace.LogEnter("FunctionalityController",
               "UpdateToolbarItemCheckedState", "{0}, {1}", functionalityId, isChecked);
            if (ToolbarFunctionalityBindings.HasFunctionalityBinding(functionalityId))
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityChecked(ToolbarFunctionalityBindings.GetFunctionality(functionalityId), isChecked);
            }
        }

        #endregion Public interface

        #region Folder tree context menu handling

        /// <summary>
        /// Register all available functionalities.
        /// They get default handlers.
        /// </summary>
        private static void registerContextDependentFunctionalities()
        {
            // Only one context entry is registered: the create-sub-folder item of the folder tree
            // context menu.
            Trace.LogEnter("FunctionalityController", "registerContextDependentFunctionalities");

            //                                                                  dedicated handler
            // ========================================================================================
            // Folder treeview context menu
            addUIDepFuncToHsh(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER, FunctionalityHandlers.createSubFolderUnderActiveFolderNode);
        }

        /// <summary>
        /// Adds the entry to the UI level, disabled, with the handler from the static table. An ID
        /// missing from the table gets a null handler, which isFunctionalityExecutableNow then
        /// rejects.
        /// </summary>
        internal static void addContextDependentFunctionality(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "addContextDependentFunctionality");

            // Needs initialize to have run, because m_UIDependentFunctionalities is dereferenced
            // without a check.
            m_UIDependentFunctionalities.addFunctionality(funcID, false, getUIDepFuncHandlerFromHsh(funcID));
            // The entry was just added disabled, so the before/after comparison in
            // setFunctionalityEnabledState normally sees a change and raises
            // FunctionalityEnabledChanged. The toolbar binding is updated as well.
            setFunctionalityEnabledState(funcID, true, true);
        }

        /// <summary>
        /// Removes the entry from the UI level only; the level's FunctionalityRemoved event is
        /// relayed to the controller's FunctionalityRemoved subscribers.
        /// </summary>
        internal static void removeContextDependentFunctionality(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "removeContextDependentFunctionality");

            m_UIDependentFunctionalities.removeFunctionality(funcID);
        }

        #endregion Folder tree context menu handling

        #region Execution of functionalities

        /// <summary>
        /// This method can be called when a functionality object is not known, yet - it tries to find it in the functionalities list
        /// and then calls the other executeFunctionality method. If not found, nothing is done.
        /// </summary>
        internal static void executeFunctionality(string sFunctionalityID)
        {
            Trace.LogEnter("FunctionalityController", "executeFunctionality", "{0}", sFunctionalityID);
            // Wraps the string in a FunctionalityID and uses the normal path. An ID that matches
            // no registered entry fails the executable check, and nothing runs.
            executeFunctionality(new FunctionalityID(sFunctionalityID, false));
        }

        /// <summary>
        /// Set the functionality executed state manually when the execution of it happens
        /// outside the fuctionality controller.
        /// </summary>
        /// <param name="funcID">the functionality object to be executed</param>
        /// <param name="bNewExecutedState">the new executed state of the functionality</param>
        internal static void setFunctionalityExecuted(FunctionalityID funcID, bool bNewExecutedState)
        {
            Trace.LogEnter("FunctionalityController", "setFunctionalityExecuted", "{0}", bNewExecutedState);

            // Looks the ID up in the UI level. An unknown ID returns quietly and changes nothing.
            Functionality tmpFunc = WorkListFunctionalities.getFunctionality(funcID) as Functionality;
            if (tmpFunc == null)
            {
                return;
            }

            // Setting this to true blocks later executeFunctionality calls for SingleExecute
            // entries until it is set back to false.
            tmpFunc.BeingExecuted = bNewExecutedState;
        }

        /// <summary>
        /// Returns false for any of four cases: unknown ID, disabled, no handler, or a
        /// SingleExecute entry that is still running. For example, an enabled SingleExecute entry
        /// with a handler and BeingExecuted = true gives false.
        /// </summary>
        internal static bool isFunctionalityExecutableNow(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "isFunctionalityExecutableNow");

            Functionality tmpFunc = WorkListFunctionalities.getFunctionality(funcID) as Functionality;

            if (tmpFunc == null || !tmpFunc.Enabled || tmpFunc.FunctionalityExecutorHandler == null || (tmpFunc.SingleExecute && tmpFunc.BeingExecuted))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Execute the functionality if it is enabled and handler is set.
        /// Also sets the is execution state of the functionality.
        /// </summary>
        /// <param name="funcID">the functionality object to be executed</param>
        internal static void executeFunctionality(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "executeFunctionality");

            // The entry is looked up again after the check, because the check returns only a bool.
            if (isFunctionalityExecutableNow(funcID))
            {
                Functionality tmpFunc = WorkListFunctionalities.getFunctionality(funcID) as Functionality;

                try
                {
                    // Marks the entry as running before any handler runs. A SingleExecute entry is
                    // thus refused if its own handler triggers the same ID again.
                    tmpFunc.BeingExecuted = true;

                    // remove tooltip and expand timer in the uncheck action
                    // if a functionality is checked before the code atop ensures that the uncheck action will stop the tooltip timer in all cases
                    ValdeZa.SpeechExec.Worklist.Forms.FrmWorkListMain frmMain = WorklistMainClass.I.NormalMainForm;

                    // call private method HideToolTip
                    try
                    {
                        // The HideToolTip lookup happens only once and the result is cached in the
                        // static field. The search asks for an instance, non-public method with no
                        // parameters on the toolbar manager's runtime type.
                        if (m_HideTooltipMethod == null)
                        {
                            System.Type[] paramTypes = new System.Type[0];
                            System.Reflection.ParameterModifier[] paramModifiers = new ParameterModifier[1];
                            m_HideTooltipMethod = frmMain.ToolbarMan.GetType().GetMethod("HideToolTip", BindingFlags.Instance | BindingFlags.NonPublic, null, CallingConventions.Any, paramTypes, paramModifiers);
                        }

                        // Any failure in this step is swallowed, including a missing main form, a
                        // missing method (null cache) or an exception from inside HideToolTip, so
                        // the handler still runs.
                        m_HideTooltipMethod.Invoke(frmMain.ToolbarMan, null);
                    }
                    catch
                    {
                        // do nothing
                    }

                    // Handlers are tried as three delegate shapes in turn. A void handler gets no
                    // argument, and each branch returns as soon as one matches.
                    DelVoidFunctionality tmpVoidExecutor = tmpFunc.FunctionalityExecutorHandler as DelVoidFunctionality;
                    if (tmpVoidExecutor != null)
                    {
                        tmpVoidExecutor();
                        return;
                    }

                    DelAudioFunctionality tmpAudioExecutor = tmpFunc.FunctionalityExecutorHandler as DelAudioFunctionality;
                    if (tmpAudioExecutor != null)
                    {
                        // Audio handlers receive the entry's own FuncID, so one shared method can
                        // serve all the up/down IDs.
                        tmpAudioExecutor(tmpFunc.FuncID);
                        return;
                    }

                    DelAdaptivePBFunctionality tmpAdaptivePBExecutor = tmpFunc.FunctionalityExecutorHandler as DelAdaptivePBFunctionality;
                    if (tmpAdaptivePBExecutor != null)
                    {
                        // A handler that matches none of the three delegate types is not called,
                        // and the method ends without error.
                        tmpAdaptivePBExecutor(tmpFunc.FuncID);
                        return;
                    }
                }
                finally
                {
                    // Runs on every path, including the early returns and exceptions thrown by a
                    // handler, so an entry is never left marked as running by this method.
                    tmpFunc.BeingExecuted = false;
                }
            }
        }

        #endregion Execution of functionalities

        #region Utilities

        /// <summary>
        /// Delivers true if a functionality was to be found in the available functionalities list and is enabled.
        /// </summary>
        /// <param name="funcID">the functionality object to find</param>
        /// <returns>true if the functionality was found and is enabled</returns>
        internal static bool isFunctionalityEnabled(FunctionalityID funcID)
        {
            // Gives false both when the UI level does not exist yet and when the entry is missing
            // or disabled. Callers cannot tell these cases apart.
            if ((WorkListFunctionalities != null) && (WorkListFunctionalities.isFunctionalityEnabled(funcID)))
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Re-announces the current enabled state of every entry in the UI level to
        /// FunctionalityEnabledChanged subscribers, whether or not it changed. It needs initialize
        /// to have run, since the collection is read without a null check.
        /// </summary>
        internal static void fireEnabledStateChangedEvents()
        {
            Trace.LogEnter("FunctionalityController", "fireEnabledStateChangedEvents");

            // Fire all events because the UI buttons and menues are not set such that they reflect the actual
            // functionality state. Just fire the events as long as such a mechanism is not in place.
            foreach (Functionality tmpFunc in WorkListFunctionalities.AllFunctionalty)
            {
                OnFunctionalityEnabledChanged(tmpFunc.FuncID, tmpFunc.Enabled);
            }
        }

        /// <summary>
        /// Set the functionality enabled state manually (for example the MNU_FILE_SEND_EMAIL and MNU_FILE_UPLOAD_FTP depending on the numbers of target settings)
        /// </summary>
        /// <param name="funcID">the functionality object to be executed</param>
        /// <param name="bNewEnabledState">the new enabled state of the functionality</param>
        /// <param name="bWithEvent">manage events or not</param>
        internal static void setFunctionalityEnabledState(FunctionalityID funcID, bool bNewEnabledState, bool bWithEvent)
        {
            // The toolbar is updated first and even when the UI level does not exist, so toolbar
            // state can diverge from the registry before initialize.
            UpdateToolbarItemEnableState(funcID, bNewEnabledState);

            if (WorkListFunctionalities != null)
            {
                // The state is read before and after the change so that the event fires only on a
                // real transition. For example, enabling an entry that is already enabled reads
                // true both times and raises nothing.
                bool isCurrentlyEnabled = isFunctionalityEnabled(funcID);

                WorkListFunctionalities.setFunctionalityEnabledState(funcID, bNewEnabledState);

                bool isEnabledInFollowingRun = isFunctionalityEnabled(funcID);

                // With bWithEvent false, the registry and toolbar still change but subscribers are
                // not told.
                if (bWithEvent && (isCurrentlyEnabled != isEnabledInFollowingRun))
                {
                    // Fire event because the UI buttons and menues are not automatically updated
                    OnFunctionalityEnabledChanged(funcID, bNewEnabledState);
                }
            }
        }

        /// <summary>
        /// Locking an enabled entry disables it directly in the UI level, without raising
        /// FunctionalityEnabledChanged or touching the toolbar. Unlocking does not re-enable
        /// anything.
        /// </summary>
        internal static void setFunctionalityLockedState(FunctionalityID funcID, bool bNewLockedState)
        {
            if (WorkListFunctionalities != null)
            {
                if (isFunctionalityEnabled(funcID))
                {
                    if (bNewLockedState == true)
                    {
                        WorkListFunctionalities.setFunctionalityEnabledState(funcID, false);
                    }
                }

                // The locked event is raised for both lock and unlock whenever the UI level
                // exists, even if nothing changed.
                OnFunctionalityLockedChanged(funcID, bNewLockedState);
            }
        }

        /// <summary>
        /// Shorthand that always raises the enabled-changed event when the state actually flips.
        /// </summary>
        internal static void enableFunctionality(FunctionalityID funcID)
        {
            setFunctionalityEnabledState(funcID, true, true);
        }

        internal static void disableFunctionality(FunctionalityID funcID)
        {
            setFunctionalityEnabledState(funcID, false, true);
        }

        /// <summary>
        /// Locking disables the entry if it was enabled and raises FunctionalityLockedChanged. A
        /// later unlock leaves it disabled until it is enabled separately.
        /// </summary>
        internal static void lockFunctionality(FunctionalityID funcID)
        {
            setFunctionalityLockedState(funcID, true);
        }

        internal static void unlockFunctionality(FunctionalityID funcID)
        {
            setFunctionalityLockedState(funcID, false);
        }

        #endregion Utilities

        #region EnabledState Changed Event

        /// <summary>
        /// Tell whether the worklist is view protected or not
        /// </summary>
        private static bool ViewNotProtected
        {
            // Read from the command-line info on every access. The register methods use the value
            // present at registration time.
            get { return !WorklistMainClass.CommandLineInfo.ViewProtected; }
        }

        /// <summary>
        /// Tell whether the dpm is protected or not
        /// </summary>
        private static bool DPMProtected
        {
            // Also read on every access. Registration freezes the DPM-dependent enabled flags at
            // the value current when the register method runs.
            get { return WorklistMainClass.CommandLineInfo.DPMProtected; }
        }

        /// <summary>
        /// Static event raised by setFunctionalityEnabledState on real transitions and by
        /// fireEnabledStateChangedEvents for every entry.
        /// </summary>
        internal static event DelFunctionalityEnabledChanged FunctionalityEnabledChanged = null;

        /// <summary>
        /// Invoke the Event FunctionalityEnabledChanged.
        /// </summary>
        /// <param name="funcID">the functionality ID</param>
        /// <param name="bNewEnabledState">the new enabled state of the functionality</param>
        private static void OnFunctionalityEnabledChanged(FunctionalityID funcID, bool bNewEnabledState)
        {
            // With no subscribers the change is silently dropped; the registry state itself is
            // still updated by the caller.
            if (FunctionalityEnabledChanged != null)
            {
                FunctionalityEnabledChanged(funcID, bNewEnabledState);
            }
        }

        #endregion EnabledState Changed Event

        #region LockedState Changed Event

        /// <summary>
        /// Raised by setFunctionalityLockedState for both lock and unlock.
        /// </summary>
        internal static event DelFunctionalityLockedChanged FunctionalityLockedChanged = null;

        /// <summary>
        /// Invoke the Event FunctionalityLockedChanged.
        /// </summary>
        /// <param name="funcID">the functionality ID</param>
        /// <param name="bNewLockedState">the new locked state of the functionality</param>
        private static void OnFunctionalityLockedChanged(FunctionalityID funcID, bool bNewLockedState)
        {
            if (FunctionalityLockedChanged != null)
            {
                FunctionalityLockedChanged(funcID, bNewLockedState);
            }
        }

        #endregion LockedState Changed Event

        #region FunctionalityAdded Event

        /// <summary>
        /// Static relay for additions at any of the three levels, as wired in initialize.
        /// </summary>
        internal static event DelFunctionalityAdded FunctionalityAdded = null;

        /// <summary>
        /// Invoke the Event FunctionalityAdded.
        /// </summary>
        /// <param name="funcID">the added functionality</param>
        private static void OnFunctionalityAdded(FunctionalityID funcID)
        {
            // Called by the level objects when an entry is added, so it runs once for each
            // addFunctionality call during registration.
            Trace.LogEnter("FunctionalityController", "OnFunctionalityAdded");

            // fire the event
            if (FunctionalityAdded != null)
            {
                FunctionalityAdded(funcID);
            }
        }

        #endregion FunctionalityAdded Event

        #region FunctionalityRemoved Event

        /// <summary>
        /// Relayed only from the UI level, where context entries are removed.
        /// </summary>
        internal static event DelFunctionalityRemoved FunctionalityRemoved = null;

        /// <summary>
        /// Invoke the Event FunctionalityRemoved.
        /// </summary>
        /// <param name="funcID">the removed functionality</param>
        private static void OnFunctionalityRemoved(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "OnFunctionalityRemoved");

            // fire the event
            if (FunctionalityRemoved != null)
            {
                FunctionalityRemoved(funcID);
            }
        }

        #endregion FunctionalityRemoved Event

        /// <summary>
        /// Every lookup, enable change and execution in this class goes through this property. It
        /// returns null until initialize has built the chain.
        /// </summary>
        private static EnabledFunctionalities WorkListFunctionalities { get { return m_UIDependentFunctionalities; } }

        #region Externally required Functionality APIs

        /// <summary>
        /// The first handler registered for an ID wins; a second call with the same ID is ignored
        /// rather than replacing it or throwing.
        /// </summary>
        private static void addUIDepFuncToHsh(FunctionalityID funcID, DelVoidFunctionality funcHandler)
        {
            Trace.LogEnter("FunctionalityController", "addUIDepFuncToHsh");

            if (!m_hshUIDepFuncHandlers.ContainsKey(funcID.ID))
            {
                m_hshUIDepFuncHandlers.Add(funcID.ID, funcHandler);
            }
        }

        /// <summary>
        /// Returns null for an ID not in the table, and addContextDependentFunctionality passes
        /// that null on as the handler.
        /// </summary>
        private static DelVoidFunctionality getUIDepFuncHandlerFromHsh(FunctionalityID funcID)
        {
            if (!m_hshUIDepFuncHandlers.ContainsKey(funcID.ID))
            {
                return null;
            }

            return m_hshUIDepFuncHandlers[funcID.ID];
        }
        #endregion
    }
}
