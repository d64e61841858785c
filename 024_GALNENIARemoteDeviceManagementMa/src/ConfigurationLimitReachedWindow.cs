using System.Windows;
using System.Windows.Controls;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Shown when the server refuses a new configuration because the licence allows no more
    /// (RemoteDeviceManagementConfigurationLimitReachedException).
    /// </summary>
    public class ConfigurationLimitReachedWindow : GALNENIA.Common.UI.WindowBase
    {
        public ConfigurationLimitReachedWindow()
        {
            Title = Res.ManagementConsole_ConfigurationLimitReachedWindow_Title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;

            var ok = new Button { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 80, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            ok.Click += (s, e) => DialogResult = true;

            var panel = new StackPanel { Margin = new Thickness(12), MaxWidth = 420 };
            panel.Children.Add(new TextBlock { Text = Res.ManagementConsole_ConfigurationLimitReachedWindow_ErrorText, TextWrapping = TextWrapping.Wrap, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = Res.ManagementConsole_ConfigurationLimitReachedWindow_ContactText, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 0) });
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
