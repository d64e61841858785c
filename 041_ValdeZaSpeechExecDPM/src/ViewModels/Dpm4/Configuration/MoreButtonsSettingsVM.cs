/*
 * Holds four button settings copied from a ButtonsConfigPageVM for a secondary settings dialog. It
 * also offers a command that opens the foot-control help topic on a window passed in as the
 * command parameter. Initialize must be called to fill the values. Of the four settings, only
 * HandsFreeFootControlOption raises change notifications.
 */
using Trace = ValdeZa.SpeechExec.Common.Logging.Log;

using ValdeZa.SpeechExec.DPM.Enums;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;


namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class MoreButtonsSettingsVM : ObservableObject
    {
        public MoreButtonsSettingsVM()
        {
            Trace.LogEnter("MoreButtonsSettingsVM", "MoreButtonsSettingsVM");
            InitializeCommands();
        }

        #region Commands
        private void InitializeCommands()
        {
            Trace.LogEnter("MoreButtonsSettingsVM", "InitializeCommands");
            ShowMoreFootControlInfoCommand = new RelayCommand<WndBaseWithHelp>(ShowMoreFootControlInfo);
        }
        #endregion

        /// <summary>
        /// Copies the values once. Later edits here are not written back to the page by this class.
        /// </summary>
        public virtual void Initialize(ButtonsConfigPageVM vm)
        {
            Trace.LogEnter("MoreButtonsSettingsVM", "Initialize");
            IsEolButtonEnabled = vm.IsEolButtonEnabled;
            IsPlusButtonEnabled = vm.IsPlusButtonEnabled;
            IsMinusButtonEnabled = vm.IsMinusButtonEnabled;
            HandsFreeFootControlOption = vm.HandsFreeFootControlOption;
        }

        public int HelpID
        {
            get
            {
                // The help topic this dialog reports for itself, distinct from the foot-control
                // topic the command opens.
                return (int)HelpId.HelpConfigMoreBtnsKeyboardOptions;
            }
        }

        [NotNotifyProperty]
        public virtual bool IsEolButtonEnabled
        {
            get;
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsPlusButtonEnabled
        {
            get;
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsMinusButtonEnabled
        {
            get;
            set;
        }

        private HandsFreeFootControlOption _handsFreeFootControlOption;
        public virtual HandsFreeFootControlOption HandsFreeFootControlOption
        {
            get { return _handsFreeFootControlOption; }
            set
            {
                // Notifies only when the option actually changes.
                if (_handsFreeFootControlOption != value)
                {
                    _handsFreeFootControlOption = value;
                    RaisePropertyChanged(_HandsFreeFootControlOptionChangedArgs);
                }
            }
        }

        public RelayCommand<WndBaseWithHelp> ShowMoreFootControlInfoCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Shows the help topic on the window supplied as the command parameter.
        /// </summary>
        private void ShowMoreFootControlInfo(WndBaseWithHelp window)
        {
            Trace.LogEnter("MoreButtonsSettingsVM", "ShowMoreFootControlInfo");
            window.ShowHelp((int)HelpId.HelpConfigMoreBtnsFootCntrlHelp);
        }

        /// <summary>
        /// Built once per type and reused by the setter on each change.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs _HandsFreeFootControlOptionChangedArgs = ObservableObject.CreateArgs<MoreButtonsSettingsVM>(o => o.HandsFreeFootControlOption);
    }
}
