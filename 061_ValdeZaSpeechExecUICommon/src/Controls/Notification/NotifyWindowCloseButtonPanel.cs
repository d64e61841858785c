/*
 * Gives a notification window's title bar its close button. The constructor loads the three Exit
 * bitmaps, resized by a DPI scale factor, as the normal, hovered and pressed images that the
 * hot-tracking base class switches between.
 */
using ValdeZa.SpeechExec.Internal;
using NotificationWindowResources = ValdeZa.SpeechExec.UICommon.Resources.Images.NotificationWindow.NotificationWindowResources;
namespace ValdeZa.SpeechExec.UICommon.Controls.Notification
{
    public class NotifyWindowCloseButtonPanel : NotifyWindowHottrackableButtonPanelBase
    {
        public NotifyWindowCloseButtonPanel()
        {
            float dpiScaleFactor = DpiHelper.GetScaleFactor(true);
            // The setter already picks a background while the dictionary is still empty, so that
            // first pick is the normal image.
            NORMAL_STATE_IMAGE = Common.Utility.ImageHelper.ResizeBitmap(NotificationWindowResources.Exit, dpiScaleFactor);
            PANEL_STATE_IMAGES[UIHelper.ThemedControlStateEnum.HOT] = Common.Utility.ImageHelper.ResizeBitmap(NotificationWindowResources.Exit_mouseover, dpiScaleFactor);
            PANEL_STATE_IMAGES[UIHelper.ThemedControlStateEnum.PUSHED] = Common.Utility.ImageHelper.ResizeBitmap(NotificationWindowResources.Exit_pressed, dpiScaleFactor);
        }
    }
}
