/*
 * Drives a title-bar button's look from the mouse. Each move, leave or press calls
 * updateButtonStateAndInvalidate, which gets NORMAL, HOT or PUSHED from the cursor's screen
 * position and pressed buttons through getCurrentButtonState. BackgroundImage is swapped only when
 * that state differs from the stored one. Derived constructors set NORMAL_STATE_IMAGE and fill
 * PANEL_STATE_IMAGES, and any state without an image falls back to the normal one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.UICommon.Controls.Notification
{
    /// <summary>
    /// Base class for buttons located on the title bar of a notification window.
    /// </summary>
    public abstract class NotifyWindowHottrackableButtonPanelBase : NotifyWindowButtonPanelBase
    {
        #region Member Fields

        /// <summary>
        /// Holds the images for non-normal states. A NORMAL key here is never read, because the
        /// normal look always comes from NORMAL_STATE_IMAGE.
        /// </summary>
        protected Dictionary<UIHelper.ThemedControlStateEnum, Image> PANEL_STATE_IMAGES = new Dictionary<UIHelper.ThemedControlStateEnum, Image>();

        private Image m_NormalStateImage = null;

        /// <summary>
        /// Starts as UNSPECIFIED, which getCurrentButtonState never returns, so the first update
        /// always counts as a change and assigns a background.
        /// </summary>
        private UIHelper.ThemedControlStateEnum m_ThemedButtonState = UIHelper.ThemedControlStateEnum.UNSPECIFIED;
        #endregion

        #region Construction
        public NotifyWindowHottrackableButtonPanelBase()
        {
            // Center shows each state bitmap at its own size in the middle of the panel.
            this.BackgroundImageLayout = ImageLayout.Center;
        }
        #endregion

        #region Properties
        public UIHelper.ThemedControlStateEnum ThemedButtonState
        {
            get { return m_ThemedButtonState; }
            protected set
            {
                if (m_ThemedButtonState != value)
                {
                    m_ThemedButtonState = value;
                }
            }
        }

        /// <summary>
        /// The background image to display when the button is not hovered over by the mouse.
        /// </summary>
        protected Image NORMAL_STATE_IMAGE
        {
            get { return m_NormalStateImage; }
            set
            {
                m_NormalStateImage = value;
                // A background is assigned only when the recomputed state changes. In a derived
                // constructor this is the first update, coming from UNSPECIFIED, so the normal
                // image does appear.
                updateButtonStateAndInvalidate();
            }
        }
        #endregion

        #region Events
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            updateButtonStateAndInvalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            Trace.LogEnter(nameof(NotifyWindowHottrackableButtonPanelBase), nameof(OnMouseLeave));
            base.OnMouseLeave(e);
            updateButtonStateAndInvalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Trace.LogEnter(nameof(NotifyWindowHottrackableButtonPanelBase), nameof(OnMouseDown));
            base.OnMouseDown(e);
            // The state comes from Control.MouseButtons, so a left press inside gives PUSHED.
            // There is no mouse-up handler, so PUSHED stays until the next move or leave.
            updateButtonStateAndInvalidate();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines the state of the button.
        /// </summary>
        /// <returns>NORMAL, HOT, or PUSHED depending on the state of the mouse.</returns>
        protected virtual UIHelper.ThemedControlStateEnum getCurrentButtonState()
        {
            Trace.LogEnter(nameof(NotifyWindowHottrackableButtonPanelBase), nameof(getCurrentButtonState));
            UIHelper.ThemedControlStateEnum returnState = UIHelper.ThemedControlStateEnum.NORMAL;

            if (this.IsDisposed)
            {
                return returnState;
            }

            // Control.MousePosition is in screen coordinates, so the client rectangle is converted
            // before the hit test.
            Rectangle clientRect = this.RectangleToScreen(this.ClientRectangle);
            Point cursorPosition = Control.MousePosition;

            if (clientRect.Contains(cursorPosition))
            {
                // The equality test counts the left button only when it is pressed alone; left and
                // right held together read as HOT.
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    returnState = UIHelper.ThemedControlStateEnum.PUSHED;
                }
                else
                {
                    returnState = UIHelper.ThemedControlStateEnum.HOT;
                }
            }
            return returnState;
        }

        protected virtual void updateButtonStateAndInvalidate()
        {
            Trace.LogEnter(nameof(NotifyWindowHottrackableButtonPanelBase), nameof(updateButtonStateAndInvalidate));
            UIHelper.ThemedControlStateEnum newButtonState = getCurrentButtonState();
            updateButtonStateAndInvalidate(newButtonState);
        }

        protected virtual void updateButtonStateAndInvalidate(UIHelper.ThemedControlStateEnum newButtonState)
        {
            Trace.LogEnter(nameof(NotifyWindowHottrackableButtonPanelBase), nameof(updateButtonStateAndInvalidate));
            // The comparison must happen before the assignment, because the setter overwrites the
            // stored state.
            bool buttonStateChanged = ThemedButtonState != newButtonState;
            ThemedButtonState = newButtonState;

            if (buttonStateChanged)
            {
                // For example, PUSHED on the close button finds its pressed bitmap, while NORMAL
                // or any state with no entry uses NORMAL_STATE_IMAGE.
                if (newButtonState != UIHelper.ThemedControlStateEnum.NORMAL && PANEL_STATE_IMAGES.ContainsKey(newButtonState))
                {
                    this.BackgroundImage = PANEL_STATE_IMAGES[newButtonState];
                }
                else
                {
                    this.BackgroundImage = NORMAL_STATE_IMAGE;
                }
                System.Console.WriteLine("invalidate");
            }
        }
        #endregion
    }
}
