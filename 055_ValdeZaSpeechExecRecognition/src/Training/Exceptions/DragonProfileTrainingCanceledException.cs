/*
 * Signals that a subscriber cancelled a profile training step while it was in progress.
 */
using System;

namespace ValdeZa.SpeechExec.Recognition.Training.Exceptions
{
    public class DragonProfileTrainingCanceledException : Exception
    {       
        public DragonProfileTrainingCanceledException() { }
    }
}
