namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Represents binding keys for Dragon dictation commands.
    /// </summary>
    public enum DragonCommandBindingKeys
    {
        /// <summary>
        /// Function key for Dragon.
        /// </summary>
        FunctionButton1,
        /// <summary>
        /// Function key for Dragon.
        /// </summary>
        FunctionButton2,
        /// <summary>
        /// Function key for Dragon.
        /// </summary>
        FunctionButton3,
        /// <summary>
        /// Function key for Dragon.
        /// </summary>
        FunctionButton4,
        /// <summary>
        /// EOL key in Dragon dictation.
        /// </summary>
        Eol,
        /// <summary>
        /// Insert/Overstrike key in Dragon.
        /// </summary>
        InsOvr,
        /// <summary>
        /// Instruction key in Dragon dictation.
        /// </summary>
        Instruction,
        /// <summary>
        /// Menu key in Dragon dictation.
        /// </summary>
        Menu,
        /// <summary>
        /// FastForward/SpeedControlFast key in Dragon dictation.
        /// </summary>
        FastForward,
        /// <summary>
        /// FastRewind/SpeedControlSlow key in Dragon dictation.
        /// </summary>
        FastRewind,
    }
}
