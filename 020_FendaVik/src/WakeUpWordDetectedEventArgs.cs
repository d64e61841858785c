/*
 * Event data holding the detected wake-up word as a string, fixed by the constructor; unlike
 * OnWakeUpWordDetected, it carries no start or end positions.
 */
using System;

namespace FendaVik
{
    public class WakeUpWordDetectedEventArgs : EventArgs
    {

        private string wakeUpWord;

        public WakeUpWordDetectedEventArgs(string wakeUpWord)
        {
            this.wakeUpWord = wakeUpWord;
        }

        public string WakeUpWord
        {
            get { return wakeUpWord; }
        }
    }
}
