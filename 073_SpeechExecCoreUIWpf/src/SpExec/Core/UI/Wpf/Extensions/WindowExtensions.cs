using System.Windows;

namespace SpExec.Core.UI.Wpf.Extensions
{
    public static class WindowExtensions
    {
        /// <summary>Hides the window first (so it vanishes at once), then closes it, on its own thread.</summary>
        public static void HideAndClose(this Window window)
        {
            if (window == null) return;
            if (!window.Dispatcher.CheckAccess())
            {
                window.Dispatcher.Invoke(() => HideAndClose(window));
                return;
            }
            window.Hide();
            window.Close();
        }
    }
}
