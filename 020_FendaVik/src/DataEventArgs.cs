/*
 * Event data pairing a byte buffer with a duration in milliseconds; the array reference is stored
 * as given, so Data returns the caller's own buffer.
 */
using System;

namespace FendaVik
{
    public class DataEventArgs : EventArgs
    {
        private int sizeMs;
        private byte[] data;

        public DataEventArgs(byte[] data, int sizeMs)
        {
            this.sizeMs = sizeMs;
            this.data = data;
        }
    
        public byte[] Data
        {
            get { return data; }
        }
        
        public int SizeMs
        {
            get { return sizeMs; }
        }
    }
}
