using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Controls;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Base class for modal windows
    /// </summary>
    /// <remarks>
    /// Disables minimize and maximize buttons and takes the owner's icon.
    /// </remarks>
    public class WindowBase : Window
    {
        /// <summary>
        /// Window style bits; clearing one from the GWL_STYLE value removes that title-bar button.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;
        private const int WS_SYSMENU = 0x80000;

        #region Constructor
        /// <summary>
        /// Constructor, sets our window properties
        /// </summary>
        public WindowBase()
        {
            // Starts modal with no taskbar entry, which OnSourceInitialized checks before it
            // removes the minimize and maximize buttons.
            Trace.LogEnter("WindowBase", "WindowBase");
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.CanResizeWithGrip;
            Loaded += WindowBase_Loaded;
        }

        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears any wait cursor the caller set before opening the dialog, so the loaded
            // window gets the normal cursor.
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region DisableMinimizeMaximizeButton
        /// <summary>
        /// Needs a real window handle, so call it only after the source is initialized; before that
        /// HWND is zero.
        /// </summary>
        protected void DisableMinimizeMaximizeButton()
        {
            Trace.LogEnter("WindowBase", "DisableMinimizeMaximizeButton");
            IntPtr hWnd = HWND;
            int lngStyle = WinApi.GetWindowLong(hWnd, GWL_STYLE);
            lngStyle &= ~WS_MAXIMIZEBOX;
            lngStyle &= ~WS_MINIMIZEBOX;
            WinApi.SetWindowLong(hWnd, GWL_STYLE, lngStyle);
        }
        #endregion

        #region DisableCloseButton
        /// <summary>
        /// Gets rid of the close/[x] button in the top of the window
        /// </summary>
        protected void DisableCloseButton()
        {
            Trace.LogEnter("WindowBase", "DisableCloseButton");
            // Removing WS_SYSMENU drops the whole system menu, and with it the close button.
            int hWnd = WinApi.GetWindowLong(HWND, GWL_STYLE);
            hWnd &= ~WS_SYSMENU;
            WinApi.SetWindowLong(HWND, GWL_STYLE, hWnd);
        }
        #endregion

        #region OnSourceInitialized
        /// <summary>
        /// We override this function to:
        /// Call DisableMinimizeMaximizeButton if ShowInTaskbar is false (we are displaying this window modally)
        /// Set our icon based on our Owner window icon
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            Trace.LogEnter("WindowBase", "OnSourceInitialized");
            base.OnSourceInitialized(e);

            //if we are a modal window, we don't want the user resizing us via the maximize button or
            // minimize us to the task bar
            if (ShowInTaskbar == false)
            {
                DisableMinimizeMaximizeButton();
            }

            //if we have an owner, set our icon to it
            if (Owner != null && Owner.Icon != null)
            {
                Icon = Owner.Icon;
            }
        }

        #endregion


        #region ShowDialog (with owner)
        /// <summary>
        /// This sets the owner for a modal window dialog.
        /// </summary>
        /// <param name="owner">The owner window</param>
        /// <returns></returns>
        public bool? ShowDialog(Window owner)
        {
            Trace.LogEnter("WindowBase", "ShowDialog(owner)");

            // Owner must be set before ShowDialog so CenterOwner and the icon copy in
            // OnSourceInitialized can use it.
            Owner = owner;

            return base.ShowDialog();
        }
        #endregion

        #region HWND Property
        /// <summary>
        /// Return the Window HWND, for the ShowDialog Owner window property
        /// </summary>
        public System.IntPtr HWND
        {
            get
            {
                // Returns zero until the window's source is initialized.
                return new WindowInteropHelper(this).Handle;
            }
        }
        #endregion

        /// <summary>
        /// Wraps the handle so a Windows Forms dialog can take this WPF window as its parent.
        /// </summary>
        public System.Windows.Forms.IWin32Window GetIWin32Window()
        {
            System.Windows.Forms.IWin32Window win = new OldWindow(this.HWND);
            return win;
        }
        private class OldWindow : System.Windows.Forms.IWin32Window
        {
            readonly System.IntPtr _handle;

            public OldWindow(System.IntPtr handle)
            {
                _handle = handle;
            }

            #region IWin32Window Members

            System.IntPtr System.Windows.Forms.IWin32Window.Handle
            {
                get { return _handle; }
            }

            #endregion
        }
    }
}
