using System.Windows.Controls;
using System.Windows.Data;
using SpExec.Controls.Wpf.Toolbar.ViewModels;

namespace SpExec.Controls.Wpf.Toolbar.Controls
{
    /// <summary>
    /// The settings page's toolbar editor: each group with a check box per tool (shown or not) and a button that
    /// resets to the default toolbar. DataContext is a ToolbarCustomizingVM. WPF: builds, does not run under Mono.
    /// </summary>
    public class ToolbarCustomizingControl : UserControl
    {
        public ToolbarCustomizingControl()
        {
            DataContextChanged += (s, e) => Rebuild();
        }

        private void Rebuild()
        {
            var vm = DataContext as ToolbarCustomizingVM;
            var panel = new StackPanel();
            Content = new ScrollViewer { Content = panel };
            if (vm?.Groups == null) return;

            foreach (var group in vm.Groups)
            {
                panel.Children.Add(new TextBlock { Text = group.Name });
                foreach (var tool in group.Tools)
                {
                    var box = new CheckBox { Content = tool.Text, DataContext = tool };
                    box.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(ToolbarTool.IsVisible)) { Mode = BindingMode.TwoWay });
                    panel.Children.Add(box);
                }
            }

            var reset = new Button { Content = "Reset" };
            reset.Click += (s, e) => vm.ResetToDefaults();
            panel.Children.Add(reset);
        }
    }
}
