/*
 * Builds the main window's menu bar on an Infragistics UltraToolbarsManager in two phases. First,
 * each popup and button tool is registered in the manager's root Tools collection, with its
 * caption, default shortcut and images looked up by a localization ID. Then each layout method
 * places instances of those tools, by key, into popup menus under the menu-bar toolbar. Instances
 * share the root tool's SharedProps, so the visibility and enabled state later set through
 * addToolForFunctionality, removeToolForFunctionality and SetRecognizerRelatedToolsVisible apply
 * in every menu at once. The static shortcut table is read each time a tool is localized. A tool
 * must be registered before any layout call names its key.
 */
using System.Collections.Generic;
using System.Drawing;

using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Resources;

using SpeechExec.Core.UI.WinForms.Styling;
using SpExec.Common.Environment;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace ValdeZa.SpeechExec.Worklist.Helpers.InitHelpers
{
    internal sealed class MainToolbarInitHelper
    {
        #region private fields           
        /// <summary>
        /// Maps a functionality's localization ID to the keyboard shortcut its tool gets when it is
        /// localized; IDs absent from the map get Shortcut.None.
        /// </summary>
        private static Dictionary<string, System.Windows.Forms.Shortcut> DefaultShortcutsByLocalizationID;
        #endregion private fields

        #region static constructor
        static MainToolbarInitHelper()
        {
            DefaultShortcutsByLocalizationID = new Dictionary<string, System.Windows.Forms.Shortcut>();

            // The collection initializer calls Add for each pair, so a repeated localization ID
            // would throw while the type initializes and make the whole class unusable. Repeated
            // shortcut values are accepted, as the two CtrlO entries show, because only the keys
            // must be unique.
            DefaultShortcutsByLocalizationID = new Dictionary<string, System.Windows.Forms.Shortcut>
            {
                { FunctionalityID.MNU_EDIT_COPY.LocalizationID, System.Windows.Forms.Shortcut.CtrlC },
                { FunctionalityID.MNU_EDIT_CUT.LocalizationID, System.Windows.Forms.Shortcut.CtrlX },
                { FunctionalityID.MNU_EDIT_PASTE.LocalizationID, System.Windows.Forms.Shortcut.CtrlV },
                { FunctionalityID.MNU_EDIT_SELECT_ALL.LocalizationID, System.Windows.Forms.Shortcut.CtrlA },
                { FunctionalityID.MNU_FILE_AUTHOR_DICTATE.LocalizationID, System.Windows.Forms.Shortcut.CtrlO },
                { FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE.LocalizationID, System.Windows.Forms.Shortcut.CtrlO },
                { FunctionalityID.MNU_FILE_CREATE_DICTATION.LocalizationID, System.Windows.Forms.Shortcut.CtrlN },
                { FunctionalityID.MNU_FILE_SEND_RECEIVE_NOW.LocalizationID, System.Windows.Forms.Shortcut.Ctrl5 },

                { FunctionalityID.MNU_EDIT_OPEN_DOCUMENT.LocalizationID, System.Windows.Forms.Shortcut.CtrlD },

                { FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.LocalizationID, System.Windows.Forms.Shortcut.Ctrl1 },
                { FunctionalityID.MNU_FILE_PLAY_SPEC_INSTR.LocalizationID, System.Windows.Forms.Shortcut.Ctrl2 },
                { FunctionalityID.MNU_FILE_SEND_EMAIL.LocalizationID, System.Windows.Forms.Shortcut.Ctrl3 },
                { FunctionalityID.MNU_FILE_UPLOAD_FTP.LocalizationID, System.Windows.Forms.Shortcut.Ctrl4 },

                { FunctionalityID.MNU_SETT_GENERAL.LocalizationID, System.Windows.Forms.Shortcut.Ctrl6 },

                { FunctionalityID.MNU_EDIT_DICT_PROPERTIES.LocalizationID, System.Windows.Forms.Shortcut.Ctrl7 },

                { FunctionalityID.MNU_DPM_CONFIG.LocalizationID, System.Windows.Forms.Shortcut.Ctrl8 },
                { FunctionalityID.MNU_DPM_WIZARD.LocalizationID, System.Windows.Forms.Shortcut.Ctrl9 },

                { FunctionalityID.MNU_VIEW_SEARCH.LocalizationID, System.Windows.Forms.Shortcut.CtrlF },

                { FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER.LocalizationID, System.Windows.Forms.Shortcut.F5 },
                { FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE.LocalizationID, System.Windows.Forms.Shortcut.CtrlF5 },
            };


        }
        #endregion static constructor

        #region private constants
        #region keys identification
        /// <summary>
        /// Key of the menu-bar toolbar; initMainToolbarMan indexes the manager's Toolbars by it, so
        /// a toolbar with this key must already exist there.
        /// </summary>
        internal const string MENUBAR_KEY = "TB_MNU";

        internal const string SHORTCUT_LOCID_PREFIX = "SHORTCUT_";

        /// <summary>
        /// the key for TOP File menu
        /// </summary>
        internal const string MNU_FILE_TOP = "MNU_FILE_TOP";

        /// <summary>
        /// The TOP keys are passed unchanged to initLocalizedToolProperties and applyImage by
        /// createPopupTool(string), so each one also acts as the resource ID for that popup's
        /// caption and images. This popup is registered by createFileMenuTools, but
        /// createFileMenuLayout does not place it.
        /// </summary>
        internal const string MNU_FILE_SR_TOP = "MNU_FILE_SR_TOP";

        /// <summary>
        /// the key for TOP Edit menu
        /// </summary>
        internal const string MNU_EDIT_TOP = "MNU_EDIT_TOP";

        /// <summary>
        /// the key for TOP Folder menu
        /// </summary>
        internal const string MNU_FOLDER_TOP = "MNU_FOLDER_TOP";

        /// <summary>
        /// the key for TOP Setting menu
        /// </summary>
        internal const string MNU_SETTINGS_TOP = "MNU_SETTINGS_TOP";

        /// <summary>
        /// the key for TOP DPM menu
        /// </summary>
        internal const string MNU_DPM_TOP = "MNU_DPM_TOP";

        /// <summary>
        /// the key for TOP View menu
        /// </summary>
        internal const string MNU_VIEW_TOP = "MNU_VIEW_TOP";

        /// <summary>
        /// the key for TOP Help menu
        /// </summary>
        internal const string MNU_HELP_TOP = "MNU_HELP_TOP";

        /// <summary>
        /// the key for TOP Tree menu
        /// </summary>
        internal const string MNU_TREE_TOP = "MNU_TREE_TOP";

        /// <summary>
        /// the key for TOP Context menu
        /// </summary>
        internal const string MNU_CONTEXT_TOP = "MNU_CONTEXT_TOP";

        internal const string MNU_SR_TOP = "MNU_SR_TOP";

        internal const string NOTIFY_ICON_CTX_MENU_TOP = "NOTIFY_ICON_CTX_MENU_TOP";

        /// <summary>
        /// the key prefix for the list of columns menu items
        /// </summary>
        internal const string MNU_VIEW_COLUMNS_TEMP_PREFIX = "MNU_VIEW_COLUMNS_TEMP_";

        /// <summary>
        /// the key prefix for the list of sort menu items
        /// </summary>
        internal const string MNU_VIEW_SORT_TEMP_PREFIX = "MNU_VIEW_SORT_TEMP_";
        #endregion keys identification
        #endregion private constants                            

        #region public methods
        /// <summary>
        /// Rebuilds the whole menu structure from an empty root tool collection, so calling it
        /// again does not stack a second set of tools on the first. Style names are assigned before
        /// BeginUpdate.
        /// </summary>
        internal static void initMainToolbarMan(UltraToolbarsManager tbm)
        {
            tbm.Tools.Clear();

            try
            {
                tbm.StyleLibraryName = StyleConstants.NEWSTYLESET;
                tbm.StyleSetName = StyleConstants.ULTRATOOLBARMAN_MAINWINDOWS;

                // Batches the following changes into one update. The finally block balances this
                // with EndUpdate even if building a menu throws.
                tbm.BeginUpdate();

                // Customizing and hiding are switched off and the toolbars are locked, so the user
                // cannot rearrange the menu bar that this code lays out.
                tbm.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
                tbm.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
                tbm.LockToolbars = true;


                // Throws if no toolbar with MENUBAR_KEY exists, because the indexer is used
                // directly.
                initMainMenuBar(tbm.Toolbars[MENUBAR_KEY]);
            }
            finally
            {
                tbm.EndUpdate();
            }
        }
        /// <summary>
        /// Adds nothing; it only shows a root tool that is already registered, and every instance
        /// of that tool in every menu follows. An unregistered ID is silently ignored.
        /// </summary>
        internal static void addToolForFunctionality(UltraToolbarsManager tbm, FunctionalityID funcID)
        {
            if (tbm.Tools.Exists(funcID.ID))
            {
                tbm.Tools[funcID.ID].SharedProps.Visible = true;
            }
        }

        /// <summary>
        /// Counterpart of addToolForFunctionality. It hides the shared tool in every menu that
        /// holds an instance and does nothing for an unregistered ID.
        /// </summary>
        internal static void removeToolForFunctionality(UltraToolbarsManager tbm, FunctionalityID funcID)
        {
            if (tbm.Tools.Exists(funcID.ID))
            {
                tbm.Tools[funcID.ID].SharedProps.Visible = false;
            }
        }
        #endregion public methods

        #region private methods creating toolbars content
        /// <summary>
        /// All create*MenuTools calls run before any layout call, because the layouts only
        /// reference tools by key. The order of the layout calls sets the order of the top-level
        /// entries on the bar: File, Edit, Context, Folder, Settings, View, Help, Tree. DPM and SR
        /// layouts add nothing, and Context and Tree are hidden.
        /// </summary>
        private static void initMainMenuBar(UltraToolbar tbMenu)
        {
            tbMenu.Text = WLStrings.MENUBAR_FLOATING_TEXT;
            // create menus contents
            createFileMenuTools(tbMenu.ToolbarsManager);
            createEditMenuTools(tbMenu.ToolbarsManager);
            createContextMenuTools(tbMenu.ToolbarsManager);
            createFolderMenuTools(tbMenu.ToolbarsManager);
            createDPMMenuTools(tbMenu.ToolbarsManager);
            createSettingsMenuTools(tbMenu.ToolbarsManager);
            createViewMenuTools(tbMenu.ToolbarsManager);
            createHelpMenuTools(tbMenu.ToolbarsManager);
            createTreeMenuTools(tbMenu.ToolbarsManager);
            createSRMenuTools(tbMenu.ToolbarsManager);

            // create menu layouts
            createFileMenuLayout(tbMenu);
            createEditMenuLayout(tbMenu);
            createContextMenuLayout(tbMenu);
            createFolderMenuLayout(tbMenu);
            createDPMMenuLayout(tbMenu);
            createSRLayout(tbMenu);
            createSettingsMenuLayout(tbMenu);
            createViewMenuLayout(tbMenu);
            createHelpMenuLayout(tbMenu);
            createTreeMenuLayout(tbMenu);
        }
        /// <summary>
        /// Adds nothing to the menu bar, so no SR popup is placed by this layout step.
        /// </summary>
        private static void createSRLayout(UltraToolbar tbMenu)
        {
        }

        /// <summary>
        /// Registers no tools; the SR popup under File is registered in createFileMenuTools
        /// instead.
        /// </summary>
        private static void createSRMenuTools(UltraToolbarsManager ultraToolbarsManager)
        {
        }

        /// <summary>
        /// Every button is registered hidden, and its enabled state comes from
        /// FunctionalityController. The two play items are StateButtonTools, so they can show a
        /// pressed or checked state. The File popup itself gets its caption and images from
        /// MNU_FILE_TOP.
        /// </summary>
        private static void createFileMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_FILE_TOP));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_CREATE_DICTATION));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_CREATE_SEQUENCED_DICTATION));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_AUTHOR_DICTATE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_FILE_PLAY_SPEC_INSTR));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_SEND_EMAIL));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_UPLOAD_FTP));

            // Passing true behaves the same as the one-argument overload: the caption and images
            // come from the key.
            addRootTool(tbm, createPopupTool(MNU_FILE_SR_TOP, true));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_SEND_RECEIVE_NOW));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_IMPORT_DICT));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_MOVE_FROM_LOCALWORK));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_START_DPM_DOWNLOAD));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_UNARCHIVE_DICTATION));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_EXIT_APP));
        }

        /// <summary>
        /// The cast succeeds because MNU_FILE_TOP was registered as a PopupMenuTool; any other tool
        /// type would leave t null, and the next addTool call would fail. Passing true starts a new
        /// group, so a separator appears above that item. For example, one appears between the
        /// special-instruction player and Send e-mail, and another above Exit.
        /// </summary>
        private static void createFileMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_FILE_TOP, tbMenu) as PopupMenuTool;
            
            addTool(FunctionalityID.MNU_FILE_CREATE_DICTATION.ID, t);
            // Always placed here; whether it appears is then switched by
            // SetRecognizerRelatedToolsVisible through its shared Visible flag.
            addTool(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR.ID, t);
            addTool(FunctionalityID.MNU_FILE_CREATE_SEQUENCED_DICTATION.ID, t);
            
            addTool(FunctionalityID.MNU_FILE_AUTHOR_DICTATE.ID, t);
            addTool(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE.ID, t);
            addTool(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.ID, t);
            addTool(FunctionalityID.MNU_FILE_PLAY_SPEC_INSTR.ID, t);
            addTool(FunctionalityID.MNU_FILE_SEND_EMAIL.ID, t, true);

            addTool(FunctionalityID.MNU_FILE_UPLOAD_FTP.ID, t);

            addTool(FunctionalityID.MNU_FILE_SEND_RECEIVE_NOW.ID, t);
            addTool(FunctionalityID.MNU_FILE_IMPORT_DICT.ID, t, true);

            addTool(FunctionalityID.MNU_FILE_MOVE_FROM_LOCALWORK.ID, t);
            addTool(FunctionalityID.MNU_FILE_START_DPM_DOWNLOAD.ID, t);
            
            addTool(FunctionalityID.MNU_FILE_UNARCHIVE_DICTATION.ID, t);
            
            addTool(FunctionalityID.MNU_FILE_EXIT_APP.ID, t, true);
        }

        /// <summary>
        /// Uses the same registered tools as the context menu but in a different order and
        /// grouping. Separators are per instance, so Cut starts a group here but not in the context
        /// menu.
        /// </summary>
        private static void createEditMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_EDIT_TOP, tbMenu) as PopupMenuTool;

            addTool(FunctionalityID.MNU_EDIT_DELETE_DICT.ID, t);
            addTool(FunctionalityID.MNU_EDIT_RENAME_DICT.ID, t);

            addTool(FunctionalityID.MNU_EDIT_CUT.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_COPY.ID, t);
            addTool(FunctionalityID.MNU_EDIT_PASTE.ID, t);
            addTool(FunctionalityID.MNU_EDIT_SELECT_ALL.ID, t, true);

            addTool(FunctionalityID.MNU_FILE_CONVERT.ID, t, true);
            addTool(FunctionalityID.MNU_FILE_ENCRYPT_SELECTED.ID, t);
            addTool(FunctionalityID.MNU_FILE_DECRYPT_SELECTED.ID, t);

            addTool(FunctionalityID.MNU_EDIT_SPLIT_DICT.ID, t, true);

            addTool(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT.ID, t, true);
            // Passing false is the same as using the two-argument overload: no separator.
            addTool(FunctionalityID.MNU_EDIT_ATTACH_DOCUMENT.ID, t, false);
            addTool(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT.ID, t, false);
            addTool(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER.ID, t);
            addTool(FunctionalityID.MNU_EDIT_CHANGE_STATE.ID, t);
            addTool(FunctionalityID.MNU_EDIT_DICT_PROPERTIES.ID, t);

            // The role is read only while the layout is built, so Take over appears only if the
            // application was in the Author role at that moment. The tool itself is always
            // registered.
            if (ApplicationInfo.I.Role == Role.Author)
            {
                addTool(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION.ID, t);
            }

            addTool(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_TRANSCRIPTION_SERVICE.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_RECALL_FROM_SPEECHLIVE_SERVICE.ID, t);
            addTool(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION.ID, t);
            addTool(FunctionalityID.MNU_EDIT_SHOW_DELIVERY_INFO.ID, t);
        }

        /// <summary>
        /// The context menu holds no tools of its own; every item is an Edit tool registered in
        /// createEditMenuTools, so that method must run before this layout. The popup is registered
        /// hidden, so this bar entry does not show.
        /// </summary>
        private static void createContextMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_CONTEXT_TOP, tbMenu) as PopupMenuTool;

            addTool(FunctionalityID.MNU_EDIT_RENAME_DICT.ID, t);
            addTool(FunctionalityID.MNU_EDIT_DELETE_DICT.ID, t);
            
            addTool(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER.ID, t);

            addTool(FunctionalityID.MNU_EDIT_DICT_PROPERTIES.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_CHANGE_STATE.ID, t);

            if (ApplicationInfo.I.Role == Role.Author)
            {
                addTool(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION.ID, t);
            }

            addTool(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_TRANSCRIPTION_SERVICE.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_RECALL_FROM_SPEECHLIVE_SERVICE.ID, t);
            addTool(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION.ID, t);

            addTool(FunctionalityID.MNU_EDIT_SELECT_ALL.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_COPY.ID, t);
            addTool(FunctionalityID.MNU_EDIT_CUT.ID, t);
            addTool(FunctionalityID.MNU_EDIT_PASTE.ID, t);

            addTool(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT.ID, t, true);
            addTool(FunctionalityID.MNU_EDIT_ATTACH_DOCUMENT.ID, t);
            addTool(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT.ID, t);
            addTool(FunctionalityID.MNU_EDIT_SHOW_DELIVERY_INFO.ID, t, true);
        }

        /// <summary>
        /// Places the five folder tools in registration order without separators.
        /// </summary>
        private static void createFolderMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_FOLDER_TOP, tbMenu) as PopupMenuTool;

            addTool(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER.ID, t);

            addTool(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE.ID, t);
            addTool(FunctionalityID.MNU_FOLDER_DELETE.ID, t);

            addTool(FunctionalityID.MNU_FOLDER_RENAME.ID, t);
            addTool(FunctionalityID.MNU_FOLDER_PROPERTIES.ID, t);
        }

        /// <summary>
        /// Adds nothing, so the DPM popup registered in createDPMMenuTools is not placed on the bar
        /// by this code.
        /// </summary>
        private static void createDPMMenuLayout(UltraToolbar tbMenu)
        {
        }

        /// <summary>
        /// The General settings item carries the Ctrl6 shortcut from the static table.
        /// </summary>
        private static void createSettingsMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_SETTINGS_TOP, tbMenu) as PopupMenuTool;
            addTool(FunctionalityID.MNU_SETT_GENERAL.ID, t);
            addTool(FunctionalityID.MNU_SETT_OS_AUDIO_PROPERTIES.ID, t);
        }

        /// <summary>
        /// As in the Edit menu, the carousel item is placed only for the Author role at build time.
        /// </summary>
        private static void createViewMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_VIEW_TOP, tbMenu) as PopupMenuTool;

            if (ApplicationInfo.I.Role == Role.Author)
            {          
                addTool(FunctionalityID.MNU_VIEW_CAROUSEL.ID, t);      
            }
            addTool(FunctionalityID.MNU_VIEW_TOOLBAR.ID, t);
            addTool(FunctionalityID.MNU_VIEW_STATUSBAR.ID, t);
            addTool(FunctionalityID.MNU_VIEW_TREE.ID, t);
            addTool(FunctionalityID.MNU_VIEW_DEVICES_TREE.ID, t);
            addTool(FunctionalityID.MNU_VIEW_FILTER_PANEL.ID, t);
            addTool(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL.ID, t);
            addTool(FunctionalityID.MNU_VIEW_GRIDLINES.ID, t);

            // Reset UI, Refresh, Filtered view and Minimize each start a new group, producing
            // separators between these sections.
            addTool(FunctionalityID.MNU_VIEW_RESET_UI.ID, t, true);

            addTool(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER.ID, t, true);

            addTool(FunctionalityID.MNU_VIEW_FILTERED_VIEW.ID, t, true);
            addTool(FunctionalityID.MNU_VIEW_EDIT_FILTER.ID, t);

            addTool(FunctionalityID.MNU_VIEW_SEARCH.ID, t);

            // The sort entry is a PopupMenuTool built from a FunctionalityID. It starts hidden
            // and, in this method, gets no child items.
            addTool(FunctionalityID.MNU_VIEW_SORT_TOP.ID, t); // sort popup
            
            addTool(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG.ID, t);

            addTool(FunctionalityID.MNU_FILE_MINIMIZE_APP.ID, t, true);
        }

        /// <summary>
        /// A separator is placed above System check only.
        /// </summary>
        private static void createHelpMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_HELP_TOP, tbMenu) as PopupMenuTool;
            addTool(FunctionalityID.MNU_HELP_CONTENTS.ID, t);
            addTool(FunctionalityID.MNU_HELP_SYSTEM_CHECK.ID, t, true);
            addTool(FunctionalityID.MNU_HELP_ABOUT.ID, t);

        }

        /// <summary>
        /// The popup is placed on the bar, which enables it through addTool, so it holds its item,
        /// and then hidden so it does not show as a top-level menu. Setting SharedProps hides the
        /// root tool as well.
        /// </summary>
        private static void createTreeMenuLayout(UltraToolbar tbMenu)
        {
            PopupMenuTool t = addTool(MNU_TREE_TOP, tbMenu) as PopupMenuTool;
            t.SharedProps.Visible = false;
            addTool(FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER.ID, t);
        }

        /// <summary>
        /// Take over dictation is registered whatever the role; only its placement in the Edit and
        /// context layouts depends on the role.
        /// </summary>
        private static void createEditMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_EDIT_TOP));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_DELETE_DICT));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_RENAME_DICT));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_CUT));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_COPY));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_PASTE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_SELECT_ALL));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_CONVERT));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_ENCRYPT_SELECTED));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_DECRYPT_SELECTED));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_SPLIT_DICT));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_ATTACH_DOCUMENT));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_CHANGE_STATE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_DICT_PROPERTIES));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_TRANSCRIPTION_SERVICE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_RECALL_FROM_SPEECHLIVE_SERVICE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_EDIT_SHOW_DELIVERY_INFO));
        }

        /// <summary>
        /// Only the popup is registered here. Its items come from the Edit tools during
        /// createContextMenuLayout. Visible is set on the root tool after it is added, so the bar
        /// instance created later starts hidden too.
        /// </summary>
        private static void createContextMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_CONTEXT_TOP));
            tbm.Tools[MNU_CONTEXT_TOP].SharedProps.Visible = false;
        }

        /// <summary>
        /// Registers the Folder popup and its five buttons, which createFolderMenuLayout places by
        /// key.
        /// </summary>
        private static void createFolderMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_FOLDER_TOP));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FOLDER_DELETE));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FOLDER_RENAME));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FOLDER_PROPERTIES));
        }

        /// <summary>
        /// These tools are registered with captions, shortcuts and images, but the DPM layout step
        /// places none of them.
        /// </summary>
        private static void createDPMMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_DPM_TOP));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_DPM_UPLOAD_SETT_TO_DEVICE));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_DPM_IMPORT_DPM_SETTINGS));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_DPM_EXPORT_DPM_SETTINGS));
        }

        /// <summary>
        /// Registers the Settings popup and its two buttons; Ctrl6 reaches the General item through
        /// the shortcut table.
        /// </summary>
        private static void createSettingsMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_SETTINGS_TOP));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_SETT_GENERAL));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_SETT_OS_AUDIO_PROPERTIES));

        }

        /// <summary>
        /// The panel and grid toggles are StateButtonTools, so the menu can show whether each is
        /// on. Refresh without cache is registered with its CtrlF5 shortcut but is not placed by
        /// createViewMenuLayout.
        /// </summary>
        private static void createViewMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_VIEW_TOP));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_CAROUSEL));

            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_TOOLBAR));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_STATUSBAR));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_TREE));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_DEVICES_TREE));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_FILTER_PANEL));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL));
            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_GRIDLINES));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_RESET_UI));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE));

            addRootTool(tbm, createStateButtonTool(FunctionalityID.MNU_VIEW_FILTERED_VIEW));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_EDIT_FILTER));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_SEARCH));

            // The FunctionalityID overload gives the sort popup a localized caption and starts it
            // hidden.
            addRootTool(tbm, createPopupTool(FunctionalityID.MNU_VIEW_SORT_TOP));
            
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG));

            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_FILE_MINIMIZE_APP));
        }

        /// <summary>
        /// Registers the Help popup and its three buttons.
        /// </summary>
        private static void createHelpMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_HELP_TOP));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_HELP_CONTENTS));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_HELP_SYSTEM_CHECK));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_HELP_ABOUT));
        }

        /// <summary>
        /// Registers the Tree popup and its single item, which createTreeMenuLayout places.
        /// </summary>
        private static void createTreeMenuTools(UltraToolbarsManager tbm)
        {
            addRootTool(tbm, createPopupTool(MNU_TREE_TOP));
            addRootTool(tbm, createButtonTool(FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER));
        }

        /// <summary>
        /// Shared setup for each newly created tool. It falls back to the key as caption only when
        /// the caption is still empty. In the FunctionalityID paths this runs before
        /// initLocalizedToolProperties, whose caption then replaces the fallback. Popups built from
        /// a key are localized first, so the key remains only if localization left the caption
        /// empty.
        /// </summary>
        private static void initTool(ToolBase tool)
        {
            if (tool.SharedProps.Caption == "")
            {
                tool.SharedProps.Caption = tool.Key;
            }

            // Every tool starts disabled. FunctionalityID buttons are then re-enabled from
            // FunctionalityController, and top-level popups by addTool when they are placed on the
            // toolbar.
            tool.SharedProps.Enabled = false;

            // Non-popup tools show text only. Popups keep their default display style.
            if (!(tool is PopupMenuTool))
            {
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            }
        }
        #endregion private methods creating toolbars content

        #region private methods instantiating tools
        /// <summary>
        /// Passes false so the inner call does not localize from funcID.ID. Caption, shortcut and
        /// images are then taken from LocalizationID instead. The inner call has already applied
        /// images for funcID.ID, and this later applyImage replaces them. The popup starts hidden
        /// and, unlike buttons, is not enabled from FunctionalityController here.
        /// </summary>
        private static PopupMenuTool createPopupTool(FunctionalityID funcID)
        {
            PopupMenuTool tool = createPopupTool(funcID.ID, false);
            initLocalizedToolProperties(tool, funcID.LocalizationID);
            tool.SharedProps.Visible = false;

            applyImage(tool, funcID.LocalizationID);

            return tool;
        }

        /// <summary>
        /// Assigns the caption from the resource string for the ID and always assigns a shortcut.
        /// For example, MNU_EDIT_COPY's localization ID yields CtrlC, and a popup key such as
        /// MNU_FILE_TOP is not in the table and yields None. Any earlier shortcut is therefore
        /// replaced.
        /// </summary>
        private static void initLocalizedToolProperties(ToolBase tool, string sLocalizationID)
        {
            tool.SharedProps.Caption = WLStrings.ResourceManager.GetString(sLocalizationID);

            tool.SharedProps.Shortcut = DefaultShortcutsByLocalizationID.ContainsKey(sLocalizationID)
                                        ? DefaultShortcutsByLocalizationID[sLocalizationID]
                                        : System.Windows.Forms.Shortcut.None;
        }
        /// <summary>
        /// Localizes from the key itself, which is why the TOP keys double as resource IDs.
        /// </summary>
        private static PopupMenuTool createPopupTool(string sKey)
        {
            return createPopupTool(sKey, true);
        }

        /// <summary>
        /// Localization runs before initTool, so initTool's empty-caption fallback only applies if
        /// the resource lookup left the caption empty.
        /// </summary>
        private static PopupMenuTool createPopupTool(string sKey, bool bSetCaption)
        {
            PopupMenuTool tool = new PopupMenuTool(sKey);
            if (bSetCaption)
            {
                initLocalizedToolProperties(tool, sKey);
            }
            initTool(tool);
            applyImage(tool, sKey);

            return tool;
        }

        /// <summary>
        /// Builds a hidden state button whose enabled flag comes from FunctionalityController. The
        /// filtered-view toggle is the only case given a distinct pressed image, taken from
        /// LocalizationID plus "_ON", and a pressed background. The chained assignments give the
        /// small and large appearances the same vertical gradient, from IndianRed to the RGB
        /// 247,190,87 colour.
        /// </summary>
        private static StateButtonTool createStateButtonTool(FunctionalityID funcID)
        {
            StateButtonTool tool = createStateButtonTool(funcID.ID);
            tool.SharedProps.Enabled = FunctionalityController.isFunctionalityEnabled(funcID);
            initLocalizedToolProperties(tool, funcID.LocalizationID);
            tool.SharedProps.Visible = false;

            if(funcID == FunctionalityID.MNU_VIEW_FILTERED_VIEW)
            {
              applyImage(tool, funcID.LocalizationID, funcID.LocalizationID + "_ON");
              tool.SharedProps.AppearancesSmall.PressedAppearance.BackColor =
              tool.SharedProps.AppearancesLarge.PressedAppearance.BackColor = Color.IndianRed;

              tool.SharedProps.AppearancesSmall.PressedAppearance.BackColor2 =
              tool.SharedProps.AppearancesLarge.PressedAppearance.BackColor2 = Color.FromArgb(247, 190, 87);

              tool.SharedProps.AppearancesSmall.PressedAppearance.BackGradientStyle =
              tool.SharedProps.AppearancesLarge.PressedAppearance.BackGradientStyle = GradientStyle.Vertical;
            }
            else
            {
              applyImage(tool, funcID.LocalizationID);
            }

            // The small image set just above decides how the state shows in a menu. With no small
            // image, a checkmark marks the pressed state; otherwise the tool image itself is
            // shown.
            tool.MenuDisplayStyle = tool.SharedProps.AppearancesSmall.Appearance.Image == null ? StateButtonMenuDisplayStyle.DisplayCheckmark : StateButtonMenuDisplayStyle.DisplayToolImage;

            return tool;
        }
        /// <summary>
        /// Creates the bare state button and applies initTool; the caller adds localization, images
        /// and visibility.
        /// </summary>
        private static StateButtonTool createStateButtonTool(string sKey)
        {
            StateButtonTool tool = new StateButtonTool(sKey);
            
            initTool(tool);

            return tool;
        }
        /// <summary>
        /// Same sequence as the state-button overload without the pressed-state handling.
        /// initTool's Enabled=false is overwritten by the FunctionalityController result, and the
        /// tool starts hidden until shown through its functionality.
        /// </summary>
        private static ButtonTool createButtonTool(FunctionalityID funcID)
        {
            ButtonTool tool = createButtonTool(funcID.ID);
            tool.SharedProps.Enabled = FunctionalityController.isFunctionalityEnabled(funcID);
            initLocalizedToolProperties(tool, funcID.LocalizationID);
            tool.SharedProps.Visible = false;

            applyImage(tool, funcID.LocalizationID);

            return tool;
        }
        /// <summary>
        /// Creates the bare button and applies initTool; the FunctionalityID overload completes the
        /// setup.
        /// </summary>
        private static ButtonTool createButtonTool(string sKey)
        {
            ButtonTool tool = new ButtonTool(sKey);
            initTool(tool);

            return tool;
        }
        #endregion private methods instantiating tools

        #region private methods recognition specific
        /// <summary>
        /// Toggles the shared Visible flag of three recognition-related tools, so each menu
        /// instance follows. The indexer is used without an Exists check, unlike
        /// addToolForFunctionality, so each of the three keys must be present in the manager's
        /// Tools when this is called.
        /// </summary>
        internal static void SetRecognizerRelatedToolsVisible(UltraToolbarsManager manager, bool visible)
        {
          manager.Tools[FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR.ID].SharedProps.Visible = visible;
          manager.Tools[FunctionalityID.MNU_SR_TRAIN_USER.ID].SharedProps.Visible = visible;
          manager.Tools[FunctionalityID.MNU_SR_SETTINGS.ID].SharedProps.Visible = visible;
        }
        #endregion
        #region private methods adding tools to rribbon layout
        private static ToolBase addTool(string newToolKey, PopupMenuTool parentTool)
        {
            return addTool(newToolKey, parentTool, false);
        }

        /// <summary>
        /// IsFirstInGroup is an instance property, so the separator belongs to this placement only
        /// and not to other menus holding the same tool. AddTool references the tool already
        /// registered under this key.
        /// </summary>
        private static ToolBase addTool(string newToolKey, PopupMenuTool parentTool, bool bWithPrecedingSeparator)
        {
            ToolBase newTool = parentTool.Tools.AddTool(newToolKey);
            newTool.InstanceProps.IsFirstInGroup = bWithPrecedingSeparator;

            return newTool;
        }

        /// <summary>
        /// A popup placed directly on the toolbar is enabled, undoing initTool's Enabled=false so
        /// the top-level menu can open. The change goes through SharedProps, so the registered root
        /// tool is enabled as well. Buttons inside the popups are not affected.
        /// </summary>
        private static ToolBase addTool(string newToolKey, UltraToolbar parentToolbar, bool bWithPrecedingSeparator)
        {
            ToolBase newTool = parentToolbar.Tools.AddTool(newToolKey);
            if (newTool.OwnerIsToolbar && newTool is PopupMenuTool)
            {
                newTool.SharedProps.Enabled = true;
            }
            newTool.InstanceProps.IsFirstInGroup = bWithPrecedingSeparator;

            return newTool;
        }

        private static ToolBase addTool(string newToolKey, UltraToolbar parentToolbar)
        {
            return addTool(newToolKey, parentToolbar, false);
        }

        /// <summary>
        /// A null tool is skipped; anything else is added to the manager's root collection, where
        /// the layouts can reference it by key.
        /// </summary>
        private static void addRootTool(UltraToolbarsManager tbm, ToolBase newTool)
        {
            if (newTool == null)
            {
                return;
            }

            tbm.Tools.Add(newTool);
        }
        #endregion private methods adding tools to rribbon layout
        #region private image utility methods
        /// <summary>
        /// Using the same ID for the normal and pressed images means applyImage sets no pressed
        /// images.
        /// </summary>
        private static void applyImage(ToolBase tool, string imageResIDPrefix)
        {
            applyImage(tool, imageResIDPrefix, imageResIDPrefix);
        }

        /// <summary>
        /// Normal small and large images are always assigned from the resource helper. Pressed
        /// images are set only when the two IDs differ, which in this code happens only for the
        /// filtered-view toggle with its "_ON" ID. createStateButtonTool tests the small image
        /// assigned here for null when choosing the menu display style.
        /// </summary>
        private static void applyImage(ToolBase tool, string imageResIDPrefix, string imageResIDPrefixPressed)
        {
            tool.SharedProps.AppearancesSmall.Appearance.Image = WLResourcesHelper.GetSmallImage(imageResIDPrefix);
            tool.SharedProps.AppearancesLarge.Appearance.Image = WLResourcesHelper.GetLargeImage(imageResIDPrefix);

            if (imageResIDPrefix != imageResIDPrefixPressed)
            {
                tool.SharedProps.AppearancesSmall.PressedAppearance.Image = WLResourcesHelper.GetSmallImage(imageResIDPrefixPressed);
                tool.SharedProps.AppearancesLarge.PressedAppearance.Image = WLResourcesHelper.GetLargeImage(imageResIDPrefixPressed);
            }
        }
        #endregion private image utility methods
    }
}
