/*
 * Binds a hotkeyable function to a keyboard shortcut (scan code plus Ctrl/Alt/Shift) or to a
 * SpeechMike button, for use as a setting item. Construction looks up a localized display name
 * from a resource key built from the function ID, then assigns the tab flags that say in which
 * views the hotkey applies. Those flags then drive the rest of the class: whether two items
 * conflict in IsSameHotkey, whether a Ctrl shortcut is reserved by the Rtf editor, and which
 * SpeechMike label is shown. Equality compares function, tabs and shortcut string, while the hash
 * code comes from the base class.
 */
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>
    /// A hotkey item tied to one function, whose scope is a set of enHotkeyTab flags fixed at
    /// construction from the function ID.
    /// </summary>
    public class HotkeyItem : HotkeyItemBase
    {
        /// <summary>
        /// Prefix for resource lookups in getItemText; the enum member name is appended, so STOP
        /// looks up the key "HOTKEY_FUNC_STOP".
        /// </summary>
        private const string HOTKEY_FUNCTION_PREFIX = "HOTKEY_FUNC_";
        /// <summary>
        /// Assigned once in initInstance and exposed read-only through Function; Equals compares it
        /// after conversion to ExecId.
        /// </summary>
        protected HotkeyableFunctionID m_Function;
        protected string SText { get { return m_sText; } set { m_sText = value; } }
        /// <summary>
        /// Starts empty but is always replaced in initInstance by the resource lookup, which gives
        /// null when the resource manager has no entry for the key.
        /// </summary>
        private string m_sText = "";
        /// <summary>
        /// Bit set of the views where this hotkey is active; values are combined with | and tested
        /// with &amp;, so an item can belong to several tabs at once. It is a public field, so code
        /// outside the class can change it after construction, which alters IsSameHotkey, Equals
        /// and the Rtf reservation checks.
        /// </summary>
        public enHotkeyTab HotkeyTab;

        /// <summary>
        /// Keyboard variant: the base class receives the scan code and modifier states, then
        /// initInstance sets the function, its text and its tabs.
        /// </summary>
        public HotkeyItem(HotkeyableFunctionID function, int iScanCode, bool bCtrl, bool bAlt, bool bShift)
            : base(iScanCode, bCtrl, bAlt, bShift)
        {
            initInstance(function);
        }

        /// <summary>
        /// SpeechMike variant: the base class receives the code and the button flag instead of
        /// modifiers; the function setup is the same as for keys.
        /// </summary>
        public HotkeyItem(HotkeyableFunctionID function, int iScanCode, bool isSpeechMikeButton)
            : base(iScanCode, isSpeechMikeButton)
        {
            initInstance(function);
        }

        /// <summary>
        /// Shared by both constructors. function must not be null, because FuncID is read from it
        /// straight away. The text is resolved before the switch, but the switch throws for
        /// unmapped IDs, so construction fails as a whole rather than leaving an item without tabs.
        /// </summary>
        private void initInstance(HotkeyableFunctionID function)
        {
            m_Function = function;
            m_sText = getItemText(function.FuncID);
            // Maps every supported function ID to its tab set. The usual pattern is that a base
            // function covers RecorderPlayer and/or Correction, while its _ONLINE_RECORDER twin
            // covers only Recognition, so the pair can share a key without conflicting.
            switch (function.FuncID)
            {
                case enHotkeyableFunctionIDs.ACTIVATE_FUNCTION_KEY_TOGGLE:
                    // Toggling function keys applies in both the recorder/player and the worklist
                    // views.
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabWorklist;
                    break;
                case enHotkeyableFunctionIDs.OPEN_NEXT_TRANSCRIPTION:
                    HotkeyTab = enHotkeyTab.tabWorklist;
                    break;
                case enHotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES:
                    // Dictation properties apply in three views; the online-recorder variant below
                    // takes Recognition alone.
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabWorklist | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                // Transport controls (stop, fast forward, rewind) cover recorder/player and
                // correction; each _ONLINE_RECORDER twin covers only recognition.
                case enHotkeyableFunctionIDs.STOP:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.STOP_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.FAST_FORWARD:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.FAST_FORWARD_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.FAST_REWIND:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.FAST_REWIND_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                // Recording toggles for dictation are recorder/player only; recognition gets its
                // own variant.
                case enHotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                // Instruction recording and navigation exist only in the recorder/player tab and
                // have no online-recorder twin.
                case enHotkeyableFunctionIDs.RECORD_STOP_SPECIAL_INSTRUCTION_TOGGLE:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.RECORD_STOP_SPOKEN_INSTRUCTION_TOGGLE:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.GO_TO_PREVIOUS_SPOKEN_INSTRUCTION_TOGGLE:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.GO_TO_NEXT_SPOKEN_INSTRUCTION:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;

                // Finish, suspend and cancel follow the same split between player/correction and
                // recognition as the transport controls.
                case enHotkeyableFunctionIDs.FINISH:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.FINISH_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                case enHotkeyableFunctionIDs.SUSPEND:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.SUSPEND_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                case enHotkeyableFunctionIDs.CANCEL:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.CANCEL_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                // Insert/overwrite and the adaptive playback steps from 1S to 10S are
                // recorder/player only.
                case enHotkeyableFunctionIDs.INSERT_OVERWRITE_TOGGLE:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_1S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_2S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_3S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_4S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_5S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_6S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_7S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_8S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_9S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_10S:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;

                // Playback volume, speed, tone, play and go-to-start/end apply in both player and
                // correction; only some have a recognition twin (SPEED and TONE do not).
                case enHotkeyableFunctionIDs.VOLUME_UP:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.VOLUME_UP_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.VOLUME_DOWN:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.VOLUME_DOWN_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.SPEED_UP:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.SPEED_DOWN:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.TONE_UP:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.TONE_DOWN:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.PLAY_DICTATION_IN_PLAYER:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.PLAY_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.GOTO_END_OF_DICTATION:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.GOTO_END_OF_DICTATION_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                // Selection marking, deleting and undo act on the recording and are
                // recorder/player only.
                case enHotkeyableFunctionIDs.MARK_BEGINNING_OF_SELECTION:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.MARK_END_OF_SELECTION:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.DELETE_MARKED_SELECTION:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.UNDO_MARK:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.UNDO_IN_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;

                // Online help covers every tab except recognition, which has its own
                // ONLINE_HELP_ONLINE_RECORDER entry.
                case enHotkeyableFunctionIDs.ONLINE_HELP:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer | enHotkeyTab.tabWorklist | enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.ONLINE_HELP_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                // Dictation clipboard operations belong to the worklist, while the text clipboard
                // operations further down belong to correction and recognition.
                case enHotkeyableFunctionIDs.COPY_DICTATION:
                    HotkeyTab = enHotkeyTab.tabWorklist;
                    break;
                case enHotkeyableFunctionIDs.CUT_DICTATION:
                    HotkeyTab = enHotkeyTab.tabWorklist;
                    break;
                case enHotkeyableFunctionIDs.PASTE_DICTATION:
                    HotkeyTab = enHotkeyTab.tabWorklist;
                    break;
                case enHotkeyableFunctionIDs.COPY_TEXT:
                    HotkeyTab = enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.COPY_TEXT_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.CUT_TEXT:
                    HotkeyTab = enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.CUT_TEXT_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.PASTE_TEXT:
                    HotkeyTab = enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.PASTE_TEXT_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                // Refresh is worklist only; sequence, index marker and recording volume are
                // recorder/player only.
                case enHotkeyableFunctionIDs.REFRESH:
                    HotkeyTab = enHotkeyTab.tabWorklist;
                    break;
                case enHotkeyableFunctionIDs.START_NEW_SEQUENCE:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.CREATE_NEW_INDEX_MARKER:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.RECORDING_VOLUME_UP:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;
                case enHotkeyableFunctionIDs.RECORDING_VOLUME_DOWN:
                    HotkeyTab = enHotkeyTab.tabRecorderPlayer;
                    break;

                // Recognition ...
                case enHotkeyableFunctionIDs.DISPLAY_VOCABULARY_EDITOR_DIALOG:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.NEW_WORD:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.TRAIN_WORD:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.SELECT_WORDS_BACKWARD:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.SELECT_WORDS_FORWARD:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.SELECT_WORDS_BACKWARD_CONTINOUSLY:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.DISPLAY_CORRECTION_DIALOG:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.DISPLAY_SPELL_DIALOG:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.EMAIL_DOCUMENT:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.PRINT_ONLINE_DOCUMENT:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.MERGE_SELECTION:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.CAP_SELECTION:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.BOLD_SELECTION:
                    HotkeyTab = enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.BOLD_SELECTION_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.ITALICIZE_SELECTION:
                    HotkeyTab = enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.ITALICIZE_SELECTION_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.UNDERLINE_SELECTION:
                    HotkeyTab = enHotkeyTab.tabCorrection;
                    break;
                case enHotkeyableFunctionIDs.UNDERLINE_SELECTION_ONLINE_RECORDER:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;
                case enHotkeyableFunctionIDs.SEND_TO_CORRECTION:
                    HotkeyTab = enHotkeyTab.tabRecognition;
                    break;

                // Any FuncID without a case makes the constructor throw, so each new
                // enHotkeyableFunctionIDs member needs a case here before an item can be built for
                // it.
                default:
                    throw new System.NotImplementedException(
                        string.Format("Not all case are handled {0}!!!", function.FuncID));
            }
        }

        /// <summary>
        /// The function this item triggers, as set at construction.
        /// </summary>
        public HotkeyableFunctionID Function { get { return m_Function; } }

        /// <summary>
        /// Localized display name resolved from the resources in initInstance; it may be null if no
        /// resource matched.
        /// </summary>
        public string FunctionName { get { return m_sText; } }

        /// <summary>
        /// True when the shortcut clashes with a key the Rtf editor handles itself. Hard-coded
        /// editor shortcuts are checked first; otherwise only Ctrl-only keyboard shortcuts in a
        /// Recognition or Correction tab are tested against the editor's hotkey table.
        /// </summary>
        public bool IsReservedForRtf
        {
            get
            {
                if (IsReservedForHardCodedShortcut)
                {
                    return true;
                }


                // Either flag is enough, so an item whose tabs include Recognition or Correction,
                // even alongside other tabs, takes part in the lookup.
                if ((HotkeyTab & enHotkeyTab.tabRecognition) == enHotkeyTab.tabRecognition ||
                    (HotkeyTab & enHotkeyTab.tabCorrection) == enHotkeyTab.tabCorrection)
                {
                    // Only a plain Ctrl+key counts. SpeechMike buttons, and any combination that
                    // adds Alt or Shift, are never treated as reserved here.
                    if (!IsSpeechMikeItem && Ctrl && !Alt && !Shift)
                    {
                        // ScanCode is cast to Keys here and looked up directly in the editor's
                        // hotkey table; a result other than Nothing means the editor handles that key
                        // itself.
                        return RtfHotkeyManager.GetHotkey((Keys)ScanCode) != RtfHotkeys.Nothing;
                    }
                }
                // Items in other tabs only, or with other modifiers, do not collide with editor
                // hotkeys.
                return false;
            }
        }

        //
        // When this returns true the hotkey should be blocked, since it has a hardcoded behavior in Rtf Object
        public bool IsReservedForHardCodedShortcut
        {
            // Same modifier rule as IsReservedForRtf, but limited to the Correction tab. A
            // Recognition-only item therefore never matches here and can only be caught by the
            // table lookup in IsReservedForRtf.
            get
            {
                return (HotkeyTab & enHotkeyTab.tabCorrection) == enHotkeyTab.tabCorrection
                    && !IsSpeechMikeItem && Ctrl && !Alt && !Shift
                    && RtfHotkeyManager.IsReservedForHardCodedShortcut((Keys)ScanCode);
            }
        }

        /// <summary>
        /// Recognition-tab items bound to function buttons 1 to 3 get combined label strings that
        /// also name the matching smart button.
        /// </summary>
        internal override string createSpeechMikeButtonLabelText()
        {
            if ((HotkeyTab & enHotkeyTab.tabRecognition) == enHotkeyTab.tabRecognition)
            {
                // SpeechMikeCode is compared with DeviceButton values converted to int; any other
                // code falls through to the base label.
                switch (SpeechMikeCode)
                {
                    case (int)DeviceButton.FunctionButton1:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton1AndSmartButton1;
                    case (int)DeviceButton.FunctionButton2:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton2AndSmartButton2;
                    case (int)DeviceButton.FunctionButton3:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton3AndSmartButton3;
                }
            }
            // Non-recognition items, and recognition items on other buttons, use the base class
            // label.
            return base.createSpeechMikeButtonLabelText();
        }

        /// <summary>
        /// Two items conflict only when the base class sees the same hotkey and their tab sets
        /// share at least one flag. For example, STOP (RecorderPlayer|Correction) and
        /// STOP_ONLINE_RECORDER (Recognition) on the same key share no bit, so they do not
        /// conflict. STOP and FINISH on the same key both contain RecorderPlayer, so they do.
        /// </summary>
        public override bool IsSameHotkey(HotkeyItemBase otherItem)
        {
            HotkeyItem otherHotkeyItem = otherItem as HotkeyItem;
            // If the other item is some other HotkeyItemBase subclass, there are no tabs to
            // compare, so the base comparison alone decides.
            return base.IsSameHotkey(otherItem) && (otherHotkeyItem == null || ((HotkeyTab & otherHotkeyItem.HotkeyTab) != 0));
        }

        /// <summary>
        /// Uses only the base class state, while Equals also compares function and tabs; items that
        /// are equal here still share the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns the same localized text as FunctionName, so lists that show items by ToString
        /// display the function name.
        /// </summary>
        public override string ToString()
        {
            return m_sText;
        }

        //
        // Compare: FunctionID and ShortcutString
        // ignoring different iScanCode but same shortcut string.
        public override bool Equals(object obj)
        {
            // Any object that is not a HotkeyItem, including null, is not equal.
            HotkeyItem item = obj as HotkeyItem;
            if (item != null)
            {
                // Unlike IsSameHotkey, the tab sets must match exactly rather than just overlap,
                // and the function must match too.
                return (((ExecId)item.Function) == ((ExecId)Function)
                && item.HotkeyTab == this.HotkeyTab
                && item.ShortcutString == this.ShortcutString);
            }
            return false;
        }

        /// <summary>
        /// Static so the display name can be looked up from an ID alone, without building an item.
        /// The enum member name is joined to HOTKEY_FUNCTION_PREFIX and read from CommonStrings'
        /// resources.
        /// </summary>
        public static string getItemText(enHotkeyableFunctionIDs funcId)
        {
            return CommonStrings.ResourceManager.GetString(HOTKEY_FUNCTION_PREFIX + funcId.ToString());
        }

    }
}
