using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Progress of a background job (ProgressViewModel): the worker starts when the window is shown, and the view
    /// model closes the window when it is done.
    /// </summary>
    public class ProgressWindow : GALNENIA.Common.UI.WindowBase
    {
        public ProgressWindow()
        {
            Width = 420;
            SizeToContent = SizeToContent.Height;
            SetBinding(TitleProperty, new Binding("Title"));

            var progress = new ProgressBar { Height = 18, Margin = new Thickness(0, 8, 0, 0) };
            progress.SetBinding(ProgressBar.ValueProperty, new Binding("ProgressValue"));
            progress.SetBinding(ProgressBar.IsIndeterminateProperty, new Binding("ProgressIsIndeterminate"));

            var text = new TextBlock { TextWrapping = TextWrapping.Wrap };
            text.SetBinding(TextBlock.TextProperty, new Binding("DisplayText"));

            var error = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 0) };
            error.SetBinding(TextBlock.TextProperty, new Binding("ErrorText"));
            error.SetBinding(VisibilityProperty, new Binding("ErrorTextVisibility"));

            var cancel = new Button { Content = "Cancel", MinWidth = 80, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            cancel.SetBinding(Button.CommandProperty, new Binding("CancelCommand"));
            cancel.SetBinding(IsEnabledProperty, new Binding("CancelEnabled"));
            cancel.SetBinding(VisibilityProperty, new Binding("CancelVisibility"));

            var close = new Button { Content = "Close", MinWidth = 80, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            close.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            close.SetBinding(VisibilityProperty, new Binding("CloseVisibility"));

            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(text);
            panel.Children.Add(progress);
            panel.Children.Add(error);
            panel.Children.Add(cancel);
            panel.Children.Add(close);
            Content = panel;

            Loaded += (s, e) => (DataContext as ProgressViewModel)?.Start();
            Loaded += (s, e) => DisableCloseButton();
        }
    }
}
