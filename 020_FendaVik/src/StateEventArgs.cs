/*
 * Event data holding one State value, fixed by the constructor and exposed as CurrentState.
 */
using System;

namespace FendaVik
{
    public class StateEventArgs : EventArgs
    {
        private State state;

        public StateEventArgs(State state)
        {
            this.state = state;
        }
        public State CurrentState 
        {
            get { return state; }
        }
    }
}
