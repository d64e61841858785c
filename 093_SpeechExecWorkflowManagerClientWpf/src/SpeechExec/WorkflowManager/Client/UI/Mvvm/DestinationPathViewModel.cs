using System.Windows;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;

namespace SpeechExec.WorkflowManager.Client.UI.Mvvm
{
    /// <summary>A task's destination path, made of folder names and the path variables (%Name%), edited in WndDestinationPathEditor.</summary>
    public class DestinationPathViewModel : ObservableObject
    {
        private string destinationPath;
        private DestinationPathVariable[] destinationPathVariables;

        public DestinationPathViewModel(Window window)
        {
            OkCommand = new RelayCommand(() => window.DialogResult = true);
        }

        public string DestinationPath
        {
            get => destinationPath;
            set { destinationPath = value; RaisePropertyChanged(nameof(DestinationPath)); }
        }

        /// <summary>The variables that the path may hold.</summary>
        public DestinationPathVariable[] DestinationPathVariables
        {
            get => destinationPathVariables;
            set { destinationPathVariables = value; RaisePropertyChanged(nameof(DestinationPathVariables)); }
        }

        /// <summary>Closes the window, confirmed.</summary>
        public ICommand OkCommand { get; }
    }
}
