/*
 * Hosts an RTF template editor: a Tern text control under a TemplateEditorToolbar, inside nested
 * Infragistics panels. Toolbar clicks, Ctrl hotkeys and calls from a hosting view funnel into
 * HandleRTFToolClick or HandleTemplateEditorToolClick, which run Tern commands by numeric id.
 * Items this class does not handle are passed on through the TemplateEditorToolClicked event. In
 * the other direction, the editor's UpdateToolbar event and double clicks run RefreshToolbar,
 * which copies the editor's enabled, checked and font state into the toolbar while _refreshing
 * keeps the toolbar's echo events from being applied back. Open loads a file into the editor
 * buffer and remembers its path, which Save writes to and which Save and Close use to remove a .BU
 * backup beside it.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Recognition.Settings.UI.RtfEditor;
using ValdeZa.SpeechExec.Recognition.WordProcessing;
using ValdeZa.SpeechExec.Recognition.Settings.UI.SRTemplates.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using SpeechExec.Recognition.Settings.UI.Exceptions;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SubSystems.TE;
using SpeechExec.Recognition.UI.Common.Tern;

namespace SpeechExec.Recognition.Settings.UI.SRTemplates.Controls
{
    /// <summary>
    /// Template editor built around a Tern text control and a TemplateEditorToolbar. Most public
    /// members that touch _tern check InvokeRequired and re-run through Invoke, which blocks until
    /// the call returns. This lets other threads call them. Two change flags exist. IsRTFModified
    /// is kept by this class from keys, drops and commands. The editor's own flag is read by
    /// IsModified and IsDocumentModified and set by SetModificationFlag.
    /// </summary>
    public class TemplateEditorControl : UserControl
    {
        /// <summary>
        /// Path given to Open. Save writes to it, and Save and Close derive the .BU backup path
        /// from it; Close resets it to an empty string.
        /// </summary>
        string _fileName;
        /// <summary>
        /// Set and cleared only in UpdateToolbarHandler. It is checked by
        /// correctionToolbar_FontChanged, toolbar_RtfToolClick and toolbar_NonRtfToolClick.
        /// </summary>
        private bool _refreshing;
        /// <summary>
        /// Backing value of CorrectionPosition; holds the last value set, not the live cursor
        /// position.
        /// </summary>
        int _correctionPosition;
        /// <summary>
        /// Starts empty and is replaced only by GetPicturesFromText, which ReloadDocument calls;
        /// Open and edits do not refresh it.
        /// </summary>
        public IEnumerable<TernPicture> Pictures = new List<TernPicture>();
        /// <summary>
        /// Written only through the IsRTFModified setter, so it cannot become true while the editor
        /// is read-only; a successful Save clears it.
        /// </summary>
        private bool _isRTFModified = false;
        /// <summary>
        /// Runs the Cut, Copy and Paste commands and validates files in Open; resolved from
        /// ObjectFactory at the end of the constructor.
        /// </summary>
        RtfEditorHelper _rtfEditorHelper;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Handlers are attached only after the ObjectFactory check, so they bind to whichever Tern
        /// ends up in _tern.
        /// </summary>
        public TemplateEditorControl()
        {
            Trace.LogEnter("TemplateEditorControl", "TemplateEditorControl");

            TernManager.SetLicenseKey();
            InitializeComponent();
            this.customControlInitialize();

            // When a Tern is registered in ObjectFactory, it replaces the one InitializeComponent
            // created.
            if (ObjectFactory.ContainsInstance<Tern>())
            {
                _tern = ObjectFactory.GetInstance<Tern>();
            }

            // Creating the handle up front lets InvokeRequired on _tern report cross-thread calls,
            // because Control.InvokeRequired returns false while no handle exists.
            _tern.CreateControl();
            // Both the editor's UpdateToolbar event and a mouse double click resync the toolbar
            // through UpdateToolbarHandler.
            _tern.UpdateToolbar += new Tern.EventUpdateToolbar(UpdateToolbarHandler);
            _tern.MouseDoubleClick += (s, e) => UpdateToolbarHandler(s);

            // Turns off a fixed set of editor speed keys by id. Ids 633, 638, 647, 649, 650 and
            // 747 are also command ids this class handles itself, through Tern_Preprocess or
            // HandleRTFToolClick, and the Ctrl hotkeys for them reach the editor through
            // Tern_OnKeyDown.
            _tern.TerEnableSpeedKey(730, false);
            _tern.TerEnableSpeedKey(659, false);
            _tern.TerEnableSpeedKey(805, false);
            _tern.TerEnableSpeedKey(648, false);
            _tern.TerEnableSpeedKey(650, false);
            _tern.TerEnableSpeedKey(649, false);
            _tern.TerEnableSpeedKey(1024, false);
            _tern.TerEnableSpeedKey(1, false);
            _tern.TerEnableSpeedKey(2, false);
            _tern.TerEnableSpeedKey(2048, false);
            _tern.TerEnableSpeedKey(638, false);
            _tern.TerEnableSpeedKey(747, false);
            _tern.TerEnableSpeedKey(633, false);
            _tern.TerEnableSpeedKey(643, false);

            // RtfToolClick goes to HandleRTFToolClick and TemplateEditorToolClick to
            // HandleTemplateEditorToolClick. Each is skipped while a toolbar refresh is running.
            toolbar.RtfToolClick += toolbar_RtfToolClick;
            // A font the user picks is followed by FontChangedFromToolbar; one set from the editor is not.
            toolbar.FontChanged += (item, value) => correctionToolbar_FontChanged(item, value, false);
            // The change is marked here rather than in correctionToolbar_FontChanged, because the
            // only wiring of that handler passes fromToolbar false.
            toolbar.FontChangedFromToolbar += () => IsRTFModified = true;
            toolbar.TemplateEditorToolClick += toolbar_NonRtfToolClick;

            // Key presses feed both the Ctrl hotkeys and the IsRTFModified flag; see
            // Tern_OnKeyDown.
            _tern.KeyDown += Tern_OnKeyDown;

            // Tern_Preprocess may call TerIgnoreCommand for an id, while Tern_Action only updates
            // IsRTFModified. Every drop counts as a change.
            _tern.Action += Tern_Action;
            _tern.Preprocess += Tern_Preprocess;
            _tern.DragDrop += (_tern_DragDrop);

            TernFactory.LocalizeTernPrintPreview(_tern);
            _tern.TerSetFlags(true, 4);

            _rtfEditorHelper = ObjectFactory.GetInstance<RtfEditorHelper>(true);
        }

        /// <summary>
        /// Passes the hotkey items straight to the toolbar; nothing in this class stores them.
        /// </summary>
        public void ApplyHotkeys(HotkeyItem[] hotkeys)
        {
            Trace.LogEnter("TemplateEditorControl", "ApplyHotkeys");
            toolbar.ApplyHotkeys(hotkeys);
        }

        /// <summary>
        /// A drop into the editor counts as a change whatever was dropped. The setter still keeps
        /// the flag false in read-only mode.
        /// </summary>
        private void _tern_DragDrop(object sender, DragEventArgs e)
        {
            Trace.LogEnter("TemplateEditorControl", "_tern_DragDrop");
            IsRTFModified = true;
        }

        /// <summary>
        /// Handles only actionType 1. Ids 637 and 633 are handed to TerIgnoreCommand, and 637 also
        /// opens the host form's help. Id 630, the one the Paste case runs, marks the document
        /// changed. Ids 606 and 607 remove the bookmark at the cursor. All other ids pass through
        /// untouched.
        /// </summary>
        private void Tern_Preprocess(object sender, int actionType, int actionId)
        {
            Trace.LogEnter("TemplateEditorControl", "Tern_Preprocess", "{0}, {1}", new object[]{actionType, actionId});

            if (actionType == 1)
            {
                switch (actionId)
                {
                    case 637:
                        _tern.TerIgnoreCommand();
                        ShowHelp();
                        break;

                    case 633:
                        _tern.TerIgnoreCommand();
                        break;

                    case 630:
                        IsRTFModified = true;
                        break;
                    case 606:
                    case 607:
                        int curPos;
                        int curLine = 1;
                        // ref needs an assigned value. The call returns the position and line used
                        // for the tag lookup below.
                        _tern.GetTerCursorPos(out curPos, ref curLine);

                        //if spell check is to be performed, remove any bookmarks(fields) from selected text
                        try
                        {
                            string Title, Tip;
                            int Start, End;
                            // Reads the tag at the cursor. A null or empty Title means there is no
                            // tag, and nothing is deleted. Any exception from the lookup or the
                            // delete is swallowed, and TerIgnoreCommand is not called for these
                            // ids.
                            _tern.TerGetTagEx(curPos, curLine, 1, out Title, out Tip, out Start, out End);

                            if (!String.IsNullOrEmpty(Title))
                            {
                                _tern.TerDeleteBookmark(Title);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Delegates to the hosting form. The cast throws InvalidCastException if that form is not
        /// a FrmCoreBase, and a null from FindForm leads to NullReferenceException.
        /// </summary>
        internal void ShowHelp()
        {
            Trace.LogEnter("TemplateEditorControl", "ShowHelp");
            ((FrmCoreBase)this.FindForm()).ShowHelp();
        }

        /// <summary>
        /// Sets IsRTFModified for ids 606, 607 and 763 of action type 1. Ids 606 and 607 are the
        /// same ones whose bookmark Tern_Preprocess removes. Every other action leaves the flag
        /// alone.
        /// </summary>
        private void Tern_Action(object Sender, int ActionType, int Action)
        {
           Trace.LogEnter("TemplateEditorControl", "Tern_Action", "{0}, {1}", new object[]{ActionType, Action});

            if (ActionType == 1)
            {
                switch (Action)
                {
                    case 606:
                    case 607:
                    case 763:
                        IsRTFModified = true;
                        break;
                }
            }
         }

        /// <summary>
        /// The sender is ignored, which is why the IsRTFReadOnly setter can call this with null.
        /// Focus goes back to the editor after each refresh.
        /// </summary>
        private void UpdateToolbarHandler(object Sender)
        {
            Trace.LogEnter("TemplateEditorControl", "UpdateToolbarHandler");
            // RefreshToolbar pushes editor state into the toolbar. If that raises FontChanged,
            // RtfToolClick or TemplateEditorToolClick, the handlers see _refreshing and do not send the
            // values back to the editor.
            _refreshing = true;
            RefreshToolbar();
            _refreshing = false;
            _tern.Focus();
        }

        /// <summary>
        /// Applies style-library appearance on top of the designer settings. It must run after
        /// InitializeComponent, which creates these panels; before that the panel fields are null.
        /// </summary>
        private void customControlInitialize()
        {
            Trace.LogEnter("TemplateEditorControl", "customControlInitialize");

            upanCommonMenuAndToolbarContainer.UseAppStyling = true;
            upanCommonMenuAndToolbarContainer.StyleLibraryName = StyleConstants.NEWSTYLESET;
            upanCommonMenuAndToolbarContainer.StyleSetName = StyleConstants.ONLREC_MENUBKGRPANEL;

            // RTF Control Area
            upanRTFOuterBorder.BorderStyle = UIElementBorderStyle.Rounded1;
            upanRTFOuterBorder.Appearance.BorderColor = StyleConstants.DefaultFrameBorderColor;
            upanRTFOuterBorder.Appearance.BorderAlpha = Alpha.Transparent;
            upanRTFOuterBorder.Appearance.BackColor = StyleConstants.DefaultWindowBackgroundColor;

            upanRTFInnerBorder.BorderStyle = UIElementBorderStyle.Solid;
            upanRTFInnerBorder.Appearance.BorderColor = StyleConstants.DefaultFrameBorderColor;
            upanRTFInnerBorder.Appearance.BorderAlpha = Alpha.Transparent;

            upanClientArea.Appearance.BackColor = StyleConstants.DefaultWindowBackgroundColor;
        }

        /// <summary>
        /// Any key with Control held takes the hotkey path only. A mapped hotkey runs
        /// HandleRTFToolClick, which marks the change when its command runs; an unmapped one
        /// returns without touching the flag. For other keys, KeyData includes the modifiers, so
        /// only the exact combinations listed are ignored. For example, Shift+A arrives as A|Shift,
        /// is not listed, and marks the document changed. A bare Shift arrives as ShiftKey|Shift
        /// and is ignored.
        /// </summary>
        public void Tern_OnKeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("TemplateEditorControl", "Tern_OnKeyDown");

            if (e.Control)
            {
                RTFToolbarItems item = GetToolbarItemByHotKey(e);

                if (item == RTFToolbarItems.None)
                    return;

                HandleRTFToolClick(item, false);
                return;
            }

            switch (e.KeyData)
            {
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                case Keys.Pause:
                case Keys.Capital:
                case Keys.Escape:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Insert:
                case Keys.F1:
                case Keys.F2:
                case Keys.F3:
                case Keys.F4:
                case Keys.F5:
                case Keys.F6:
                case Keys.F7:
                case Keys.F8:
                case Keys.F9:
                case Keys.F10:
                case Keys.F11:
                case Keys.F12:
                case Keys.NumLock:
                case Keys.Scroll:
                case Keys.Shift:
                case Keys.ShiftKey | Keys.Shift:
                case Keys.Control:
                case Keys.ControlKey | Keys.Control:
                case Keys.Alt:
                case Keys.Menu | Keys.Alt:
                case Keys.F4 | Keys.Alt:
                case Keys.ShiftKey | Keys.Shift | Keys.Alt:
                case Keys.Menu | Keys.Shift | Keys.Alt:
                case Keys.Menu | Keys.Control | Keys.Alt:
                    break;
                // Delete shares the default branch, so it always counts as an edit.
                case Keys.Delete:
                default:
                    IsRTFModified = true;
                    break;
            }
        }

        /// <summary>
        /// Maps the key code through RtfHotkeyManager, then through the overload below to a toolbar
        /// item.
        /// </summary>
        public RTFToolbarItems GetToolbarItemByHotKey(KeyEventArgs e)
        {
            Trace.LogEnter("TemplateEditorControl", "GetToolbarItemByHotKey");
            return GetToolbarItemByHotKey(RtfHotkeyManager.GetHotkey(e.KeyCode));
        }

        /// <summary>
        /// Only these eight hotkeys map to an item. Every other value yields None, and
        /// Tern_OnKeyDown then returns without acting.
        /// </summary>
        public RTFToolbarItems GetToolbarItemByHotKey(RtfHotkeys hotkey)
        {
            Trace.LogEnter("TemplateEditorControl", "GetToolbarItemByHotKey");
            switch (hotkey)
            {
                case RtfHotkeys.Bold:
                    return RTFToolbarItems.Bold;
                case RtfHotkeys.Italic:
                    return RTFToolbarItems.Italic;
                case RtfHotkeys.Underline:
                    return RTFToolbarItems.Underline;
                case RtfHotkeys.LeftAlign:
                    return RTFToolbarItems.LeftAlign;
                case RtfHotkeys.CenterAlign:
                    return RTFToolbarItems.CenterAlign;
                case RtfHotkeys.RigthAlign:
                    return RTFToolbarItems.RightAlign;
                case RtfHotkeys.Bullets:
                    return RTFToolbarItems.Bullet;
                case RtfHotkeys.Numbering:
                    return RTFToolbarItems.Numbering;
                default:
                    return RTFToolbarItems.None;
            }
        }

        #region Toolbar events

        /// <summary>
        /// Applies a font name or size to the editor only outside a toolbar refresh; other items
        /// are ignored. The size string goes through Int32.Parse, so a value such as "10.5" or an
        /// empty string throws FormatException.
        /// </summary>
        private void correctionToolbar_FontChanged(RTFToolbarItems item, string value, bool fromToolbar)
        {
            Trace.LogEnter("TemplateEditorControl", "correctionToolbar_FontChanged", "item = {0}, value = {1}, fromToolbar = {2}", new object[]{item, value, fromToolbar});

            if (fromToolbar)
            {
                IsRTFModified = true;
            }

            if (!_refreshing)
            {
                if (item == RTFToolbarItems.FontName)
                    _tern.SetTerFont(value, true);
                else if (item == RTFToolbarItems.FontSize)
                    _tern.SetTerPointSize(Int32.Parse(value), true);
            }
        }

        private void correctionToolbar_FontColorChanged(Color obj)
        {
            Trace.LogEnter("TemplateEditorControl", "correctionToolbar_FontColorChanged");
            _tern.SetTerColor(obj, true); 
        }

        /// <summary>
        /// Updates only the toolbar's font display; the editor is not called directly here.
        /// </summary>
        public void SetFont(RTFToolbarItems item, String value)
        {
            Trace.LogEnter("TemplateEditorControl", "SetFont", "{0}", value);
            toolbar.SetFont(item, value);
        }

        /// <summary>
        /// Drops clicks raised while RefreshToolbar pushes checked states. This stops a refresh
        /// echo from running a toggle command such as Bold a second time.
        /// </summary>
        private void toolbar_RtfToolClick(RTFToolbarItems item, bool value)
        {
            Trace.LogEnter("TemplateEditorControl", "correctionToolbar_RtfToolClick", "{0}", value);
            if (!_refreshing)
            {
                this.HandleRTFToolClick(item, value);
            }
        }

        /// <summary>
        /// Items that HandleTemplateEditorToolClick does not handle go to TemplateEditorToolClicked
        /// subscribers. With no subscribers they are dropped, and during a refresh nothing happens
        /// at all.
        /// </summary>
        private void toolbar_NonRtfToolClick(TemplateEditorToolbarItem item)
        {
            Trace.LogEnter("TemplateEditorControl", "correctionToolbar_NonRtfToolClick");
            if (!_refreshing && !HandleTemplateEditorToolClick(item))
            {
                if (TemplateEditorToolClicked != null)
                {
                    TemplateEditorToolClicked(item);
                }
            }
        }

        /// <summary>
        /// Entry point for a hosting view. Unlike the toolbar handler, it runs even while
        /// _refreshing is set.
        /// </summary>
        public void CorrectionVM_RTFToolClicked(RTFToolbarItems item, bool value)
        {
            Trace.LogEnter("TemplateEditorControl", "CorrectionVM_RTFToolClicked", "{0}", value);
            this.HandleRTFToolClick(item, value);
        }

        /// <summary>
        /// Each formatting case first checks TerMenuEnable2 for its command id, and only then runs
        /// TerCommand and marks the document changed, so a disabled command changes nothing. Cut
        /// and Paste go through RtfEditorHelper and mark the change only when it returns true; Copy
        /// never marks it. Items without a case, such as FontName, do nothing. Exceptions are
        /// logged and rethrown.
        /// </summary>
        private void HandleRTFToolClick(RTFToolbarItems item, bool value)
        {
            Trace.LogEnter("TemplateEditorControl", "HandleRTFToolClick", "{0}", value);

            try
            {
                switch (item)
                {
                    case RTFToolbarItems.Cut:
                        if (_rtfEditorHelper.ExecuteTernCommand(_tern, 628))
                        {
                            IsRTFModified = true;
                        }
                        break;                    
                    case RTFToolbarItems.Copy:
                        _rtfEditorHelper.ExecuteTernCommand(_tern, 629);
                        break;
                    case RTFToolbarItems.Paste:
                        if (_rtfEditorHelper.ExecuteTernCommand(_tern, 630))
                        {
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Bullet:
                        if (_tern.TerMenuEnable2(638))
                        {
                            _tern.TerCommand(638);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Numbering:
                        if (_tern.TerMenuEnable2(747))
                        {
                            _tern.TerCommand(747);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Bold:
                        if (_tern.TerMenuEnable2(648))
                        {
                            _tern.TerCommand(648);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Italic:
                        if (_tern.TerMenuEnable2(650))
                        {
                            _tern.TerCommand(650);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Underline:
                        if (_tern.TerMenuEnable2(649))
                        {
                            _tern.TerCommand(649);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Strikeout:
                        if(_tern.TerMenuEnable2(651))
                        {
                            _tern.TerCommand(651);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.ShowWhitespace:
                        if (_tern.TerMenuEnable2(729))
                        {
                            _tern.TerCommand(729);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.Spell:
                        if (_tern.TerMenuEnable2(748))
                        {
                            _tern.TerCommand(748);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.LeftAlign:
                        // The alignment commands also skip when LineAligment already equals their
                        // paired value: 1024 for left, 1 for center and 2 for right. For example,
                        // LineAligment 1 makes a CenterAlign click do nothing, while LineAligment
                        // 1025 still lets LeftAlign run.
                        if (_tern.TerMenuEnable2(772) && LineAligment != 1024)
                        {
                            _tern.TerCommand(772);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.CenterAlign:
                        if (_tern.TerMenuEnable2(657) && LineAligment != 1)
                        {
                            _tern.TerCommand(657);
                            IsRTFModified = true;
                        }
                        break;
                    case RTFToolbarItems.RightAlign:
                        if (_tern.TerMenuEnable2(658) && LineAligment != 2)
                        {
                            _tern.TerCommand(658);
                            IsRTFModified = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns true for the two items it handles itself and false for every other item.
        /// toolbar_NonRtfToolClick uses the result to decide whether to raise
        /// TemplateEditorToolClicked.
        /// </summary>
        public bool HandleTemplateEditorToolClick(TemplateEditorToolbarItem item)
        {
            Trace.LogEnter("TemplateEditorControl", "HandleTemplateEditorToolClick");
            bool retVal = true;

            switch (item)
            {
                case TemplateEditorToolbarItem.InsertRecognitionMarker:
                    InsertRecognitionMarker();
                    break;
                case TemplateEditorToolbarItem.InsertPropertyPlaceholder:
                    InsertPropertyPlaceholder();
                    break;
                default:
                    retVal = false;
                    break;
            }
            return retVal;
        }
       
        #endregion

        #region Commands 
        /// <summary>
        /// Marshals to the editor's thread when needed and gives the editor focus.
        /// </summary>
        internal void SetCursorToRTF()
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorToRTF");
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new Action(this.SetCursorToRTF));
                return;
            }
            _tern.Focus();
        } 

        /// <summary>
        /// Copies editor state to the toolbar item by item. Checked state comes from TerMenuSelect2
        /// and enabled state from TerMenuEnable2, using the same command ids HandleRTFToolClick
        /// runs.
        /// </summary>
        private void RefreshToolbar()
        {
            Trace.LogEnter("TemplateEditorControl", "RefreshToolbar");

            SetEnabled(RTFToolbarItems.Cut, _tern.TerMenuEnable2(628));
            SetEnabled(RTFToolbarItems.Copy, _tern.TerMenuEnable2(629));
            SetEnabled(RTFToolbarItems.Paste, _tern.TerMenuEnable2(630));

            SetEnabled(RTFToolbarItems.Bullet, _tern.TerMenuEnable2(638));
            SetEnabled(RTFToolbarItems.Numbering, _tern.TerMenuEnable2(747));

            toolbar.SetChecked(RTFToolbarItems.Bold, _tern.TerMenuSelect2(648));
            toolbar.SetChecked(RTFToolbarItems.Italic, _tern.TerMenuSelect2(650));
            toolbar.SetChecked(RTFToolbarItems.Underline, _tern.TerMenuSelect2(649));
            toolbar.SetChecked(RTFToolbarItems.Strikeout, _tern.TerMenuSelect2(651));

            SetEnabled(RTFToolbarItems.Bold, _tern.TerMenuEnable2(648));
            SetEnabled(RTFToolbarItems.Italic, _tern.TerMenuEnable2(650));
            SetEnabled(RTFToolbarItems.Underline, _tern.TerMenuEnable2(649));
            SetEnabled(RTFToolbarItems.Strikeout, _tern.TerMenuEnable2(651));

            // The name and size shown are those of the font from TerGetEffectiveFont. Size goes to
            // the toolbar as a decimal string, the form correctionToolbar_FontChanged parses.
            string Facename = "";
            int Size = -1;
            int CharSet = -1;
            int fontnum = _tern.TerGetEffectiveFont();
            _tern.GetFontInfo(fontnum, out Facename, out Size, out CharSet);
            toolbar.SetFont(RTFToolbarItems.FontName, Facename);
            toolbar.SetFont(RTFToolbarItems.FontSize, Size.ToString());

            // This single command id decides whether font name, size and color can be changed.
            bool checkTextFont = _tern.TerMenuEnable2(655);

            SetEnabled(RTFToolbarItems.FontName, checkTextFont);
            SetEnabled(RTFToolbarItems.FontSize, checkTextFont);
            SetEnabled(RTFToolbarItems.FontColor, checkTextFont);

            toolbar.SetChecked(RTFToolbarItems.Spell, _tern.TerMenuSelect2(748));
            toolbar.SetChecked(RTFToolbarItems.ShowWhitespace, _tern.TerMenuSelect2(729));          
            SetEnabled(RTFToolbarItems.Spell, _tern.TerMenuEnable2(748));
            SetEnabled(RTFToolbarItems.ShowWhitespace, _tern.TerMenuEnable2(729));

            toolbar.SetChecked(RTFToolbarItems.LeftAlign, _tern.TerMenuSelect2(772));
            toolbar.SetChecked(RTFToolbarItems.RightAlign, _tern.TerMenuSelect2(658));
            toolbar.SetChecked(RTFToolbarItems.CenterAlign, _tern.TerMenuSelect2(657));
            SetEnabled(RTFToolbarItems.LeftAlign, _tern.TerMenuEnable2(772));
            SetEnabled(RTFToolbarItems.RightAlign, _tern.TerMenuEnable2(658));
            SetEnabled(RTFToolbarItems.CenterAlign, _tern.TerMenuEnable2(657));
            // The template items have no editor command of their own, so they follow only
            // IsRTFReadOnly.
            SetEnabled(TemplateEditorToolbarItem.ReplaceSelectedText, !IsRTFReadOnly);
            SetEnabled(TemplateEditorToolbarItem.InsertPropertyPlaceholder, !IsRTFReadOnly);
            SetEnabled(TemplateEditorToolbarItem.InsertRecognitionMarker, !IsRTFReadOnly);
        }
           
        #endregion

        #region Public methods   
        /// <summary>
        /// Moves the cursor to the document end without repaint, then inserts a line break there.
        /// </summary>
        public void InsertNewLineAtEndOfDocument()
        {
            Trace.LogEnter("TemplateEditorControl", "InsertNewLineAtEndOfDocument");
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new Action(this.InsertNewLineAtEndOfDocument));
                return;
            }
            SetCursorPositionAtDocEnd(false);
            _tern.InsertTerText("\n", false);
        }

        /// <summary>
        /// Inserts at the current cursor and does not touch IsRTFModified.
        /// </summary>
        public void InsertText(string text)
        {
            Trace.LogEnter("TemplateEditorControl", "InsertText", "{0}", text);
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new TemplatedVoidDelegate<string>(this.InsertText), text);
                return;
            }
            _tern.InsertTerText(text, false);            
        }       

        /// <summary>
        /// Edits the raw RTF buffer. Each bookmark start group "{\*\bkmkstart" gets a "$" in front,
        /// so "x{\*\bkmkstart b1}" becomes "x${\*\bkmkstart b1}" and a "$" lands as text before
        /// each bookmark. The buffer is then reloaded. The editor's modified flag is set, but
        /// IsRTFModified is not.
        /// </summary>
        public void InsertsDummyAtBookmarks()
        {
            Trace.LogEnter("TemplateEditorControl", "InsertsDummyAtBookmarks");
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new Action(this.InsertsDummyAtBookmarks));
                return;
            }
            String text = _tern.GetTerBuffer();
            text = text.Replace("{\\*\\bkmkstart", "${\\*\\bkmkstart");
            _tern.SetTerBuffer(text, "");
            SetModificationFlag(true);
        }

        public bool SetCursorToBookmark(string bookmark, bool rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorToBookmark", "{0}, {1}", bookmark, rePaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedTwoParamsDelegate<bool, string, bool>(SetCursorToBookmark), bookmark, rePaint);
            }
            else return _tern.TerPosBookmark(bookmark, rePaint);
        }

        /// <summary>
        /// Looks up the tag by name, with index -1 and the caller's scope. The int overload below
        /// does the reverse: it looks up by index, with an empty name and a fixed scope of 3.
        /// </summary>
        public bool SetCursorToBookmarkEx(string bookmark, int scope, bool rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorToBookmarkEx", "{0}, {1}, {2}", bookmark, scope, rePaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedThreeParamsDelegate<bool, string, int, bool>(SetCursorToBookmarkEx), bookmark, scope, rePaint);
            }
            else return _tern.TerPosTagEx(1, -1, bookmark, scope, rePaint);
        }

        public bool SetCursorToBookmarkEx(int index, bool rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorToBookmarkEx", "{0}, {1}", index, rePaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedTwoParamsDelegate<bool, int, bool>(SetCursorToBookmarkEx), index, rePaint);
            }
            else return _tern.TerPosTagEx(1, index, "", 3, rePaint);
        }

        public void SetChecked(object item, bool value)
        {
            Trace.LogEnter("TemplateEditorControl", "SetChecked", "{0}", value);
            // Anything other than a set RTFToolbarItems is ignored here; GetChecked returns null for
            // the same cases.
            if (item is RTFToolbarItems)
            {
                RTFToolbarItems command = RTFToolbarItems.None;
                command = (RTFToolbarItems)item;

                if (command != RTFToolbarItems.None)
                {
                    toolbar.SetChecked(command, value);
                }
            }
        }

        /// <summary>
        /// Returns null for anything that is not an RTFToolbarItems, or that is None; otherwise
        /// returns the toolbar's checked state.
        /// </summary>
        public bool? GetChecked(object item)
        {
            Trace.LogEnter("TemplateEditorControl", "GetChecked");
            if (item is RTFToolbarItems)
            {
                RTFToolbarItems command = RTFToolbarItems.None;
                command = (RTFToolbarItems)item;

                if (command != RTFToolbarItems.None)
                {
                    return toolbar.GetChecked(command);
                }
            }

            return null;
        }

        /// <summary>
        /// Takes object so that both RTFToolbarItems and TemplateEditorToolbarItem values can be
        /// passed, as RefreshToolbar does.
        /// </summary>
        private void SetEnabled(object item, bool value)
        {
            Trace.LogEnter("TemplateEditorControl", "SetEnabled", "{0}", value);
            toolbar.SetEnable(item, value);
        }

        private void SetVisible(object item, bool value)
        {
            Trace.LogEnter("TemplateEditorControl", "SetVisible", "{0}", value);
            toolbar.SetVisible(item, value);
        }

         /// <summary>
         /// Returns the tag name only when TerGetTagName reports IsBookmark as 1; any other tag at
         /// that index gives null.
         /// </summary>
         public string GetBookmarkName(int index)
        {
            Trace.LogEnter("TemplateEditorControl", "GetBookmarkName", "{0}", index);
            if (_tern.InvokeRequired)
            {
                return (string)_tern.Invoke(new TemplatedDelegate<string, int>(this.GetBookmarkName), index);
            }
            string tagName = "";
            int IsBookmark;
            _tern.TerGetTagName(index, out tagName, out IsBookmark);
            if (IsBookmark == 1) return tagName;
            return null;
        }

        /// <summary>
        /// Remembers the path, reads the file through IOOperation, loads it into the buffer,
        /// validates it, then reads the file's read-only state. A failed validation is swallowed
        /// and only makes the result false. Any exception from reading, loading or the read-only
        /// check becomes RtfDocumentNotValidException. The finally block sets the editor's modified
        /// flag in every case, so IsModified reports true right after any Open. _fileName keeps the
        /// new path even when the method throws.
        /// </summary>
        public bool Open(string rtfFilePath)
        {
            Trace.LogEnter("TemplateEditorControl", "Open", "{0}", rtfFilePath);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedDelegate<bool, string>(this.Open), rtfFilePath);
            }

            bool isOpenedSuccessfly = false;
            _fileName = rtfFilePath;

            try
            {
                string correctionDocText = ObjectFactory.GetInstance<IOOperation>().ReadAllText(rtfFilePath);
                _tern.SetTerBuffer(correctionDocText, "");

                try
                {
                    _rtfEditorHelper.ValidateRTFFile(rtfFilePath);
                    isOpenedSuccessfly = true;
                }
                catch
                { }

                // Setting IsRTFReadOnly also refreshes the toolbar, which enables or disables the
                // template insert items.
                this.IsRTFReadOnly = DirectoryHelper.isFileReadOnly(rtfFilePath);
                return isOpenedSuccessfly;
            }
            catch (Exception)
            {
                throw new RtfDocumentNotValidException(rtfFilePath);
            }
            finally
            {
                this.SetModificationFlag(true);
            }
        }

        /// <summary>
        /// The -1, 0 pair is passed as-is to SetTerCursorPos. Close and
        /// InsertNewLineAtEndOfDocument call this before working at the end.
        /// </summary>
        public bool SetCursorPositionAtDocEnd(bool repaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorPositionAtDocEnd", "{0}", repaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedDelegate<bool, bool>(this.SetCursorPositionAtDocEnd), repaint);
            }
            else return _tern.SetTerCursorPos(-1, 0, repaint);
        }

        /// <summary>
        /// Returns -1 when GetTerCursorPos reports failure; col is only a ref slot for that call.
        /// </summary>
        public Int32 GetAbsoluteCursorPosition()
        {
            Trace.LogEnter("TemplateEditorControl", "GetAbsoluteCursorPosition");
            if (_tern.InvokeRequired)
            {
                return (int)_tern.Invoke(new TemplatedEmptyDelegate<int>(this.GetAbsoluteCursorPosition));
            }
            Int32 col = -1;
            int position;

            if (_tern.GetTerCursorPos(out position, ref col))
            {
                return position;
            }
            
            return -1;
        }

        /// <summary>
        /// Reads the caret position straight from the editor; ScrollDocuemntToCursorPlace uses the
        /// same value.
        /// </summary>
        public Int32 GetCaretPosition()
        {
            Trace.LogEnter("TemplateEditorControl", "GetCaretPosition");
            if (_tern.InvokeRequired)
            {
                return (int)_tern.Invoke(new Func<int>(this.GetCaretPosition));
            }
            return _tern.TerGetCaretPos();
        }

        public bool SetCursorToSelectionStart()
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorToSelectionStart");
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedEmptyDelegate<bool>(this.SetCursorToSelectionStart));
            }
            int firstCol, firstLine, lastCol, lastLine;

            if (_tern.TerGetSelection(out firstLine, out firstCol, out lastLine, out lastCol))
            {
                if (firstLine < lastLine || firstLine == lastLine && firstCol < lastCol)
                {
                    return this.SetCursor(firstLine, firstCol, true);
                }
                else
                {
                    return this.SetCursor(lastLine, lastCol, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of SetCursorToSelectionStart: it picks the later pair and moves without repaint.
        /// Equal pairs take the else branch, which gives the same point.
        /// </summary>
        public bool SetCursorToSelectionEnd()
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursorToSelectionEnd");
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedEmptyDelegate<bool>(this.SetCursorToSelectionEnd));
            }
            int firstCol, firstLine, lastCol, lastLine;

            if (_tern.TerGetSelection(out firstLine, out firstCol, out lastLine, out lastCol))
            {
                if (firstLine < lastLine || firstLine == lastLine && firstCol < lastCol)
                {
                    return this.SetCursor(lastLine, lastCol, false);
                }
                else
                {
                    return this.SetCursor(firstLine, firstCol, false);
                }
            }

            return false;
        }

        /// <summary>
        /// Out and ref arguments cannot cross Invoke directly, so they travel in args, and Invoke
        /// writes the updated values back into the array. CurLine must be assigned before it can be
        /// copied into args, hence the 0.
        /// </summary>
        public bool GetCursorPosition(out int CurLine, ref int CurCol)
        {
            Trace.LogEnter("TemplateEditorControl", "GetCursorPosition", "{0}", CurCol);
            if (_tern.InvokeRequired)
            {
                CurLine = 0;

                object[] args = { CurLine, CurCol };
                bool retVal = (bool)_tern.Invoke(new TemplatedOutRefParamsDelegate<bool, int, int>(this.GetCursorPosition), args);

                CurLine = (int)args[0];
                CurCol = (int)args[1];

                return retVal;
            }
            return _tern.GetTerCursorPos(out CurLine, ref CurCol);
        }

        /// <summary>
        /// Selects part of a single line, using line for both ends.
        /// </summary>
        public bool SelectText(int line, int pos_beg, int pos_end, bool rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SelectText", "{0}, {1}, {2}, {3}", line, pos_beg, pos_end, rePaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedFourParamsDelegate<bool, int, int, int, bool>(this.SelectText), line, pos_beg, pos_end, rePaint);
            }
            else return _tern.SelectTerText(line, pos_beg, line, pos_end, rePaint);
        }

        /// <summary>
        /// Executes the command that selects all on editor.
        /// </summary>
        public bool SelectAll(bool repaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SelectAll", "{0}", repaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedDelegate<bool, bool>(this.SelectAll), repaint);
            }
            else return _tern.SelectTerText(0, -1, Int32.MaxValue, -1, false);
        }

        /// <summary>
        /// Uses the (value, -1) form that SetAbsoluteCursorPosition passes to the editor. Close
        /// relies on this overload to select from 0 to an absolute cursor position.
        /// </summary>
        public bool SelectText(int startPosition, int endPosition, Boolean rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SelectText", "{0}, {1}, {2}", startPosition, endPosition, rePaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedThreeParamsDelegate<bool, int, int, bool>(this.SelectText), startPosition, endPosition, rePaint);
            }
            return _tern.SelectTerText(startPosition, -1, endPosition, -1, rePaint);
        }

        public bool SelectText(int firstLine, int firstCol, int lastLine, int lastCol, Boolean repaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SelectText", "{0}, {1}, {2}, {3}, {4}", firstLine, firstCol, lastLine, lastCol, repaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedFiveParamsDelegate<bool, int, int, int, int, bool>(this.SelectText), firstLine, firstCol, lastLine, lastCol, repaint);
            }
            return _tern.SelectTerText(firstLine, firstCol, lastLine, lastCol, repaint);
        }

        /// <summary>
        /// Searches with an empty replacement string and -1 as the last argument, and returns the
        /// editor's int result unchanged.
        /// </summary>
        public int FindText(string text, int flags, int startPos)
        {
            Trace.LogEnter("TemplateEditorControl", "FindText", "{0}, {1}, {2}", text, flags, startPos);
            if (_tern.InvokeRequired)
            {
                return (int)_tern.Invoke(new TemplatedThreeParamsDelegate<int, string, int, int>(this.FindText), text, flags, startPos);            
            }
            return _tern.TerSearchReplace2(text, "", flags, startPos, -1);
        }
        #endregion

        #region Test Member Functions
        /// <summary>
        /// Feeds a synthetic key to Tern_OnKeyDown, where the modifiers in keys decide the path.
        /// For example, Keys.B | Keys.Control takes the hotkey branch, while Keys.B alone marks the
        /// document changed.
        /// </summary>
        internal void TestSimulateKeyDown(Keys keys)
        {
            Trace.LogEnter("TemplateEditorControl", "TestSimulateKeyDown");
            this.Tern_OnKeyDown(null, new KeyEventArgs(keys));
        }
        #endregion

        /// <summary>
        /// Selects the whole document before deleting it: the cursor goes to the end, that absolute
        /// position is read, and the text from 0 to it is selected. The .BU backup beside the file
        /// is deleted if it exists, _fileName is cleared, and TerDeleteBlock then removes the
        /// selected text. That final call is made directly, without the InvokeRequired check the
        /// helper calls have.
        /// </summary>
        internal void Close()
        {
            Trace.LogEnter("TemplateEditorControl", "Close");
            SetCursorPositionAtDocEnd(true);

            int cursorPosition = GetAbsoluteCursorPosition();
            SelectText(0, cursorPosition, true);

            // ChangeExtension adds the dot, so "BU" here and ".BU" in Save name the same file;
            // a.rtf becomes a.BU.
            string backupFile = Path.ChangeExtension(this._fileName, "BU");

            IOOperation op = ObjectFactory.GetInstance<IOOperation>();
            if (op.FileExists(backupFile))
            {
                op.DeleteFile(backupFile);
            }

            _fileName = String.Empty;
            _tern.TerDeleteBlock(true);
        }

        /// <summary>
        /// Re-applies the caret position, repaginates, then rebuilds Pictures.
        /// </summary>
        public void ReloadDocument()
        {
            Trace.LogEnter("TemplateEditorControl", "ReloadDocument");

            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new VoidDelegate(this.ReloadDocument));
                return;
            }

            this.ScrollDocuemntToCursorPlace();
            _tern.TerRepaginate(true);

            int actpage;
            String bookmark = "";
            _tern.TerGetTagName(-1, out bookmark, out actpage);

            this.GetPicturesFromText();
        }

        /// <summary>
        /// Replaces Pictures with a fresh list from the editor each time.
        /// </summary>
        public void GetPicturesFromText()
        {
            Trace.LogEnter("TemplateEditorControl", "GetPicturesFromText");
            this.Pictures = _tern.GetPicturesFromText();
        }

        public string GetSelectedText()
        {
            Trace.LogEnter("TemplateEditorControl", "GetSelectedText");
            if (_tern.InvokeRequired)
            {
                return (string)_tern.Invoke(new TemplatedEmptyDelegate<string>(this.GetSelectedText));
            }
            return _tern.TerGetTextSel();
        }

        public void DeselectText(Boolean rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "DeselectText", "{0}", rePaint);
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new TemplatedVoidDelegate<bool>(this.DeselectText), rePaint);
                return;
            }
            _tern.DeselectTerText(rePaint);
        }

        /// <summary>
        /// Converts the first selection pair as reported, without ordering it against the last pair
        /// the way SetCursorToSelectionStart does.
        /// </summary>
        public int GetSelectionStart()
        {
            Trace.LogEnter("TemplateEditorControl", "GetSelectionStart");
            if (_tern.InvokeRequired)
            {
                return (Int32)_tern.Invoke(new TemplatedEmptyDelegate<Int32>(this.GetSelectionStart));
            }
            Int32 firstLine = 0, firstCol = 0, lastLine = 0, lastCol = 0;
            _tern.TerGetSelection(out firstLine, out firstCol, out lastLine, out lastCol);

            return ConvertRowColToAbs(firstLine, firstCol);
        }

        /// <summary>
        /// Converts the last selection pair as reported through ConvertRowColToAbs.
        /// </summary>
        public Int32 GetSelectionEnd()
        {
            Trace.LogEnter("TemplateEditorControl", "GetSelectionEnd");
            if (_tern.InvokeRequired)
            {
                return (Int32)_tern.Invoke(new TemplatedEmptyDelegate<Int32>(this.GetSelectionEnd));
            }
            Int32 firstLine = 0, firstCol = 0, lastLine = 0, lastCol = 0;
            _tern.TerGetSelection(out firstLine, out firstCol, out lastLine, out lastCol);

            return this.ConvertRowColToAbs(lastLine, lastCol);
        }

        public void DeselectTextEx(bool rewind)
        {
            Trace.LogEnter("TemplateEditorControl", "DeselectTextEx", "{0}", rewind);
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new TemplatedVoidDelegate<bool>(this.DeselectTextEx), rewind);
                return;
            }
            int firstCol = 0;
            int firstLine = 0;
            int lastCol = 0;
            int lastLine = 0;
            _tern.TerGetSelection(out firstLine, out firstCol, out lastLine, out lastCol);

            _tern.DeselectTerText(true);

            if (firstLine == lastLine && firstCol == lastCol)
            {
                // nothing selected. no need to move cursor.
                return;
            }

            if (rewind)
            {
                SetCursor(firstLine, lastLine == firstLine ? Math.Min(firstCol, lastCol)  : firstCol, true);
            }
            else
            {
                SetCursor(lastLine, lastLine == firstLine ? Math.Max(firstCol, lastCol) : lastCol, true);
            }            
        }

        /// <summary>
        /// Passes the position with column -1. CorrectionPosition moves the cursor the same way.
        /// </summary>
        public bool SetAbsoluteCursorPosition(int absolutePos, bool repaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SetAbsoluteCursorPosition", "{0}, {1}", absolutePos, repaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedTwoParamsDelegate<bool, int, bool>(this.SetAbsoluteCursorPosition), absolutePos, repaint);
            }
            return _tern.SetTerCursorPos(absolutePos, -1, repaint);
        }

        /// <summary>
        /// Writes to the path from Open, and only a successful write clears IsRTFModified. The .BU
        /// backup is deleted afterwards whether or not the write worked, and any error from that
        /// delete is ignored.
        /// </summary>
        public bool Save()
        {
            Trace.LogEnter("TemplateEditorControl", "Save");
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedEmptyDelegate<bool>(this.Save));
            }
            bool retVal = _tern.SaveTerFile(_fileName);

            if (retVal)
            {
                IsRTFModified = false;
            }

            try
            {
                ObjectFactory.GetInstance<IOOperation>().DeleteFile(Path.ChangeExtension(this._fileName, ".BU"));
            }
            catch (Exception)
            {} 

            return retVal;
        }

        /// <summary>
        /// Line and column form of the cursor move. SetCursorToSelectionStart,
        /// SetCursorToSelectionEnd and DeselectTextEx all move the cursor through here.
        /// </summary>
        public bool SetCursor(int line, int col, bool rePaint)
        {
            Trace.LogEnter("TemplateEditorControl", "SetCursor", "{0}, {1}, {2}", line, col, rePaint);
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedThreeParamsDelegate<bool, int, int, bool>(this.SetCursor), line, col, rePaint);
            }
            return _tern.SetTerCursorPos(line, col, rePaint);
        }

        /// <summary>
        /// Takes the cursor's line from GetCursorPosition and returns that line's text from
        /// TerGetLine.
        /// </summary>
        public String GetCurrentLine()
        {
            Trace.LogEnter("TemplateEditorControl", "GetCurrentLine");
            if (_tern.InvokeRequired)
            {
                return (String)_tern.Invoke(new TemplatedEmptyDelegate<String>(this.GetCurrentLine));
            }

            int[] LineEndings;
            string sLine;

            int col = 0;
            int curRow;

            this.GetCursorPosition(out curRow, ref col);
            _tern.TerGetLine(curRow, out sLine, out LineEndings);
            return sLine;
        }

        /// <summary>
        /// Reads the editor's own flag, which Open and InsertsDummyAtBookmarks set to true through
        /// SetModificationFlag. It can differ from IsRTFModified.
        /// </summary>
        public bool IsDocumentModified()
        {
            Trace.LogEnter("TemplateEditorControl", "IsDocumentModified");
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedEmptyDelegate<bool>(this.IsDocumentModified));
            }
            return _tern.TerIsModified();
        }

        internal void SetFocus()
        {
            Trace.LogEnter("TemplateEditorControl", "SetFocus");
            _tern.Focus();
        }

        internal void DeleteBookmark(string bookmarkName)
        {
            Trace.LogEnter("TemplateEditorControl", "DeleteBookmark", "{0}", bookmarkName);
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new TemplatedVoidDelegate<string>(this.DeleteBookmark), bookmarkName);
                return;
            }
            _tern.TerDeleteBookmark(bookmarkName);
        }

        public bool GetEnabled(object recorderToolbarItems)
        {
            Trace.LogEnter("TemplateEditorControl", "GetEnabled");
            return toolbar.GetEnabled(recorderToolbarItems);
        }

        /// <summary>
        /// Has the same out and ref parameters as GetBookmarkPosition, so that method can re-invoke
        /// itself on the editor's thread.
        /// </summary>
        delegate bool BookmarkPositionDelegate(int index, out int CurLine, ref int CurCol);

        /// <summary>
        /// Uses the same args-array round trip as GetCursorPosition. index sits at args[0], and the
        /// results are read back from args[1] and args[2].
        /// </summary>
        public bool GetBookmarkPosition(int index, out int CurLine, ref int CurCol)
        {
            Trace.LogEnter("TemplateEditorControl", "GetBookmarkPosition", "{0}, {1}", index, CurCol);
            if (_tern.InvokeRequired)
            {
                CurLine = 0;

                object[] args = { index, CurLine, CurCol };
                bool retVal = (bool)_tern.Invoke(new BookmarkPositionDelegate(this.GetBookmarkPosition), args);

                CurLine = (int)args[1];
                CurCol = (int)args[2];
                
                return retVal;
            }
            return _tern.TerGetTagPos2(index, "", 1, out CurLine, out CurCol);
        }

        delegate void AbsToRowColDelegate(int position, out int line, out int col);

        /// <summary>
        /// line and col are set to 0 first because out parameters must be assigned before their
        /// values can be copied into args.
        /// </summary>
        public void ConvertAbsToCol(int position, out int line, out int col)
        {
            Trace.LogEnter("TemplateEditorControl", "ConvertAbsToCol", "{0}", position);
            line = 0;
            col = 0;
            if (_tern.InvokeRequired)
            {
                object[] args = { position, line, col };
                _tern.Invoke(new AbsToRowColDelegate(this.ConvertAbsToCol), args);

                line = (int)args[1];
                col = (int)args[2];
                return;
            }
            _tern.TerAbsToRowCol(position, out line, out col);
        }

        public int ConvertRowColToAbs(int row, int col)
        {
            Trace.LogEnter("TemplateEditorControl", "ConvertRowColToAbs", "{0}, {1}", row, col);
            if (_tern.InvokeRequired)
            {
                return (int)_tern.Invoke(new TemplatedTwoParamsDelegate<int, int, int>(this.ConvertRowColToAbs), row, col);
            }
            return _tern.TerRowColToAbs(row, col);
        }

        /// <summary>
        /// Moves the cursor to the caret's own absolute position with repaint on.
        /// SetAbsoluteCursorPosition marshals again by itself if needed.
        /// </summary>
        private void ScrollDocuemntToCursorPlace()
        {
            Trace.LogEnter("TemplateEditorControl", "ScrollDocuemntToCursorPlace");
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new VoidDelegate(this.ScrollDocuemntToCursorPlace));
                return;
            }
            int cursorPosition = _tern.TerGetCaretPos();
            this.SetAbsoluteCursorPosition(cursorPosition, true);
        }

        /// <summary>
        /// Opens the property selector as a modal dialog owned by the hosting form. Only OK
        /// replaces the selection with the id, upper-cased in square brackets; for example, an id
        /// "date" becomes "[DATE]". Cancel leaves the text and the flag untouched.
        /// </summary>
        private void InsertPropertyPlaceholder()
        {
            Trace.LogEnter("TemplateEditorControl", "InsertPropertyPlaceholder");
            using (var f = new FrmPropertySelector())
            {
                if (f.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    _tern.DeleteSelection();
                    _tern.InsertTerText(String.Format("[{0}]", f.SelectedPropertyId.ToUpper()), true);
                    this.IsRTFModified = true;
                }

            }
        }

        /// <summary>
        /// Clears the selection, then calls ReplaceCursorSafe with the marker text and an empty
        /// replacement before InsertText writes the marker at the cursor. The change is always
        /// marked unless the editor is read-only.
        /// </summary>
        private void InsertRecognitionMarker()
        {
            Trace.LogEnter("TemplateEditorControl", "InsertRecognitionMarker");
            _tern.DeleteSelection();
            var ternManager = ObjectFactory.GetInstance<TernManager>(false, _tern);
            ternManager.ReplaceCursorSafe("[RECOGNITION_STARTS_HERE]", String.Empty);
            ternManager.InsertText("[RECOGNITION_STARTS_HERE]", true);
            this.IsRTFModified = true;
        }

        /// <summary>
        /// Raised for template toolbar items that HandleTemplateEditorToolClick returns false for;
        /// subscribers receive the item.
        /// </summary>
        public event Action<TemplateEditorToolbarItem> TemplateEditorToolClicked;

        #region Properties and public member variables

        /// <summary>
        /// Path from the last Open; it is empty after Close.
        /// </summary>
        public string DocumentFilePath
        {
            get
            {
                return _fileName;
            }

        }
        
        /// <summary>
        /// Reads the paragraph format at the cursor and keeps only bits 1, 2, 1024 and 2048 of
        /// nAlignFlags. The bits do not overlap, so the sum equals nAlignFlags &amp; 3075; for
        /// nAlignFlags 1030 (1024 + 4 + 2) the result is 1026. HandleRTFToolClick compares the
        /// result with single values, so a combined value such as 1026 blocks none of the three
        /// commands.
        /// </summary>
        public Int32 LineAligment
        {
            get
            {
                int position, col;
                col = 0;

                _tern.GetTerCursorPos(out position, ref col);

                int nRgiaRow0,
                nDxaLeftInd,
                nDxaRightInd,
                nDxaFirstInd,
                nhTabs,
                nDyaLine,
                nDyaBefore,
                nDyaAfter,
                nPflags,
                pfFlags,
                nDxaRight,
                nAlignFlags;

                _tern.TerGetParaInfo(position, out nRgiaRow0, out nDxaLeftInd, out nDxaRightInd, out nDxaFirstInd, out nhTabs, out nDyaLine, out nDyaBefore, out nDyaAfter,
                    out nPflags, out pfFlags, out nDxaRight, out nAlignFlags);

                return (nAlignFlags & 1024) + (nAlignFlags & 1) + (nAlignFlags & 2) + (nAlignFlags & 2048);

            }
        }

        /// <summary>
        /// The getter returns the stored value, not where the cursor is now. The setter stores the
        /// value and moves the cursor without repaint, with no InvokeRequired check.
        /// </summary>
        public int CorrectionPosition
        {
            get
            {
                return _correctionPosition;
            }
            set
            {
                _correctionPosition = value;
                _tern.SetTerCursorPos(value, -1, false);
            }
        }

        /// <summary>
        /// Get returns the whole RTF buffer. Set replaces it unless the editor is read-only, in
        /// which case the value is dropped. Neither side touches IsRTFModified.
        /// </summary>
        public String RTFText
        {
            get
            {
                return GetRtfText();
            }

            set
            {
               SetRtfText(value);
               
            }
        }

        private String GetRtfText()
        {
            Trace.LogEnter("TemplateEditorControl", "GetRtfText");
            if (_tern.InvokeRequired)
            {
                return (String)_tern.Invoke(new TemplatedEmptyDelegate<string>(this.GetRtfText));
            }
            return _tern.GetTerBuffer();
        }

        public void SetModificationFlag(bool modified)
        {
            Trace.LogEnter("TemplateEditorControl", "SetModificationFlag", "{0}", modified);
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new TemplatedVoidDelegate<bool>(this.SetModificationFlag), modified);
                return;
            }
            _tern.TerSetModify(modified);
        }

        private void SetRtfText(String text)
        {
            Trace.LogEnter("TemplateEditorControl", "SetRtfText", "{0}", text);
            if (_tern.InvokeRequired)
            {
                _tern.Invoke(new TemplatedVoidDelegate<string>(this.SetRtfText), text);
                return;
            }
            if (_tern.ReadOnlyMode) return;

            _tern.SetTerBuffer(text, "");
        }

        /// <summary>
        /// Get saves the cursor and selection, selects everything to read the plain text, restores
        /// the selection without repaint and the cursor with repaint, and maps null to "". Set does
        /// nothing when read-only; otherwise it selects all, deletes, and inserts the value as
        /// plain text. Neither side marshals to the editor's thread.
        /// </summary>
        public String Text
        {
            get
            {
                Int32 firstLine, firstCol, lastLine, lastCol;

                int position = this.GetAbsoluteCursorPosition();
                _tern.TerGetSelection(out firstLine, out firstCol, out lastLine, out lastCol);
                _tern.SelectTerText(0, -1, Int32.MaxValue, -1, false);

                var retVal = _tern.TerGetTextSel();

                _tern.SelectTerText(firstLine, firstCol, lastLine, lastCol, false);
                this.SetAbsoluteCursorPosition(position, true);

                if (!string.IsNullOrEmpty(retVal))
                {
                    return retVal;
                }
                return "";
            }

            set
            {
                if (_tern.ReadOnlyMode) return;
                _tern.SelectTerText(0, -1, Int32.MaxValue, -1, false);
                _tern.TerDeleteBlock(false);
                _tern.TerInsertText(value, -1, -1, false);
            }
        }

        /// <summary>
        /// Any exception while reading ReadOnlyMode reads as false. Setting the property resyncs
        /// the toolbar so the template insert items follow the new mode; exceptions from either
        /// step are swallowed.
        /// </summary>
        public bool IsRTFReadOnly
        {
            get
            {
                try
                {
                    return _tern.ReadOnlyMode;
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    _tern.ReadOnlyMode = value;
                    UpdateToolbarHandler(null);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Setting false always works, while setting true in read-only mode stores false. Only code
        /// in this class can set it.
        /// </summary>
        public bool IsRTFModified 
        {
            get 
            {
                return _isRTFModified;
            }

            private set
            {
                _isRTFModified = value && !this.IsRTFReadOnly;
            }      
        }
        
        #endregion

        /// <summary>
        /// Returns the same editor flag as IsDocumentModified.
        /// </summary>
        public bool IsModified()
        {
            Trace.LogEnter("TemplateEditorControl", "IsModified");
            if (_tern.InvokeRequired)
            {
                return (bool)_tern.Invoke(new TemplatedEmptyDelegate<bool>(this.IsModified));
            }
            return _tern.TerIsModified();
        }

        /// <summary>
        /// Only the designer container is disposed here explicitly. base.Dispose disposes the child
        /// controls in the Controls tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds two nestings with layout suspended until everything is added: toolbar inside
        /// upanMenu inside upanCommonMenuAndToolbarContainer, and _tern inside upanRTFInnerBorder
        /// inside upanRTFOuterBorder inside upanClientArea. Sizes, positions and docking come from
        /// the resource file through ApplyResources. The control's Name is "CorrectionControl" and
        /// the toolbar's is "correctionToolbar", which are also the resource keys used for them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEditorControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.toolbar = new TemplateEditorToolbar();
            this._tern = new Tern();
            this.upanCommonMenuAndToolbarContainer = new UltraPanel();
            this.upanMenu = new Infragistics.Win.Misc.UltraPanel();
            this.lblTopSeparator = new Infragistics.Win.Misc.UltraLabel();
            this.upanRTFOuterBorder = new Infragistics.Win.Misc.UltraPanel();
            this.upanRTFInnerBorder = new Infragistics.Win.Misc.UltraPanel();
            this.upanClientArea = new Infragistics.Win.Misc.UltraPanel();
            this.upanCommonMenuAndToolbarContainer.ClientArea.SuspendLayout();
            this.upanCommonMenuAndToolbarContainer.SuspendLayout();
            this.upanMenu.ClientArea.SuspendLayout();
            this.upanMenu.SuspendLayout();
            this.upanRTFOuterBorder.ClientArea.SuspendLayout();
            this.upanRTFOuterBorder.SuspendLayout();
            this.upanRTFInnerBorder.ClientArea.SuspendLayout();
            this.upanRTFInnerBorder.SuspendLayout();
            this.upanClientArea.ClientArea.SuspendLayout();
            this.upanClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // correctionToolbar
            // 
            resources.ApplyResources(this.toolbar, "correctionToolbar");
            this.toolbar.Name = "correctionToolbar";
            // 
            // _tern
            // 
            this._tern.BorderMargin = true;
            this._tern.Command = 0;
            this._tern.Data = "";
            this._tern.DictPath = "";
            resources.ApplyResources(this._tern, "_tern");
            this._tern.DoClassCleanup = false;
            this._tern.DocX = null;
            this._tern.FittedView = true;
            this._tern.HorzScrollBar = true;
            this._tern.HtmlAddOnKey = "";
            this._tern.InServer = false;
            this._tern.InWebPage = false;
            this._tern.Name = "_tern";
            this._tern.PageMode = true;
            this._tern.PrintViewMode = true;
            this._tern.ReadOnlyMode = false;
            this._tern.RTFOutput = true;
            this._tern.ShowRuler = false;
            this._tern.ShowStatusBar = false;
            this._tern.ShowToolBar = false;
            this._tern.ShowVertRuler = false;
            this._tern.SpellTimeDllFolder = "";
            this._tern.SpellTimeKey = "";
            this._tern.TernKey = "";
            this._tern.UseWindow = true;
            this._tern.VertScrollBar = true;
            this._tern.WordWrap = true;
            // 
            // upanCommonMenuAndToolbarContainer
            // 
            resources.ApplyResources(this.upanCommonMenuAndToolbarContainer, "upanCommonMenuAndToolbarContainer");
            this.upanCommonMenuAndToolbarContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // upanCommonMenuAndToolbarContainer.ClientArea
            // 
            this.upanCommonMenuAndToolbarContainer.ClientArea.Controls.Add(this.upanMenu);
            this.upanCommonMenuAndToolbarContainer.Name = "upanCommonMenuAndToolbarContainer";
            // 
            // upanMenu
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance1, "appearance2");
            appearance1.ForceApplyResources = "FontData|";
            this.upanMenu.Appearance = appearance1;
            resources.ApplyResources(this.upanMenu, "upanMenu");
            this.upanMenu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // upanMenu.ClientArea
            // 
            this.upanMenu.ClientArea.Controls.Add(this.toolbar);
            this.upanMenu.Name = "upanMenu";
            // 
            // lblTopSeparator
            // 
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lblTopSeparator.Appearance = appearance3;
            this.lblTopSeparator.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblTopSeparator, "lblTopSeparator");
            this.lblTopSeparator.Name = "lblTopSeparator";
            // 
            // upanRTFOuterBorder
            // 
            resources.ApplyResources(this.upanRTFOuterBorder, "upanRTFOuterBorder");
            // 
            // upanRTFOuterBorder.ClientArea
            // 
            this.upanRTFOuterBorder.ClientArea.Controls.Add(this.upanRTFInnerBorder);
            this.upanRTFOuterBorder.Name = "upanRTFOuterBorder";
            // 
            // upanRTFInnerBorder
            // 
            resources.ApplyResources(this.upanRTFInnerBorder, "upanRTFInnerBorder");
            // 
            // upanRTFInnerBorder.ClientArea
            // 
            this.upanRTFInnerBorder.ClientArea.Controls.Add(this._tern);
            this.upanRTFInnerBorder.Name = "upanRTFInnerBorder";
            // 
            // upanClientArea.ClientArea
            // 
            this.upanClientArea.ClientArea.Controls.Add(this.upanRTFOuterBorder);
            resources.ApplyResources(this.upanClientArea, "upanClientArea");
            this.upanClientArea.Name = "upanClientArea";
            // 
            // CorrectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.upanClientArea);
            this.Controls.Add(this.lblTopSeparator);
            this.Controls.Add(this.upanCommonMenuAndToolbarContainer);
            this.Name = "CorrectionControl";
            this.upanCommonMenuAndToolbarContainer.ClientArea.ResumeLayout(false);
            this.upanCommonMenuAndToolbarContainer.ClientArea.PerformLayout();
            this.upanCommonMenuAndToolbarContainer.ResumeLayout(false);
            this.upanCommonMenuAndToolbarContainer.PerformLayout();
            this.upanMenu.ClientArea.ResumeLayout(false);
            this.upanMenu.ClientArea.PerformLayout();
            this.upanMenu.ResumeLayout(false);
            this.upanMenu.PerformLayout();
            this.upanRTFOuterBorder.ClientArea.ResumeLayout(false);
            this.upanRTFOuterBorder.ResumeLayout(false);
            this.upanRTFInnerBorder.ClientArea.ResumeLayout(false);
            this.upanRTFInnerBorder.ResumeLayout(false);
            this.upanClientArea.ClientArea.ResumeLayout(false);
            this.upanClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TemplateEditorToolbar toolbar;

        /// <summary>
        /// Created in InitializeComponent and possibly replaced in the constructor by an
        /// ObjectFactory instance. Every editor call in this class goes through it.
        /// </summary>
        private Tern _tern;

        private UltraPanel upanCommonMenuAndToolbarContainer;
        private UltraPanel upanMenu;
        private UltraLabel lblTopSeparator;

        private UltraPanel upanRTFOuterBorder;
        private UltraPanel upanRTFInnerBorder;
        private UltraPanel upanClientArea;

    }
}
