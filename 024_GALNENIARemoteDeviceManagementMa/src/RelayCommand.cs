/*
 * Adapts plain delegates to ICommand. Execute runs the action and ignores the parameter.
 * CanExecute calls the predicate, or returns true when none was given. CanExecuteChanged forwards
 * to CommandManager.RequerySuggested, so WPF re-queries availability on its own input events.
 */
using System;
using System.Windows.Input;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
	public class RelayCommand : ICommand
	{
		#region Fields

		private readonly Action m_Execute;

		private readonly Func<bool> m_CanExecute;

		#endregion // Fields

		#region Constructors

		public RelayCommand(Action execute)
			: this(execute, null)
		{
		}

		public RelayCommand(Action execute, Func<bool> canExecute)
		{
			if (execute == null)
				throw new ArgumentNullException("execute");

			m_Execute = execute;
			m_CanExecute = canExecute;
		}
		#endregion // Constructors

		#region ICommand Members

		bool ICommand.CanExecute(object parameter)
		{
			if (m_CanExecute == null)
				return true;

			return m_CanExecute();
		}

		event EventHandler ICommand.CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		void ICommand.Execute(object parameter)
		{
			m_Execute();
		}

		#endregion // ICommand Members

	}
}
