/*
 * Wraps one RecognitionState as event data, set once in the constructor and exposed read-only
 * through State; this is the Enums namespace type, not the Common alias.
 */
using System;
using ValdeZa.SpeechExec.Recognition.Enums;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public class RecognitionStateEventArgs : EventArgs
    {
        private readonly RecognitionState _state;

        public RecognitionStateEventArgs(RecognitionState state)
        {
            Trace.LogEnter("RecognitionStateEventArgs", "RecognitionStateEventArgs");

            _state = state;
        }

        public RecognitionState State
        {
            get { return _state; }
        }
    }
}
