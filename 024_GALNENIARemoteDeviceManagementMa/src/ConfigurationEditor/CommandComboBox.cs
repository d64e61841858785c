using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// Combo box that runs its command when the selection changes. The command gets the combo box itself, so the
    /// editor can read its Tag and SelectedItem.
    /// </summary>
    public class CommandComboBox : ComboBox
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(CommandComboBox));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            var command = Command;
            if (command == null)
            {
                return;
            }

            var routed = command as RoutedCommand;
            if (routed != null)
            {
                if (routed.CanExecute(this, this))
                {
                    routed.Execute(this, this);
                }
            }
            else if (command.CanExecute(this))
            {
                command.Execute(this);
            }
        }
    }
}
