namespace SpExec.Core.UI.Wpf.Interfaces
{
    /// <summary>Shows the messages of the WPF editors; the application that hosts them registers it.</summary>
    public interface IDialogDisplayer
    {
        void ShowErrorMessage(string message);
    }
}
