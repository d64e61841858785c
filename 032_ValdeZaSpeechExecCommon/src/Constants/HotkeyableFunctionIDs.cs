using ValdeZa.SpeechExec.Common.IDs;
using System.Collections;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Constants
{
    /// <summary>
    /// Predefined HotkeyableFunctionID
    /// To add a new one, please append at the end.
    /// </summary>
    public sealed class HotkeyableFunctionIDs
    {
        /// <summary>
        /// The function key toggle button, new, informational only
        /// </summary>
        public static readonly HotkeyableFunctionID ACTIVATE_FUNCTION_KEY_TOGGLE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ACTIVATE_FUNCTION_KEY_TOGGLE);

        /// <summary>
        /// Open the next transcription for Transcribing
        /// </summary>
        public static readonly HotkeyableFunctionID OPEN_NEXT_TRANSCRIPTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.OPEN_NEXT_TRANSCRIPTION);

        /// <summary>
        /// Show dictation properties
        /// </summary>
        public static readonly HotkeyableFunctionID SHOW_DICTATION_PROPERTIES = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES);

        /// <summary>
        /// Show dictation properties (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID SHOW_DICTATION_PROPERTIES_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES_ONLINE_RECORDER);

        /// <summary>
        /// Stop Recording or Stop Playing
        /// </summary>
        public static readonly HotkeyableFunctionID STOP = new HotkeyableFunctionID(enHotkeyableFunctionIDs.STOP);

        /// <summary>
        /// Stop Recording or Stop Playing (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID STOP_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.STOP_ONLINE_RECORDER);

        /// <summary>
        /// Play Dictation (in Player only)
        /// </summary>
        public static readonly HotkeyableFunctionID PLAY_DICTATION_IN_PLAYER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.PLAY_DICTATION_IN_PLAYER);

        /// <summary>
        /// Play Dictation (in Player only) (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID PLAY_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.PLAY_ONLINE_RECORDER);

        /// <summary>
        /// Play the dictation faster
        /// </summary>
        public static readonly HotkeyableFunctionID FAST_FORWARD = new HotkeyableFunctionID(enHotkeyableFunctionIDs.FAST_FORWARD);

        /// <summary>
        /// Play the dictation faster (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID FAST_FORWARD_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.FAST_FORWARD_ONLINE_RECORDER);

        /// <summary>
        /// Play the dictation slower
        /// </summary>
        public static readonly HotkeyableFunctionID FAST_REWIND = new HotkeyableFunctionID(enHotkeyableFunctionIDs.FAST_REWIND);

        /// <summary>
        /// Play the dictation slower (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID FAST_REWIND_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.FAST_REWIND_ONLINE_RECORDER);

        /// <summary>
        /// Record/Stop the dictation
        /// </summary>
        public static readonly HotkeyableFunctionID RECORD_STOP_DICTATION_TOGGLE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE);

        /// <summary>
        /// Record/Stop the dictation (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID RECORD_STOP_DICTATION_TOGGLE_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE_ONLINE_RECORDER);

        /// <summary>
        /// Record/Stop the special instruction
        /// </summary>
        public static readonly HotkeyableFunctionID RECORD_STOP_SPECIAL_INSTRUCTION_TOGGLE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.RECORD_STOP_SPECIAL_INSTRUCTION_TOGGLE);

        /// <summary>
        /// Record/Stop the spoken instruction
        /// </summary>
        public static readonly HotkeyableFunctionID RECORD_STOP_SPOKEN_INSTRUCTION_TOGGLE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.RECORD_STOP_SPOKEN_INSTRUCTION_TOGGLE);

        /// <summary>
        /// Skip to previous spoken instruction
        /// </summary>
        public static readonly HotkeyableFunctionID GO_TO_PREVIOUS_SPOKEN_INSTRUCTION_TOGGLE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.GO_TO_PREVIOUS_SPOKEN_INSTRUCTION_TOGGLE);

        /// <summary>
        /// Skip to next spoken instruction
        /// </summary>
        public static readonly HotkeyableFunctionID GO_TO_NEXT_SPOKEN_INSTRUCTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.GO_TO_NEXT_SPOKEN_INSTRUCTION);

        /// <summary>
        /// Finish
        /// </summary>
        public static readonly HotkeyableFunctionID FINISH = new HotkeyableFunctionID(enHotkeyableFunctionIDs.FINISH);

        /// <summary>
        /// Finish (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID FINISH_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.FINISH_ONLINE_RECORDER);


        /// <summary>
        /// Suspend in Recorder
        /// </summary>
        public static readonly HotkeyableFunctionID SUSPEND = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SUSPEND);

        /// <summary>
        /// Suspend in Recorder (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID SUSPEND_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SUSPEND_ONLINE_RECORDER);

        /// <summary>
        /// Cancel
        /// </summary>
        public static readonly HotkeyableFunctionID CANCEL = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CANCEL);

        /// <summary>
        /// Cancel (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID CANCEL_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CANCEL_ONLINE_RECORDER);

        /// <summary>
        /// Recording with insert or overwrite mode, depends on current mode
        /// </summary>
        public static readonly HotkeyableFunctionID INSERT_OVERWRITE_TOGGLE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.INSERT_OVERWRITE_TOGGLE);

        /// <summary>
        /// Jump back 1s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_1S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_1S);

        /// <summary>
        /// Jump back 2s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_2S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_2S);

        /// <summary>
        /// Jump back 3s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_3S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_3S);

        /// <summary>
        /// Jump back 4s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_4S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_4S);

        /// <summary>
        /// Jump back 5s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_5S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_5S);

        /// <summary>
        /// Jump back 6s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_6S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_6S);

        /// <summary>
        /// Jump back 7s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_7S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_7S);

        /// <summary>
        /// Jump back 8s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_8S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_8S);

        /// <summary>
        /// Jump back 9s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_9S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_9S);

        /// <summary>
        /// Jump back 10s
        /// </summary>
        public static readonly HotkeyableFunctionID ADAPTIVE_PLAYBACK_10S = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_10S);

        /// <summary>
        /// Volume Up
        /// </summary>
        public static readonly HotkeyableFunctionID VOLUME_UP = new HotkeyableFunctionID(enHotkeyableFunctionIDs.VOLUME_UP);

        /// <summary>
        /// Volume Up (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID VOLUME_UP_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.VOLUME_UP_ONLINE_RECORDER);

        /// <summary>
        /// Volume Down
        /// </summary>
        public static readonly HotkeyableFunctionID VOLUME_DOWN = new HotkeyableFunctionID(enHotkeyableFunctionIDs.VOLUME_DOWN);

        /// <summary>
        /// Volume Down (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID VOLUME_DOWN_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.VOLUME_DOWN_ONLINE_RECORDER);

        /// <summary>
        /// Recording Volume Up
        /// </summary>
        public static readonly HotkeyableFunctionID RECORDING_VOLUME_UP = new HotkeyableFunctionID(enHotkeyableFunctionIDs.RECORDING_VOLUME_UP);

        /// <summary>
        /// Recording Volume Down
        /// </summary>
        public static readonly HotkeyableFunctionID RECORDING_VOLUME_DOWN = new HotkeyableFunctionID(enHotkeyableFunctionIDs.RECORDING_VOLUME_DOWN);

        /// <summary>
        /// Speed Up
        /// </summary>
        public static readonly HotkeyableFunctionID SPEED_UP = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SPEED_UP);

        /// <summary>
        /// Speed Down
        /// </summary>
        public static readonly HotkeyableFunctionID SPEED_DOWN = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SPEED_DOWN);

        /// <summary>
        /// Tone Up
        /// </summary>
        public static readonly HotkeyableFunctionID TONE_UP = new HotkeyableFunctionID(enHotkeyableFunctionIDs.TONE_UP);

        /// <summary>
        /// Tone Down
        /// </summary>
        public static readonly HotkeyableFunctionID TONE_DOWN = new HotkeyableFunctionID(enHotkeyableFunctionIDs.TONE_DOWN);

        /// <summary>
        /// Go to the beginning of the dictation
        /// </summary>
        public static readonly HotkeyableFunctionID GOTO_BEGINNING_OF_DICTATION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION);

        /// <summary>
        /// Go to the beginning of the dictation (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID GOTO_BEGINNING_OF_DICTATION_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION_ONLINE_RECORDER);

        /// <summary>
        /// Go to the end of the dictation
        /// </summary>
        public static readonly HotkeyableFunctionID GOTO_END_OF_DICTATION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.GOTO_END_OF_DICTATION);

        /// <summary>
        /// Go to the end of the dictation (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID GOTO_END_OF_DICTATION_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.GOTO_END_OF_DICTATION_ONLINE_RECORDER);

        /// <summary>
        /// Mark the beginning of the selection
        /// </summary>
        public static readonly HotkeyableFunctionID MARK_BEGINNING_OF_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.MARK_BEGINNING_OF_SELECTION);

        /// <summary>
        /// Mark the end of the selection
        /// </summary>
        public static readonly HotkeyableFunctionID MARK_END_OF_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.MARK_END_OF_SELECTION);

        /// <summary>
        /// Delete marked selection
        /// </summary>
        public static readonly HotkeyableFunctionID DELETE_MARKED_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.DELETE_MARKED_SELECTION);

        /// <summary>
        /// Undo
        /// </summary>
        public static readonly HotkeyableFunctionID UNDO_MARK = new HotkeyableFunctionID(enHotkeyableFunctionIDs.UNDO_MARK);

        /// <summary>
        /// Undo In Recorder
        /// </summary>
        public static readonly HotkeyableFunctionID UNDO_IN_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.UNDO_IN_RECORDER);


        /// <summary>
        /// Show online help for the Author
        /// </summary>
        public static readonly HotkeyableFunctionID ONLINE_HELP = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ONLINE_HELP);

        /// <summary>
        /// Show online help for Online Recorder
        /// </summary>
        public static readonly HotkeyableFunctionID ONLINE_HELP_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ONLINE_HELP_ONLINE_RECORDER);


        /// <summary>
        /// Copy the selected text
        /// </summary>
        public static readonly HotkeyableFunctionID COPY_DICTATION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.COPY_DICTATION);

        /// <summary>
        /// Cut the selected text
        /// </summary>
        public static readonly HotkeyableFunctionID CUT_DICTATION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CUT_DICTATION);

        /// <summary>
        /// Paste the cut text
        /// </summary>
        public static readonly HotkeyableFunctionID PASTE_DICTATION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.PASTE_DICTATION);

        /// <summary>
        /// Refresh
        /// </summary>
        public static readonly HotkeyableFunctionID REFRESH = new HotkeyableFunctionID(enHotkeyableFunctionIDs.REFRESH);


        /// <summary>
        /// Start a new sequence
        /// </summary>
        public static readonly HotkeyableFunctionID START_NEW_SEQUENCE = new HotkeyableFunctionID(enHotkeyableFunctionIDs.START_NEW_SEQUENCE);

        /// <summary>
        /// Create a new index marker
        /// </summary>
        public static readonly HotkeyableFunctionID CREATE_NEW_INDEX_MARKER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CREATE_NEW_INDEX_MARKER);

        /// <summary>
        /// Send the dictaion to be corrected
        /// </summary>
        public static readonly HotkeyableFunctionID SEND_TO_CORRECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SEND_TO_CORRECTION);


        /// <summary>
        /// New word
        /// </summary>
        public static readonly HotkeyableFunctionID NEW_WORD = new HotkeyableFunctionID(enHotkeyableFunctionIDs.NEW_WORD);

        /// <summary>
        /// Train word
        /// </summary>
        public static readonly HotkeyableFunctionID TRAIN_WORD = new HotkeyableFunctionID(enHotkeyableFunctionIDs.TRAIN_WORD);

        /// <summary>
        /// Select the words backward
        /// </summary>
        public static readonly HotkeyableFunctionID SELECT_WORDS_BACKWARD = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SELECT_WORDS_BACKWARD);

        /// <summary>
        /// Select the words forward
        /// </summary>
        public static readonly HotkeyableFunctionID SELECT_WORDS_FORWARD = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SELECT_WORDS_FORWARD);

        /// <summary>
        /// Select the words backward continously
        /// </summary>
        public static readonly HotkeyableFunctionID SELECT_WORDS_BACKWARD_CONTINOUSLY = new HotkeyableFunctionID(enHotkeyableFunctionIDs.SELECT_WORDS_BACKWARD_CONTINOUSLY);

        /// <summary>
        /// Correction (was Display correction window)
        /// </summary>
        public static readonly HotkeyableFunctionID DISPLAY_CORRECTION_DIALOG = new HotkeyableFunctionID(enHotkeyableFunctionIDs.DISPLAY_CORRECTION_DIALOG);

        /// <summary>
        /// Spell (was Display spell window)
        /// </summary>
        public static readonly HotkeyableFunctionID DISPLAY_SPELL_DIALOG = new HotkeyableFunctionID(enHotkeyableFunctionIDs.DISPLAY_SPELL_DIALOG);

        /// <summary>
        /// Merge select words
        /// </summary>
        public static readonly HotkeyableFunctionID MERGE_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.MERGE_SELECTION);

        /// <summary>
        /// Cap next letter in next word
        /// </summary>
        public static readonly HotkeyableFunctionID CAP_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CAP_SELECTION);

        /// <summary>
        /// Bold the selected text
        /// </summary>
        public static readonly HotkeyableFunctionID BOLD_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.BOLD_SELECTION);

        /// <summary>
        /// Bold the selected text (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID BOLD_SELECTION_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.BOLD_SELECTION_ONLINE_RECORDER);

        /// <summary>
        /// Italicize the selected text
        /// </summary>
        public static readonly HotkeyableFunctionID ITALICIZE_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ITALICIZE_SELECTION);

        /// <summary>
        /// Italicize the selected text (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID ITALICIZE_SELECTION_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.ITALICIZE_SELECTION_ONLINE_RECORDER);

        /// <summary>
        /// Underline the selected text
        /// </summary>
        public static readonly HotkeyableFunctionID UNDERLINE_SELECTION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.UNDERLINE_SELECTION);

        /// <summary>
        /// Underline the selected text (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID UNDERLINE_SELECTION_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.UNDERLINE_SELECTION_ONLINE_RECORDER);

        /// <summary>
        /// Copy 
        /// </summary>
        public static readonly HotkeyableFunctionID COPY_TEXT = new HotkeyableFunctionID(enHotkeyableFunctionIDs.COPY_TEXT);

        /// <summary>
        /// Copy (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID COPY_TEXT_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.COPY_TEXT_ONLINE_RECORDER);

        /// <summary>
        /// Cut 
        /// </summary>
        public static readonly HotkeyableFunctionID CUT_TEXT = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CUT_TEXT);

        /// <summary>
        /// Cut  (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID CUT_TEXT_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.CUT_TEXT_ONLINE_RECORDER);

        /// <summary>
        /// Paste 
        /// </summary>
        public static readonly HotkeyableFunctionID PASTE_TEXT = new HotkeyableFunctionID(enHotkeyableFunctionIDs.PASTE_TEXT);


        /// <summary>
        /// Paste  (Online Recorder)
        /// </summary>
        public static readonly HotkeyableFunctionID PASTE_TEXT_ONLINE_RECORDER = new HotkeyableFunctionID(enHotkeyableFunctionIDs.PASTE_TEXT_ONLINE_RECORDER);

        /// <summary>
        /// Email 
        /// </summary>
        public static readonly HotkeyableFunctionID EMAIL_DOCUMENT = new HotkeyableFunctionID(enHotkeyableFunctionIDs.EMAIL_DOCUMENT);

        /// <summary>
        /// Print online document
        /// </summary>
        public static readonly HotkeyableFunctionID PRINT_ONLINE_DOCUMENT = new HotkeyableFunctionID(enHotkeyableFunctionIDs.PRINT_ONLINE_DOCUMENT);

        /// <summary>
        /// Display Vocabulary Editor
        /// </summary>
        public static readonly HotkeyableFunctionID DISPLAY_VOCABULARY_EDITOR_DIALOG = new HotkeyableFunctionID(enHotkeyableFunctionIDs.DISPLAY_VOCABULARY_EDITOR_DIALOG);

        /// <summary>
        /// Copy/paste  recognized text or spoken instruction to other application
        /// </summary>
        public static readonly HotkeyableFunctionID COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION = new HotkeyableFunctionID(enHotkeyableFunctionIDs.COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION);


        /// <summary>
        /// The private constructor keeps this class from being instantiated, so it is only ever
        /// used through its static members.
        /// </summary>
        private HotkeyableFunctionIDs() { }

        /// <summary>
        /// The HotkeyableFunctionIDs common to all roles
        /// </summary>
        public static readonly HotkeyableFunctionID[] CommonHotkeyIDs = new [] {ACTIVATE_FUNCTION_KEY_TOGGLE, SHOW_DICTATION_PROPERTIES, STOP, PLAY_DICTATION_IN_PLAYER,
                                          FAST_FORWARD, FAST_REWIND, GO_TO_PREVIOUS_SPOKEN_INSTRUCTION_TOGGLE, GO_TO_NEXT_SPOKEN_INSTRUCTION, FINISH, SUSPEND, CANCEL,
                                          ADAPTIVE_PLAYBACK_1S, ADAPTIVE_PLAYBACK_2S, ADAPTIVE_PLAYBACK_3S, ADAPTIVE_PLAYBACK_4S, ADAPTIVE_PLAYBACK_5S,
                                          ADAPTIVE_PLAYBACK_6S, ADAPTIVE_PLAYBACK_7S, ADAPTIVE_PLAYBACK_8S, ADAPTIVE_PLAYBACK_9S, ADAPTIVE_PLAYBACK_10S,
                                          VOLUME_UP, VOLUME_DOWN, SPEED_UP, SPEED_DOWN, TONE_UP, TONE_DOWN,
                                          GOTO_BEGINNING_OF_DICTATION, GOTO_END_OF_DICTATION,
                                          ONLINE_HELP,
                                          COPY_DICTATION, CUT_DICTATION, PASTE_DICTATION, REFRESH};

        /// <summary>
        /// Filled once by the static constructor and then returned as is by AuthorHotkeyIDs, so
        /// every caller gets this same array instance. A write into it would change the list for
        /// every later caller.
        /// </summary>
        private static HotkeyableFunctionID[] m_arrAuthorHotkeyIDs = null;
        /// <summary>
        /// Filled once by the static constructor, with the same sharing as the author array:
        /// TranHotkeyIDs always returns this one instance.
        /// </summary>
        private static HotkeyableFunctionID[] m_arrTranHotkeyIDs = null;

        /// <summary>
        /// Static field initializers run in textual order before this body. That order builds every
        /// HotkeyableFunctionID field and then CommonHotkeyIDs, all of them declared above this
        /// constructor, before the two lists are built. If the lists moved into field initializers
        /// placed above CommonHotkeyIDs, AddRange would receive null.
        /// </summary>
        static HotkeyableFunctionIDs()
        {
            // The order of the two calls does not matter, because each one reads only
            // CommonHotkeyIDs and the individual fields.
            initAuthorIDs();
            initTranIDs();
        }

        /// <summary>
        /// The available HotkeyIDs in our application
        /// </summary>
        public static HotkeyableFunctionID[] AuthorHotkeyIDs
        {
            // Never null after type initialization. The author list holds 88 entries: the 34
            // common ones plus 54 author and Online Recorder ones.
            get
            {
                return m_arrAuthorHotkeyIDs;
            }
        }

        /// <summary>
        /// The available HotkeyIDs in our application
        /// </summary>
        public static HotkeyableFunctionID[] TranHotkeyIDs
        {
            // Never null after type initialization. The transcriptionist list holds 41 entries:
            // the 34 common ones plus 7 others.
            get
            {
                return m_arrTranHotkeyIDs;
            }
        }

        /// <summary>
        /// Initialize the AuthorHotkeyIDs, call it once
        /// </summary>
        private static void initAuthorIDs()
        {
            // A trace entry is written once per process, because this method is called only from
            // the static constructor.
            Trace.LogEnter("HotkeyableFunctionIDs", "initAuthorIDs");
            // The static constructor runs only once, so this check is always true when called from
            // there. It keeps a second call from rebuilding the array.
            if (m_arrAuthorHotkeyIDs == null)
            {
                // The capacity of 34 only covers the common part. The ArrayList grows while the
                // extra 54 author entries are added.
                ArrayList arNewIDs = new ArrayList(CommonHotkeyIDs.Length);
                // The common functions come first, so positions 0 to 33 match the order of
                // CommonHotkeyIDs. The role-specific entries follow in the order listed below.
                arNewIDs.AddRange(CommonHotkeyIDs);
                // Functions also present in the transcriptionist list, such as BOLD_SELECTION and
                // COPY_TEXT, appear here too. getByIntID therefore finds them in this list first.
                arNewIDs.AddRange(new HotkeyableFunctionID[] {RECORD_STOP_DICTATION_TOGGLE, RECORD_STOP_SPECIAL_INSTRUCTION_TOGGLE, RECORD_STOP_SPOKEN_INSTRUCTION_TOGGLE, 
                                             INSERT_OVERWRITE_TOGGLE, MARK_BEGINNING_OF_SELECTION, MARK_END_OF_SELECTION, DELETE_MARKED_SELECTION, 
                                             UNDO_IN_RECORDER, UNDO_MARK, START_NEW_SEQUENCE, CREATE_NEW_INDEX_MARKER,
                                             RECORDING_VOLUME_UP, RECORDING_VOLUME_DOWN,
                                             SEND_TO_CORRECTION, NEW_WORD, TRAIN_WORD,  DISPLAY_VOCABULARY_EDITOR_DIALOG,
                                             SELECT_WORDS_BACKWARD, SELECT_WORDS_FORWARD, SELECT_WORDS_BACKWARD_CONTINOUSLY, DISPLAY_CORRECTION_DIALOG,
                                             DISPLAY_SPELL_DIALOG, EMAIL_DOCUMENT, PRINT_ONLINE_DOCUMENT, 
                                             MERGE_SELECTION, CAP_SELECTION, BOLD_SELECTION, ITALICIZE_SELECTION, UNDERLINE_SELECTION,
                                             COPY_TEXT, CUT_TEXT, PASTE_TEXT,
                                             // the following entries are introduced by the Online Recorder
                                             SHOW_DICTATION_PROPERTIES_ONLINE_RECORDER, COPY_PASTE_RECOGNIZED_TEXT_TO_OTHER_APPLICATION, STOP_ONLINE_RECORDER, FAST_FORWARD_ONLINE_RECORDER, FAST_REWIND_ONLINE_RECORDER,
                                             RECORD_STOP_DICTATION_TOGGLE_ONLINE_RECORDER,FINISH_ONLINE_RECORDER, SUSPEND_ONLINE_RECORDER, CANCEL_ONLINE_RECORDER,
                                             VOLUME_UP_ONLINE_RECORDER, VOLUME_DOWN_ONLINE_RECORDER,
                                             PLAY_ONLINE_RECORDER, GOTO_BEGINNING_OF_DICTATION_ONLINE_RECORDER, GOTO_END_OF_DICTATION_ONLINE_RECORDER,  ONLINE_HELP_ONLINE_RECORDER, 
                                             COPY_TEXT_ONLINE_RECORDER, CUT_TEXT_ONLINE_RECORDER, PASTE_TEXT_ONLINE_RECORDER,
                                             BOLD_SELECTION_ONLINE_RECORDER, ITALICIZE_SELECTION_ONLINE_RECORDER, UNDERLINE_SELECTION_ONLINE_RECORDER
                                            });
                // ToArray with the element type gives a typed HotkeyableFunctionID[], so the "as"
                // cast does not turn the result into null.
                m_arrAuthorHotkeyIDs = arNewIDs.ToArray(typeof(HotkeyableFunctionID)) as HotkeyableFunctionID[];
            }
        }

        /// <summary>
        /// Initialize the TranHotkeyIDs, call it once
        /// </summary>
        private static void initTranIDs()
        {
            // A trace entry is written once per process, because this method is called only from
            // the static constructor.
            Trace.LogEnter("HotkeyableFunctionIDs", "initTranIDs");
            // The static constructor runs only once, so this check is always true when called from
            // there.
            if (m_arrTranHotkeyIDs == null)
            {
                // The capacity covers the 34 common entries. The list grows when the 7 extra
                // entries are added, giving 41.
                ArrayList arNewIDs = new ArrayList(CommonHotkeyIDs.Length);
                arNewIDs.AddRange(CommonHotkeyIDs);
                // OPEN_NEXT_TRANSCRIPTION is the only entry that appears in this list and not in
                // the author list. The other six are also in the author list.
                arNewIDs.AddRange(new HotkeyableFunctionID [] { OPEN_NEXT_TRANSCRIPTION, BOLD_SELECTION, ITALICIZE_SELECTION, UNDERLINE_SELECTION, COPY_TEXT, CUT_TEXT, PASTE_TEXT });
                // As for the author list, ToArray with the element type gives a typed array, so
                // the cast does not yield null.
                m_arrTranHotkeyIDs = arNewIDs.ToArray(typeof(HotkeyableFunctionID)) as HotkeyableFunctionID[];
            }
        }

        /// <summary>
        /// Finds a function by its number with a linear scan. The author list (88 entries) is
        /// searched first, then the transcriptionist list (41 entries), and the first entry whose
        /// Id matches is returned. Returns null when no entry matches, so callers must check for
        /// null.
        /// </summary>
        public static HotkeyableFunctionID getByIntID(int id)
        {
            Trace.LogEnter("HotkeyableFunctionIDs", "getByIntID", "{0}", id);
            // Because the author list comes first, any function in both lists, such as the common
            // ones or BOLD_SELECTION, is returned from the author list. Either way it is the same
            // static instance.
            HotkeyableFunctionID[][] arrToSeatch = new[] { AuthorHotkeyIDs, TranHotkeyIDs };
            foreach (var arrFIDs in arrToSeatch)
            {
                foreach (HotkeyableFunctionID fid in arrFIDs)
                {
                    // Only the Id is compared, so if two entries share an Id, the one listed
                    // earlier wins.
                    if (fid.Id == id)
                    {
                        return fid;
                    }
                }
            }
            // Null here means the number is not in either list.
            return null;
        }

        /// <summary>
        /// Maps a role number to its list. For Author or Transcriber, the shared array is returned,
        /// not a copy.
        /// </summary>
        public static HotkeyableFunctionID[] getIDsByRole(int iRoleID)
        {
            Trace.LogEnter("HotkeyableFunctionIDs", "getIDsByRole", "{0}", iRoleID);

            // The role arrives as an int and is compared with the enWorklistUserRoleEnum values cast to
            // int.
            if (iRoleID == (int)enWorklistUserRoleEnum.Author)
            {
                return AuthorHotkeyIDs;
            }
            else if (iRoleID == (int)enWorklistUserRoleEnum.Transcriptionist)
            {
                return TranHotkeyIDs;
            }
            // Any other role, including undefined numbers, gets a new empty array, never null.
            // Callers can loop over the result without checking it first.
            return new HotkeyableFunctionID[0];
        }
    }
}
