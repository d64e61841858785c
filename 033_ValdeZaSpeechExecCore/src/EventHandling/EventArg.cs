using System;

namespace ValdeZa.SpeechExec.Core.EventHandling
{
    /// <summary>
    /// Event arguments that carry one value, which handlers may also set (e.g. to tell the raiser
    /// that they handled the event).
    /// </summary>
    public class EventArg<T> : EventArgs
    {
        public EventArg()
        {
        }

        public EventArg(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
