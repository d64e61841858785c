/*
 * Event data holding one int position, fixed by the constructor and read through Position.
 */
using System;

namespace FendaVik
{
    public class PositionEventArgs : EventArgs
    {
        private int position;

        public PositionEventArgs(int position)
        {
            this.position = position;
        }
        public int Position
        {
            get { return position; } 
        }
    }
}
