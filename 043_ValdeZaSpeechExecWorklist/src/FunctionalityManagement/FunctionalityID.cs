/*
 * Gives each worklist function a string key and a type, and declares the fixed set of known
 * functions as static fields. Equality and hashing rest on the key string alone, compared
 * ordinally, so an instance built at run time from a key matches the static field with that key in
 * a dictionary or set. Subclasses can change the type through the protected setType. The
 * audio-feature and adaptive-playback fields are built from such subclasses with extra numbers,
 * while every plain field keeps the Standard type.
 */
using System;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// Identifies one function of the worklist (menu item, toolbar tool, hotkey action). ID is the key of its
    /// toolbar tool and of its entry in the functionality lists, LocalizationID the name of its caption in WLStrings.
    /// Two IDs are equal when their ID strings are, so an ID built from a tool key finds the registered one.
    /// </summary>
    internal class FunctionalityID
    {
        /// <summary>
        /// The key is fixed after construction, which keeps the hash code stable while an instance
        /// is stored in a hash-based collection.
        /// </summary>
        private readonly string m_sID;
        private readonly string m_sLocalizationID;
        /// <summary>
        /// Starts as Standard and changes only through setType, which only subclasses can call.
        /// </summary>
        private enFunctionalityType m_type = enFunctionalityType.Standard;

        /// <summary>
        /// Every plain field below is built through this constructor, so for those fields
        /// LocalizationID is the same string as ID.
        /// </summary>
        internal FunctionalityID(string sID)
            : this(sID, true)
        {
        }

        /// <param name="sID">the key of the functionality</param>
        /// <param name="bLocalized">whether a caption named like the ID stands in WLStrings</param>
        internal FunctionalityID(string sID, bool bLocalized)
        {
            m_sID = sID;
            // When bLocalized is false, LocalizationID is null. For example, new
            // FunctionalityID("X", false) has ID "X" and LocalizationID null, so a caption lookup
            // must handle null.
            m_sLocalizationID = bLocalized ? sID : null;
        }

        internal string ID
        {
            get { return m_sID; }
        }

        internal string LocalizationID
        {
            get { return m_sLocalizationID; }
        }

        /// <summary>
        /// Returns Standard for every plain field below. Only a subclass that calls setType can
        /// make this return another value.
        /// </summary>
        internal enFunctionalityType FunctionType
        {
            get { return m_type; }
        }

        /// <summary>
        /// The type takes no part in Equals or GetHashCode, so two instances with the same key but
        /// different types still compare equal.
        /// </summary>
        protected void setType(enFunctionalityType type)
        {
            m_type = type;
        }

        public override bool Equals(object obj)
        {
            // The as cast accepts subclass instances, so an AudioFeatureHotkeyableFunctionalityID
            // and a plain FunctionalityID with the same key are equal. Null or any other type
            // gives false.
            FunctionalityID other = obj as FunctionalityID;
            // Ordinal comparison is case-sensitive, so "PR_PLAY" and "pr_play" differ. Two
            // instances whose keys are both null compare equal.
            return other != null && string.Equals(m_sID, other.m_sID, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // Agrees with Equals: equal strings give equal string hash codes, and a null key
            // hashes to 0, matching the rule that two null keys are equal.
            return m_sID == null ? 0 : m_sID.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the key, which for every static field below is the field's own name; for
            // example, PR_PLAY.ToString() gives "PR_PLAY". It returns null for an instance built
            // with a null key.
            return m_sID;
        }

        /// <summary>
        /// Static readonly fields are initialized in declaration order when the class is first
        /// used, and their references never change afterwards. No two fields here share a key, so
        /// no two of them compare equal.
        /// </summary>
        internal static readonly FunctionalityID FUNC_AUTO_PURGE = new FunctionalityID("FUNC_AUTO_PURGE");
        internal static readonly FunctionalityID FUNC_COPY_BY_HOTKEY = new FunctionalityID("FUNC_COPY_BY_HOTKEY");
        internal static readonly FunctionalityID FUNC_CUT_BY_HOTKEY = new FunctionalityID("FUNC_CUT_BY_HOTKEY");
        internal static readonly FunctionalityID FUNC_DPM_AUTO_DOWNLOAD = new FunctionalityID("FUNC_DPM_AUTO_DOWNLOAD");
        internal static readonly FunctionalityID FUNC_DPM_CONFIG_DOWNLOAD_SETTINGS = new FunctionalityID("FUNC_DPM_CONFIG_DOWNLOAD_SETTINGS");
        internal static readonly FunctionalityID FUNC_PASTE_BY_HOTKEY = new FunctionalityID("FUNC_PASTE_BY_HOTKEY");
        /// <summary>
        /// Built as an AudioFeatureHotkeyableFunctionalityID with the RecordingVolume type and -5.
        /// Its UP partner passes the same type with 5, so the two differ only in the sign of that
        /// number while their keys keep them distinct.
        /// </summary>
        internal static readonly FunctionalityID FUNC_RECORDING_VOLUME_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_RECORDING_VOLUME_DOWN", enFunctionalityType.RecordingVolume, -5);
        internal static readonly FunctionalityID FUNC_RECORDING_VOLUME_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_RECORDING_VOLUME_UP", enFunctionalityType.RecordingVolume, 5);
        internal static readonly FunctionalityID FUNC_REFRESH_BY_HOTKEY = new FunctionalityID("FUNC_REFRESH_BY_HOTKEY");
        internal static readonly FunctionalityID FUNC_SHOW_F1_HELP = new FunctionalityID("FUNC_SHOW_F1_HELP");
        /// <summary>
        /// Follows the same DOWN/UP pattern with the Speed type, passing -5 here and 5 in
        /// FUNC_SPEED_UP.
        /// </summary>
        internal static readonly FunctionalityID FUNC_SPEED_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_SPEED_DOWN", enFunctionalityType.Speed, -5);
        internal static readonly FunctionalityID FUNC_SPEED_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_SPEED_UP", enFunctionalityType.Speed, 5);
        internal static readonly FunctionalityID FUNC_START_NEXT_TRANSCRIPTION = new FunctionalityID("FUNC_START_NEXT_TRANSCRIPTION");
        /// <summary>
        /// Tone pair, built like the others with -5 here and 5 in FUNC_TONE_UP.
        /// </summary>
        internal static readonly FunctionalityID FUNC_TONE_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_TONE_DOWN", enFunctionalityType.Tone, -5);
        internal static readonly FunctionalityID FUNC_TONE_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_TONE_UP", enFunctionalityType.Tone, 5);
        /// <summary>
        /// Volume pair, again -5 and 5. All these fields are declared as FunctionalityID, so any
        /// members of the subclass are reached only through a cast.
        /// </summary>
        internal static readonly FunctionalityID FUNC_VOLUME_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_VOLUME_DOWN", enFunctionalityType.Volume, -5);
        internal static readonly FunctionalityID FUNC_VOLUME_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_VOLUME_UP", enFunctionalityType.Volume, 5);
        /// <summary>
        /// Like the FUNC_ fields above and the MNU_ and PR_ groups below, this is a plain Standard
        /// ID. Its prefix is just part of the key string, and nothing in this class reads it.
        /// </summary>
        internal static readonly FunctionalityID HOTKEY_SHOW_DICT_PROPERTIES = new FunctionalityID("HOTKEY_SHOW_DICT_PROPERTIES");
        /// <summary>
        /// The MNU_ fields follow in alphabetical order of their keys. That order has no effect,
        /// because nothing in this class enumerates the fields or depends on their position.
        /// </summary>
        internal static readonly FunctionalityID MNU_DPM_CONFIG = new FunctionalityID("MNU_DPM_CONFIG");
        internal static readonly FunctionalityID MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE = new FunctionalityID("MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE");
        internal static readonly FunctionalityID MNU_DPM_EXPORT_DPM_SETTINGS = new FunctionalityID("MNU_DPM_EXPORT_DPM_SETTINGS");
        internal static readonly FunctionalityID MNU_DPM_IMPORT_DPM_SETTINGS = new FunctionalityID("MNU_DPM_IMPORT_DPM_SETTINGS");
        internal static readonly FunctionalityID MNU_DPM_UPLOAD_SETT_TO_DEVICE = new FunctionalityID("MNU_DPM_UPLOAD_SETT_TO_DEVICE");
        internal static readonly FunctionalityID MNU_DPM_WIZARD = new FunctionalityID("MNU_DPM_WIZARD");
        internal static readonly FunctionalityID MNU_EDIT_ATTACH_DOCUMENT = new FunctionalityID("MNU_EDIT_ATTACH_DOCUMENT");
        internal static readonly FunctionalityID MNU_EDIT_CHANGE_STATE = new FunctionalityID("MNU_EDIT_CHANGE_STATE");
        internal static readonly FunctionalityID MNU_EDIT_COPY = new FunctionalityID("MNU_EDIT_COPY");
        internal static readonly FunctionalityID MNU_EDIT_COPY_TO_FOLDER = new FunctionalityID("MNU_EDIT_COPY_TO_FOLDER");
        internal static readonly FunctionalityID MNU_EDIT_CUT = new FunctionalityID("MNU_EDIT_CUT");
        internal static readonly FunctionalityID MNU_EDIT_DELETE_DICT = new FunctionalityID("MNU_EDIT_DELETE_DICT");
        internal static readonly FunctionalityID MNU_EDIT_DETACH_DOCUMENT = new FunctionalityID("MNU_EDIT_DETACH_DOCUMENT");
        internal static readonly FunctionalityID MNU_EDIT_DICT_PROPERTIES = new FunctionalityID("MNU_EDIT_DICT_PROPERTIES");
        internal static readonly FunctionalityID MNU_EDIT_MOVE_TO_FOLDER = new FunctionalityID("MNU_EDIT_MOVE_TO_FOLDER");
        internal static readonly FunctionalityID MNU_EDIT_OPEN_DOCUMENT = new FunctionalityID("MNU_EDIT_OPEN_DOCUMENT");
        internal static readonly FunctionalityID MNU_EDIT_PASTE = new FunctionalityID("MNU_EDIT_PASTE");
        /// <summary>
        /// Long keys work the same as short ones, since the whole string is compared and hashed and
        /// no length limit applies here.
        /// </summary>
        internal static readonly FunctionalityID MNU_EDIT_RECALL_FROM_SPEECHLIVE_SERVICE = new FunctionalityID("MNU_EDIT_RECALL_FROM_SPEECHLIVE_SERVICE");
        internal static readonly FunctionalityID MNU_EDIT_RENAME_DICT = new FunctionalityID("MNU_EDIT_RENAME_DICT");
        internal static readonly FunctionalityID MNU_EDIT_SELECT_ALL = new FunctionalityID("MNU_EDIT_SELECT_ALL");
        internal static readonly FunctionalityID MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION = new FunctionalityID("MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION");
        internal static readonly FunctionalityID MNU_EDIT_SEND_FOR_SPEECHLIVE_TRANSCRIPTION_SERVICE = new FunctionalityID("MNU_EDIT_SEND_FOR_SPEECHLIVE_TRANSCRIPTION_SERVICE");
        internal static readonly FunctionalityID MNU_EDIT_SHOW_DELIVERY_INFO = new FunctionalityID("MNU_EDIT_SHOW_DELIVERY_INFO");
        internal static readonly FunctionalityID MNU_EDIT_SPLIT_DICT = new FunctionalityID("MNU_EDIT_SPLIT_DICT");
        internal static readonly FunctionalityID MNU_EDIT_TAKE_OVER_DICTATION = new FunctionalityID("MNU_EDIT_TAKE_OVER_DICTATION");
        /// <summary>
        /// Built with the one-argument constructor, so its LocalizationID is this same key, and a
        /// caption lookup in WLStrings uses exactly this name.
        /// </summary>
        internal static readonly FunctionalityID MNU_FILE_ADD_TO_SPEECH_RECOGNITION_QUEUE = new FunctionalityID("MNU_FILE_ADD_TO_SPEECH_RECOGNITION_QUEUE");
        internal static readonly FunctionalityID MNU_FILE_AUTHOR_DICTATE = new FunctionalityID("MNU_FILE_AUTHOR_DICTATE");
        internal static readonly FunctionalityID MNU_FILE_CONVERT = new FunctionalityID("MNU_FILE_CONVERT");
        internal static readonly FunctionalityID MNU_FILE_CREATE_DICTATION = new FunctionalityID("MNU_FILE_CREATE_DICTATION");
        internal static readonly FunctionalityID MNU_FILE_CREATE_DICTATION_WITH_SR = new FunctionalityID("MNU_FILE_CREATE_DICTATION_WITH_SR");
        internal static readonly FunctionalityID MNU_FILE_CREATE_SEQUENCED_DICTATION = new FunctionalityID("MNU_FILE_CREATE_SEQUENCED_DICTATION");
        internal static readonly FunctionalityID MNU_FILE_DECRYPT_SELECTED = new FunctionalityID("MNU_FILE_DECRYPT_SELECTED");
        internal static readonly FunctionalityID MNU_FILE_ENCRYPT_SELECTED = new FunctionalityID("MNU_FILE_ENCRYPT_SELECTED");
        /// <summary>
        /// A key known only as text, such as "MNU_FILE_EXIT_APP", can be wrapped as new
        /// FunctionalityID("MNU_FILE_EXIT_APP"), and the result equals this field and hashes the
        /// same.
        /// </summary>
        internal static readonly FunctionalityID MNU_FILE_EXIT_APP = new FunctionalityID("MNU_FILE_EXIT_APP");
        internal static readonly FunctionalityID MNU_FILE_IMPORT_DICT = new FunctionalityID("MNU_FILE_IMPORT_DICT");
        internal static readonly FunctionalityID MNU_FILE_LOGOFF = new FunctionalityID("MNU_FILE_LOGOFF");
        internal static readonly FunctionalityID MNU_FILE_MINIMIZE_APP = new FunctionalityID("MNU_FILE_MINIMIZE_APP");
        internal static readonly FunctionalityID MNU_FILE_MOVE_FROM_LOCALWORK = new FunctionalityID("MNU_FILE_MOVE_FROM_LOCALWORK");
        internal static readonly FunctionalityID MNU_FILE_PLAY_SPEC_INSTR = new FunctionalityID("MNU_FILE_PLAY_SPEC_INSTR");
        internal static readonly FunctionalityID MNU_FILE_PLAY_STOP_DICT_TOGGLE = new FunctionalityID("MNU_FILE_PLAY_STOP_DICT_TOGGLE");
        internal static readonly FunctionalityID MNU_FILE_SEND_EMAIL = new FunctionalityID("MNU_FILE_SEND_EMAIL");
        internal static readonly FunctionalityID MNU_FILE_SEND_RECEIVE_NOW = new FunctionalityID("MNU_FILE_SEND_RECEIVE_NOW");
        internal static readonly FunctionalityID MNU_FILE_START_DPM_DOWNLOAD = new FunctionalityID("MNU_FILE_START_DPM_DOWNLOAD");
        internal static readonly FunctionalityID MNU_FILE_TRANS_TRANSCRIBE = new FunctionalityID("MNU_FILE_TRANS_TRANSCRIBE");
        internal static readonly FunctionalityID MNU_FILE_UNARCHIVE_DICTATION = new FunctionalityID("MNU_FILE_UNARCHIVE_DICTATION");
        internal static readonly FunctionalityID MNU_FILE_UPLOAD_FTP = new FunctionalityID("MNU_FILE_UPLOAD_FTP");
        /// <summary>
        /// Folder keys share the MNU_FOLDER_ prefix with each other, but each is a separate ID,
        /// because equality compares the whole string and never a prefix.
        /// </summary>
        internal static readonly FunctionalityID MNU_FOLDER_CREATE_SUB_FOLDER = new FunctionalityID("MNU_FOLDER_CREATE_SUB_FOLDER");
        internal static readonly FunctionalityID MNU_FOLDER_DELETE = new FunctionalityID("MNU_FOLDER_DELETE");
        internal static readonly FunctionalityID MNU_FOLDER_PROPERTIES = new FunctionalityID("MNU_FOLDER_PROPERTIES");
        internal static readonly FunctionalityID MNU_FOLDER_REMOVE_FROM_TREE = new FunctionalityID("MNU_FOLDER_REMOVE_FROM_TREE");
        internal static readonly FunctionalityID MNU_FOLDER_RENAME = new FunctionalityID("MNU_FOLDER_RENAME");
        internal static readonly FunctionalityID MNU_HELP_ABOUT = new FunctionalityID("MNU_HELP_ABOUT");
        internal static readonly FunctionalityID MNU_HELP_CONTENTS = new FunctionalityID("MNU_HELP_CONTENTS");
        internal static readonly FunctionalityID MNU_HELP_SYSTEM_CHECK = new FunctionalityID("MNU_HELP_SYSTEM_CHECK");
        /// <summary>
        /// Settings keys are plain Standard IDs as well. Nothing here ties them to any settings
        /// data beyond the key string.
        /// </summary>
        internal static readonly FunctionalityID MNU_SETT_ADD_MASTERDATA_TEMPLATE_FILE = new FunctionalityID("MNU_SETT_ADD_MASTERDATA_TEMPLATE_FILE");
        internal static readonly FunctionalityID MNU_SETT_DPM_SETTINGS = new FunctionalityID("MNU_SETT_DPM_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_FOLDER_SETTINGS = new FunctionalityID("MNU_SETT_FOLDER_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_FOOTCONTROL_SETTINGS = new FunctionalityID("MNU_SETT_FOOTCONTROL_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_GENERAL = new FunctionalityID("MNU_SETT_GENERAL");
        internal static readonly FunctionalityID MNU_SETT_OS_AUDIO_PROPERTIES = new FunctionalityID("MNU_SETT_OS_AUDIO_PROPERTIES");
        internal static readonly FunctionalityID MNU_SETT_SPEECHAIR_SETTINGS = new FunctionalityID("MNU_SETT_SPEECHAIR_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_SPEECHMIKE_SETTINGS = new FunctionalityID("MNU_SETT_SPEECHMIKE_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_SPEECHONE_DEVICE_SETTINGS = new FunctionalityID("MNU_SETT_SPEECHONE_DEVICE_SETTINGS");
        internal static readonly FunctionalityID MNU_SR_SETTINGS = new FunctionalityID("MNU_SR_SETTINGS");
        internal static readonly FunctionalityID MNU_SR_SPEECHMAGIC_AUDIO_WIZARD = new FunctionalityID("MNU_SR_SPEECHMAGIC_AUDIO_WIZARD");
        internal static readonly FunctionalityID MNU_SR_SPEECHMAGIC_SYNC_USER_PROFILE = new FunctionalityID("MNU_SR_SPEECHMAGIC_SYNC_USER_PROFILE");
        internal static readonly FunctionalityID MNU_SR_START_ADAPTATION = new FunctionalityID("MNU_SR_START_ADAPTATION");
        internal static readonly FunctionalityID MNU_SR_START_OFFLINE_RECOGNITION_QUEUE = new FunctionalityID("MNU_SR_START_OFFLINE_RECOGNITION_QUEUE");
        internal static readonly FunctionalityID MNU_SR_STOP_OFFLINE_RECOGNITION_QUEUE = new FunctionalityID("MNU_SR_STOP_OFFLINE_RECOGNITION_QUEUE");
        internal static readonly FunctionalityID MNU_SR_TRAIN_USER = new FunctionalityID("MNU_SR_TRAIN_USER");
        /// <summary>
        /// The MNU_TREE_ keys are distinct from the similarly worded MNU_FOLDER_ keys above. For
        /// example, MNU_TREE_FOLDER_PROPERTIES and MNU_FOLDER_PROPERTIES never compare equal.
        /// </summary>
        internal static readonly FunctionalityID MNU_TREE_CREATE_TOP_FOLDER = new FunctionalityID("MNU_TREE_CREATE_TOP_FOLDER");
        internal static readonly FunctionalityID MNU_TREE_DPM_FOLDER_PROPERTIES = new FunctionalityID("MNU_TREE_DPM_FOLDER_PROPERTIES");
        internal static readonly FunctionalityID MNU_TREE_FOLDER_PROPERTIES = new FunctionalityID("MNU_TREE_FOLDER_PROPERTIES");
        internal static readonly FunctionalityID MNU_TREE_REMOVE_FOLDER_FROM_TREE = new FunctionalityID("MNU_TREE_REMOVE_FOLDER_FROM_TREE");
        internal static readonly FunctionalityID MNU_VIEW_CAROUSEL = new FunctionalityID("MNU_VIEW_CAROUSEL");
        internal static readonly FunctionalityID MNU_VIEW_COLUMNS_DIALOG = new FunctionalityID("MNU_VIEW_COLUMNS_DIALOG");
        internal static readonly FunctionalityID MNU_VIEW_DEVICES_TREE = new FunctionalityID("MNU_VIEW_DEVICES_TREE");
        internal static readonly FunctionalityID MNU_VIEW_EDIT_FILTER = new FunctionalityID("MNU_VIEW_EDIT_FILTER");
        internal static readonly FunctionalityID MNU_VIEW_FILTERED_VIEW = new FunctionalityID("MNU_VIEW_FILTERED_VIEW");
        internal static readonly FunctionalityID MNU_VIEW_FILTER_PANEL = new FunctionalityID("MNU_VIEW_FILTER_PANEL");
        internal static readonly FunctionalityID MNU_VIEW_GRIDLINES = new FunctionalityID("MNU_VIEW_GRIDLINES");
        internal static readonly FunctionalityID MNU_VIEW_RECOGNITION_PANEL = new FunctionalityID("MNU_VIEW_RECOGNITION_PANEL");
        internal static readonly FunctionalityID MNU_VIEW_REFRESH_ACTUAL_FOLDER = new FunctionalityID("MNU_VIEW_REFRESH_ACTUAL_FOLDER");
        /// <summary>
        /// This key begins with the full MNU_VIEW_REFRESH_ACTUAL_FOLDER string, yet the two are
        /// still unequal, because ordinal equality needs the strings to match in full.
        /// </summary>
        internal static readonly FunctionalityID MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE = new FunctionalityID("MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE");
        internal static readonly FunctionalityID MNU_VIEW_RESET_UI = new FunctionalityID("MNU_VIEW_RESET_UI");
        internal static readonly FunctionalityID MNU_VIEW_SEARCH = new FunctionalityID("MNU_VIEW_SEARCH");
        internal static readonly FunctionalityID MNU_VIEW_SORT_TOP = new FunctionalityID("MNU_VIEW_SORT_TOP");
        internal static readonly FunctionalityID MNU_VIEW_STATUSBAR = new FunctionalityID("MNU_VIEW_STATUSBAR");
        internal static readonly FunctionalityID MNU_VIEW_TOOLBAR = new FunctionalityID("MNU_VIEW_TOOLBAR");
        internal static readonly FunctionalityID MNU_VIEW_TREE = new FunctionalityID("MNU_VIEW_TREE");
        /// <summary>
        /// The PR_ fields start here and, like the MNU_ ones, are plain Standard IDs with localized
        /// keys.
        /// </summary>
        internal static readonly FunctionalityID PR_CANCEL = new FunctionalityID("PR_CANCEL");
        internal static readonly FunctionalityID PR_CREATE_NEW_INDEX_MARKER = new FunctionalityID("PR_CREATE_NEW_INDEX_MARKER");
        internal static readonly FunctionalityID PR_DELETE_MARKED_SELECTION = new FunctionalityID("PR_DELETE_MARKED_SELECTION");
        internal static readonly FunctionalityID PR_FFWD = new FunctionalityID("PR_FFWD");
        internal static readonly FunctionalityID PR_FINISH = new FunctionalityID("PR_FINISH");
        /// <summary>
        /// Each adaptive-playback field passes the number in its key's suffix to
        /// AdaptivePlaybackHotkeyableFunctionalityID, so PB1 receives 1.
        /// </summary>
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB1 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB1", 1);
        /// <summary>
        /// PB10 sits between PB1 and PB2 only because the keys are sorted as strings. The number
        /// passed, 10 here, follows the suffix and not the position, so the fields cover 1 to 10.
        /// </summary>
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB10 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB10", 10);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB2 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB2", 2);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB3 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB3", 3);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB4 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB4", 4);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB5 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB5", 5);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB6 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB6", 6);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB7 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB7", 7);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB8 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB8", 8);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB9 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB9", 9);
        /// <summary>
        /// From here on the plain constructor is used again, so these fields return the Standard
        /// type and share none of the subclass numbers.
        /// </summary>
        internal static readonly FunctionalityID PR_GOTO_BEGINNING_OF_DICTATION = new FunctionalityID("PR_GOTO_BEGINNING_OF_DICTATION");
        internal static readonly FunctionalityID PR_GOTO_END_OF_DICTATION = new FunctionalityID("PR_GOTO_END_OF_DICTATION");
        internal static readonly FunctionalityID PR_GOTO_NEXT_SPOKEN_INSTR = new FunctionalityID("PR_GOTO_NEXT_SPOKEN_INSTR");
        internal static readonly FunctionalityID PR_GOTO_PREV_SPOKEN_INSTR = new FunctionalityID("PR_GOTO_PREV_SPOKEN_INSTR");
        internal static readonly FunctionalityID PR_INS_OVRWRITE_TOGGLE = new FunctionalityID("PR_INS_OVRWRITE_TOGGLE");
        internal static readonly FunctionalityID PR_MARK_BEGINNING_OF_SELECTION = new FunctionalityID("PR_MARK_BEGINNING_OF_SELECTION");
        internal static readonly FunctionalityID PR_MARK_END_OF_SELECTION = new FunctionalityID("PR_MARK_END_OF_SELECTION");
        /// <summary>
        /// Equal to any instance later built from the text "PR_PLAY", and unequal to every other
        /// field, including the toggle keys that also contain PLAY.
        /// </summary>
        internal static readonly FunctionalityID PR_PLAY = new FunctionalityID("PR_PLAY");
        internal static readonly FunctionalityID PR_REC_STOP_DICT_TOGGLE = new FunctionalityID("PR_REC_STOP_DICT_TOGGLE");
        internal static readonly FunctionalityID PR_REC_STOP_SPEC_INSTR_TOGGLE = new FunctionalityID("PR_REC_STOP_SPEC_INSTR_TOGGLE");
        internal static readonly FunctionalityID PR_REC_STOP_SPOKEN_INSTR_TOGGLE = new FunctionalityID("PR_REC_STOP_SPOKEN_INSTR_TOGGLE");
        internal static readonly FunctionalityID PR_REW = new FunctionalityID("PR_REW");
        internal static readonly FunctionalityID PR_START_NEW_SEQUENCE = new FunctionalityID("PR_START_NEW_SEQUENCE");
        internal static readonly FunctionalityID PR_STOP = new FunctionalityID("PR_STOP");
        internal static readonly FunctionalityID PR_SUSPEND = new FunctionalityID("PR_SUSPEND");
        internal static readonly FunctionalityID PR_UNDO_IN_RECORDER = new FunctionalityID("PR_UNDO_IN_RECORDER");
        /// <summary>
        /// This is the last field. Because static readonly fields initialize in declaration order,
        /// a field that referred to one declared below it would see null during initialization, but
        /// none of these fields refers to another.
        /// </summary>
        internal static readonly FunctionalityID PR_UNDO_MARKED_SELECTION = new FunctionalityID("PR_UNDO_MARKED_SELECTION");
    }
}
