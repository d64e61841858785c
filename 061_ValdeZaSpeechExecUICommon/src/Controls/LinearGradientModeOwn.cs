using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Enumeration of the modes a <see cref="System.Drawing.Drawing2D.LinearGradientBrush"/>
    /// may have.
    /// </summary>
    /// <remarks>
    /// Used to control the look of a panel.
    /// </remarks>
    public enum LinearGradientModeOwn
    {
        /// <summary>
        /// The first four members match LinearGradientMode in name and number. None, value 4, has
        /// no counterpart there and must be handled before any cast.
        /// </summary>
        Horizontal = 0,
        Vertical = 1,
        ForwardDiagonal = 2,
        BackwardDiagonal = 3,
        None = 4
    }
}
