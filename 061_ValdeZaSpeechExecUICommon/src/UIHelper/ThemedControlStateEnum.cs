namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Represents the drawing state of a themed control.
    /// </summary>
    public enum ThemedControlStateEnum
    {
        /// <summary>
        /// Unspecified state.
        /// </summary>
        UNSPECIFIED = -1,

        /// <summary>
        /// Normal state.
        /// </summary>
        NORMAL = 1,

        /// <summary>
        /// Hot (hovered) state.
        /// </summary>
        HOT = 2,

        /// <summary>
        /// Pushed state.
        /// </summary>
        PUSHED = 3,

        /// <summary>
        /// Disabled state.
        /// </summary>
        DISABLED = 4
    }
}
