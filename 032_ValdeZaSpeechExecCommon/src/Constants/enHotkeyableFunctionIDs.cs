namespace ValdeZa.SpeechExec.Common.Constants
{
  /// <summary>
  /// Description of enHotkeyableFunctionIDs.
  /// </summary>
  public enum enHotkeyableFunctionIDs
  {
    // note that the integers defines here are also used in wm callbacks etc..Do NOT make changes to the enum values
    // below if u are not sure what u doing..

    // THE 100 SERIES IS FOR FUNC KEYS !!!!!!!!!!!!
    ACTIVATE_FUNCTION_KEY_TOGGLE = 100,

    /// <summary>
    /// These members are implicit and continue from 100, so OPEN_NEXT_TRANSCRIPTION is 101.
    /// Inserting or reordering any member shifts every later value that is used in WM callbacks.
    /// </summary>
    OPEN_NEXT_TRANSCRIPTION,
    SHOW_DICTATION_PROPERTIES,
    STOP,
    FAST_FORWARD,
    FAST_REWIND,
    RECORD_STOP_DICTATION_TOGGLE,

    RECORD_STOP_SPECIAL_INSTRUCTION_TOGGLE,
    RECORD_STOP_SPOKEN_INSTRUCTION_TOGGLE,
    GO_TO_PREVIOUS_SPOKEN_INSTRUCTION_TOGGLE,

    GO_TO_NEXT_SPOKEN_INSTRUCTION,
    FINISH,
    SUSPEND,
    CANCEL,
    INSERT_OVERWRITE_TOGGLE,
    ADAPTIVE_PLAYBACK_1S,
    ADAPTIVE_PLAYBACK_2S,
    ADAPTIVE_PLAYBACK_3S,
    ADAPTIVE_PLAYBACK_4S,
    ADAPTIVE_PLAYBACK_5S,
    ADAPTIVE_PLAYBACK_6S,
    ADAPTIVE_PLAYBACK_7S,
    ADAPTIVE_PLAYBACK_8S,
    ADAPTIVE_PLAYBACK_9S,
    ADAPTIVE_PLAYBACK_10S,
    VOLUME_UP,
    VOLUME_DOWN,
    SPEED_UP,
    SPEED_DOWN,
    TONE_UP,
    TONE_DOWN,
    PLAY_DICTATION_IN_PLAYER,
    GOTO_BEGINNING_OF_DICTATION,
    GOTO_END_OF_DICTATION,
    MARK_BEGINNING_OF_SELECTION,
    MARK_END_OF_SELECTION,
    DELETE_MARKED_SELECTION,
    UNDO_IN_RECORDER,
    ONLINE_HELP,
    COPY_DICTATION,
    CUT_DICTATION,
    PASTE_DICTATION,
    REFRESH,
    START_NEW_SEQUENCE,
    CREATE_NEW_INDEX_MARKER,

    /// <summary>
    /// Addded to implement the recording volume incr/decr..
    /// </summary>
    RECORDING_VOLUME_UP,
    /// <summary>
    /// Each member takes the previous value plus one. New members can only be appended at the very
    /// end of the enum, never in the middle of it.
    /// </summary>
    RECORDING_VOLUME_DOWN,
    #region "EDITOR HOTKEYS"
    /// <summary>
    /// Hotkey id for insert new word provided by adding a transcription window to 
    /// mention a new hotkey for todays release with complete/appropriate region/function/commnents
    /// </summary>
    NEW_WORD,
    /// <summary>
    /// new function from zentevik sprint 53 enhancement TFS task#229646 
    /// </summary>
    TRAIN_WORD,

    SELECT_WORDS_BACKWARD,
    SELECT_WORDS_FORWARD,

    DISPLAY_CORRECTION_DIALOG,

    DISPLAY_SPELL_DIALOG,
    MERGE_SELECTION,
    CAP_SELECTION,

    BOLD_SELECTION,
    ITALICIZE_SELECTION,
    UNDERLINE_SELECTION,
    SEND_TO_CORRECTION,
    COPY_TEXT,
    CUT_TEXT,
    PASTE_TEXT,
    EMAIL_DOCUMENT,
    PRINT_ONLINE_DOCUMENT,
    UNDO_MARK,
    // nov 11 - 08 :: hotkeys for vocabulary
    DISPLAY_VOCABULARY_EDITOR_DIALOG,
    SELECT_WORDS_BACKWARD_CONTINOUSLY,
    #endregion

    #region "ONLINE RECORDER HOTKEYS"
    /// <summary>
    /// The online recorder IDs follow straight after the editor ones, so adding an editor hotkey
    /// above this line would renumber all of them.
    /// </summary>
    SHOW_DICTATION_PROPERTIES_ONLINE_RECORDER,
    STOP_ONLINE_RECORDER,
    FAST_FORWARD_ONLINE_RECORDER,
    FAST_REWIND_ONLINE_RECORDER,
    RECORD_STOP_DICTATION_TOGGLE_ONLINE_RECORDER,
    FINISH_ONLINE_RECORDER,
    SUSPEND_ONLINE_RECORDER,
    CANCEL_ONLINE_RECORDER,
    VOLUME_UP_ONLINE_RECORDER,
    VOLUME_DOWN_ONLINE_RECORDER,
    PLAY_ONLINE_RECORDER,
    GOTO_BEGINNING_OF_DICTATION_ONLINE_RECORDER,
    GOTO_END_OF_DICTATION_ONLINE_RECORDER,
    ONLINE_HELP_ONLINE_RECORDER,
    COPY_TEXT_ONLINE_RECORDER,
    CUT_TEXT_ONLINE_RECORDER,
    PASTE_TEXT_ONLINE_RECORDER,
    BOLD_SELECTION_ONLINE_RECORDER,
    ITALICIZE_SELECTION_ONLINE_RECORDER,
    UNDERLINE_SELECTION_ONLINE_RECORDER,

    /// <summary>
    /// Release-10.6, TFS Task-163608: Copy and paste value of 
    /// Recognized SR text to Check value of coming from Client 
    /// for Zentevik TFS Task : #145793
    /// </summary>
    COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION,
    #endregion
    /// <summary>
    /// The unmarked-text navigation wizard, which has no item on the template editor's toolbar.
    /// </summary>
    enUnmarkedNavigationWizard
  }
}
