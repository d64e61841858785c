namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// Outcome of a device operation of the configuration wizard.
    /// </summary>
    public enum enDevConfWizResult
    {
        /// <summary>The device took the command and restarts on its own after a short time.</summary>
        OKTimeout = 1,
        /// <summary>No device of the asked type is connected.</summary>
        NoDevice = 2
    }

    /// <summary>
    /// Pedal layout of the connected foot control.
    /// </summary>
    public enum enFootControlPedalStyle
    {
        /// <summary>No foot control is connected.</summary>
        None = 0,
        /// <summary>A foot control of the usual layout (rewind, play, fast forward).</summary>
        Standard = 1
    }
}
