/*
 * Event data holding one Quality value, fixed by the constructor and exposed as CurrentQuality.
 */
using System;

namespace FendaVik
{
    public class QualityEventArgs : EventArgs
    {
        private Quality quality;

        public QualityEventArgs(Quality quality)
        {
            this.quality = quality;
        }

        public Quality CurrentQuality 
        {
            get { return quality; }
        }
    }
}
