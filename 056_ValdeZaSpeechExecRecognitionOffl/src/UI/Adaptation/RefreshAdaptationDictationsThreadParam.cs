/*
 * Wraps a progress callback in one object, so it can be handed over as a single thread parameter.
 */
using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.Recognition.Offline.UI.Adaptation
{
    public class RefreshAdaptationDictationsThreadParam
    {
        public IProgressCallback ProgressForm { get; set; }
    }
}
