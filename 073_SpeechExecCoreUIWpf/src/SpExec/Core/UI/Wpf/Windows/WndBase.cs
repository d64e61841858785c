/*
 * A WPF window that serves as an IWindow, with the IWindow members mapped onto WPF: IsDisposed
 * turns true once the window closes, and Invoke runs on its dispatcher. Every ShowDialog overload
 * sets the owner in its own way and then goes through ShowModal. ShowModal marks the window modal
 * for the length of the modal loop and schedules the AfterShowDialogAsync handlers for the first
 * render. The control box is applied by changing the native window style, which exists only after
 * SourceInitialized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using SpExec.Core.UI;

namespace SpExec.Core.UI.Wpf.Windows
{
    /// <summary>
    /// Base of the program's WPF windows: a window the worklist tracks with its forms (IWindow), shown
    /// modally over a WPF window, a Windows Forms form or a bare window handle.
    /// </summary>
    public class WndBase : Window, IWindow
    {
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        private bool isModal;
        private bool isClosed;
        private bool showControlBox = true;

        public WndBase()
        {
            Loaded += (s, e) => WindowLoadedNotifier.NotifyWindowLoaded(this);
            // Before this point the window has no handle, so a ShowControlBox value set earlier
            // only takes effect here.
            SourceInitialized += (s, e) => ApplyControlBox();
        }

        /// <summary>
        /// Whether the title bar shows the control box (system menu and close button); without it
        /// the window is left only through its own buttons.
        /// </summary>
        public bool ShowControlBox
        {
            get => showControlBox;
            set
            {
                showControlBox = value;
                ApplyControlBox();
            }
        }

        private void ApplyControlBox()
        {
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            if (hwnd == IntPtr.Zero) return;
            int style = GetWindowLong(hwnd, GWL_STYLE);
            // Only the WS_SYSMENU bit 0x80000 is set or cleared; all other style bits are written
            // back unchanged.
            SetWindowLong(hwnd, GWL_STYLE, showControlBox ? style | WS_SYSMENU : style & ~WS_SYSMENU);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public event Action<IWindow> WindowClosed;
        public event Action<IWindow> AfterShowDialogAsync;

        public bool? ShowDialog(IntPtr ownerHandle)
        {
            // Lets a window known only by its handle, such as a native or Windows Forms owner, own
            // this WPF window.
            new WindowInteropHelper(this).Owner = ownerHandle;
            return ShowModal();
        }

        public bool? ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            if (owner != null) new WindowInteropHelper(this).Owner = owner.Handle;
            return ShowModal();
        }

        public bool? ShowDialog(Window owner)
        {
            // A window is never made its own owner, and a null owner leaves Owner as it was.
            if (owner != null && !ReferenceEquals(owner, this)) Owner = owner;
            return ShowModal();
        }

        public bool? ShowDialog(WndBase owner)
        {
            // The cast picks the Window overload; without it, this call would resolve to itself.
            return ShowDialog((Window)owner);
        }

        public new bool? ShowDialog()
        {
            return ShowModal();
        }

        private bool? ShowModal()
        {
            // IsModal is true only while the modal loop runs, and the finally block resets it even
            // when showing throws.
            isModal = true;
            try
            {
                // Checked once per showing: if no handler is subscribed at this point, none runs
                // for this showing, even one added later.
                if (AfterShowDialogAsync != null)
                {
                    ContentRendered += RaiseAfterShowDialogAsync;
                }
                return BaseWpfShowDialog();
            }
            finally
            {
                isModal = false;
            }
        }

        /// <summary>Shows the window modally (WPF's own ShowDialog); derived windows may wrap it.</summary>
        protected virtual bool? BaseWpfShowDialog()
        {
            return base.ShowDialog();
        }

        private void RaiseAfterShowDialogAsync(object sender, EventArgs e)
        {
            // Unsubscribed at once, so the handlers run only on the first render of each showing.
            ContentRendered -= RaiseAfterShowDialogAsync;
            foreach (Action<IWindow> action in AfterShowDialogAsync.GetInvocationList())
            {
                // BeginInvoke runs each handler on a thread-pool thread while the dialog stays
                // modal, so a handler must go through Invoke to touch the window.
                action.BeginInvoke(this, null, null);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Set before WindowClosed is raised, so its handlers already see IsDisposed as true.
            isClosed = true;
            base.OnClosed(e);
            WindowClosed?.Invoke(this);
        }

        #region IWindow
        public IntPtr Handle => new WindowInteropHelper(this).Handle;
        public bool IsModal => isModal;
        bool IWindow.IsVisible => IsVisible;
        string IWindow.Title => Title;
        public bool IsInvokeRequired => !Dispatcher.CheckAccess();
        public bool IsDisposed => isClosed;
        public bool Disposing => false;
        public Icon IconDrawing => null;

        /// <summary>The window's cursor, as the Windows Forms cursor it stands for (wait or default).</summary>
        public System.Windows.Forms.Cursor FormCursor
        {
            // Only the wait cursor maps across: every other WPF cursor reads as Default, and
            // setting any cursor other than WaitCursor clears the window's own cursor.
            get => Cursor == System.Windows.Input.Cursors.Wait ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
            set => Cursor = value == System.Windows.Forms.Cursors.WaitCursor ? System.Windows.Input.Cursors.Wait : null;
        }

        public void ActivateForm()
        {
            Activate();
        }

        public void RefreshWindow()
        {
            InvalidateVisual();
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return Dispatcher.Invoke(method, args);
        }
        #endregion
    }
}
