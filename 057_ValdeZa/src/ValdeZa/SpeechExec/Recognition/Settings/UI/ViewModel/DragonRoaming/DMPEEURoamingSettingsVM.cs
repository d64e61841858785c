/*
 * View model for the roaming settings dialog: the Editable flag picks the window title and the
 * cancel button text, the OK command accepts the dialog, and the Help command opens help through
 * the window itself. The user settings shown inside are held in RoamingUserSettings, which callers
 * assign after construction.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System.Windows;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming
{
    public class DMPEEURoamingSettingsVM : ObservableObject
    {
        private DMPEEURoamingUserSettingsVM _RoamingUserSettings;

        private bool _IsOkEnabled;

        /// <summary>
        /// Plain auto-property: changing it raises no PropertyChanged, so bindings only see the
        /// value present when they read it.
        /// </summary>
        public bool ShowMultipleRoamingNetworkDirectoriesWarning { get; set; }

        public RelayCommand<Window> OkCommand { get; set; }

        public RelayCommand<Window> HelpCommand { get; set; }

        public DMPEEURoamingSettingsVM(bool editable)
        {
            Trace.LogEnter(nameof(DMPEEURoamingSettingsVM), "ctor");

            Editable = editable;

            // initialize commands
            OkCommand = new RelayCommand<Window>((window) => SaveChanges(window));
            HelpCommand = new RelayCommand<Window>((window) => ShowHelp(window));
        }

        private void SaveChanges(Window window)
        {

            Trace.LogEnter(nameof(DMPEEURoamingSettingsVM), nameof(SaveChanges));

            // Setting DialogResult to true closes a window opened with ShowDialog and makes
            // ShowDialog return true; the null check lets the command run without a window.
            if (window != null) // Will be null in UT.
            {
                window.DialogResult = true;
            }
        }

        /// <summary>
        /// Casts without a type check, so the window passed in must derive from WndBaseWithHelp.
        /// </summary>
        private void ShowHelp(Window window)
        {
            Trace.LogEnter(nameof(DMPEEURoamingSettingsVM), nameof(ShowHelp));

            ((WndBaseWithHelp)window).ShowHelp();
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public bool IsOkEnabled
        {
            get { return _IsOkEnabled; }
            set
            {
                _IsOkEnabled = value;
                RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsOkEnabled)));
            }
        }

        public DMPEEURoamingUserSettingsVM RoamingUserSettings
        {
            get { return _RoamingUserSettings; }
            set
            {
                _RoamingUserSettings = value;
                RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(RoamingUserSettings)));
            }
        }

        /// <summary>
        /// Set in the constructor; Title and CancelButtonText read it on each get but raise no
        /// change notification if it is changed later.
        /// </summary>
        public bool Editable { get; set; }

        public string Title
        {
            get
            {
                return Editable ? UIStrings.DMPE_EU_ROAMING_SETTINGS_WINDOW_TITLE :
                                  UIStrings.DMPE_EU_ROAMING_SETTINGS_WINDOW_TITLE_TRANSCRIPTIONIST;
            }
        }

        public string CancelButtonText
        {
            get
            {
                return Editable ? ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL_WITHOUT_AMP :
                                  ToolbarStrings.MSG_PP_CLOSE;
            }
        }
    }
}
