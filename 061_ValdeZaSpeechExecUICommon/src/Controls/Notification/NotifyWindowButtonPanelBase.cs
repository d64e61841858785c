using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.Notification
{
    /// <summary>
    /// Base class for buttons located on the title bar of a notification window.
    /// </summary>
    public abstract class NotifyWindowButtonPanelBase : Panel
    {
        #region Drawing
        /// <summary>
        /// Custom drawing runs after the base paint so it lands on top of the background and
        /// border; it is skipped in the designer.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (System.Exception)
            {
                throw;
            }

            if (!this.DesignMode)
            {
                performCustomPainting(e.Graphics);
            }
        }

        /// <summary>
        /// Template method that derived classes may implement to perform customized drawing.
        /// </summary>
        /// <remarks>It is better to use this method than to override OnPaint since this method does not interfere with the background drawing, the border drawing,
        /// and the dock child activation code.</remarks>
        /// <param name="g">Passed to the implementing class from <see cref="PaintEventArgs.Graphics"/> when overriding OnPaint.</param>
        protected virtual void performCustomPainting(Graphics g)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Client area shrunk by two pixels in each dimension, anchored at the origin; a 20x20
        /// panel yields a 0,0,18,18 rectangle.
        /// </summary>
        public virtual Rectangle AdjustedClientRectangle
        {
            get
            {
                Rectangle clientRect = ClientRectangle;
                return new Rectangle(0, 0, clientRect.Width - 2, clientRect.Height - 2);
            }
        }
        #endregion
    }
}
