using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation.EventHandling
{
    /// <summary>Progress of collecting the dictations for adaptation; a handler may cancel the collection.</summary>
    public class DictCollectProgressEventArgs : AdaptationProgressEventArgsBase
    {
        public DictCollectProgressEventArgs(string description, AdaptationOperationState state)
            : base(0, description, state)
        {
        }
    }

    public delegate void DictCollectProgressEventHandler(DictCollectProgressEventArgs e);
}
