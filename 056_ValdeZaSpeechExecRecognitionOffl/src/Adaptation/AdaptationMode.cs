using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    /// <summary>
    /// The kinds of profile adaptation a finished dictation is used for; a flag set, so that both can be asked for
    /// at once. A dictation first extends the vocabulary (its unknown words), then adapts the acoustics.
    /// </summary>
    [Flags]
    public enum AdaptationMode
    {
        VocabularyExtension = 1,
        AcousticsAdaptation = 2,
    }
}
