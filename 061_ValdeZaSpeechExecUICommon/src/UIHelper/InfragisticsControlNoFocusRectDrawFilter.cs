using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Implements IUIElementDrawFilter to turn off the drawing of the dotted focus rect.
    /// </summary>
    public class InfragisticsControlNoFocusRectDrawFilter : IUIElementDrawFilter
    {

        /// <summary>
        /// Called before drawing to give the filter a chance to specify whether drawing
        /// for this phase should be skipped by the control.
        /// </summary>
        /// <param name="drawPhase">The phase of drawing operation currently taking place.
        /// This corresponds to the current call to its DrawElement method. The phase
        /// will only ever be one DrawPhase value and not a combination.</param>
        /// <param name="drawParams">A UIElementDrawParams instance providing information
        /// about the current drawing operation.</param>
        /// <returns>True if the control should skip the drawing operation for this phase;
        /// otherwise false.</returns>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Returning true tells the control to skip the phase; since only the focus phase is
            // filtered, only the dotted focus rectangle is suppressed.
            return true;
        }

        /// <summary>
        /// Called by the control's UIElement tree to determine what drawing phases the
        /// element has an interest in. 
        /// </summary>
        /// <param name="drawParams">A UIElementDrawParams instance providing information
        /// about the current drawing phase.</param>
        /// <returns>A DrawPhase enumeration the specifying the phases of drawing for 
        /// which the filter is to have its DrawElement method called. Values can be 
        /// combined via the binary OR operator.</returns>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Limits the filter to the focus-drawing phase so all other drawing is left untouched.
            return DrawPhase.BeforeDrawFocus;
        }
    }
}
