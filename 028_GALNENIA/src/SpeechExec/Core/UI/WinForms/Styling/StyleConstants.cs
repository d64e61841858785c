/*
 * Defines fixed RGB colors for shared WinForms styling; the notification title bar fills its
 * background with a vertical gradient from the start color to the end color.
 */
using System.Drawing;

namespace SpeechExec.Core.UI.WinForms.Styling
{
    public class StyleConstants
    {
        public static readonly Color DefaultForeColor = Color.FromArgb(42, 90, 125);
        public static readonly Color DefaultWindowBackgroundColor = Color.FromArgb(230, 242, 251);
        public static readonly Color DefaultFrameBorderColor = Color.FromArgb(75, 150, 204);
        /// <summary>
        /// Top edge of the title-bar gradient, lighter than the end color, so the bar darkens
        /// downward.
        /// </summary>
        public static readonly Color DefaultGradientStartColor = Color.FromArgb(246, 251, 255);
        public static readonly Color DefaultGradientEndColor = Color.FromArgb(191, 223, 246);
    }
}
