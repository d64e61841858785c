/*
 * Checks that WindowManagerBase tracks windows reported through the static WindowLoadedNotifier
 * from Initialize until Deinitialize. It adds each window once, treats the last loaded modal
 * window as the top one, and drops a window when it raises WindowClosed.
 */
using System;
using System.Drawing;
using SpExec.Core.UI;
using Xunit;

public class WindowManagerBaseTests
{
    /// <summary>
    /// An empty subclass so the test can create the base behaviour without extra code.
    /// </summary>
    private sealed class Manager : WindowManagerBase { }

    /// <summary>A window as the manager sees it.</summary>
    private sealed class TestWindow : IWindow
    {
        public event Action<IWindow> WindowClosed;
        /// <summary>
        /// The accessors do nothing, so no handler is ever stored or called.
        /// </summary>
        public event Action<IWindow> AfterShowDialogAsync { add { } remove { } }
        public bool IsModal { get; set; }
        public bool IsVisible { get; set; } = true;
        public string Title => "";
        public System.Windows.Forms.Cursor FormCursor { get; set; }
        public bool IsInvokeRequired => false;
        public bool IsDisposed { get; set; }
        public bool Disposing => false;
        public Icon IconDrawing => null;
        public IntPtr Handle => IntPtr.Zero;
        public void ActivateForm() { }
        public void RefreshWindow() { }
        /// <summary>
        /// Runs the delegate on the calling thread, which matches IsInvokeRequired always being
        /// false.
        /// </summary>
        public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
        /// <summary>
        /// Raising WindowClosed is how the manager learns the window is gone.
        /// </summary>
        public void Close() { IsDisposed = true; WindowClosed?.Invoke(this); }
    }

    [Fact]
    public void LoadedWindowsAreTrackedUntilTheyCloseAndTheLastModalOneIsOnTop()
    {
        var manager = new Manager();
        manager.Initialize();
        try
        {
            var main = new TestWindow();
            var dialog = new TestWindow { IsModal = true };
            WindowLoadedNotifier.NotifyWindowLoaded(main);
            WindowLoadedNotifier.NotifyWindowLoaded(dialog);
            // A second load notice for the same window does not add it again, so the count stays
            // 2.
            WindowLoadedNotifier.NotifyWindowLoaded(dialog);
            Assert.Equal(2, manager.Count);
            Assert.Same(dialog, manager.LastOpenedModalWindow);
            dialog.Close();
            Assert.Equal(1, manager.Count);
            // Once the modal dialog closes, no modal window is left, because the main window is
            // not modal.
            Assert.Null(manager.LastOpenedModalWindow);
        }
        finally
        {
            // In finally so the manager stops listening to the static notifier even when an
            // assertion fails. Otherwise it would pick up windows from other tests.
            manager.Deinitialize();
        }
        WindowLoadedNotifier.NotifyWindowLoaded(new TestWindow());
        // After Deinitialize, load notices no longer reach this manager.
        Assert.Equal(0, manager.Count);
    }
}
