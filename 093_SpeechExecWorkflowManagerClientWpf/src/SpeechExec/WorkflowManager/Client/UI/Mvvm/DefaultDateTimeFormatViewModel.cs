using System.Windows;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpeechExec.WorkflowManager.Client.UI.Mvvm
{
    /// <summary>The default date and time formats of the path variables, edited in WndDefaultDateTimeEditor.</summary>
    public class DefaultDateTimeFormatViewModel : ObservableObject
    {
        private string dateFormat;
        private string timeFormat;
        private DateTimeFormatPartSeparator selectedDateTimePartSeparator;

        public DefaultDateTimeFormatViewModel(Window window)
        {
            // Each separator pairs the text placed between parts with its shown name, and None
            // carries an empty string. SelectedDateTimePartSeparator starts null, so nothing is
            // selected until a caller sets one.
            DateTimeFormatPartSeparators = new[]
            {
                new DateTimeFormatPartSeparator(string.Empty, "None"),
                new DateTimeFormatPartSeparator(" ", "Space"),
                new DateTimeFormatPartSeparator("_", "Underscore (_)"),
                new DateTimeFormatPartSeparator("-", "Hyphen (-)"),
                new DateTimeFormatPartSeparator(".", "Dot (.)"),
            };
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true; on a window not shown as a dialog, WPF throws
            // InvalidOperationException.
            OkCommand = new RelayCommand(() => window.DialogResult = true);
        }

        public string DateFormat
        {
            get => dateFormat;
            // These setters notify on every set, even when the value is unchanged.
            set { dateFormat = value; RaisePropertyChanged(nameof(DateFormat)); }
        }

        public string TimeFormat
        {
            get => timeFormat;
            set { timeFormat = value; RaisePropertyChanged(nameof(TimeFormat)); }
        }

        public DateTimeFormatPartSeparator[] DateTimeFormatPartSeparators { get; }

        public DateTimeFormatPartSeparator SelectedDateTimePartSeparator
        {
            get => selectedDateTimePartSeparator;
            set { selectedDateTimePartSeparator = value; RaisePropertyChanged(nameof(SelectedDateTimePartSeparator)); }
        }

        /// <summary>Closes the window, confirmed.</summary>
        public ICommand OkCommand { get; }
    }
}
