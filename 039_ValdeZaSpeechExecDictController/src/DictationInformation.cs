/*
 * Bundles one dictation's property view with optional file and audio details, all built in the
 * internal constructor from a Dictation and a property configuration. The property wrapper is
 * always created, while the file and audio wrappers are left null when the dictation's values
 * equal their Empty markers, so callers must check for null.
 */
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// This class provides information about audio data and dictation properties.
    /// An instance is returned by Dictation.GetInformation.
    /// </summary>
    public class DictationInformation
    {
        private IDictationFileAudioInformation m_dictFileAudioInformation;
        private IDictationFileInformation m_dictFileInformation;
        private IDictationProperty m_dictProperty;

        internal DictationInformation(Dictation dict, DictationPropertyConfiguration oDictPropConfig, bool bReadProperties)
        {
            Trace.LogEnter("DictationInformation", "DictationInformation", "{0}", bReadProperties);
            // bReadProperties is passed on unchanged; whether properties are read now is decided
            // by DictationProperty.
            m_dictProperty = new DictationProperty(dict, oDictPropConfig, bReadProperties);

            var dictFileInfo = dict.FileProperties;

            // Null, not a wrapper around the Empty value, tells callers that no file information
            // exists.
            m_dictFileInformation =
                (dictFileInfo == SFileProperties.Empty)
                ? null
                : new DictationFileInformation(dictFileInfo);

            var dictAudioInfo = dict.AudioProperties;

            m_dictFileAudioInformation =
                (dictAudioInfo == SAudioProperties.Empty)
                ? null
                : new DictationFileAudioInformation(dictAudioInfo);
        }

        public IDictationFileAudioInformation AudioInformation
        {
            get
            {
                return m_dictFileAudioInformation;
            }
            set
            {
                // The setters replace a wrapper without any check, so null can be assigned.
                m_dictFileAudioInformation = value;
            }
        }

        public IDictationFileInformation FileInformation
        {
            get
            {
                return m_dictFileInformation;
            }
            set
            {
                m_dictFileInformation = value;
            }
        }

        public IDictationProperty DictationProperty
        {
            get
            {
                return m_dictProperty;
            }
            set
            {
                m_dictProperty = value;
            }
        }
    }
}
