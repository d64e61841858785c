/*
 * Exposes an event so subscribers learn of setting changes.
 */
using System;

namespace ValdeZa.SpeechExec.Core.Interfaces
{
    public interface ISettingModifier
    {
        event EventHandler SettingChanged;
    }
}
