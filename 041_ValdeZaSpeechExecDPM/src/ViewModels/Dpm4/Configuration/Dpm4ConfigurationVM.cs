/*
 * Backs a device configuration dialog. It builds six page view models that share one
 * DeviceSettings instance, links the display, buttons and keywords pages to one another, and
 * tracks the shown page by its index. The accept command is enabled only while every page reports
 * valid. When it runs, it may ask the host through DiscardEncryptionChanges whether to stop, then
 * raises TransferSettings with the dialog window.
 */
using PIA.DpmCtrlLib;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Interfaces;
using ValdeZa.SpeechExec.DPM.Resources;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class Dpm4ConfigurationVM : ObservableObject
    {
        #region Events

        /// <summary>
        /// A handler returning true cancels acceptance. With no subscriber, acceptance goes ahead.
        /// </summary>
        public event Func<bool> DiscardEncryptionChanges;
        public event Action<Window> TransferSettings;
    
        #endregion Events

        public Dpm4ConfigurationVM(DeviceSettings deviceSettings)
        {
            Trace.LogEnter(nameof(Dpm4ConfigurationVM), nameof(Dpm4ConfigurationVM));

            DeviceSettings = deviceSettings;
            Initialize();
        }

        private void Initialize()
        {
            Trace.LogEnter(nameof(Dpm4ConfigurationVM), nameof(Initialize));

            InitializeCommands();

            // Picks the connected or disconnected title format and fills it with the device type's
            // number.
            Title = string.Format(DeviceSettings.Connected ? DPMStrings.ConfigTitleConnected : DPMStrings.ConfigTitle, DeviceSettings.DeviceType.ToLfhNumber());

            // Array order sets the page indices, from 0 for display to 5 for advanced, and
            // CurrentPageIndex and CurrentPageVM rely on it. Each page gets the same
            // DeviceSettings object.
            ConfigurationPageVMs = new IDpm4ConfigurationPage[]
            {
                DisplayConfigPageVM = ObjectFactory.GetInstance<DisplayConfigPageVM>(false, DeviceSettings),
                DownloadConfigPageVM = ObjectFactory.GetInstance<DownloadConfigPageVM>(false, DeviceSettings),
                ButtonsConfigPageVM = ObjectFactory.GetInstance<ButtonsConfigPageVM>(false, DeviceSettings),
                KeywordsConfigPageVM = ObjectFactory.GetInstance<KeywordsConfigPageVM>(false, DeviceSettings),
                SecurityConfigPageVM = ObjectFactory.GetInstance<SecurityConfigPageVM>(false, DeviceSettings),
                AdvancedConfigPageVM = ObjectFactory.GetInstance<AdvancedConfigPageVM>(false, DeviceSettings)
            };

            // Linking runs only after the array is built, since every page it uses must already
            // exist.
            DisplayConfigPageVM.AttachToKeywordsConfigPageVM(KeywordsConfigPageVM);

            ButtonsConfigPageVM.AttachToDisplayConfigPageVM(DisplayConfigPageVM);
            ButtonsConfigPageVM.AttachToKeywordsConfigPageVM(KeywordsConfigPageVM);

            // Declares CurrentPageVM as dependent on CurrentPageIndex, so a page change can also
            // notify bindings of the current page.
            this.AddPropertyDependecy(this, m => m.CurrentPageIndex, m => m.CurrentPageVM);
        }

        private void InitializeCommands()
        {
            Trace.LogEnter(nameof(Dpm4ConfigurationVM), nameof(InitializeCommands));

            // CanExecute ignores the window and reads IsValid, which re-checks all pages each
            // time.
            AcceptChangesCommand = new RelayCommand<Window>(AcceptChanges, w => IsValid);
        }

        public DeviceSettings DeviceSettings { get; private set; }

        public int CurrentPageIndex
        {
            get
            {
                return _currentPageIndex;
            }
            set
            {
                // Notifies only on a real change, reusing the cached event args.
                if (_currentPageIndex != value)
                {
                    _currentPageIndex = value;
                    RaisePropertyChanged(_CurrentPageIndexChangedArgs);
                }
            }
        }

        public IDpm4ConfigurationPage CurrentPageVM
        {
            get
            {
                // There is no range check, so the index must stay between 0 and 5 or the array
                // access throws.
                return ConfigurationPageVMs[CurrentPageIndex];
            }
            set
            {
                // Matches by reference. A value not in the array, such as null, leaves the index
                // unchanged.
                for (int i = 0; i < ConfigurationPageVMs.Length; i++)
                {
                    if (value == ConfigurationPageVMs[i])
                    {
                        CurrentPageIndex = i;
                        break;
                    }
                }
            }
        }

        public bool IsValid
        {
            get
            {
                // A single invalid page is enough to disable acceptance.
                return ConfigurationPageVMs.All(x => x.IsValid);
            }
        }

        public IDpm4ConfigurationPage[] ConfigurationPageVMs { get; private set; }

        public DisplayConfigPageVM DisplayConfigPageVM { get; private set; }

        public DownloadConfigPageVM DownloadConfigPageVM { get; private set; }

        public ButtonsConfigPageVM ButtonsConfigPageVM { get; private set; }

        public KeywordsConfigPageVM KeywordsConfigPageVM { get; private set; }

        public SecurityConfigPageVM SecurityConfigPageVM { get; private set; }

        public AdvancedConfigPageVM AdvancedConfigPageVM { get; private set; }

        public string Title { get; private set; }

        public int HelpID
        {
            get
            {
                // The help topic follows whichever page is currently shown.
                return CurrentPageVM.HelpID;
            }
        }

        public RelayCommand<Window> AcceptChangesCommand { get; private set; }

        private void AcceptChanges(Window window)
        {
            Trace.LogEnter(nameof(Dpm4ConfigurationVM), nameof(AcceptChanges));

            // The host is consulted only when encryption settings were edited. Otherwise the
            // settings transfer straight away.
            if (SecurityConfigPageVM.IsEncryptionSettingsChanged)
            {
                if (DiscardEncryptionChanges != null && DiscardEncryptionChanges()) return;
            }
            TransferSettings?.Invoke(window);
        }

        private int _currentPageIndex;
      
        /// <summary>
        /// Created once for the type and reused for every index change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _CurrentPageIndexChangedArgs = CreateArgs<Dpm4ConfigurationVM>(o => o.CurrentPageIndex);
    }
}
