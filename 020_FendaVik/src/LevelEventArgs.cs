/*
 * Event data holding one long level value, fixed by the constructor and read through Level.
 */
using System;

namespace FendaVik
{
    public class LevelEventArgs : EventArgs
    {
        private long level;

        public LevelEventArgs(long level)
        {
            this.level = level;
        }

        public long Level 
        {
            get { return level; }
        }
    }
}
