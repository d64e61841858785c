/*
 * View model for SpeechDrive settings. It holds three enable flags and the selected dictation
 * finish option, and raises a change notification only when a value really changes. Derived
 * getters combine the finish option with the flags to decide whether a warning applies. The
 * constructor registers the two transcription-related derived properties as dependent on their
 * three inputs, so bindings on them refresh when any input changes.
 */
using LP = ValdeZa.SpeechExec.UICommon.Properties.Resources;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Property;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Validation;

using System.ComponentModel;
using System.Windows;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    public class SpeechDriveViewModel : ObservableObject
    {
        /// <summary>
        /// The event args are built once and shared by all instances, so each setter passes a ready
        /// object to RaisePropertyChanged instead of creating one per change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _SelectedFinishOptionChangedArgs = CreateArgs<SpeechDriveViewModel>(o => o.SelectedDictFinishOption);
        private static readonly PropertyChangedEventArgs _IsTranscriptionServiceEnabledChangedArgs = CreateArgs<SpeechDriveViewModel>(o => o.IsTranscriptionServiceEnabled);
        private static readonly PropertyChangedEventArgs _IsVoiceRecognitionEnabledChangedArgs = CreateArgs<SpeechDriveViewModel>(o => o.IsVoiceRecognitionEnabled);
        private static readonly PropertyChangedEventArgs _IsSpeechDriveEnabledChangedArgs = CreateArgs<SpeechDriveViewModel>(o => o.IsSpeechDriveEnabled);

        //speechDrive
        private bool _isSpeechDriveEnabled;
        private bool _isTranscriptionServiceEnabled;
        private bool _isVoiceRecognitionEnabled;
        private EnumValue _selectedDictFinishOption;

        public SpeechDriveViewModel()
        {
            Trace.LogEnter(nameof(SpeechDriveViewModel), nameof(SpeechDriveViewModel));

            // if the SpeechDrive is enabled and we allow transcription service, auto transcribe {converts dictation file to text file and sends the file to WebDrive} must be checked in Dictation Finish Options {and WebDrive}
            // binding with both SpeechDrive and TranscriptionService properties, also we don't need to binding with the one we already used
            this.AddPropertyDependecy(x => x.IsSpeechDriveEnabled, x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveAndTranscriptionServiveEnabled);
            this.AddPropertyDependecy(x => x.IsTranscriptionServiceEnabled, x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveAndTranscriptionServiveEnabled);
            this.AddPropertyDependecy(x => x.SelectedDictFinishOption, x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveAndTranscriptionServiveEnabled);
            // but for float error icon displaying we need more of this 
            this.AddPropertyDependecy(x => x.IsSpeechDriveEnabled, x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveOrTranscriptionServiveNotEnabled);
            this.AddPropertyDependecy(x => x.IsTranscriptionServiceEnabled, x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveOrTranscriptionServiveNotEnabled);
            this.AddPropertyDependecy(x => x.SelectedDictFinishOption, x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveOrTranscriptionServiveNotEnabled);
        }

        public bool IsSpeechDriveEnabled
        {
            get { return _isSpeechDriveEnabled; }
            set
            {
                // Assigning the current value again raises nothing, so bindings and dependent
                // properties are not refreshed needlessly.
                if (_isSpeechDriveEnabled != value)
                {
                    _isSpeechDriveEnabled = value;
                    RaisePropertyChanged(_IsSpeechDriveEnabledChangedArgs);
                }
            }
        }

        public bool IsTranscriptionServiceEnabled
        {
            get { return _isTranscriptionServiceEnabled; }
            set
            {
                if (_isTranscriptionServiceEnabled != value)
                {
                    _isTranscriptionServiceEnabled = value;
                    RaisePropertyChanged(_IsTranscriptionServiceEnabledChangedArgs);
                }
            }
        }

        public bool IsVoiceRecognitionEnabled
        {
            get { return _isVoiceRecognitionEnabled; }
            set
            {
                if (_isVoiceRecognitionEnabled != value)
                {
                    _isVoiceRecognitionEnabled = value;
                    RaisePropertyChanged(_IsVoiceRecognitionEnabledChangedArgs);
                }
            }
        }

        /// <summary>
        /// The getter never returns null. With nothing selected it hands out a placeholder built
        /// from -1 and an empty string, so the derived getters can read Value.Id without a null
        /// check. The placeholder is new on each read and is never stored, so the field stays null
        /// until a real option is set.
        /// </summary>
        public EnumValue SelectedDictFinishOption
        {
            get
            {
                return _selectedDictFinishOption ?? new EnumValue(-1, "");
            }
            set
            {
                // The comparison uses whatever != means for EnumValue; only when it reports a
                // difference are the field and the notification updated.
                if (_selectedDictFinishOption != value)
                {
                    _selectedDictFinishOption = value;
                    RaisePropertyChanged(_SelectedFinishOptionChangedArgs);
                }
            }
        }

        /// <summary>
        /// True only when the transcription finish option is chosen and both SpeechDrive and the
        /// transcription service are on. For example, with that option chosen, SpeechDrive on and
        /// transcription off, this is false and the property below is true.
        /// </summary>
        public bool IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveAndTranscriptionServiveEnabled
        {
            get { return SelectedDictFinishOption.Value.Id == (int)Enums.DictFinishOption.FinishAndSendToTranscriptionServices && IsSpeechDriveEnabled && IsTranscriptionServiceEnabled; }
        }

        /// <summary>
        /// The opposite case for the same option: true when it is chosen but at least one of the
        /// two services is off. Together with the property above exactly one is true while the
        /// option is chosen, and both are false for any other option.
        /// </summary>
        public bool IsTranscriptionServiceDictFinishOptionSelectedAndSpeechDriveOrTranscriptionServiveNotEnabled
        {
            get { return SelectedDictFinishOption.Value.Id == (int)Enums.DictFinishOption.FinishAndSendToTranscriptionServices && (!IsSpeechDriveEnabled || !IsTranscriptionServiceEnabled); }
        }

        /// <summary>
        /// Same pattern for the voice recognition option: true when that option is chosen but
        /// SpeechDrive or voice recognition is off.
        /// </summary>
        public bool IsVoiceRecognitionDictFinishOptionSelectedAndSpeechDriveOrVoiceRecognitionNotEnabled
        {
            get { return SelectedDictFinishOption.Value.Id == (int)Enums.DictFinishOption.FinishAndSendToVoiceRecognition && (!IsSpeechDriveEnabled || !IsVoiceRecognitionEnabled); }
        }
    }
}
