/*
 * Event data that carries one long block id, fixed by the constructor and read back through Id.
 */
using System;

namespace FendaVik
{
    public class BlockPlayedEventArgs : EventArgs
    {
        private long id;

        public BlockPlayedEventArgs(long id)
        {
            this.id = id;
        }

        public long Id
        {
            get { return id; }
        }
    }
}
