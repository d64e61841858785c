using System;

namespace SpeechExec.Recognition.SpeechMagic.Enums
{
    /// <summary>
    /// Where a vocal command may be used: in the autotext editor, and in a recorder while
    /// recording in command mode or in dictation.
    /// </summary>
    [Flags]
    internal enum CommandAvailability
    {
        None = 0,
        AutotextEditor = 1,
        RecorderCommandMode = 2,
        RecorderRecordingMode = 4,
    }
}
