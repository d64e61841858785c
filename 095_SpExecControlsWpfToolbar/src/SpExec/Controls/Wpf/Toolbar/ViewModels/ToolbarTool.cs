/*
 * A view model that a WPF toolbar binds to for one button. Every setter goes through Set, which
 * raises PropertyChanged only when the value really changes. IsVisible and IsAvailable also
 * announce IsShown, since it is computed from both. The nested command reads IsEnabled for
 * CanExecute and checks it again in Execute, so a disabled tool does nothing even when invoked
 * directly. A change of IsEnabled raises CanExecuteChanged, so bound buttons refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using SpExec.Functionality.Main;

namespace SpExec.Controls.Wpf.Toolbar.ViewModels
{
    /// <summary>
    /// One tool of a toolbar: the function it stands for, its caption, whether the user shows it (IsVisible),
    /// whether the application offers it now (IsAvailable: devices, recognition), and its enabled and checked state.
    /// Its command runs the function's binding.
    /// </summary>
    public class ToolbarTool : INotifyPropertyChanged
    {
        private bool _isVisible = true;
        private bool _isAvailable = true;
        private bool _isEnabled = true;
        private bool _isChecked;

        public ToolbarTool(MainFunctionality functionality, FunctionalityBinding binding, string text)
        {
            Functionality = functionality;
            Binding = binding;
            Text = text;
            // The command keeps this tool and is never replaced, which is why IsEnabled can cast
            // Command back to ToolCommand.
            Command = new ToolCommand(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public MainFunctionality Functionality { get; }

        public FunctionalityBinding Binding { get; }

        public string Text { get; }

        public ICommand Command { get; }

        public bool IsVisible
        {
            get { return _isVisible; }
            // IsShown is announced on every set, changed or not, because it depends on this field.
            set { Set(ref _isVisible, value); OnPropertyChanged(nameof(IsShown)); }
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
            set { Set(ref _isAvailable, value); OnPropertyChanged(nameof(IsShown)); }
        }

        /// <summary>Shown on the toolbar: chosen by the user and offered by the application.</summary>
        public bool IsShown => _isVisible && _isAvailable;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (Set(ref _isEnabled, value))
                {
                    ((ToolCommand)Command).RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { Set(ref _isChecked, value); }
        }

        /// <summary>
        /// CallerMemberName fills name with the calling property's name, so each setter raises its
        /// own change. The method returns whether the field changed: setting IsEnabled to true when
        /// it is already true returns false and raises nothing.
        /// </summary>
        private bool Set(ref bool field, bool value, [CallerMemberName] string name = null)
        {
            if (field == value) return false;
            field = value;
            OnPropertyChanged(name);
            return true;
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private sealed class ToolCommand : ICommand
        {
            private readonly ToolbarTool _tool;

            internal ToolCommand(ToolbarTool tool)
            {
                _tool = tool;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter) => _tool.IsEnabled;

            public void Execute(object parameter)
            {
                if (_tool.IsEnabled)
                {
                    // Nothing happens when the tool has no binding or the binding has no handler.
                    _tool.Binding?.Handler?.Invoke();
                }
            }

            internal void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
