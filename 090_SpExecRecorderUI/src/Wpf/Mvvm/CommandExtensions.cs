using System.Windows.Input;

namespace SpExec.Recorder.UI.Wpf.Mvvm
{
    public static class CommandExtensions
    {
        /// <summary>Runs the command as its button would: only while it is enabled.</summary>
        public static void ExecuteIfEnabled(this ICommand command)
        {
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
