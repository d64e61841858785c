using ValdeZa.SpeechExec.Core.Attributes;

namespace ValdeZa.SpeechExec.UICommon.Windows.Teaser
{
    /// <summary>
    /// Enumerates types of teaser texts available
    /// </summary>
    public enum TeaserType
    {
        /// <summary>
        /// Explicit values. SpeechLive is 0 and so the default.
        /// </summary>
        SpeechLive = 0,
        SpeechRecognition = 1,
    }
}
