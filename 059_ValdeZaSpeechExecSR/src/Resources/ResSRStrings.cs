/*
 * Exposes user-facing label and message strings for the speech-recognition component as static
 * read-only properties. Each one forwards, on every read, to the same-named member of SRStrings,
 * with no caching, checks or formatting of its own. Unlike ResSRCommands, this class has no
 * Language setter and never assigns a culture, so the culture of the returned text is decided
 * outside this class. Going by their names, the members cover filename labels, cancel texts,
 * context-adaptation texts, errors and engine progress messages.
 */
using ValdeZa.SpeechExec.SR.Resources;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.SR.Resources
{
    public sealed class ResSRStrings
    {
        /// <summary>
        /// The correction and recognition filename labels are two independent entries, each read
        /// fresh from SRStrings on every access.
        /// </summary>
        public static string TEXT_SPEECHEXEC_CORRECTION_FILENAMES
        {
            get
            {
                return SRStrings.TEXT_SPEECHEXEC_CORRECTION_FILENAMES;
            }
        }
        public static string TEXT_SPEECHEXEC_RECOGNITION_FILENAMES
        {
            get
            {
                return SRStrings.TEXT_SPEECHEXEC_RECOGNITION_FILENAMES;
            }
        }

        /// <summary>
        /// The title and the body of the cancel notice are separate properties, so a caller showing
        /// both must read each one.
        /// </summary>
        public static string CANCELING_BACKGROUND_SPEECH_RECOGNITION_TITLE
        {
            get
            {
                return SRStrings.CANCELING_BACKGROUND_SPEECH_RECOGNITION_TITLE;
            }
        }
        public static string CANCELING_BACKGROUND_SPEECH_RECOGNITION
        {
            get
            {
                return SRStrings.CANCELING_BACKGROUND_SPEECH_RECOGNITION;
            }
        }
        /// <summary>
        /// This label and the adaptation description below it are independent lookups, and neither
        /// depends on the other having been read.
        /// </summary>
        public static string CONTEXT_ADAPTATION
        {
            get
            {
                return SRStrings.CONTEXT_ADAPTATION;
            }
        }
        public static string ADAPTING_LEXICON_OF_SR_ENGINE_TO_THE_SPECIFIED_FILE
        {
            get
            {
                return SRStrings.ADAPTING_LEXICON_OF_SR_ENGINE_TO_THE_SPECIFIED_FILE;
            }
        }

        /// <summary>
        /// Every ERROR_MESSAGE_ property returns only the text. Nothing here raises, logs or shows
        /// it; that is left to the caller.
        /// </summary>
        public static string ERROR_MESSAGE_ENCRYPTED_DICTATION_NOT_SUPPORTED
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_ENCRYPTED_DICTATION_NOT_SUPPORTED;
            }
        }
        public static string ERROR_MESSAGE_ERROR_OCCURED_DURING_RECOGNITION
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_ERROR_OCCURED_DURING_RECOGNITION;
            }
        }
        public static string ERROR_MESSAGE_DICTATION_PROP_NOT_AVAILABLE
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_DICTATION_PROP_NOT_AVAILABLE;
            }
        }
        /// <summary>
        /// The platform-specific messages for 2000, Vista and XP are three separate properties.
        /// Nothing in this class inspects the running operating system, so choosing among them
        /// rests with the caller.
        /// </summary>
        public static string ERROR_MESSAGE_ONLY_SUPPORT_UNDER_VISTA
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_ONLY_SUPPORT_UNDER_VISTA;
            }
        }
        public static string ERROR_MESSAGE_PLATFORM_NOT_SUPPORTED_2000
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_PLATFORM_NOT_SUPPORTED_2000;
            }
        }
        public static string ERROR_MESSAGE_PLATFORM_NOT_SUPPORTED_VISTA
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_PLATFORM_NOT_SUPPORTED_VISTA;
            }
        }
        public static string ERROR_MESSAGE_PLATFORM_NOT_SUPPORTED_XP
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_PLATFORM_NOT_SUPPORTED_XP;
            }
        }
        /// <summary>
        /// This error text and MESSAGE_INITIALIZING_SRENGINE further down are distinct members, one
        /// for failure and one for progress, and both forward straight to SRStrings.
        /// </summary>
        public static string ERROR_MESSAGE_ERROR_DURING_INITIALIZING_SRENGINE
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_ERROR_DURING_INITIALIZING_SRENGINE;
            }
        }
        public static string ERROR_MESSAGE_NO_SPECIFIED_SRENGINE
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_NO_SPECIFIED_SRENGINE;
            }
        }
        /// <summary>
        /// MESSAGE_INITIALIZING and the SRENGINE-specific variants that follow are kept as separate
        /// entries. A caller picks one by name, and no property here falls back to another.
        /// </summary>
        public static string MESSAGE_INITIALIZING
        {
            get
            {
                return SRStrings.MESSAGE_INITIALIZING;
            }
        }
        /// <summary>
        /// Both Dragon warnings are plain strings. Whether a warning applies is not checked here.
        /// </summary>
        public static string MESSAGE_WARNING_CURRENT_DRAGON_NOT_SUPPORTED_REFER_TO_README
        {
            get
            {
                return SRStrings.MESSAGE_WARNING_CURRENT_DRAGON_NOT_SUPPORTED_REFER_TO_README;
            }
        }
        public static string MESSAGE_WARNING_DRAGON_MAY_NOT_BE_INSTALLED
        {
            get
            {
                return SRStrings.MESSAGE_WARNING_DRAGON_MAY_NOT_BE_INSTALLED;
            }
        }
        public static string MESSAGE_INITIALIZING_SRENGINE_FIRST_TIME
        {
            get
            {
                return SRStrings.MESSAGE_INITIALIZING_SRENGINE_FIRST_TIME;
            }
        }
        public static string MESSAGE_INITIALIZING_SRENGINE
        {
            get
            {
                return SRStrings.MESSAGE_INITIALIZING_SRENGINE;
            }
        }
        public static string MESSAGE_DEINITIALIZE_SRENGINE
        {
            get
            {
                return SRStrings.MESSAGE_DEINITIALIZE_SRENGINE;
            }
        }
        public static string MESSAGE_DEINITIALIZE
        {
            get
            {
                return SRStrings.MESSAGE_DEINITIALIZE;
            }
        }
        public static string MESSAGE_UPDATING_SRENGINE_SETTINGS
        {
            get
            {
                return SRStrings.MESSAGE_UPDATING_SRENGINE_SETTINGS;
            }
        }
        /// <summary>
        /// This progress text has an error counterpart,
        /// ERROR_MESSAGE_DURING_INITIALIZING_SR_ONLY_PLAY, further down, and each reads its own
        /// SRStrings member.
        /// </summary>
        public static string MESSAGE_INITIALIZING_SR_ONLY_PLAY
        {
            get
            {
                return SRStrings.MESSAGE_INITIALIZING_SR_ONLY_PLAY;
            }
        }
        public static string ERROR_MESSAGE_DICTATION_NOT_VALID
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_DICTATION_NOT_VALID;
            }
        }
        /// <summary>
        /// The audio-format and audio-conversion errors are separate entries, so a caller reporting
        /// a failure must pick the one matching the step that failed.
        /// </summary>
        public static string ERROR_MESSAGE_ERROR_DURING_GET_SET_AUDIO_FORMAT
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_ERROR_DURING_GET_SET_AUDIO_FORMAT;
            }
        }
        public static string ERROR_MESSAGE_ERROR_DURING_CONVERSION_AUDIO_FILES
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_ERROR_DURING_CONVERSION_AUDIO_FILES;
            }
        }
        public static string ERROR_MESSAGE_PATH_NOT_VALID
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_PATH_NOT_VALID;
            }
        }
        /// <summary>
        /// This name starts with MESSAGE_ERROR_ rather than ERROR_MESSAGE_, as does the entry after
        /// it. Callers must use the exact spelling, since properties resolve by name at compile
        /// time.
        /// </summary>
        public static string MESSAGE_ERROR_ERROR_DURING_COPY
        {
            get
            {
                return SRStrings.MESSAGE_ERROR_ERROR_DURING_COPY;
            }
        }
        public static string MESSAGE_ERROR_ERROR_DURING_OPENING_DICTATION_RECOG
        {
            get
            {
                return SRStrings.MESSAGE_ERROR_ERROR_DURING_OPENING_DICTATION_RECOG;
            }
        }
        public static string ERROR_MESSAGE_DURING_INITIALIZING_SR_ONLY_PLAY
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_DURING_INITIALIZING_SR_ONLY_PLAY;
            }
        }
        /// <summary>
        /// This transcription error and the recognition error near the top of the class map to
        /// different SRStrings members, even though both relate to recognition.
        /// </summary>
        public static string ERROR_MESSAGE_DURING_TRANSCRIBING_DICTATION
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_DURING_TRANSCRIBING_DICTATION;
            }
        }

        /// <summary>
        /// Last entry; like the rest, it returns the SRStrings value as is, including any
        /// placeholders it may contain, and leaves any formatting to the caller.
        /// </summary>
        public static string ERROR_MESSAGE_EXTERNAL_RECOGNIZING
        {
            get
            {
                return SRStrings.ERROR_MESSAGE_EXTERNAL_RECOGNIZING;
            }
        }
    }
}
