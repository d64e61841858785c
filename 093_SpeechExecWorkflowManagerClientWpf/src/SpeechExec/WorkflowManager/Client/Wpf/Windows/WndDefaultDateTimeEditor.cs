using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using SpExec.Core.UI.Wpf.Windows;

namespace SpeechExec.WorkflowManager.Client.Wpf.Windows
{
    /// <summary>
    /// The editor of the default date and time formats of the path variables (its view model is a
    /// DefaultDateTimeFormatViewModel): date format, time format and the separator between them.
    /// </summary>
    public class WndDefaultDateTimeEditor : WndBaseWithHelp
    {
        public WndDefaultDateTimeEditor()
        {
            Title = "Default date and time format";
            Width = 360;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new Label { Content = "Date format:" });
            panel.Children.Add(BoundTextBox("DateFormat"));
            panel.Children.Add(new Label { Content = "Time format:" });
            panel.Children.Add(BoundTextBox("TimeFormat"));
            panel.Children.Add(new Label { Content = "Separator between date and time:" });
            var separators = new ComboBox();
            separators.SetBinding(ItemsControl.ItemsSourceProperty, "DateTimeFormatPartSeparators");
            separators.SetBinding(Selector.SelectedItemProperty, "SelectedDateTimePartSeparator");
            panel.Children.Add(separators);
            panel.Children.Add(WndDestinationPathEditor.OkCancelButtons());
            Content = panel;
        }

        private static TextBox BoundTextBox(string property)
        {
            var box = new TextBox();
            box.SetBinding(TextBox.TextProperty, new Binding(property) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return box;
        }
    }
}
