using System.Collections.Generic;
using System.Linq;

namespace SpExec.Core.UI
{
    /// <summary>
    /// Keeps the program's open windows, forms and WPF windows alike, in the order they opened:
    /// once initialized, each window that loads is added and removed again when it closes.
    /// </summary>
    public abstract class WindowManagerBase
    {
        private readonly List<IWindow> windows = new List<IWindow>();
        private readonly object sync = new object();

        public int Count
        {
            get { lock (sync) return windows.Count; }
        }

        public IWindow this[int index]
        {
            get { lock (sync) return windows[index]; }
        }

        /// <summary>Set while a message box is shown for the program.</summary>
        public bool IsMessageBoxDisplayed { get; set; }

        /// <summary>The modal window opened last that is still shown, or null.</summary>
        public IWindow LastOpenedModalWindow
        {
            get
            {
                lock (sync)
                {
                    return windows.LastOrDefault(w => !w.IsDisposed && w.IsVisible && IsWindowModal(w));
                }
            }
        }

        /// <summary>Starts tracking: every window that loads from now on is added.</summary>
        public void Initialize()
        {
            WindowLoadedNotifier.WindowLoaded += AddWindow;
        }

        public void Deinitialize()
        {
            WindowLoadedNotifier.WindowLoaded -= AddWindow;
            lock (sync)
            {
                foreach (var w in windows) w.WindowClosed -= RemoveWindow;
                windows.Clear();
            }
        }

        public virtual void AddWindow(IWindow newWindow)
        {
            lock (sync)
            {
                if (windows.Contains(newWindow)) return;
                windows.Add(newWindow);
            }
            newWindow.WindowClosed += RemoveWindow;
        }

        public virtual void RemoveWindow(IWindow closedWindow)
        {
            closedWindow.WindowClosed -= RemoveWindow;
            lock (sync) windows.Remove(closedWindow);
        }

        /// <summary>A modal window is kept on top of the others as long as it is open.</summary>
        public virtual bool IsWindowModal(IWindow window)
        {
            return window.IsModal;
        }
    }
}
