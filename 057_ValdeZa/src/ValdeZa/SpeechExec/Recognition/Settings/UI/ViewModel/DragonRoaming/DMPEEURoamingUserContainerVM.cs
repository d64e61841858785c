/*
 * Wraps one roaming user container for display, passing the path, folder name and subfolder list
 * through to the wrapped object, and offers a double-click command that accepts the owning dialog.
 */
using ValdeZa.SpeechExec.Recognition.Dragon;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System;
using System.Windows;

namespace ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming
{
    public class DMPEEURoamingUserContainerVM : ObservableObject
    {
        private DMPEEURoamingUserContainer _RoamingUserContainer;

        public RelayCommand<Window> DoubleClickCommand { get; set; }

        public DMPEEURoamingUserContainerVM(DMPEEURoamingUserContainer roamingUserContainer)
        {
            Trace.LogEnter(nameof(DMPEEURoamingUserContainerVM), "ctor");

            // The container is stored as given; every property getter reads through it, so this
            // same object backs the view model for its lifetime.
            _RoamingUserContainer = roamingUserContainer;

            // initialize commands
            DoubleClickCommand = new RelayCommand<Window>((window) => DoubleClick(window));
        }

        private void DoubleClick(Window window)
        {
            Trace.LogEnter(nameof(DMPEEURoamingUserContainerVM), nameof(DoubleClick));

            // DialogResult true closes a window shown with ShowDialog; with no window the command
            // only logs.
            if(window != null) // Will be null in UT.
            {
                window.DialogResult = true;
            }
        }


        public string ContainerFolderFullPath
        {
            get
            {
                return _RoamingUserContainer.ContainerFolderFullPath;
            }
            set
            {
                // Writes into the wrapped container and notifies only when the path actually
                // differs, so assigning the same string raises nothing.
                if(_RoamingUserContainer.ContainerFolderFullPath != value)
                {
                    _RoamingUserContainer.ContainerFolderFullPath = value;
                    RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(ContainerFolderFullPath)));
                }
            }
        }

        public string ContainerFolderNameWithoutGUID
        {
            get
            {
                return _RoamingUserContainer.ContainerFolderNameWithoutGUID;
            }

        }

        public System.Collections.Generic.List<String> Subfolders
        {
            get
            {
                return _RoamingUserContainer.Subfolders;
            }
        }

    }
}
