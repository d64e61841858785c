using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace GALNENIA.Common.UI
{
    /// <summary>
    /// Base of the modal windows: centred on the owner, not in the task bar, and closed with the
    /// result its view model asks for (IClosableViewModel).
    /// </summary>
    public class WindowBase : Window
    {
        private IClosableViewModel closable;

        public WindowBase()
        {
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.CanResizeWithGrip;
            Loaded += (s, e) => Mouse.OverrideCursor = null;
            DataContextChanged += (s, e) =>
            {
                if (closable != null) closable.CloseRequested -= OnCloseRequested;
                closable = e.NewValue as IClosableViewModel;
                if (closable != null) closable.CloseRequested += OnCloseRequested;
            };
        }

        private void OnCloseRequested(bool? result)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => OnCloseRequested(result));
                return;
            }
            // Setting the result closes a modal window; a window shown without ShowDialog is only closed.
            try { DialogResult = result; }
            catch (InvalidOperationException) { Close(); }
        }

        /// <summary>Shows the window modally over the owner; the owner's icon becomes the window's.</summary>
        public bool? ShowDialog(Window owner)
        {
            if (owner != null && !ReferenceEquals(owner, this)) Owner = owner;
            return ShowDialog();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (Owner != null && Owner.Icon != null) Icon = Owner.Icon;
        }

        public IntPtr HWND => new WindowInteropHelper(this).Handle;

        /// <summary>Takes away the close button ([x]) with the system menu; call it once the window has a handle.</summary>
        protected void DisableCloseButton()
        {
            int style = WinApi.GetWindowLong(HWND, WinApi.GWL_STYLE);
            WinApi.SetWindowLong(HWND, WinApi.GWL_STYLE, style & ~WinApi.WS_SYSMENU);
        }

        /// <summary>The window as a Windows Forms owner (for message boxes and forms shown over it).</summary>
        public System.Windows.Forms.IWin32Window GetIWin32Window()
        {
            return new Win32Window(HWND);
        }

        private sealed class Win32Window : System.Windows.Forms.IWin32Window
        {
            public Win32Window(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; }
        }
    }
}
