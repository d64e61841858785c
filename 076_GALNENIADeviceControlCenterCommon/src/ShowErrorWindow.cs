using System;
using System.Windows;
using System.Windows.Threading;
using GALNENIA.Common.Logger;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>Shows errors to the user on the thread that called Init (the main thread), from any thread.</summary>
    public static class ShowErrorWindow
    {
        private static Dispatcher _Dispatcher;

        public static void Init()
        {
            _Dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>Logs the error and shows its message; a fatal error says the application ends.</summary>
        public static void ShowError(Exception ex, bool fatal)
        {
            if (ex == null)
                return;
            Trace.LogException(ex, fatal ? "fatal error" : "error");
            string text = fatal ? string.Format(Properties.Resources.ShowErrorWindow_FatalError, ex.Message) : ex.Message;
            Action show = () => MessageBox.Show(text, Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
            if (_Dispatcher == null || _Dispatcher.CheckAccess())
                show();
            else
                _Dispatcher.BeginInvoke(show);
        }
    }
}
