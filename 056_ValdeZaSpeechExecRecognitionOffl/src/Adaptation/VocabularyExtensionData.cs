using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Data;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    /// <summary>The words to add to one Dragon profile's vocabulary, and the dictations they come from.</summary>
    public class VocabularyExtensionData
    {
        public VocabularyExtensionData(VocabularyEntry[] unknownWords)
            : this(unknownWords, null)
        {
        }

        public VocabularyExtensionData(VocabularyEntry[] unknownWords, IDictationProperty[] dictationProperties)
        {
            UnknownWords = unknownWords;
            DictationProperties = dictationProperties;
        }

        public VocabularyEntry[] UnknownWords { get; set; }

        public IDictationProperty[] DictationProperties { get; set; }
    }
}
