using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SpExec.Controls.Wpf.Toolbar.ViewModels;

namespace SpExec.Controls.Wpf.Toolbar
{
    /// <summary>
    /// The WPF toolbar that the worklist hosts: one button per shown tool of its MainToolbarVM or FolderToolbarVM (DataContext), groups
    /// divided by separators, captions shown as the view model says. WPF builds here and does not run under Mono.
    /// </summary>
    public class Toolbar : UserControl
    {
        private readonly WrapPanel _panel = new WrapPanel();

        public Toolbar()
        {
            Content = _panel;
            DataContextChanged += (s, e) => Rebuild();
        }

        private void Rebuild()
        {
            _panel.Children.Clear();
            var groups = (DataContext as MainToolbarVM)?.Groups.Select(g => g.Tools)
                ?? (DataContext is FolderToolbarVM folderVM ? new[] { folderVM.Tools } : null);
            if (groups == null) return;

            foreach (var group in groups)
            {
                if (_panel.Children.Count > 0)
                {
                    _panel.Children.Add(new Separator());
                }

                foreach (var tool in group)
                {
                    var button = new Button { Content = tool.Text, Command = tool.Command, ToolTip = tool.Text, DataContext = tool };
                    button.SetBinding(VisibilityProperty, new Binding(nameof(ToolbarTool.IsShown)) { Converter = new BooleanToVisibilityConverter() });
                    button.SetBinding(IsEnabledProperty, new Binding(nameof(ToolbarTool.IsEnabled)));
                    _panel.Children.Add(button);
                }
            }
        }
    }
}
