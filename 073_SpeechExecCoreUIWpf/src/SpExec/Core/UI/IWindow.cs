using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpExec.Core.UI
{
    /// <summary>
    /// A window of the program, Windows Forms form or WPF window alike: the worklist keeps its open
    /// windows under this contract to find the top-most one, ask it for its title and invoke on its
    /// thread.
    /// </summary>
    public interface IWindow : IWin32Window
    {
        event Action<IWindow> WindowClosed;
        event Action<IWindow> AfterShowDialogAsync;

        bool IsModal { get; }
        bool IsVisible { get; }
        string Title { get; }
        Cursor FormCursor { get; set; }
        bool IsInvokeRequired { get; }
        bool IsDisposed { get; }
        bool Disposing { get; }
        Icon IconDrawing { get; }

        void ActivateForm();
        void RefreshWindow();
        object Invoke(Delegate method, params object[] args);
    }

    /// <summary>Tells who listens that a window of the program has loaded.</summary>
    public static class WindowLoadedNotifier
    {
        public static event Action<IWindow> WindowLoaded;

        public static void NotifyWindowLoaded(IWindow window)
        {
            WindowLoaded?.Invoke(window);
        }
    }
}
