namespace ValdeZa.SpeechExec.Dictation.Resources {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DictationStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DictationStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.Dictation.Resources.DictationStrings", typeof(DictationStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to About....</summary>
        public static string ABOUT {
            get {
                return ResourceManager.GetString("ABOUT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to About the {0} module...</summary>
        public static string ABOUT_TITLE {
            get {
                return ResourceManager.GetString("ABOUT_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Append.</summary>
        public static string APPEND {
            get {
                return ResourceManager.GetString("APPEND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Audio Device Settings.</summary>
        public static string AUDIO_DEVICE_SETTINGS {
            get {
                return ResourceManager.GetString("AUDIO_DEVICE_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Audio Settings.</summary>
        public static string AUDIO_SETTINGS {
            get {
                return ResourceManager.GetString("AUDIO_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Automatic split found at this point. To enable SpeechViewer Pro to make use of this automatic split, you need to separate your main dictation into parts of less than 30 minutes prior to handing it off for transcription..</summary>
        public static string AUTOMATIC_SPLIT_INDICATOR {
            get {
                return ResourceManager.GetString("AUTOMATIC_SPLIT_INDICATOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Balance.</summary>
        public static string BALANCE {
            get {
                return ResourceManager.GetString("BALANCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Left.</summary>
        public static string CHANNEL_LEFT {
            get {
                return ResourceManager.GetString("CHANNEL_LEFT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to L.</summary>
        public static string CHANNEL_LEFT_SHORT {
            get {
                return ResourceManager.GetString("CHANNEL_LEFT_SHORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Channels.</summary>
        public static string CHANNEL_MODE {
            get {
                return ResourceManager.GetString("CHANNEL_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mono.</summary>
        public static string CHANNEL_MONO {
            get {
                return ResourceManager.GetString("CHANNEL_MONO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Right.</summary>
        public static string CHANNEL_RIGHT {
            get {
                return ResourceManager.GetString("CHANNEL_RIGHT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to R.</summary>
        public static string CHANNEL_RIGHT_SHORT {
            get {
                return ResourceManager.GetString("CHANNEL_RIGHT_SHORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stereo.</summary>
        public static string CHANNEL_STEREO {
            get {
                return ResourceManager.GetString("CHANNEL_STEREO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.</summary>
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Compact View.</summary>
        public static string COMPACT_VIEW {
            get {
                return ResourceManager.GetString("COMPACT_VIEW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Convert.</summary>
        public static string CONVERT {
            get {
                return ResourceManager.GetString("CONVERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create new index marker....</summary>
        public static string CREATE_NEW_INDEX_MARKER {
            get {
                return ResourceManager.GetString("CREATE_NEW_INDEX_MARKER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Decrease.</summary>
        public static string DECREASE {
            get {
                return ResourceManager.GetString("DECREASE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete.</summary>
        public static string DELETE {
            get {
                return ResourceManager.GetString("DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Instruction....</summary>
        public static string DELETE_SPECIAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("DELETE_SPECIAL_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dictation Module.</summary>
        public static string DICTATION_MODULE_NAME {
            get {
                return ResourceManager.GetString("DICTATION_MODULE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dictation Properties.</summary>
        public static string DICTATION_PROPERTIES {
            get {
                return ResourceManager.GetString("DICTATION_PROPERTIES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to end.</summary>
        public static string END {
            get {
                return ResourceManager.GetString("END", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EOL.</summary>
        public static string EOL {
            get {
                return ResourceManager.GetString("EOL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fast Forward.</summary>
        public static string FAST_FORWARD {
            get {
                return ResourceManager.GetString("FAST_FORWARD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fast Rewind.</summary>
        public static string FAST_REWIND {
            get {
                return ResourceManager.GetString("FAST_REWIND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finish Recording.</summary>
        public static string FINISH {
            get {
                return ResourceManager.GetString("FINISH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Full View.</summary>
        public static string FULL_MODE {
            get {
                return ResourceManager.GetString("FULL_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help...</summary>
        public static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to start.</summary>
        public static string HOME {
            get {
                return ResourceManager.GetString("HOME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Increase.</summary>
        public static string INCREASE {
            get {
                return ResourceManager.GetString("INCREASE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert.</summary>
        public static string INSERT {
            get {
                return ResourceManager.GetString("INSERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Length.</summary>
        public static string LENGTH {
            get {
                return ResourceManager.GetString("LENGTH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mark begin.</summary>
        public static string MARKBEG {
            get {
                return ResourceManager.GetString("MARKBEG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mark end.</summary>
        public static string MARKEND {
            get {
                return ResourceManager.GetString("MARKEND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record.</summary>
        public static string MENU_DICTATION {
            get {
                return ResourceManager.GetString("MENU_DICTATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit.</summary>
        public static string MENU_EDIT {
            get {
                return ResourceManager.GetString("MENU_EDIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File.</summary>
        public static string MENU_FILE {
            get {
                return ResourceManager.GetString("MENU_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help.</summary>
        public static string MENU_HELP {
            get {
                return ResourceManager.GetString("MENU_HELP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Indexes.</summary>
        public static string MENU_INDEXES {
            get {
                return ResourceManager.GetString("MENU_INDEXES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Instructions.</summary>
        public static string MENU_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("MENU_INSTRUCTIONS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings.</summary>
        public static string MENU_SETTINGS {
            get {
                return ResourceManager.GetString("MENU_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View.</summary>
        public static string MENU_VIEW {
            get {
                return ResourceManager.GetString("MENU_VIEW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next index.</summary>
        public static string NEXT_INDEX {
            get {
                return ResourceManager.GetString("NEXT_INDEX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Forward.</summary>
        public static string NEXT_SPOKEN_INSTRUCTION {
            get {
                return ResourceManager.GetString("NEXT_SPOKEN_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overwrite.</summary>
        public static string OVERWRITE {
            get {
                return ResourceManager.GetString("OVERWRITE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play/Pause.</summary>
        public static string PLAY_PAUSE {
            get {
                return ResourceManager.GetString("PLAY_PAUSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play Instruction....</summary>
        public static string PLAY_SPECIAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("PLAY_SPECIAL_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position.</summary>
        public static string POSITION {
            get {
                return ResourceManager.GetString("POSITION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Previous index.</summary>
        public static string PREVIOUS_INDEX {
            get {
                return ResourceManager.GetString("PREVIOUS_INDEX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Back.</summary>
        public static string PREVIOUS_SPOKEN_INSTRUCTION {
            get {
                return ResourceManager.GetString("PREVIOUS_SPOKEN_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Priority.</summary>
        public static string PRIORITY {
            get {
                return ResourceManager.GetString("PRIORITY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zentevik SpeechExec Pro Dictate.</summary>
        public static string PRODUCT_NAME {
            get {
                return ResourceManager.GetString("PRODUCT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Read-Only.</summary>
        public static string READ_ONLY {
            get {
                return ResourceManager.GetString("READ_ONLY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record.</summary>
        public static string RECORD {
            get {
                return ResourceManager.GetString("RECORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record Instruction....</summary>
        public static string RECORD_SPECIAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("RECORD_SPECIAL_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record instructions.</summary>
        public static string RECORD_SPOKEN_INSTRUCTION {
            get {
                return ResourceManager.GetString("RECORD_SPOKEN_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record Volume.</summary>
        public static string RECORD_VOLUME {
            get {
                return ResourceManager.GetString("RECORD_VOLUME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recording Mode.</summary>
        public static string RECORDING_MODE {
            get {
                return ResourceManager.GetString("RECORDING_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remaining time.</summary>
        public static string REMAINING_TIME {
            get {
                return ResourceManager.GetString("REMAINING_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Output Folder.</summary>
        public static string SELECT_OUTPUT_FOLDER {
            get {
                return ResourceManager.GetString("SELECT_OUTPUT_FOLDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Sound Card.</summary>
        public static string SELECT_PLAYBACK_DEVICE {
            get {
                return ResourceManager.GetString("SELECT_PLAYBACK_DEVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send.</summary>
        public static string SEND {
            get {
                return ResourceManager.GetString("SEND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Speed.</summary>
        public static string SPEED {
            get {
                return ResourceManager.GetString("SPEED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start new sequence.</summary>
        public static string START_NEW_SEQUENCE {
            get {
                return ResourceManager.GetString("START_NEW_SEQUENCE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fast Forward.</summary>
        public static string STATE_FAST_FORWARD {
            get {
                return ResourceManager.GetString("STATE_FAST_FORWARD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fast Rewind.</summary>
        public static string STATE_FAST_REWIND {
            get {
                return ResourceManager.GetString("STATE_FAST_REWIND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Playback.</summary>
        public static string STATE_PLAYBACK {
            get {
                return ResourceManager.GetString("STATE_PLAYBACK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record.</summary>
        public static string STATE_RECORD {
            get {
                return ResourceManager.GetString("STATE_RECORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pause.</summary>
        public static string STATE_RECORD_PAUSE {
            get {
                return ResourceManager.GetString("STATE_RECORD_PAUSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stopped.</summary>
        public static string STATE_STOP {
            get {
                return ResourceManager.GetString("STATE_STOP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode.</summary>
        public static string STATUS_MODE {
            get {
                return ResourceManager.GetString("STATUS_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Double click to enter instruction.</summary>
        public static string STATUS_SPECIAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("STATUS_SPECIAL_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop.</summary>
        public static string STOP {
            get {
                return ResourceManager.GetString("STOP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Suspend.</summary>
        public static string SUSPEND {
            get {
                return ResourceManager.GetString("SUSPEND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Audio Settings.</summary>
        public static string TITLE_AUDIO_SETTINGS {
            get {
                return ResourceManager.GetString("TITLE_AUDIO_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tone.</summary>
        public static string TONE {
            get {
                return ResourceManager.GetString("TONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transcription Module.</summary>
        public static string TRANSCRIPTION_MODULE_NAME {
            get {
                return ResourceManager.GetString("TRANSCRIPTION_MODULE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undo.</summary>
        public static string UNDO {
            get {
                return ResourceManager.GetString("UNDO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Index Mark.</summary>
        public static string UNMARK {
            get {
                return ResourceManager.GetString("UNMARK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Untitled.</summary>
        public static string UNTITILED {
            get {
                return ResourceManager.GetString("UNTITILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop speaking.</summary>
        public static string VA_STOP {
            get {
                return ResourceManager.GetString("VA_STOP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit.</summary>
        public static string VIEW_EDIT {
            get {
                return ResourceManager.GetString("VIEW_EDIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View All Instructions....</summary>
        public static string VIEW_SPECIAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("VIEW_SPECIAL_INSTRUCTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View Instructions.</summary>
        public static string VIEW_SPOKEN_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("VIEW_SPOKEN_INSTRUCTIONS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dictation Toolbar.</summary>
        public static string VIEW_TOOLBAR {
            get {
                return ResourceManager.GetString("VIEW_TOOLBAR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume.</summary>
        public static string VOLUME {
            get {
                return ResourceManager.GetString("VOLUME", resourceCulture);
            }
        }
    }
}
