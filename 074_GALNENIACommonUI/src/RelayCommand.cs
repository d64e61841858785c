/*
 * Two ICommand implementations that wrap delegates: an action and an optional condition. The
 * generic one passes the command parameter to both as a T.
 */
using System;
using System.Windows.Input;

namespace GALNENIA.Common.UI
{
    /// <summary>A command that runs an action while its condition (if any) allows.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action execute) : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // WPF raises RequerySuggested on input and focus changes, so bound controls re-check
            // CanExecute without the command raising anything itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no condition, the command can always run.
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            // Execute checks the condition again, so a call from code while the condition is false
            // does nothing.
            if (CanExecute(parameter)) execute();
        }
    }

    /// <summary>A command whose action and condition take the command parameter as a T.</summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Predicate<T> canExecute;

        public RelayCommand(Action<T> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A parameter that is not a T, null included, becomes default(T): a RelayCommand<int>
            // given the string "5" passes 0.
            return canExecute == null || canExecute(parameter is T t ? t : default(T));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) execute(parameter is T t ? t : default(T));
        }
    }
}
