using System.Drawing;

namespace ValdeZa.SpeechExec.Updater.Styling
{
    /// <summary>
    /// The updater's style constants (same values as the WinForms core's StyleConstants).
    /// </summary>
    internal class StyleConstants
    {
        /// <summary>   Colors by default. </summary>
        public static readonly Color DefaultForeColor = Color.FromArgb(42, 90, 125);
        public static readonly Color DefaultWindowBackgroundColor = Color.FromArgb(230, 242, 251);
    }
}
