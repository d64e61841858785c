/*
 * ICommand that forwards CanExecute and Execute to delegates supplied at construction, casting the
 * object parameter to T.
 */
using System;
using System.Windows.Input;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class RelayCommand<T> : ICommand
    {
        private Action<T> _Execute;
        private Func<T, Boolean> _CanExecute;

        public RelayCommand(Action<T> execute)
            : this(execute, null) {}

        public RelayCommand(Action<T> execute, Func<T, Boolean> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _Execute = execute;
            _CanExecute = canExecute;
        }

        /// <summary>
        /// Without a canExecute delegate the command always reports enabled.
        /// </summary>
        Boolean ICommand.CanExecute(object parameter)
        {
            if (_CanExecute == null)
                return true;

            // The parameter must be castable to T; anything else makes this cast throw.
            return _CanExecute((T)parameter);
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            // Subscribers join CommandManager.RequerySuggested, so WPF re-queries CanExecute on
            // its own input and focus triggers rather than on a command-specific signal.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        void ICommand.Execute(object parameter)
        {
            _Execute((T)parameter);
        }
    }
}
