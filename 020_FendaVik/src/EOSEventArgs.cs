/*
 * Carries no values; raising an event with it is the whole signal.
 */
using System;

namespace FendaVik
{
    public class EOSEventArgs : EventArgs
    {

    }
}
