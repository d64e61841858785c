using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls.Notification
{
    /// <summary>
    /// The <see cref="NotifyWindowTitleBarPanel"/> class implements the title bar at the top of the window with a custom gradient background.
    /// </summary>
    internal class NotifyWindowTitleBarPanel : Panel
    {
        /// <summary>
        /// Render the background.
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>All CreateGraphic calls include a try-catch, as the call can occasionally fail.</remarks>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Call the base method to handle any extraneous background rendering.
            try
            {
                // Exceptions from the base background paint are swallowed so the gradient still
                // gets drawn.
                base.OnPaintBackground(e);
            }
            catch
            {
            }

            // Drawing goes through a new Graphics from CreateGraphics rather than e.Graphics; if
            // creating or filling fails, the base background is painted as a fallback.
            try
            {
                // use a vertical gradient background
                using (var g = this.CreateGraphics())
                {
                    var rect = ClientRectangle;
                    // The gradient runs top to bottom across the full client area.
                    using (var brush = new LinearGradientBrush(rect, StyleConstants.DefaultGradientStartColor, StyleConstants.DefaultGradientEndColor, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, rect);
                    }
                }
            }
            catch
            {
                base.OnPaintBackground(e);
            }
        }
    }
}
