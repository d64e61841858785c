/*
 * Holds the roaming folder root path and the list of per-container view models shown for one user,
 * building that list once from the model containers passed in. The Editable flag, set in the
 * constructor, picks the group box header, and the root path and the list raise PropertyChanged
 * when replaced.
 */
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System;
using System.Collections.Generic;


namespace ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming
{
    public class DMPEEURoamingUserSettingsVM : ObservableObject
    {
        private String _RoamingFolderRootPath;
        private List<DMPEEURoamingUserContainerVM> _RoamingUserContainers;

        public DMPEEURoamingUserSettingsVM( String roamingFolderRootPath, List <DMPEEURoamingUserContainer> roamingUserContainers, bool editable)
        {
            Trace.LogEnter(nameof(DMPEEURoamingUserSettingsVM), "ctor");
            _RoamingFolderRootPath = roamingFolderRootPath;
            // The list is built before Editable is set; a null container list yields an empty list
            // rather than null.
            _RoamingUserContainers = CreateRoamingUserContainerVMList(roamingUserContainers);

            Editable = editable;
        }

        public String RoamingFolderRootPath
        {
            get
            {
                return _RoamingFolderRootPath;
            }
            set
            {
                // Notifies only on a real change, whereas the list setter below notifies on every
                // set.
                if (_RoamingFolderRootPath != value)
                {
                    _RoamingFolderRootPath = value;
                    RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(RoamingFolderRootPath)));
                }
            }
        }

        public List<DMPEEURoamingUserContainerVM> RoamingUserContainers
        {
            get { return _RoamingUserContainers; }
            set
            {
                _RoamingUserContainers = value;
                RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(RoamingUserContainers)));
            }
        }

        public bool Editable { get; set; }

        /// <summary>
        /// When not editable, this reuses the transcriptionist window title string as the group box
        /// header.
        /// </summary>
        public string GroupBoxTitle
        {
            get
            {
                return Editable ? UIStrings.DMPE_EU_ROAMING_SETTINGS_USER_GROUPBOX_HEADER_TEXT : 
                                  UIStrings.DMPE_EU_ROAMING_SETTINGS_WINDOW_TITLE_TRANSCRIPTIONIST;
            }
        }

        private List<DMPEEURoamingUserContainerVM> CreateRoamingUserContainerVMList(List<DMPEEURoamingUserContainer> roamingUserContainers)
        {
            Trace.LogEnter(nameof(DMPEEURoamingUserSettingsVM), nameof(CreateRoamingUserContainerVMList));
            var detectedUserContainerVMs = new List<DMPEEURoamingUserContainerVM>();

            if(roamingUserContainers != null)
            {
                // Wraps each model container in its own view model, keeping the input's order, so
                // two entries produce two view models even if they refer to the same container.
                foreach (var roamingUserContainer in roamingUserContainers)
                {
                    detectedUserContainerVMs.Add(new DMPEEURoamingUserContainerVM(roamingUserContainer));
                }
            }

            return detectedUserContainerVMs;
        }
    }
}
