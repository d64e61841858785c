using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Overlay that BlockingProgress lays over a window while an operation runs: it takes the mouse and keyboard
    /// and shows a running progress bar.
    /// </summary>
    public class OperationProgressControl : UserControl
    {
        public OperationProgressControl()
        {
            Background = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF));
            Focusable = true;
            Content = new ProgressBar
            {
                IsIndeterminate = true,
                Width = 200,
                Height = 16,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            Loaded += (s, e) => Focus();
        }
    }
}
