/*
 * Event data holding one long length value, fixed by the constructor and read through Length.
 */
using System;

namespace FendaVik
{
    public class LengthEventArgs : EventArgs
    {
        private long length;

        public LengthEventArgs(long length)
        {
            this.length = length;
        }

        public long Length 
        {
            get { return length; }
        }
    }
}
