using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using GALNENIA.RemoteDeviceManagement.UpdaterClient.Resources.Images.NotificationWindow;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls.Notification
{
    /// <summary>
    /// Base class for UI panels which are themeable in button states
    /// </summary>
    public abstract class NotifyWindowButtonPanelBase : Panel
    {
        /// <summary>
        /// Custom painting runs after the base paint and is skipped in the designer.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception)
            {
                throw;
            }
            if (!DesignMode)
            {
                performCustomPainting(e.Graphics);
            }
        }

        protected virtual void performCustomPainting(Graphics g) { }

        /// <summary>
        /// Client area shrunk by two pixels in width and height, e.g. 100x40 becomes 0,0,98x38.
        /// </summary>
        public virtual Rectangle AdjustedClientRectangle
        {
            get
            {
                Rectangle rectOld = ClientRectangle;
                Rectangle rectNew = new Rectangle(0, 0, rectOld.Width - 2, rectOld.Height - 2);
                return rectNew;
            }
        }
    }

    /// <summary>
    /// Panel for close button with ability to recognize mouse-hot-track state 
    /// and change its bitmap accordingly.
    /// </summary>
    public class NotifyWindowCloseButtonPanel : NotifyWindowHottrackableButtonPanelBase
    {
        public NotifyWindowCloseButtonPanel()
            : base()
        {
            // Setting the normal image also resolves the current state once, before the hot and
            // pushed images are registered.
            NORMAL_STATE_IMAGE = NotificationWindowResources.Exit;
            PANEL_STATE_IMAGES[ThemedControlStateEnum.HOT] = NotificationWindowResources.Exit_mouseover;
            PANEL_STATE_IMAGES[ThemedControlStateEnum.PUSHED] = NotificationWindowResources.Exit_pressed;
        }
    }

    /// <summary>
    /// Panel for context-menu button with ability to recognize mouse-hot-track state
    /// and change its bitmap accordingly.
    /// </summary>
    public class NotifyWindowContextMenuButtonPanel : NotifyWindowHottrackableButtonPanelBase
    {
        public NotifyWindowContextMenuButtonPanel() : base()
        {
            NORMAL_STATE_IMAGE = NotificationWindowResources.ShowMenu;
            PANEL_STATE_IMAGES[ThemedControlStateEnum.HOT] = NotificationWindowResources.ShowMenu_mouseover;
            PANEL_STATE_IMAGES[ThemedControlStateEnum.PUSHED] = NotificationWindowResources.ShowMenu_pressed;
        }

        /// <summary>
        /// Forces the normal picture regardless of where the mouse is, e.g. after the menu closes.
        /// </summary>
        public void ResetAndRedraw()
        {
            updateButtonStateAndInvalidate(ThemedControlStateEnum.NORMAL);
        }
    }

    /// <summary>
    /// Base panel for button control with ability to recognize mouse-hot-track state 
    /// and change its bitmap accordingly.
    /// </summary>
    public abstract class NotifyWindowHottrackableButtonPanelBase : NotifyWindowButtonPanelBase
    {
        /// <summary>
        /// Internal variable holding mouse-tracking state of the button
        /// </summary>
        private ThemedControlStateEnum m_ThemedButtonState = ThemedControlStateEnum.UNSPECIFIED;

        /// <summary>
        /// Image for normal state (out of tracking or hovering)
        /// </summary>
        private Image m_NormalStateImage;

        /// <summary>
        /// Images depending on current state
        /// </summary>
        protected Dictionary<ThemedControlStateEnum, Image> PANEL_STATE_IMAGES = new Dictionary<ThemedControlStateEnum, Image>();

        /// <summary>
        /// Ctor
        /// </summary>
        public NotifyWindowHottrackableButtonPanelBase()
            : base()
        {
            // Centred so each state picture keeps its size inside a larger panel.
            this.BackgroundImageLayout = ImageLayout.Center;
        }

        public ThemedControlStateEnum ThemedButtonState
        {
            get
            {
                return m_ThemedButtonState;
            }
            protected set
            {
                // Only stores the value; repainting is decided by the caller comparing old and new
                // state.
                if (m_ThemedButtonState != value)
                {
                    m_ThemedButtonState = value;
                }
            }
        }


        /// <summary>
        /// Image for the standard (non-hovering) state
        /// </summary>
        protected Image NORMAL_STATE_IMAGE
        {
            get
            {
                return m_NormalStateImage;
            }
            set
            {
                m_NormalStateImage = value;
                // A new normal picture is applied only if this call changes the state; on the
                // first call the state moves from UNSPECIFIED, so the picture is always set then.
                updateButtonStateAndInvalidate();
            }
        }

        /// <summary>
        /// Each mouse event re-reads the global cursor and button state rather than trusting the
        /// event arguments.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            updateButtonStateAndInvalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            updateButtonStateAndInvalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            updateButtonStateAndInvalidate();
        }

        /// <summary>
        /// Returns current state of the button by analysing current mouse position/button state against
        /// control's borders and returns.
        /// </summary>
        protected virtual ThemedControlStateEnum getCurrentButtonState()
        {
            ThemedControlStateEnum currentButtonState = ThemedControlStateEnum.NORMAL;
            // A disposed control cannot map its rectangle to screen coordinates, so it reports the
            // normal state.
            if (IsDisposed)
            {
                return ThemedControlStateEnum.NORMAL;
            }

            // Compared in screen coordinates because the cursor position from
            // Control.MousePosition is in screen space.
            Rectangle rect = this.RectangleToScreen(this.ClientRectangle);
            Point point = Control.MousePosition;

            if (rect.Contains(point))
            {
                // Only the left button alone counts as pushed; a left press combined with another
                // button reads as hot.
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    currentButtonState = ThemedControlStateEnum.PUSHED;
                }
                else
                {
                    currentButtonState = ThemedControlStateEnum.HOT;
                }
            }
            return currentButtonState;
        }

        /// <summary>
        /// Realization of three-state drawing: on top of normal state there are
        /// hot tracking and pressed states.
        /// </summary>
        protected virtual void updateButtonStateAndInvalidate()
        {
            ThemedControlStateEnum currentButtonState = getCurrentButtonState();
            updateButtonStateAndInvalidate(currentButtonState);
        }

        /// <summary>
        /// Close button appearance depends on whether mouse is tracked on it
        /// </summary>
        protected virtual void updateButtonStateAndInvalidate(ThemedControlStateEnum newButtonState)
        {
            // The flag is taken before the setter runs, since afterwards old and new state are
            // equal.
            bool invalidate = (ThemedButtonState != newButtonState);
            ThemedButtonState = newButtonState;
            if (invalidate)
            {
                // repaint just if state became changed
                if (newButtonState != ThemedControlStateEnum.NORMAL && PANEL_STATE_IMAGES.ContainsKey(newButtonState))
                {
                    // Assigning BackgroundImage makes the panel repaint, so no explicit Invalidate
                    // is needed.
                    BackgroundImage = PANEL_STATE_IMAGES[newButtonState];
                }
                else
                {
                    BackgroundImage = NORMAL_STATE_IMAGE;
                }
                Console.WriteLine("invalidate");
            }
        }
    }

    /// <summary>
    /// Panel for close button with ability to care of its parent title-bar painting,
    /// which should be additionally drawn again on OnPaintBackground, because parent 
    /// form is transparent and topmost and without this additional call we may not 
    /// catch title bar at all.
    /// </summary>
    public class NotifyWindowTitleBarPanel : Panel
    {
        /// <summary>
        /// The base background paint may throw on a transparent control, so its failure is
        /// swallowed and the gradient is drawn regardless.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // call original gradient paint routine in  try/catch 
            // because we may get into problems calling on recognized transparent control
            try
            {
                base.OnPaintBackground(e);
            }
            catch
            {
            }

            try
            {
                // Draws through a fresh Graphics for the whole client area instead of the clip in
                // the paint arguments.
                using (Graphics g = this.CreateGraphics())
                {
                    Rectangle rectMainObjects = this.ClientRectangle;
                    // Top edge starts at the light colour and fades to the deeper blue at the
                    // bottom.
                    using (System.Drawing.Drawing2D.LinearGradientBrush brsGradientBg =
                        new System.Drawing.Drawing2D.LinearGradientBrush(rectMainObjects,
                        StyleConstants.DefaultGradientStartColor,
                        StyleConstants.DefaultGradientEndColor,
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brsGradientBg, rectMainObjects);
                    }
                }
            }
            catch
            {
                // If the gradient drawing fails, the base background paint is tried once more; an
                // exception from it here is not caught.
                base.OnPaintBackground(e);
            }
        }
    }
}
