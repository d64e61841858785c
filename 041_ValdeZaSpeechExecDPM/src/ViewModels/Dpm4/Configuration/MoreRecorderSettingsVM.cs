/*
 * Holds a copy of recorder settings taken once from an AdvancedConfigPageVM by Initialize. Most
 * values are plain auto-properties without change notification; only FileCounter raises one. The
 * jump-back choices are a fixed table built in the constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.ComponentModel.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Defaults;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
	public class MoreRecorderSettingsVM : ObservableObject
	{
        #region Fields

		private FileCounterSource _FileCounter;
		#endregion // Fields

		#region Ctor
		public MoreRecorderSettingsVM()
		{
            Trace.LogEnter("MoreRecorderSettingsVM", "MoreRecorderSettingsVM");
            // Keys 0 to 4 are the selectable jump-back values: 0 shows the off text, 1 uses the
            // singular second label and 2 to 4 the plural one, so key 3 shows "3" followed by the
            // plural label.
            JumpBackOptions = new Dictionary<int, string>() { { 0, DPMStrings.TEXT_OFF } };
            JumpBackOptions.Add(1, 1.ToString() + " " + DPMStrings.TEXT_SECOND);
            for (int i = 2; i < 5; ++i)
            {
                JumpBackOptions.Add(i, i.ToString() + " " + DPMStrings.TEXT_SECONDS);
            }
		}
		#endregion // Ctor

        #region Public API

        /// <summary>
        /// Copies each value once; later changes on vm are not tracked, and nothing here writes
        /// values back to it. Setting FileCounter this way raises its notification only when the
        /// value differs from the current one.
        /// </summary>
        public virtual void Initialize( AdvancedConfigPageVM vm )
        {
            Trace.LogEnter("MoreRecorderSettingsVM", "Initialize");
            
            SelectedJumpBackOption = vm.JumpBackOption;
            FileCounter = vm.FileCounter;
            FileCounterValue = vm.FileCounterValue;
            IsAcousticFeedbackEnabled = vm.IsAcousticFeedbackEnabled;
            IsRecordNotificationBeepEnabled = vm.IsRecordNotificationBeepEnabled;
            IsNoiseReductionEnabled = vm.IsNoiseReductionEnabled;
            IsSpecialInstructionEnabled = vm.IsSpecialInstructionEnabled;
            IsDeviceBeepEnabled = vm.IsDeviceBeepEnabled;
            IsVARecordingEnabled = vm.IsVARecordingEnabled;
        }

        public int HelpID
        {
            get
            {
                return 157;
            }
        }

		#endregion // Public API

		#region Public properties

        [NotNotifyProperty]
        public Dictionary<int, string> JumpBackOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Not checked against the JumpBackOptions keys, so any int is kept.
        /// </summary>
        [NotNotifyProperty]
        public virtual int SelectedJumpBackOption
        {
            get;
            set;
        }
        public virtual FileCounterSource FileCounter
		{
			get { return _FileCounter; }
			set
			{
				// Compares before storing, so re-assigning the same source raises no notification.
				if ( _FileCounter != value )
				{
					_FileCounter = value;
					RaisePropertyChanged( _FileCounterChangedArgs );
				}
			}
		}
		private static readonly PropertyChangedEventArgs _FileCounterChangedArgs = ObservableObject.CreateArgs<MoreRecorderSettingsVM>( o => o.FileCounter );

        /// <summary>
        /// Copied from vm without range checks, and no notification is raised when it changes.
        /// </summary>
        [NotNotifyProperty]
        public virtual int FileCounterValue
        {
            get;
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsAcousticFeedbackEnabled
        {
            get; 
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsRecordNotificationBeepEnabled
        {
            get; 
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsNoiseReductionEnabled
        {
            get; 
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsSpecialInstructionEnabled
        {
            get; 
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsDeviceBeepEnabled
        {
            get; 
            set;
        }

        [NotNotifyProperty]
        public virtual bool IsVARecordingEnabled
        {
            get; 
            set;
        }
        #endregion // Public properties
    }
}
