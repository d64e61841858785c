using ValdeZa.SpeechExec.Worklist.Controls.ToolbarTools;
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers.InitHelpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using SpExec.Common.Profiles;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SpExec.Functionality.Main;


namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Container class for delegate RequestStateButtonCheckedState
    /// </summary>
    /// <param name="e"> RequestStateButtonCheckedState event args </param>
    internal delegate void DelRequestStateButtonCheckedState(RequestStateButtonCheckedStateEventArgs e); // complete

    /// <summary>
    /// Container class for delegate RequestSortMenuItems
    /// </summary>
    /// <param name="e"> RequestSortMenuItems event args </param>
    internal delegate void DelRequestSortMenuItems(RequestSortMenuItemsEventArgs e); // complete

    /// <summary>
    /// class for handling the tool bar.
    /// </summary>
    internal sealed class MainToolbarController // complete
    {
        /// <summary>
        /// maximal length of additional tool text to prevent wrap tooltip text in two lines
        /// </summary>
        private static int MaxAdditionalToolTextLength = 40;
        /// <summary>
        /// attached toolbars manager.
        /// </summary>
        private static UltraToolbarsManager TM = null; //complete

        /// <summary>
        /// delegate which need to be implemented by every class that displays a toolbar item for
        /// retreving all information of a toolbar item
        /// </summary>
        internal static event DelRequestStateButtonCheckedState RequestStateButtonCheckedState; //complete

        // Delegate for request miscellaneous menu entries for sorting filter items.
        /// <summary>
        /// delegatate for requesting sorting menu entires
        /// </summary>
        internal static event DelRequestSortMenuItems RequestSortMenuItems; // complete

        /// <summary>
        /// default constructor
        /// This class is used as a singleton (only provides static methods).
        /// </summary>
        private MainToolbarController() // complete
        {
        }

        #region [public] {properties}

        /// <summary>
        /// determines which ultra tool bar manager is attached
        /// </summary>
        internal static UltraToolbar MainMenu // complete
        {
            get {
              // This property requires an attached manager. TM is dereferenced without a check.
              return TM.Toolbars["TB_MNU"];
            }
        }

        /// <summary>
        /// determines whether it is attached to a ultraToolbarManager instance
        /// </summary>
        internal static bool IsAttached // complete
        {
            get { return TM != null; }            
        }
        #endregion

        #region [public] {methods}
        internal static void enableToolbarRepaint(bool bEnable)
        {
            Trace.LogEnter("MainToolbarController", "enableToolbarRepaint", "{0}", bEnable);
            // BeginUpdate and EndUpdate must be called in matching pairs, or the toolbar stops
            // repainting.
            if (!bEnable)
            {
                TM.BeginUpdate();
            }
            else
            {
                TM.EndUpdate();
            }                
        }
        /// <summary>
        /// attaches the ultraToolbarManager instance
        /// </summary>
        /// <param name="tm"> ultraToolbarManager instance to attach </param>
        internal static void attach(UltraToolbarsManager tm) //complete
        {
            Trace.LogEnter("MainToolbarController", "attach");
            // Detaching first removes the handlers from any previous manager. Attaching twice
            // therefore never subscribes twice or leaves a stale manager wired up.
            detach();
            TM = tm;
            // Event wiring happens only after TM is assigned, because every registration checks
            // TM.
            registerEventHandlers();
            // The file list's grid is attached before the manager at the start.
            joinFileListContextMenu(FileListController.Instance.Grid);
        }

        /// <summary>
        /// joins the dictations' popup menu to the file list's grid: a right click on it opens the menu
        /// </summary>
        /// <param name="grid">the grid the file list attaches</param>
        internal static void joinFileListContextMenu(Control grid)
        {
            TM?.SetContextMenuUltra(grid, MainToolbarInitHelper.MNU_CONTEXT_TOP);
        }

        /// <summary>
        /// detaches the ultraToolbarManager instance
        /// </summary>
        internal static void detach()//complete
        {
            Trace.LogEnter("MainToolbarController", "detach");
            if (TM != null)
            {
                // Handlers are removed while TM is still set, because unregisterEventHandlers does
                // nothing when TM is null.
                unregisterEventHandlers();
                TM = null;
            }            
        }

        /// <summary>
        /// reset the toolbar.
        /// </summary>
        internal static void reset() //complete
        {
            Trace.LogEnter("MainToolbarController", "reset");
            if (TM != null)
            {
                // Clearing all tools leaves the manager attached and its event handlers in place.
                TM.Tools.Clear();
            }            
        }

        /// <summary>
        /// refetch the AuthorCategory Combobox with current persons profiles.
        /// </summary>
        internal static void refreshAuthorProfileComboBoxTool(string key) // complete
        {
            Trace.LogEnter("MainToolbarController", "refreshAuthorProfileComboBoxTool", "{0}",key);
            if (TM != null)
            {
                ComboBoxTool authorProfTool = TM.Tools[key] as ComboBoxTool;
                if (authorProfTool != null)
                {
                    ValueList vl = new ValueList();
                    // With no user settings controller, the combo box keeps its old list and
                    // state.
                    if (UserSettController.I != null)
                    {
                        ProfileCollection ac = UserSettController.I.getAllAuthorProfiles();
                        foreach (AuthorProfile ap in ac)
                        {
                            // The comparison ignores case. The matching profile is listed with the
                            // active-profile name's spelling, so the list entry matches the Text
                            // set below.
                            if (ValdeZa.SpeechExec.Common.Utility.StringHelper.compare(ap.AuthorName, UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, true))
                            {
                                vl.ValueListItems.Add(UserSettController.QuickAccess.Rules_ActiveAuthorProfileName);
                            }
                            else
                            {
                                vl.ValueListItems.Add(ap.AuthorName);
                            }
                        }
                        // The whole list is replaced each time, so removed profiles disappear.
                        authorProfTool.ValueList = vl;
                        authorProfTool.Text = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
                        // With zero or one author profile, the combo box is disabled, because
                        // there is nothing to choose between.
                        authorProfTool.SharedProps.Enabled = (ac.Count > 1);
                    }
                }
            }
        }

        /// <summary>
        /// gets the visible state of a ToolBase
        /// </summary>
        /// <param name="sKey">specifies the ToolBase</param>
        /// <returns>true if visible, else false.</returns>
        internal static bool getToolVisibleState(string sKey) //complete
        {
            Trace.LogEnter("MainToolbarController", "getToolVisibleState", "{0}", sKey);
            // A missing key counts as not visible instead of failing.
            return TM.Tools.Exists(sKey) && TM.Tools[sKey].SharedProps.Visible;
        }


        /// <summary>
        /// sets the visible state of a ToolBase
        /// </summary>
        /// <param name="sKey">specified a ToolBase</param>
        /// <param name="bVisible">to set the visible state of the ToolBase.</param>
        internal static void setToolVisibleState(string sKey, bool bVisible) //complete
        {
            Trace.LogEnter("MainToolbarController", "setToolVisibleState", "{0}, {1}", sKey, bVisible);
            // Unknown keys are ignored, so callers can set visibility for tools that are not built
            // in this configuration.
            if (TM.Tools.Exists(sKey))
            {
                TM.Tools[sKey].SharedProps.Visible = bVisible;
            }
        }


        /// <summary>
        /// set state of a state tool
        /// </summary>
        /// <param name="sKey"> the specified state tool </param>
        /// <param name="bChecked"> set the state of the tool (true: checked) </param>
        internal static void setStateToolCheckedState(string sKey, bool bChecked) // complete
        {
            Trace.LogEnter("MainToolbarController", "setStateToolCheckedState", 
                "{0}, {1}", sKey, bChecked);
            setStateToolCheckedState(sKey, bChecked, false);

        }

        /// <summary>
        /// get state of a state tool
        /// </summary>
        /// <param name="sKey"> the specified state tool </param>
        /// <returns>true if the state tool exists and is checked</returns>
        internal static bool getStateToolCheckedState(string sKey) // complete
        {
            Trace.LogEnter("MainToolbarController", "getStateToolCheckedState", "{0}", sKey);

            StateButtonTool tool = TM.Tools[sKey] as StateButtonTool;
            return tool != null && tool.Checked;
        }

        /// <summary>
        /// set state of a state tool
        /// </summary>
        /// <param name="sKey"> the specified state tool </param>
        /// <param name="bChecked"> set the state of the tool (true: checked) </param>
        /// <param name="bWithEvent"> event raising allowed </param>
        internal static void setStateToolCheckedState(string sKey, bool bChecked, bool bWithEvent) // complete
        {
            Trace.LogEnter("MainToolbarController", "setStateToolCheckedState", 
                "{0}, {1}, {2}", sKey, bChecked, bWithEvent);
            setStateToolCheckedState(sKey, bChecked, bWithEvent, false);
        }
               
        /// <summary>
        /// set state of a state tool
        /// </summary>
        /// <param name="sKey"> the specified state tool </param>
        /// <param name="bChecked"> set the state of the tool (true: checked) </param>
        /// <param name="bWithEvent"> event raising allowed </param>
        /// <param name="bOnlyVisible">Set the checked and update the Funcionality-Controller only if the functionality is visible</param>
        internal static void setStateToolCheckedState(string sKey, bool bChecked, bool bWithEvent, bool bOnlyVisible)
        {
            Trace.LogEnter("MainToolbarController", "setStateToolCheckedState",
                "{0}, {1}, {2}, {3}", sKey, bChecked, bWithEvent, bOnlyVisible);
            // The functionality controller is told the new checked state even when no tool with
            // this key exists, or when bOnlyVisible skips a hidden tool. So its state can differ
            // from the tool's Checked value.
            FunctionalityController.UpdateToolbarItemCheckedState(sKey, bChecked);
            // With bWithEvent false, the ToolClick handler is detached around the Checked
            // assignment. Setting Checked then does not dispatch the functionality as if the user
            // had clicked. The detach and re-attach must stay paired.
            if (!bWithEvent)
            {
                disableToolClickHandler();
            }
            StateButtonTool tool = TM.Tools[sKey] as StateButtonTool;
            if (tool != null)
            {
                // With bOnlyVisible set, a hidden tool keeps its previous Checked value.
                if (!bOnlyVisible || tool.SharedProps.Visible)
                {
                    tool.Checked = bChecked;
                }
            }
            if (!bWithEvent)
            {
                enableToolClickHandler();
            }
        }

        /// <summary>
        /// set state tool's text additional
        /// </summary>
        /// <param name="funcID"> the specified state tool </param>
        /// <param name="sAdditionalText"> the additional text need to be concatenate </param>
        /// <param name="addBracket"> put the additional text in brackets </param>
        internal static void setStateToolAdditionalText(FunctionalityID funcID, string sAdditionalText, bool addBracket) // complete
        {
            Trace.LogEnter("MainToolbarController", "setStateToolAdditionalText", 
                "{0}, {1}", sAdditionalText, addBracket);
            // The key is looked up as a state button. Any other tool type gives null here.
            StateButtonTool stb = TM.Tools[funcID.ID] as StateButtonTool;
            if (sAdditionalText.Length > MaxAdditionalToolTextLength)
            {
                // Long text is cut to 35 characters plus "..." (38 in total), so the tooltip stays
                // on one line. For example, a 50-character name becomes its first 35 characters
                // and "...".
                sAdditionalText = sAdditionalText.Substring(0, MaxAdditionalToolTextLength - 5) + "...";
            }
            // Brackets are added only to non-empty text, so an empty addition leaves the bare
            // localized caption.
            if ( (sAdditionalText != String.Empty) & addBracket)
            {
                sAdditionalText = " (" + sAdditionalText + ")";
            }
            // The caption is always rebuilt from the localized base text, so repeated calls do not
            // stack additions.
            stb.SharedProps.Caption = WLStrings.ResourceManager.GetString(funcID.LocalizationID) +  sAdditionalText;

        }                     
               
        /// <summary>
		/// enable state tool
		/// </summary>
        /// <param name="funcID"> the specified state tool </param>
        /// <param name="bEnabled"> to set the enable state of the state tool (true: enable) </param>
        internal static void setStateToolEnabledState(FunctionalityID funcID, bool bEnabled) // complete
        {
            Trace.LogEnter("MainToolbarController", "setStateToolEnabledState", "{0}", bEnabled);
            StateButtonTool stb = TM.Tools[funcID.ID] as StateButtonTool;
            if (stb != null)
            {
                stb.SharedProps.Enabled = bEnabled;
            }            
        }

        /// <summary>
        /// popups menu
        /// </summary>
        /// <param name="popupToolKey"></param>
        internal static void showPopupMenu(Control control, Point controlRelativeClientCoordinates, string popupToolKey) // complete
        {
            Trace.LogEnter("MainToolbarController", "showPopupMenu", "{0}", popupToolKey);
            if (!TM.Tools.Exists(popupToolKey))
            {
                return;
            }
            PopupMenuTool popup = TM.Tools[popupToolKey] as PopupMenuTool;
            // A popup whose items are all disabled or hidden is not shown at all, rather than
            // opening empty.
            if (popup != null && hasEnabledItems(popup))
            {
                // The coordinates are relative to the given control's client area and are
                // converted to screen coordinates.
                popup.ShowPopup(control.PointToScreen(controlRelativeClientCoordinates), control);
            }
        }

        /// <summary>
        /// change visibility of buttons in main toolbar according to the preferred
        /// speech recognizer and user needs.
        /// </summary>
        internal static void UpdateSpeechRecognitionToolsState(global::SpeechExec.Recognition.Common.Enums.RecognizerType currentRecognizerType)
        {
            Trace.LogEnter("MainToolbarController", "UpdateSpeechRecognitionToolsVisibility", "currentRecognizerType = {0}", currentRecognizerType);

            // Recognizer types not listed here leave every tool's visibility as it was. Each
            // listed branch sets all eight menu tools and the three main-toolbar functionalities,
            // so switching recognizers never leaves a tool from the previous one showing.
            switch (currentRecognizerType)
            {
                case (global::SpeechExec.Recognition.Common.Enums.RecognizerType)(-2): // server-based recognition (SpeechExec 5): this version has no such recognizer
                    // Speechexec 5
                    setToolVisibleState(FunctionalityID.MNU_FILE_ADD_TO_SPEECH_RECOGNITION_QUEUE.ID, true); //Add to Queue
                    setToolVisibleState(FunctionalityID.MNU_SR_START_OFFLINE_RECOGNITION_QUEUE.ID, true); //Autostart on/off
                    setToolVisibleState(FunctionalityID.MNU_SR_STOP_OFFLINE_RECOGNITION_QUEUE.ID, true); //Stop Autostart
                    setToolVisibleState(FunctionalityID.MNU_SR_START_ADAPTATION.ID, true);  //Word boost
                    setToolVisibleState(FunctionalityID.MNU_SR_TRAIN_USER.ID, true);  //train user 
                    setToolVisibleState(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL.ID, true);  //SR-Panel
                    // Speechmagic Audio Wizard and Profile synchronization are not available for EN5
                    setToolVisibleState(FunctionalityID.MNU_SR_SPEECHMAGIC_AUDIO_WIZARD.ID, false);
                    setToolVisibleState(FunctionalityID.MNU_SR_SPEECHMAGIC_SYNC_USER_PROFILE.ID, false);
                    // These are temporary visibility changes on the main toolbar view model,
                    // separate from the menu tools above.
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.GoStop, true);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.Queue, true);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.TrainUser, true);
                    break;
                case global::SpeechExec.Recognition.Common.Enums.RecognizerType.SpeechMagic: // this version's SpeechMagic is the local (offline) one
                    // Speechmagic Offline
                    setToolVisibleState(FunctionalityID.MNU_FILE_ADD_TO_SPEECH_RECOGNITION_QUEUE.ID, false); //Add to Queue
                    setToolVisibleState(FunctionalityID.MNU_SR_START_OFFLINE_RECOGNITION_QUEUE.ID, false); //Autostart on/off
                    setToolVisibleState(FunctionalityID.MNU_SR_STOP_OFFLINE_RECOGNITION_QUEUE.ID, false); //Stop Autostart
                    setToolVisibleState(FunctionalityID.MNU_SR_START_ADAPTATION.ID, false);  //Word boost
                    setToolVisibleState(FunctionalityID.MNU_SR_TRAIN_USER.ID, false);  //train user 
                    setToolVisibleState(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL.ID, false);  //SR-Panel
                    setToolVisibleState(FunctionalityID.MNU_SR_SPEECHMAGIC_AUDIO_WIZARD.ID, true); // Audio Wizard
                    setToolVisibleState(FunctionalityID.MNU_SR_SPEECHMAGIC_SYNC_USER_PROFILE.ID, true);
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_SR_SPEECHMAGIC_AUDIO_WIZARD);
                    // Profile synchronization is enabled only when a SpeechMagic user name is
                    // configured. An empty or null name disables it.
                    bool enableProfSync = !String.IsNullOrEmpty(UserSettController.QuickAccess.SR_SpeechMagic_UserName);
                    FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_SR_SPEECHMAGIC_SYNC_USER_PROFILE, enableProfSync, true);
                    // SpeechMagic excludes Execution by Queues etc.
                    // Going towards SR+SM integration, Speechexec shall provide function to Dictate and Proofread
                    // without recognition going on in background.
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.GoStop, false);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.Queue, false);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.TrainUser, false);
                    break;

                case global::SpeechExec.Recognition.Common.Enums.RecognizerType.None:
                    // No speech recognition or unspecified
                    setToolVisibleState(FunctionalityID.MNU_FILE_ADD_TO_SPEECH_RECOGNITION_QUEUE.ID, false); //Add to Queue
                    setToolVisibleState(FunctionalityID.MNU_SR_START_OFFLINE_RECOGNITION_QUEUE.ID, false); //Autostart on/off
                    setToolVisibleState(FunctionalityID.MNU_SR_STOP_OFFLINE_RECOGNITION_QUEUE.ID, false); //Stop Autostart
                    setToolVisibleState(FunctionalityID.MNU_SR_START_ADAPTATION.ID, false);  //Word boost
                    setToolVisibleState(FunctionalityID.MNU_SR_TRAIN_USER.ID, false);  //train user 
                    setToolVisibleState(FunctionalityID.MNU_VIEW_RECOGNITION_PANEL.ID, false);  //SR-Panel
                    setToolVisibleState(FunctionalityID.MNU_SR_SPEECHMAGIC_AUDIO_WIZARD.ID, false);
                    setToolVisibleState(FunctionalityID.MNU_SR_SPEECHMAGIC_SYNC_USER_PROFILE.ID, false);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.GoStop, false);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.Queue, false);
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibilityTemporary(MainFunctionality.TrainUser, false);
                    break;
            }
        }
        #endregion

        #region [private] {methods}
        /// <summary>
        /// determines whether the popup has an item enabled
        /// </summary>
        /// <param name="popup"></param>
        /// <returns></returns>
        private static bool hasEnabledItems(PopupMenuTool popup) // complete
        {
            Trace.LogEnter("MainToolbarController", "hasEnabledItems");
            if (popup != null)
            {
                foreach (ToolBase tool in popup.Tools)
                {
                    // Both the resolved enabled and resolved visible values are checked, which
                    // take shared and instance settings into account.
                    if (tool.EnabledResolved && tool.VisibleResolved)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// impeding the dropdown of a toolbar
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the arguments of the event</param>
        private static void onBeforeToolbarListDropdown(
                object sender,
                BeforeToolbarListDropdownEventArgs e
            ) // complete
        {
            Trace.LogEnter("MainToolbarController", "onBeforeToolbarListDropdown");
            // Cancelling this stops the toolbar list dropdown, so users cannot show or hide
            // toolbars.
            e.Cancel = true;
        }

        /// <summary>
        /// impeding the dropdown of the custumize dialog
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the arguments of the event</param>
        private static void onBeforeDisplayCustomizeDialog(
                object sender,
                BeforeDisplayCustomizeDialogEventArgs e
            ) // complete
        {
            Trace.LogEnter("MainToolbarController", "onBeforeDisplayCustomizeDialog");
            // Cancelling this blocks the customize dialog, so the toolbar layout stays as built by
            // the application.
            e.Cancel = true;
        }


        /// <summary>
        /// shows the context menu
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the arguments of the event</param>
        private static void onBeforeToolDropdown(
                        object sender, 
                        BeforeToolDropdownEventArgs e
                    ) // complete
        {
            Trace.LogEnter("MainToolbarController", "onBeforeToolDropdown");
            PopupMenuTool popup = e.Tool as PopupMenuTool;
            if (popup != null)
            {
                // The sort submenu itself is not processed here. Its items are built when the View
                // menu opens, so they exist before this submenu can drop down.
                if ((popup.Key == FunctionalityID.MNU_VIEW_SORT_TOP.ID))
                {
                    return;
                }
                try
                {
                    TM.BeginUpdate();
                    // Sort entries are rebuilt while the parent View menu opens, inside the same
                    // BeginUpdate block, so the toolbar repaints once.
                    if (popup.Key == "MNU_VIEW_TOP")
                    {
                        OnRequestSortMenuItems(e);
                    }

                    // for context submenu in File menu
                    if (popup.Key == "MNU_EDIT_TOP" || popup.Key == "MNU_CONTEXT_TOP")
                    {
                        // The edit and context menus share the tree-related copy/paste state, so
                        // it is refreshed before their items are shown.
                        CopyPasteController.I.UpdateTreeRelatedOperations();
                    }

                    // request check state after the items are cleared and re-enabled.
                    foreach (ToolBase tool in popup.Tools)
                    {
                        // If the create-top-folder item is in this popup and the folder override
                        // setting is locked, the whole dropdown is cancelled. Items after it are
                        // then not refreshed. The finally block still calls EndUpdate, so the
                        // BeginUpdate pairing holds.
                        if(tool.Key == FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER.ID && UserSettController.I.getBoolItem(SettingIDs.Folder_OverrideSettingsItem).Locked)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // The shortcut is cleared and set again every time the menu opens, to
                        // remove the previously assigned shortcut.
                        reAssignToolShortCut(tool);
                        StateButtonTool stb = tool as StateButtonTool;
                        if (stb != null)
                        {
                            // Check states are requested only after the copy/paste update above
                            // has run for the edit and context menus.
                            OnRequestStateButtonCheckedState(stb);
                        }
                    }
                }
                finally
                {
                    TM.EndUpdate();
                }
            }
        }


        /// <summary>
        /// handles the userinput for a stateItem. Shows and setsthe new checked state.
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the arguments of the event</param>
        private static void onToolClick(
                        object sender, 
                        ToolClickEventArgs e
                    ) // complete
        {
            Trace.LogEnter("MainToolbarController", "onToolClick");
            StateButtonTool tool = e.Tool as StateButtonTool;
            if (tool != null)
            {
                disableToolClickHandler();
                // The Checked flip runs with the ToolClick handler detached, so the change does
                // not re-enter this method. The handler is attached again before the key is
                // dispatched below.
                tool.Checked = !tool.Checked;
                enableToolClickHandler();
            }

            string toolKey = e.Tool.Key;

            // Column tools are recognized by key prefix and handled locally. They never reach
            // executeFunctionality.
            if (toolKey.StartsWith(VisibleColumnStateButtonTool.KeyPrefixString))
            {
                onVisibleColumnStateButtonToolClick(e);
                return;
            }
            if (toolKey.StartsWith(SortedColumnStateButtonTool.KeyPrefixString))
            {
                onSortedColumnStateButtonToolClick(e);
                return;
            }
            // Keys starting with LABEL are display-only and trigger nothing.
            if (toolKey.StartsWith("LABEL"))
            {
                return;
            }

            // Every other key is passed to the functionality controller as a functionality ID.
            FunctionalityController.executeFunctionality(toolKey);
        }

        /// <summary>
        /// handles index clicked event of visible column state button tool
        /// corresponding e.Tool
        /// </summary>
        /// <param name="e">current event</param>
        private static void onVisibleColumnStateButtonToolClick(ToolClickEventArgs e) // complete
        {
            Trace.LogEnter("MainToolbarController", "onVisibleColumnStateButtonToolClick");
            // The clicked tool may be a menu instance, so the root tool is fetched to read the
            // column key.
            VisibleColumnStateButtonTool tool = ToolbarHelper.getRootTool(e.Tool) as VisibleColumnStateButtonTool;
            if (MainGridController.ActiveController != null)
            {
                MainGridController.ActiveController.toggleColumnVisibility(tool.ColumnKey);
            }
        }

        /// <summary>
        /// handles index clicked event of sorted column state button tool
        /// corresponding e.Tool
        /// </summary>
        /// <param name="e">current event</param>
        private static void onSortedColumnStateButtonToolClick(ToolClickEventArgs e) // complete
        {
            Trace.LogEnter("MainToolbarController", "onSortedColumnStateButtonToolClick");
            SortedColumnStateButtonTool tool = ToolbarHelper.getRootTool(e.Tool) as SortedColumnStateButtonTool;
            if (MainGridController.ActiveController != null)
            {
                // Equals requires Shift alone. Shift combined with Ctrl or Alt toggles sorting
                // instead of clearing it.
                if (Control.ModifierKeys.Equals(Keys.Shift))
                {
                    MainGridController.ActiveController.clearColumnSorting(tool.ColumnKey);
                }
                else
                {
                    MainGridController.ActiveController.toggleColumnSorting(tool.ColumnKey);
                }
            }
        }

        /// <summary>
        /// request the checked state of a state button tool from other classes
        /// </summary>
        /// <remarks> has to be redundant to the one in ListviewController </remarks>
        /// <param name="stateButtonTool">the StateButtonTool to be assessed externally</param>
        private static void OnRequestStateButtonCheckedState(StateButtonTool stateButtonTool) // complete
        {
            Trace.LogEnter("MainToolbarController", "OnRequestStateButtonCheckedState");
            if (RequestStateButtonCheckedState != null)
            {
                // we have to redundantly perform this piece of code in every control's
                // class which wants to tieback its controls checked state
                RequestStateButtonCheckedStateEventArgs esRSBCS 
                    = new RequestStateButtonCheckedStateEventArgs(stateButtonTool.Key, 
                        stateButtonTool.Checked);
                RequestStateButtonCheckedState(esRSBCS);
                // The subscriber may change ToolKey and NewChecked, and the result is applied
                // without raising ToolClick. With several subscribers, all of them see the same
                // args object, so the last writer wins.
                setStateToolCheckedState(esRSBCS.ToolKey, esRSBCS.NewChecked);
            }
        }

        /// <summary>
        /// handles the request to extend the filter list
        /// </summary>
        /// <param name="e">the EventArgs to be evaluated</param>
        private static void OnRequestSortMenuItems(BeforeToolDropdownEventArgs e) // complete
        {
            Trace.LogEnter("MainToolbarController", "OnRequestSortMenuItems");

            PopupMenuTool smTop = TM.Tools[FunctionalityID.MNU_VIEW_SORT_TOP.ID] 
                as PopupMenuTool;
            // Without subscribers, the existing sort items are kept unchanged.
            if (RequestSortMenuItems != null)
            {
                RequestSortMenuItemsEventArgs eItmSrt = new RequestSortMenuItemsEventArgs();
                RequestSortMenuItems(eItmSrt);

                if (eItmSrt.ClearOldItems)
                {
                    // Keys are taken before the submenu is cleared. Clearing the submenu removes
                    // only the instances in the menu, and removeTools then drops the root tools
                    // from the manager. Without this step, re-adding tools with the same keys
                    // would collide.
                    string[] toolKeys 
                        = ToolbarHelper.getToolKeysArray(smTop.Tools); 
                    smTop.Tools.Clear();
                    ToolbarHelper.removeTools(TM, toolKeys);
                }     
                // When no items are returned, nothing is added. If old items were cleared, the
                // submenu is left empty and falls through, without the enable step below, because
                // of the early return.
                if (eItmSrt.Items == null || eItmSrt.Items.Length == 0)
                {
                    return;
                }
                TM.Tools.AddRange(eItmSrt.Items);
                smTop.Tools.AddToolRange(ToolbarHelper.getToolKeysArray(eItmSrt.Items));
                // A LastSortedToolPos of -1 means no group split. Otherwise, the item after that
                // position starts a new group. For example, position 2 with 5 items marks item 3
                // as first in group. If the last item is the position, nothing is marked.
                if (eItmSrt.LastSortedToolPos != -1 && 
                    eItmSrt.LastSortedToolPos < smTop.Tools.Count - 1)
                {
                    smTop.Tools[eItmSrt.LastSortedToolPos + 1].InstanceProps.IsFirstInGroup = true;
                }
            }
            // The sort submenu is enabled only while it holds at least one item. This also runs
            // when no one subscribes to RequestSortMenuItems.
            FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_VIEW_SORT_TOP, 
                smTop.Tools.Count != 0, true);
        }

        /// <summary>
        /// handler for FunctionalityEnabledChanged event
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="bNewEnabledState"></param>
        private static void onFunctionalityEnabledChanged(FunctionalityID funcID, 
            bool bNewEnabledState) //complete
        {
            // Functionalities without a tool in this manager are ignored.
            if (TM.Tools.Exists(funcID.ID))
            {
                TM.Tools[funcID.ID].SharedProps.Enabled = bNewEnabledState;
            }            
        }

        /// <summary>
        /// called if active state of a functionality changed
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="bNewLockedState"></param>
        private static void onFunctionalityLockedChanged(FunctionalityID funcID, 
            bool bNewLockedState) // complete
        {
            if (TM.Tools.Exists(funcID.ID))
            {
                ToolBase tool = TM.Tools[funcID.ID];
                if (bNewLockedState)
                {
                    // When a functionality is locked, a lock overlay is merged onto both the
                    // normal and the pressed images, in small and large sizes, so it shows in
                    // every state.
                    tool.SharedProps.AppearancesSmall.Appearance.Image 
                        = ImageHelper.MergeImages(
                            WLResourcesHelper.GetSmallImage(funcID.LocalizationID),
                            WLResources.locked_s);
                    tool.SharedProps.AppearancesLarge.Appearance.Image 
                        = ImageHelper.MergeImages(
                            WLResourcesHelper.GetLargeImage(funcID.LocalizationID),
                            WLResources.locked_l);
                    // The filtered-view tool has a distinct "on" image for its pressed state, so
                    // its overlay is built from that image rather than from the normal one.
                    if (funcID == FunctionalityID.MNU_VIEW_FILTERED_VIEW)
                    {
                        tool.SharedProps.AppearancesSmall.PressedAppearance.Image =
                            ImageHelper.MergeImages(WLResources.mnu_view_filtered_view_on_s,
                                            WLResources.locked_s);

                        tool.SharedProps.AppearancesLarge.PressedAppearance.Image =
                            ImageHelper.MergeImages(WLResources.mnu_view_filtered_view_on_l,
                                            WLResources.locked_l);
                    }
                    else
                    {
                        tool.SharedProps.AppearancesSmall.PressedAppearance.Image 
                            = ImageHelper.MergeImages(
                                WLResourcesHelper.GetSmallImage(funcID.LocalizationID),
                                WLResources.locked_s);
                        tool.SharedProps.AppearancesLarge.PressedAppearance.Image 
                            = ImageHelper.MergeImages(WLResourcesHelper.GetLargeImage(funcID.LocalizationID),
                                WLResources.locked_l);
                    }
                }
                else
                {
                    // Unlocking restores the unmerged resource images in the same four slots that
                    // locking set.
                    tool.SharedProps.AppearancesSmall.Appearance.Image 
                        = WLResourcesHelper.GetSmallImage(funcID.LocalizationID);
                    tool.SharedProps.AppearancesLarge.Appearance.Image 
                        = WLResourcesHelper.GetLargeImage(funcID.LocalizationID);

                    if (funcID == FunctionalityID.MNU_VIEW_FILTERED_VIEW)
                    {
                        tool.SharedProps.AppearancesSmall.PressedAppearance.Image 
                            = WLResources.mnu_view_filtered_view_on_s;
                        tool.SharedProps.AppearancesLarge.PressedAppearance.Image 
                            = WLResources.mnu_view_filtered_view_on_l;
                    }
                    else
                    {
                        tool.SharedProps.AppearancesSmall.PressedAppearance.Image 
                            = WLResourcesHelper.GetSmallImage(funcID.LocalizationID);
                        tool.SharedProps.AppearancesLarge.PressedAppearance.Image 
                            = WLResourcesHelper.GetLargeImage(funcID.LocalizationID);
                    }
                }
            }
        }
        
        /// <summary>
        /// handler for FunctionalityAdded event
        /// </summary>
        /// <param name="funcID"></param>
        private static void onFunctionalityAdded(FunctionalityID funcID) // complete
        {
            Trace.LogEnter("MainToolbarController", "onFunctionalityAdded");
            // Tool creation and removal are delegated, so tools follow functionalities added or
            // removed at run time.
            MainToolbarInitHelper.addToolForFunctionality(TM, funcID);
        }

        /// <summary>
        /// handler for FunctionalityRemoved event
        /// </summary>
        /// <param name="funcID"></param>
        private static void onFunctionalityRemoved(FunctionalityID funcID) // complete
        {
            Trace.LogEnter("MainToolbarController", "onFunctionalityRemoved");                         
            MainToolbarInitHelper.removeToolForFunctionality(TM, funcID);
        }

        /// <summary>
        /// registers the event handlers
        /// </summary>
        private static void registerEventHandlers() // complete
        {
            Trace.LogEnter("MainToolbarController", "registerEventHandlers");
            if (TM != null)
            {
                // ToolClick is attached through the same helper that later detaches it, so the
                // temporary detach in the checked-state and click paths matches this subscription.
                enableToolClickHandler();
                TM.BeforeToolDropdown += onBeforeToolDropdown;
                TM.BeforeDisplayCustomizeDialog += onBeforeDisplayCustomizeDialog;
                TM.BeforeToolbarListDropdown += onBeforeToolbarListDropdown;
                //add FunctionalityLockChangedHandler and FunctionalityAddedHandler
                FunctionalityController.FunctionalityEnabledChanged += onFunctionalityEnabledChanged;
                FunctionalityController.FunctionalityLockedChanged += onFunctionalityLockedChanged;
                FunctionalityController.FunctionalityAdded += onFunctionalityAdded;
                FunctionalityController.FunctionalityRemoved += onFunctionalityRemoved;
            }
        }

        /// <summary>
        /// unregister the event handlers
        /// </summary>
        private static void unregisterEventHandlers() // complete
        {
            Trace.LogEnter("MainToolbarController", "unregisterEventHandlers");
            if (TM != null)
            {
                disableToolClickHandler();
                // Each removal is wrapped on its own, so a failure in one does not prevent the
                // remaining handlers from being removed.
                try { TM.BeforeToolDropdown -= onBeforeToolDropdown; } catch { }
                try { TM.BeforeDisplayCustomizeDialog -= onBeforeDisplayCustomizeDialog; } catch { }
                try { TM.BeforeToolbarListDropdown -= onBeforeToolbarListDropdown; } catch  { }
                try{FunctionalityController.FunctionalityLockedChanged
                -= onFunctionalityLockedChanged;}catch {}
                try{FunctionalityController.FunctionalityEnabledChanged
                    -= onFunctionalityEnabledChanged;}catch  {}
                try {
                FunctionalityController.FunctionalityAdded -= onFunctionalityAdded; } catch {}
                try { FunctionalityController.FunctionalityRemoved -= onFunctionalityRemoved;
                } catch {}
            }
        }

        /// <summary>
        /// hookup ToolClick event on TM
        /// </summary>
        private static void enableToolClickHandler() // complete
        {
            Trace.LogEnter("MainToolbarController", "enableToolClickHandler");
            if (TM != null)
            {
                TM.ToolClick += onToolClick;
            }
        }
        
        /// <summary>
        /// press ToolClick event on TM
        /// </summary>
        private static void disableToolClickHandler() // complete
        {
            Trace.LogEnter("MainToolbarController", "disableToolClickHandler");
            if (TM != null)
            {
                TM.ToolClick -= onToolClick;
            }            
        }


        /// <summary>
        /// reset the shortcut of the specified tool to remove the previously assigned shortcut
        /// </summary>
        /// <param name="tool">the specified tool</param>
        private static void reAssignToolShortCut(ToolBase tool) // complete
        {
            Trace.LogEnter("MainToolbarController", "reAssignToolShortCut");
            Shortcut sc = tool.SharedProps.Shortcut;
            // Setting None and then the original value forces the shortcut to be registered again
            // for this tool.
            tool.SharedProps.Shortcut = Shortcut.None;
            tool.SharedProps.Shortcut = sc;
        }
        #endregion
    }
}
