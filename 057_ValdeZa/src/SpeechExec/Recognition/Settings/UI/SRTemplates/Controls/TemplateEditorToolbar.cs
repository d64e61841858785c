/*
 * Builds the template editor's toolbars on one Infragistics toolbars manager and turns their use
 * into events. The toolbars are a main menu bar with File, Edit and Help menus, a workflow
 * toolbar, an edit toolbar, and a format toolbar with font name and size boxes. The constructor
 * creates every tool inside a BeginUpdate/EndUpdate pair and registers each in a key-to-tool
 * dictionary, and only then subscribes to clicks and font events. A click is routed by parsing the
 * tool key as an RTFToolbarItems or TemplateEditorToolbarItem name, and font edits raise
 * FontChanged. The owning editor pushes state back by item through SetEnable, SetVisible,
 * SetChecked and SetFont, and ApplyHotkeys copies hotkey settings onto tool shortcuts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Enums;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using SpeechExec.Recognition.Settings.UI.Toolbar;

namespace SpeechExec.Recognition.Settings.UI.SRTemplates.Controls
{
    /// <summary>
    /// Represents <c>TemplateEditorToolbar</c> object.
    /// </summary>
    public partial class TemplateEditorToolbar : UserControl
    {
        #region Button Groups

        /// <summary>
        /// Group names assigned to tools through InstanceProps.ButtonGroup in CreateRtfToolbar;
        /// tools given the same name share a group.
        /// </summary>
        private const string ButtonGroup_Print = "ButtonGroup_Print";
        private const string ButtonGroup_CutCopyPaste = "ButtonGroup_CutCopyPaste";
        private const string ButtonGroup_UndoRedo = "ButtonGroup_UndoRedo";
        private const string ButtonGroup_BoldItalicUnderlineStrikethrough = "ButtonGroup_BoldItalicUnderlineStrikethrough";
        private const string ButtonGroup_BulletNumbering = "ButtonGroup_BulletNumbering";
        private const string ButtonGroup_Align = "ButtonGroup_Align";
        private const string ButtonGroup_Font = "ButtonGroup_Font";

        #endregion

      

        #region Private members

        /// <summary>
        /// Set while SetVisible, SetEnable or SetChecked changes a tool. While it is true,
        /// _tm_ToolClick returns at once, so any ToolClick the manager raises during a change made
        /// in code is not forwarded as a user action.
        /// </summary>
        private bool _fromModel;
        /// <summary>
        /// Menu bar and its three popup menus, all built in CreateCorrectionToolbar;
        /// CreateRtfToolbar later adds tools to _menuFile and _menuEdit.
        /// </summary>
        private UltraToolbar _menuBar;
        private PopupMenuTool _menuFile;
        private PopupMenuTool _menuEdit;
        private PopupMenuTool _menuHelp;
        /// <summary>
        /// Holds Save, Close and the two insert buttons. Their keys are TemplateEditorToolbarItem
        /// names, so their clicks reach TemplateEditorToolClick rather than RtfToolClick.
        /// </summary>
        private UltraToolbar _workflowToolbar;
        private ButtonTool _btnSave;
        private ButtonTool _btnClose;
        private ButtonTool _btnInsertRecognitionMarker;
        private ButtonTool _btnInsertPropertyPlaceHolder;
        private ButtonTool _btnHelp;
        /// <summary>
        /// Plain ButtonTools for editing commands; HandleRTFToolbarClicked always reports check as
        /// false for them.
        /// </summary>
        private UltraToolbar _editToolbar;
        private UltraToolbar _formatToolbar;
        private ButtonTool _btnCut;
        private ButtonTool _btnCopy;
        private ButtonTool _btnPaste;
        private ButtonTool _btnUndo;
        private ButtonTool _btnRedo;
        /// <summary>
        /// Toggle tools. The Checked state after a click is passed to RtfToolClick, and SetChecked
        /// and GetChecked write and read it.
        /// </summary>
        private StateButtonTool _stateBtnBold;
        private StateButtonTool _stateBtnItalic;
        private StateButtonTool _stateBtnUnderline;
        private StateButtonTool _stateBtnStrikeout;
        private StateButtonTool _stateBtnBullet;
        private StateButtonTool _stateBtnNumbering;
        private StateButtonTool _stateBtnLeftAlign;
        private StateButtonTool _stateBtnCenterAlign;
        private StateButtonTool _stateBtnRightAlign;
        /// <summary>
        /// Maps each tool key to its tool. Add throws on a duplicate key, so each tool is
        /// registered only once. The accessors read it through GetTool, which gives null for a key
        /// it does not hold.
        /// </summary>
        private Dictionary<string, ToolBase> _dictToolbarItems = new Dictionary<string, ToolBase>();
        /// <summary>
        /// The font tools do not go through ToolClick; their values are reported by the close-up
        /// and Enter key handlers attached in InitializeEvents.
        /// </summary>
        private FontListTool _fltFontName;
        private ComboBoxTool _cbFontSize;

        #endregion

        /// <summary>
        /// Occurs when [RTF tool click].
        /// </summary>
        public event Action<RTFToolbarItems, bool> RtfToolClick;

        /// <summary>
        /// Occurs when [template editor tool click].
        /// </summary>
        public event Action<TemplateEditorToolbarItem> TemplateEditorToolClick;

        /// <summary>
        /// Occurs when [font changed].
        /// </summary>
        public event Action<RTFToolbarItems, string> FontChanged;

        /// <summary>
        /// Occurs when [font changed from toolbar].
        /// </summary>
        public event Action FontChangedFromToolbar;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateEditorToolbar"/> class.
        /// </summary>
        public TemplateEditorToolbar()
        {
            // Most methods here start with this entry trace, passing the class and method name and
            // sometimes a format and one argument.
            Trace.LogEnter("TemplateEditorToolbar", "TemplateEditorToolbar");
            // Creates _tm and the four dock areas; this must come first because every later step
            // works on _tm.
            InitializeComponent();

            try
            {
                // The finally block ends the update even when building a toolbar throws, so the
                // manager is not left in update mode.
                _tm.BeginUpdate();
                InitializeToolbar();
                // The designer turns the ribbon on; this control uses classic toolbars instead, so
                // the ribbon is hidden again here.
                _tm.Ribbon.Visible = false;
                // Must run before CreateRtfToolbar. That method adds tools to _menuFile and
                // _menuEdit and places _btnHelp, all of which are still null until this call
                // creates them.
                CreateCorrectionToolbar();
                CreateRtfToolbar();
                // Called only once both RTF toolbars have been added to the manager.
                ToolbarHelper.SetToolbarPositions(new[] { _editToolbar, _formatToolbar });
                // Locking stops the user from moving the toolbars. The docking and floating
                // options are also turned off in InitializeToolbar and in each toolbar's settings.
                _tm.LockToolbars = true;
            }
            finally
            {
                _tm.EndUpdate();
            }

            // Runs after the build because it subscribes to _fltFontName and _cbFontSize, which
            // CreateRtfToolbar creates.
            InitializeEvents();
        }


        /// <summary>
        /// Gets the toolbar item.
        /// </summary>
        /// <param name="funcID">The func ID.</param>
        /// <param name="rtfToolbarItem">The RTF toolbar item.</param>
        public static void GetToolbarItem(enHotkeyableFunctionIDs funcID, out RTFToolbarItems? rtfToolbarItem)
        {
            // Maps a hotkey function ID to the RTF item whose tool takes its shortcut. For
            // example, BOLD_SELECTION gives Bold, and ApplyHotkey then looks up the tool keyed
            // "Bold".
            Trace.LogEnter("TemplateEditorToolbar", "GetToolbarItem");
            rtfToolbarItem = null;
            switch (funcID)
            {
                case enHotkeyableFunctionIDs.COPY_TEXT:
                    rtfToolbarItem = RTFToolbarItems.Copy;
                    break;
                case enHotkeyableFunctionIDs.CUT_TEXT:
                    rtfToolbarItem = RTFToolbarItems.Cut;
                    break;
                case enHotkeyableFunctionIDs.PASTE_TEXT:
                    rtfToolbarItem = RTFToolbarItems.Paste;
                    break;
                case enHotkeyableFunctionIDs.BOLD_SELECTION:
                    rtfToolbarItem = RTFToolbarItems.Bold;
                    break;
                case enHotkeyableFunctionIDs.ITALICIZE_SELECTION:
                    rtfToolbarItem = RTFToolbarItems.Italic;
                    break;
                case enHotkeyableFunctionIDs.UNDERLINE_SELECTION:
                    rtfToolbarItem = RTFToolbarItems.Underline;
                    break;
                // This ID has no tool here, so the method returns with the item still null, and
                // ApplyHotkey skips it.
                case enHotkeyableFunctionIDs.enUnmarkedNavigationWizard:
                    return;
                default:
                    // Any other ID throws. The exception passes out of ApplyHotkey and
                    // ApplyHotkeys, so hotkeys later in the array are not applied.
                    throw new NotImplementedException(string.Format("The FuncID {0} has no assigned item", funcID));
            }
        }


        /// <summary>
        /// Initializes the events.
        /// </summary>
        private void InitializeEvents()
        {
            Trace.LogEnter("TemplateEditorToolbar", "InitializeEvents");
            // One ToolClick handler serves every button and menu item; the font tools get their
            // own close-up and key handlers.
            _tm.ToolClick += _tm_ToolClick;
            _fltFontName.AfterToolCloseup += OnFontNameAfterToolCloseup;
            _fltFontName.ToolKeyDown += OnFontNameToolKeyDown;
            _cbFontSize.AfterToolCloseup += OnFontSizeAfterToolCloseup;
            _cbFontSize.ToolKeyDown += OnFontSizeToolKeyDown;
        }

        /// <summary>
        /// Deinitializes the events.
        /// </summary>
        private void DeinitializeEvents()
        {
            Trace.LogEnter("TemplateEditorToolbar", "DeinitializeEvents");
            // Each removal sits in its own try, so a failure on one tool does not stop the others
            // from being unsubscribed.
            try
            {
                _tm.ToolClick -= _tm_ToolClick;
            }
            catch { }
            try
            {
                _fltFontName.AfterToolCloseup -= OnFontNameAfterToolCloseup;
            }
            catch { }
            try
            {
                _fltFontName.ToolKeyDown -= OnFontNameToolKeyDown;
            }
            catch { }
            try
            {
                _cbFontSize.AfterToolCloseup -= OnFontSizeAfterToolCloseup;
            }
            catch { }
            try
            {
                _cbFontSize.ToolKeyDown -= OnFontSizeToolKeyDown;
            }
            catch { }
        }

        private void InitializeToolbar()
        {
            Trace.LogEnter("TemplateEditorToolbar", "InitializeToolbar");
            // Manager-wide settings: no quick-customize button, no floating and no docking on any
            // side. Each toolbar repeats these rules in its own settings.
            _tm.ShowQuickCustomizeButton = false;
            _tm.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _tm.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _tm.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            _tm.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _tm.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;

            customControlInitialize();

        }


        /// <summary>
        /// Custom initialize
        /// </summary>
        private void customControlInitialize()
        {
            Trace.LogEnter("TemplateEditorToolbar", "customControlInitialize");
            ToolbarHelper.CustomToolbarInitialize(_tm);

            // Assigned after the helper call, so this style set name is the one in place when the
            // method returns.
            _tm.StyleSetName = "ULTRATOOLBARMAN_TRANSPARENT_MENU";
        }

        /// <summary>
        /// Perform an click on a toolbar item
        /// </summary>
        /// <param name="key"></param>
        public void ClickOnAToolbarItem(string key)
        {
            Trace.LogEnter("TemplateEditorToolbar", "ClickOnAToolbarItem", "{0}", key);
            // Looks the tool up in the manager, not in the dictionary. Only keys that parse as RTF
            // items do anything, and a TemplateEditorToolbarItem key is ignored. _fromModel is not
            // checked, so a call from code raises RtfToolClick just like a user click.
            var tool = _tm.Tools[key];
            var rtfItem = GetRTFToolbarItem(key);
            if (rtfItem != RTFToolbarItems.None)
            {
                HandleRTFToolbarClicked(rtfItem, tool);
                return;
            }
        }

        private void _tm_ToolClick(object sender, ToolClickEventArgs e)
        {
            Trace.LogEnter("TemplateEditorToolbar", "_tm_ToolClick");
            // Ignores clicks raised while SetVisible, SetEnable or SetChecked is changing a tool.
            if (_fromModel)
            {
                return;
            }
            // RTF items are tried first, so a key that is a name in both enums is always treated
            // as an RTF item.
            var item = GetRTFToolbarItem(e.Tool.Key);
            if (item != RTFToolbarItems.None)
            {
                HandleRTFToolbarClicked(item, e.Tool);
                return;

            }

            // A key matching neither enum, such as a popup menu key, raises no event.
            var itemTE = GetTemplateEditorToolbarItem(e.Tool.Key);
            if (itemTE != TemplateEditorToolbarItem.None)
            {
                HandleTemplateEditorToolbarClick(itemTE, e.Tool);
            }
        }
        public void OnFontNameToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            Trace.LogEnter("TemplateEditorToolbar", "OnFontNameToolKeyDown");
            // Only Enter commits a typed font name; other keys pass without an event.
            if (e.KeyCode == Keys.Enter)
            {
                if (FontChanged != null)
                {
                    // FontChanged carries the value, and FontChangedFromToolbar then signals that
                    // the change came from the toolbar. SetFont raises only the first of these.
                    FontChanged(RTFToolbarItems.FontName, _fltFontName.Value.ToString());
                }
                if (FontChangedFromToolbar != null)
                {
                    FontChangedFromToolbar();
                }
            }
        }

        public void OnFontNameAfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            Trace.LogEnter("TemplateEditorToolbar", "OnFontNameAfterToolCloseup");
            // Closing the drop-down commits the chosen font name in the same way as Enter.
            if (FontChanged != null)
            {
                FontChanged(RTFToolbarItems.FontName, _fltFontName.Value.ToString());
            }
            if (FontChangedFromToolbar != null)
            {
                FontChangedFromToolbar();
            }
        }

        public void OnFontSizeToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            Trace.LogEnter("TemplateEditorToolbar", "OnFontSizeToolKeyDown");
            // Same flow as the font name handlers, but reports _cbFontSize, whose list holds the
            // sizes 8 to 30.
            if (e.KeyCode == Keys.Enter)
            {
                if (FontChanged != null)
                {
                    FontChanged(RTFToolbarItems.FontSize, _cbFontSize.Value.ToString());
                }
                if (FontChangedFromToolbar != null)
                {
                    FontChangedFromToolbar();
                }
            }
        }

        public void OnFontSizeAfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            Trace.LogEnter("TemplateEditorToolbar", "OnFontSizeAfterToolCloseup");
            if (FontChanged != null)
            {
                FontChanged(RTFToolbarItems.FontSize, _cbFontSize.Value.ToString());
            }
            if (FontChangedFromToolbar != null)
            {
                FontChangedFromToolbar();
            }
        }

        private void HandleRTFToolbarClicked(RTFToolbarItems item, ToolBase tool)
        {
            Trace.LogEnter("TemplateEditorToolbar", "HandleRTFToolbarClicked");
            // The font tools report through their own handlers, so a click on them sends no
            // RtfToolClick.
            if (tool.Key == RTFToolbarItems.FontName.ToString() || tool.Key == RTFToolbarItems.FontSize.ToString())
            {
                return;
            }
            // The toggle state is sent only for tools that are not ButtonTools, which here are the
            // StateButtonTools. For example, clicking Bold on sends (Bold, true), and Cut sends
            // (Cut, false).
            var check = false;
            if (!(tool is ButtonTool))
            {
                check = ((StateButtonTool)tool).Checked;
            }
            // No event is raised when nothing has subscribed.
            if (RtfToolClick != null)
            {
                RtfToolClick(item, check);
            }

        }

        private void HandleTemplateEditorToolbarClick(TemplateEditorToolbarItem item, ToolBase tool)
        {
            Trace.LogEnter("TemplateEditorToolbar", "HandleTemplateEditorToolbarClick");
            // The tool argument is not used; subscribers get only the item.
            if (TemplateEditorToolClick != null)
            {
                TemplateEditorToolClick(item);
            }
        }

        private void CreateRtfToolbar()
        {
            Trace.LogEnter("TemplateEditorToolbar", "CreateRtfToolbar");
            // Edit toolbar at row 1, column 1, beside the workflow toolbar, which
            // CreateCorrectionToolbar places at row 1, column 0.
            _editToolbar = new UltraToolbar(Toolbars.Toolbar_Edit.ToString());
            _editToolbar.DockedColumn = 1;
            _editToolbar.DockedRow = 1;
            _editToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            _editToolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _editToolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _editToolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            _editToolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _editToolbar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            _editToolbar.Settings.GrabHandleStyle = GrabHandleStyle.Always;

            // Format toolbar on its own row 2, below the menu bar (row 0) and the workflow and
            // edit toolbars (row 1).
            _formatToolbar = new UltraToolbar(Toolbars.Toolbar_Format.ToString());
            _formatToolbar.DockedColumn = 0;
            _formatToolbar.DockedRow = 2;
            _formatToolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _formatToolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _formatToolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            _formatToolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _formatToolbar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            _formatToolbar.Settings.GrabHandleStyle = GrabHandleStyle.Always;


            // Each tool is made by the helper from its enum value, given a group, and registered
            // under its key. A second registration of the same key would throw in Dictionary.Add.
            _btnCut = ToolbarHelper.CreateButtonToolForInfraToolbar(RTFToolbarItems.Cut);
            _btnCut.InstanceProps.ButtonGroup = ButtonGroup_CutCopyPaste;
            AddToolBaseToDictionary(_btnCut);
            _btnCopy = ToolbarHelper.CreateButtonToolForInfraToolbar(RTFToolbarItems.Copy);
            _btnCopy.InstanceProps.ButtonGroup = ButtonGroup_CutCopyPaste;
            AddToolBaseToDictionary(_btnCopy);
            _btnPaste = ToolbarHelper.CreateButtonToolForInfraToolbar(RTFToolbarItems.Paste);
            _btnPaste.InstanceProps.ButtonGroup = ButtonGroup_CutCopyPaste;
            AddToolBaseToDictionary(_btnPaste);
            _btnUndo = ToolbarHelper.CreateButtonToolForInfraToolbar(RTFToolbarItems.Undo);
            _btnUndo.InstanceProps.ButtonGroup = ButtonGroup_UndoRedo;
            AddToolBaseToDictionary(_btnUndo);
            _btnRedo = ToolbarHelper.CreateButtonToolForInfraToolbar(RTFToolbarItems.Redo);
            _btnRedo.InstanceProps.ButtonGroup = ButtonGroup_UndoRedo;
            AddToolBaseToDictionary(_btnRedo);

            _stateBtnBold = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.Bold);
            _stateBtnBold.InstanceProps.ButtonGroup = ButtonGroup_BoldItalicUnderlineStrikethrough;
            AddToolBaseToDictionary(_stateBtnBold);
            _stateBtnItalic = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.Italic);
            _stateBtnItalic.InstanceProps.ButtonGroup = ButtonGroup_BoldItalicUnderlineStrikethrough;
            AddToolBaseToDictionary(_stateBtnItalic);
            _stateBtnUnderline = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.Underline);
            _stateBtnUnderline.InstanceProps.ButtonGroup = ButtonGroup_BoldItalicUnderlineStrikethrough;
            AddToolBaseToDictionary(_stateBtnUnderline);
            _stateBtnStrikeout = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.Strikeout);
            _stateBtnStrikeout.InstanceProps.ButtonGroup = ButtonGroup_BoldItalicUnderlineStrikethrough;
            AddToolBaseToDictionary(_stateBtnStrikeout);

            _stateBtnNumbering = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.Numbering);
            _stateBtnNumbering.InstanceProps.ButtonGroup = ButtonGroup_BulletNumbering;
            AddToolBaseToDictionary(_stateBtnNumbering);
            _stateBtnBullet = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.Bullet);
            _stateBtnBullet.InstanceProps.ButtonGroup = ButtonGroup_BulletNumbering;
            AddToolBaseToDictionary(_stateBtnBullet);

            _stateBtnLeftAlign = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.LeftAlign);
            _stateBtnLeftAlign.InstanceProps.ButtonGroup = ButtonGroup_Align;
            AddToolBaseToDictionary(_stateBtnLeftAlign);
            _stateBtnCenterAlign = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.CenterAlign);
            _stateBtnCenterAlign.InstanceProps.ButtonGroup = ButtonGroup_Align;
            AddToolBaseToDictionary(_stateBtnCenterAlign);
            _stateBtnRightAlign = ToolbarHelper.CreateStateButtonToolForInfraToolbar(RTFToolbarItems.RightAlign);
            _stateBtnRightAlign.InstanceProps.ButtonGroup = ButtonGroup_Align;
            AddToolBaseToDictionary(_stateBtnRightAlign);

            // Keyed by the FontName name, which HandleRTFToolbarClicked compares against to skip
            // this tool on a click.
            _fltFontName = new FontListTool(RTFToolbarItems.FontName.ToString());
            _fltFontName.SharedProps.Caption = ToolbarStrings.TOOL_CAPTION_FONTNAME;
            _fltFontName.InstanceProps.ButtonGroup = ButtonGroup_Font;
            _fltFontName.InstanceProps.Width = 140;
            // Registered directly rather than through AddToolBaseToDictionary; the dictionary
            // entry is the same.
            _dictToolbarItems.Add(_fltFontName.Key, _fltFontName);

            _cbFontSize = new ComboBoxTool(RTFToolbarItems.FontSize.ToString());
            _cbFontSize.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
            _cbFontSize.SharedProps.Caption = ToolbarStrings.TOOL_CAPTION_FONTSIZE;
            var newList = new Infragistics.Win.ValueList(0);
            // i runs from 8 up to 30, giving 23 entries whose stored value and shown text are the
            // same string, such as "12".
            for (int i = 8; i < 31; i++)
            {
                var newItem = new Infragistics.Win.ValueListItem();
                newItem.DataValue = i.ToString();
                newItem.DisplayText = i.ToString();
                newList.ValueListItems.Add(newItem);
            }
            _cbFontSize.ValueList = newList;
            _cbFontSize.InstanceProps.ButtonGroup = "font";
            _cbFontSize.InstanceProps.Width = 45;
            _dictToolbarItems.Add(_cbFontSize.Key, _cbFontSize);


            // Tools go into the manager's own collection before they are placed on toolbars and
            // menus. The same object, such as _btnCut, then appears on the edit toolbar and in the
            // Edit menu.
            _tm.Toolbars.Add(_formatToolbar);
            _tm.Toolbars.Add(_editToolbar);
            _tm.Tools.Add(_btnCut);
            _tm.Tools.Add(_btnCopy);
            _tm.Tools.Add(_btnPaste);
            _tm.Tools.Add(_btnUndo);
            _tm.Tools.Add(_btnRedo);

            _tm.Tools.Add(_stateBtnBold);
            _tm.Tools.Add(_stateBtnItalic);
            _tm.Tools.Add(_stateBtnUnderline);
            _tm.Tools.Add(_stateBtnStrikeout);
            _tm.Tools.Add(_stateBtnNumbering);
            _tm.Tools.Add(_stateBtnBullet);
            _tm.Tools.Add(_stateBtnLeftAlign);
            _tm.Tools.Add(_stateBtnCenterAlign);
            _tm.Tools.Add(_stateBtnRightAlign);


            _tm.Tools.Add(_fltFontName);
            _tm.Tools.Add(_cbFontSize);

            _editToolbar.Tools.Add(_btnCut);
            _editToolbar.Tools.Add(_btnCopy);
            _editToolbar.Tools.Add(_btnPaste);
            _editToolbar.Tools.Add(_btnUndo);
            _editToolbar.Tools.Add(_btnRedo);

            // Set through the owning toolbar's collection, so only that placement starts a group:
            // Cut | Copy Paste, then Undo | Redo.
            _editToolbar.Tools[_btnCut.Key].InstanceProps.IsFirstInGroup = true;
            _editToolbar.Tools[_btnUndo.Key].InstanceProps.IsFirstInGroup = true;

            _formatToolbar.Tools.Add(_fltFontName);
            _formatToolbar.Tools.Add(_cbFontSize);
            _formatToolbar.Tools.Add(_stateBtnBold);
            _formatToolbar.Tools.Add(_stateBtnItalic);
            _formatToolbar.Tools.Add(_stateBtnUnderline);
            _formatToolbar.Tools.Add(_stateBtnStrikeout);
            _formatToolbar.Tools.Add(_stateBtnNumbering);
            _formatToolbar.Tools.Add(_stateBtnBullet);
            _formatToolbar.Tools.Add(_stateBtnLeftAlign);
            _formatToolbar.Tools.Add(_stateBtnCenterAlign);
            _formatToolbar.Tools.Add(_stateBtnRightAlign);

            // _btnHelp was created in CreateCorrectionToolbar, so it must already exist here.
            _formatToolbar.Tools.Add(_btnHelp);

            // Starts groups at Bold (after the font boxes), at LeftAlign (after Numbering and
            // Bullet), and at Help.
            _formatToolbar.Tools[_stateBtnBold.Key].InstanceProps.IsFirstInGroup = true;
            _formatToolbar.Tools[_stateBtnLeftAlign.Key].InstanceProps.IsFirstInGroup = true;
            _formatToolbar.Tools[_btnHelp.Key].InstanceProps.IsFirstInGroup = true;

            // The File menu holds Save and Close; Close is keyed by
            // TemplateEditorToolbarItem.Cancel, the key used below.
            _menuFile.Tools.Add(_btnSave);
            _menuFile.Tools.Add(_btnClose);

            ToolbarHelper.ApplySmallImagesForMenuAppearance(_menuFile);

            _menuEdit.Tools.Add(_btnUndo);
            _menuEdit.Tools.Add(_btnRedo);
            _menuEdit.Tools.Add(_btnCut);
            _menuEdit.Tools.Add(_btnCopy);
            _menuEdit.Tools.Add(_btnPaste);
            _menuEdit.Tools.Add(_btnInsertRecognitionMarker);
            _menuEdit.Tools.Add(_btnInsertPropertyPlaceHolder);
            ToolbarHelper.ApplySmallImagesForMenuAppearance(_menuEdit);

            // Looked up by enum name, the same way click routing turns keys back into enum values.
            // The Edit menu then reads Undo Redo | Cut Copy Paste | the two insert commands.
            _menuEdit.Tools[RTFToolbarItems.Cut.ToString()].InstanceProps.IsFirstInGroup = true;
            _menuEdit.Tools[TemplateEditorToolbarItem.InsertRecognitionMarker.ToString()].InstanceProps.IsFirstInGroup = true;
            _menuFile.Tools[TemplateEditorToolbarItem.Cancel.ToString()].InstanceProps.IsFirstInGroup = true;
        }

        /// <summary>
        /// Registers the tool under its Key, the key that GetTool and the get and set methods use.
        /// </summary>
        private void AddToolBaseToDictionary(ToolBase tool)
        {
            Trace.LogEnter("TemplateEditorToolbar", "AddToolBaseToDictionary");
            _dictToolbarItems.Add(tool.Key, tool);
        }

        private void CreateCorrectionToolbar()
        {
            Trace.LogEnter("TemplateEditorToolbar", "CreateCorrectionToolbar");
            // The main menu bar on row 0; it fills the whole row and uses small images.
            _menuBar = new UltraToolbar(Toolbars.Toolbar_MainMenu.ToString());
            _menuBar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.SouthWest;
            _menuBar.DockedColumn = 0;
            _menuBar.DockedRow = 0;
            _menuBar.IsMainMenuBar = true;
            _menuBar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _menuBar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            _menuBar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _menuBar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _menuBar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            _menuBar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            _menuBar.Settings.GrabHandleStyle = GrabHandleStyle.Always;
            _menuBar.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            _menuBar.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;


            // Row 1, column 0; holds the template editor's own commands.
            _workflowToolbar = new UltraToolbar(Toolbars.Toolbar_Workflow.ToString());
            _workflowToolbar.DockedColumn = 0;
            _workflowToolbar.DockedRow = 1;
            _workflowToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            _workflowToolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _workflowToolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _workflowToolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            _workflowToolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _workflowToolbar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            _workflowToolbar.Settings.GrabHandleStyle = GrabHandleStyle.Always;


            // The three popup menus are tools themselves; they become the menu bar's top-level
            // entries below.
            _menuFile = new PopupMenuTool(PopupMenus.MENU_File.ToString());
            _menuFile.SharedProps.Caption = ToolbarStrings.MENU_CAPTION_FILE;

            _menuEdit = new PopupMenuTool(PopupMenus.MENU_Edit.ToString());
            _menuEdit.SharedProps.Caption = ToolbarStrings.MENU_CAPTION_EDIT;

            _menuHelp = new PopupMenuTool(PopupMenus.MENU_Help.ToString());
            _menuHelp.SharedProps.Caption = ToolbarStrings.MENU_CAPTION_HELP;

            // These buttons are keyed by TemplateEditorToolbarItem values, so _tm_ToolClick routes
            // them to HandleTemplateEditorToolbarClick.
            _btnSave = ToolbarHelper.CreateButtonToolForInfraToolbar(TemplateEditorToolbarItem.Save);
            AddToolBaseToDictionary(_btnSave);
            _btnClose = ToolbarHelper.CreateButtonToolForInfraToolbar(TemplateEditorToolbarItem.Cancel);
            AddToolBaseToDictionary(_btnClose);
            _btnInsertRecognitionMarker = ToolbarHelper.CreateButtonToolForInfraToolbar(TemplateEditorToolbarItem.InsertRecognitionMarker);
            AddToolBaseToDictionary(_btnInsertRecognitionMarker);
            _btnInsertPropertyPlaceHolder = ToolbarHelper.CreateButtonToolForInfraToolbar(TemplateEditorToolbarItem.InsertPropertyPlaceholder);
            AddToolBaseToDictionary(_btnInsertPropertyPlaceHolder);
            _btnHelp = ToolbarHelper.CreateButtonToolForInfraToolbar(TemplateEditorToolbarItem.Help);
            AddToolBaseToDictionary(_btnHelp);

            _tm.Toolbars.Add(_menuBar);
            _tm.Toolbars.Add(_workflowToolbar);


            _tm.Tools.Add(_menuFile);
            _tm.Tools.Add(_menuEdit);
            _tm.Tools.Add(_menuHelp);
            _tm.Tools.Add(_btnSave);
            _tm.Tools.Add(_btnClose);
            _tm.Tools.Add(_btnInsertRecognitionMarker);
            _tm.Tools.Add(_btnInsertPropertyPlaceHolder);
            _tm.Tools.Add(_btnHelp);


            // The popup menus are placed on the menu bar through NonInheritedTools, while the
            // other toolbars use Tools.
            _menuBar.NonInheritedTools.AddRange(new ToolBase[] { _menuFile, _menuEdit, _menuHelp });

            // Help is reachable both from the Help menu and from the end of the format toolbar.
            _menuHelp.Tools.Add(_btnHelp);
            ToolbarHelper.ApplySmallImagesForMenuAppearance(_menuHelp);

            _menuBar.IsMainMenuBar = true;
            // The workflow toolbar shows Save, Close and both insert commands, without separators.
            _workflowToolbar.Tools.Add(_btnSave);
            _workflowToolbar.Tools.Add(_btnClose);
            _workflowToolbar.Tools.Add(_btnInsertRecognitionMarker);
            _workflowToolbar.Tools.Add(_btnInsertPropertyPlaceHolder);
        }

        #endregion

        #region Getter setter

        private RTFToolbarItems GetRTFToolbarItem(string name)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetRTFToolbarItem", "{0}", name);
            try
            {
                // Enum.Parse is case-sensitive here. A name not in the enum throws
                // ArgumentException, and a null name throws ArgumentNullException, which derives
                // from it; both give None. For example, "Bold" gives Bold and "Save" gives None.
                return (RTFToolbarItems)System.Enum.Parse(typeof(RTFToolbarItems), name);
            }
            catch (System.ArgumentException)
            {
                return RTFToolbarItems.None;
            }
        }

        private TemplateEditorToolbarItem GetTemplateEditorToolbarItem(string name)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetTemplateEditorToolbarItem", "{0}", name);
            try
            {
                // Same parsing against TemplateEditorToolbarItem, with None as the fallback.
                // "Save" parses here, which is how workflow clicks are recognized.
                return (TemplateEditorToolbarItem)System.Enum.Parse(typeof(TemplateEditorToolbarItem), name);
            }
            catch (System.ArgumentException)
            {
                return TemplateEditorToolbarItem.None;
            }
        }

        /// <summary>
        /// The tool with the key; null when this toolbar has none (e.g. an editor command it shows no tool for).
        /// </summary>
        private ToolBase GetTool(string key)
        {
            ToolBase tool;
            _dictToolbarItems.TryGetValue(key, out tool);
            return tool;
        }

        private bool GetCheckedStateByKey(string key)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetCheckedStateByKey", "{0}", key);
            var foundItem = GetTool(key);
            // False both for an unknown key and for a tool that is not a StateButtonTool, such as
            // Cut.
            if (foundItem is StateButtonTool)
            {
                var tool = foundItem as StateButtonTool;
                return tool != null && tool.Checked;
            }
            return false;
        }

        private bool GetEnabledByKey(string key)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetEnabledByKey", "{0}", key);
            var foundItem = GetTool(key);
            // Reads the tool's shared properties, so the result covers every placement of that
            // tool.
            return foundItem != null && foundItem.SharedProps.Enabled;
        }

        public bool GetVisible(string key)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetVisible", "{0}", key);
            var foundItem = GetTool(key);
            // False for an unknown key, and so for every key once DeInitToolbar has cleared the
            // dictionary.
            return foundItem != null && foundItem.SharedProps.Visible;
        }

        /// <summary>
        /// Applies the hotkeys.
        /// </summary>
        /// <param name="hotkeys">The hotkeys.</param>
        internal void ApplyHotkeys(HotkeyItem[] hotkeys)
        {
            Trace.LogEnter("TemplateEditorToolbar", "ApplyHotkeys");
            // Every hotkey is applied in array order; an ID that GetToolbarItem does not handle
            // throws and stops the loop.
            foreach (HotkeyItem hi in hotkeys)
            {
                ApplyHotkey(hi);
            }
            // The shortcut is always Ctrl plus the hard-coded key for Print. Exists guards the
            // assignment, because the File menu built here holds only Save and Close.
            if (_menuFile.Tools.Exists(RTFToolbarItems.Print.ToString()))
            _menuFile.Tools[RTFToolbarItems.Print.ToString()].SharedProps.Shortcut =
                (Shortcut)((int)Keys.Control |
                           (int)RtfHotkeyManager.GetHardCodedShortCut(RTFToolbarItems.Print.ToString()));
            // The same rule for Find in the Edit menu, which the code here does not give a Find
            // tool.
            if (_menuEdit.Tools.Exists(RTFToolbarItems.Find.ToString()))
            _menuEdit.Tools[RTFToolbarItems.Find.ToString()].SharedProps.Shortcut =
               (Shortcut)((int)Keys.Control |
                          (int)RtfHotkeyManager.GetHardCodedShortCut(RTFToolbarItems.Find.ToString()));
        }
        /// <summary>
        /// Applies the hotkey.
        /// </summary>
        /// <param name="hi">The hi.</param>
        private void ApplyHotkey(HotkeyItem hi)
        {
            Trace.LogEnter("TemplateEditorToolbar", "ApplyHotkey");
            // Only hotkeys whose HotkeyTab has every bit of enorHotkeysForWorkflows set are
            // applied; all others are skipped.
            if ((hi.HotkeyTab & enHotkeyTab.enorHotkeysForWorkflows) != enHotkeyTab.enorHotkeysForWorkflows)
            {
                return;
            }
            RTFToolbarItems? item;
            // May throw for an unhandled function ID, and leaves item null for the one ID that has
            // no tool.
            GetToolbarItem(hi.Function.FuncID, out item);
            var key = "";
            if (!item.HasValue)
            {
                return;
            }
            // A nullable enum with a value prints its name, such as "Bold", which is the tool key
            // looked up below.
            key = item.ToString();
            if (_tm.Tools.Exists(key))
            {
                ToolBase t = _tm.Tools[key];
                // The scan code is taken as the key part, and each modifier adds its Keys bit. For
                // example, scan code 66 with Ctrl only gives 66 | 0x20000 = 131138, which is
                // Shortcut.CtrlB.
                var shortcut = (Shortcut)hi.ScanCode;
                if (hi.Alt)
                {
                    shortcut |= (Shortcut)Keys.Alt;
                }
                if (hi.Ctrl)
                {
                    shortcut |= (Shortcut)Keys.Control;
                }
                if (hi.Shift)
                {
                    shortcut |= (Shortcut)Keys.Shift;
                }
                // Set on the shared properties, so the shortcut applies to the tool wherever it is
                // placed.
                t.SharedProps.Shortcut = shortcut;
            }
        }

        public void SetVisible(object item, bool value)
        {
            Trace.LogEnter("TemplateEditorToolbar", "SetVisible", "{0}", value);
            _fromModel = true;
            // The key is the item's ToString. Passing RTFToolbarItems.Bold looks up "Bold", and an
            // unknown key leaves everything unchanged.
            ToolBase t = GetTool(item.ToString());
            if (t != null)
            {
                t.SharedProps.Visible = value;
            }
            _fromModel = false;
        }

        internal bool GetEnabled(object item)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetEnabled");
            return GetEnabledByKey(item.ToString());
        }

        public void SetEnable(object item, bool value)
        {
            Trace.LogEnter("TemplateEditorToolbar", "SetEnable", "{0}", value);
            try
            {
                // The inner catch swallows any failure, and the outer finally always clears
                // _fromModel again.
                _fromModel = true;

                try
                {
                    // Any failure here is swallowed, and the finally still clears _fromModel.
                    ToolBase t = GetTool(item.ToString());
                    if (t != null)
                    {
                        t.SharedProps.Enabled = value;
                    }
                }
                catch { }
            }
            finally
            {
                _fromModel = false;
            }

        }
        public void SetChecked(object item, bool value)
        {
            Trace.LogEnter("TemplateEditorToolbar", "SetChecked", "{0}", value);
            _fromModel = true;
            var t = GetTool(item.ToString());
            // Only StateButtonTools have a checked state; any other tool, or an unknown key, is
            // left as it is.
            if (t is StateButtonTool)
            {
                var tool = t as StateButtonTool;
                if (tool != null)
                {
                    tool.Checked = value;
                }
            }
            _fromModel = false;
        }

        internal bool GetChecked(object item)
        {
            Trace.LogEnter("TemplateEditorToolbar", "GetChecked");
            return GetCheckedStateByKey(item.ToString());
        }

        internal void SetFont(RTFToolbarItems item, string value)
        {
            Trace.LogEnter("TemplateEditorToolbar", "SetFont", "{0}", value);
            // Only the two font items set a value, and only when the registered tool is a
            // ComboBoxTool. Any other item skips this block and matches no case below.
            if (item == RTFToolbarItems.FontName || item == RTFToolbarItems.FontSize)
            {
                var t = GetTool(item.ToString());
                if (t is ComboBoxTool)
                {
                    var tool = t as ComboBoxTool;
                    if (tool != null)
                    {
                        tool.Value = value;
                    }
                }
            }
            // FontChanged reports the value read back from the tool field, not the value argument.
            // FontChangedFromToolbar is not raised, so subscribers can tell a change made in code
            // from one made by the user.
            switch (item)
            {
                case RTFToolbarItems.FontName:

                    if (FontChanged != null)
                    {
                        FontChanged(RTFToolbarItems.FontName, _fltFontName.Value.ToString());
                    }

                    break;
                case RTFToolbarItems.FontSize:
                    if (FontChanged != null)
                    {
                        FontChanged(RTFToolbarItems.FontSize, _cbFontSize.Value.ToString());
                    }
                    break;
            }
        }

        private void DeInitToolbar()
        {
            Trace.LogEnter("TemplateEditorToolbar", "DeInitToolbar");
            // Handlers are removed first, so no event fires while the tools are being cleared.
            DeinitializeEvents();
            // After this the dictionary and the manager are empty. A later get or set by key then
            // finds no tool. The fields still point at the old tools.
            _dictToolbarItems.Clear();
            // The manager's tool and toolbar collections are emptied, and then each toolbar and
            // each menu except the Edit menu is cleared of its tools.
            _tm.Tools.Clear();
            _tm.Toolbars.Clear();
            _workflowToolbar.Tools.Clear();
            _formatToolbar.Tools.Clear();
            _menuBar.Tools.Clear();
            _editToolbar.Tools.Clear();
            _menuFile.Tools.Clear();
            _menuHelp.Tools.Clear();
        }

        /// <summary>
        /// Sets the use ribbon.
        /// </summary>
        /// <value>
        /// The use ribbon.
        /// </value>
        internal bool UseRibbon
        {
            // Write-only. Setting true clears the toolbars and then subscribes the handlers again;
            // setting false does nothing.
            set
            {
                if (value)
                {
                    DeInitToolbar();
                    // Attaches the handlers again to _tm and to the font tool objects still held
                    // in the fields, which DeInitToolbar has just removed from the manager.
                    InitializeEvents();
                }
            }
        }
        #endregion
    }

}
