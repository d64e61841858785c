/*
 * Gives a notification window's title bar its menu button, with DPI-resized ShowMenu bitmaps for
 * the normal, hovered and pressed states. It also lets callers force the button back to its normal
 * look without waiting for mouse input.
 */
using ValdeZa.SpeechExec.Internal;
using NotificationWindowResources = ValdeZa.SpeechExec.UICommon.Resources.Images.NotificationWindow.NotificationWindowResources;
namespace ValdeZa.SpeechExec.UICommon.Controls.Notification
{
    public class NotifyWindowContextMenuButtonPanel : NotifyWindowHottrackableButtonPanelBase
    {
        #region Construction
        public NotifyWindowContextMenuButtonPanel()
        {
            float dpiScaleFactor = DpiHelper.GetScaleFactor(true);
            NORMAL_STATE_IMAGE = Common.Utility.ImageHelper.ResizeBitmap(NotificationWindowResources.ShowMenu, dpiScaleFactor);
            PANEL_STATE_IMAGES[UIHelper.ThemedControlStateEnum.HOT] = Common.Utility.ImageHelper.ResizeBitmap(NotificationWindowResources.ShowMenu_mouseover, dpiScaleFactor);
            PANEL_STATE_IMAGES[UIHelper.ThemedControlStateEnum.PUSHED] = Common.Utility.ImageHelper.ResizeBitmap(NotificationWindowResources.ShowMenu_pressed, dpiScaleFactor);
        }
        #endregion

        #region Methods
        public void ResetAndRedraw()
        {
            Trace.LogEnter(nameof(NotifyWindowContextMenuButtonPanel), nameof(ResetAndRedraw));
            // Sets NORMAL whatever the cursor position, bypassing getCurrentButtonState. The next
            // mouse move, leave or press reads the real state from the cursor again.
            updateButtonStateAndInvalidate(UIHelper.ThemedControlStateEnum.NORMAL);
        }
        #endregion
    }
}
