using System.ComponentModel;
using System.Linq.Expressions;
using ValdeZa.SpeechExec.Common.Property;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
  /// <summary>
  /// View model representing the SpeechLive service settings-specific data of either a group or a single user.
  /// </summary>
  public class SpeechLiveServiceViewModel : ObservableObject
  {
    /// <summary>
    /// Create the args object associated with the <see cref="IsSpeechLiveServiceEnabled"/> property.
    /// This can be used both by single elements as well as by collections.
    /// </summary>
    private static readonly PropertyChangedEventArgs _IsSpeechLiveServiceEnabledChangedArgs = CreateArgs<SpeechLiveServiceViewModel>(o => o.IsSpeechLiveServiceEnabled);  
    /// <summary>
    /// Create the args object associated with the <see cref="IsTranscriptionServiceEnabled"/> property.
    /// This can be used both by single elements as well as by collections.
    /// </summary>
    private static readonly PropertyChangedEventArgs _IsTranscriptionServiceEnabledChangedArgs = CreateArgs<SpeechLiveServiceViewModel>(o => o.IsTranscriptionServiceEnabled);  
    /// <summary>
    /// Create the args object associated with the <see cref="IsVoiceRecognitionEnabled"/> property.
    /// This can be used both by single elements as well as by collections.
    /// </summary>
    private static readonly PropertyChangedEventArgs _IsVoiceRecognitionEnabledChangedArgs = CreateArgs<SpeechLiveServiceViewModel>(o => o.IsVoiceRecognitionEnabled);  

    /// <summary>
    /// Create the args object associated with the <see cref="SelectedDictFinishOption"/> property.
    /// This can be used both by single elements as well as by collections.
    /// </summary>
    private static readonly PropertyChangedEventArgs _SelectedFinishOptionChangedArgs = CreateArgs<SpeechLiveServiceViewModel>(o => o.SelectedDictFinishOption);

    #region Private fields

    /// <summary>
    /// Id of the dictation finish option that sends dictations to the transcription service.
    /// </summary>
    private const int DictFinishDestinationTSId = 3;

    /// <summary>
    /// Id of the dictation finish option that sends dictations to speech recognition.
    /// </summary>
    private const int DictFinishDestinationSRId = 4;

    private bool _isSpeechLiveServiceEnabled;
    private bool _isTranscriptionServiceEnabled;
    private bool _isVoiceRecognitionEnabled;
    private EnumValue _selectedDictFinishOption;

    #endregion

    #region Constructors

    /// <summary>
    /// Registers which derived flags must be re-announced when a base setting or the selected
    /// finish option changes.
    /// </summary>
    public SpeechLiveServiceViewModel()
    {
      Trace.LogEnter("SpeechLiveServiceViewModel", "SpeechLiveServiceViewModel");

      #region TS

      // Each derived flag has no setter, so it is only re-announced through these dependencies; a
      // new input to a derived getter needs its own registration here or bound views keep a stale
      // value.
      this.AddPropertyDependecy(
        this,
        x => x.IsSpeechLiveServiceEnabled, 
        x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.IsTranscriptionServiceEnabled,
        x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.SelectedDictFinishOption,
        x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled);

      #endregion

      #region SR

      // The SR flag reads IsVoiceRecognitionEnabled, so the registrations below tie it to
      // IsVoiceRecognitionEnabled, and toggling voice recognition raises a change for it.
      this.AddPropertyDependecy(
        this,
        x => x.IsSpeechLiveServiceEnabled,
        x => x.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.IsVoiceRecognitionEnabled,
        x => x.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.SelectedDictFinishOption,
        x => x.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled);

      #endregion

      #region Incomplete or wrong settings combination validation

      // The validation flag reads IsVoiceRecognitionEnabled too, so all four sources are
      // registered for it.
      this.AddPropertyDependecy(
        this,
        x => x.IsVoiceRecognitionEnabled,
        x => x.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.IsSpeechLiveServiceEnabled,
        x => x.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.IsTranscriptionServiceEnabled,
        x => x.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled);
      this.AddPropertyDependecy(
        this,
        x => x.SelectedDictFinishOption,
        x => x.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled);

      // This combined flag depends on the two derived flags rather than on the base fields, so it
      // is refreshed only when a change to one of them is raised.
      this.AddPropertyDependecy(
        this,
        x => x.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled,
        x => x.IsTSOrSRDictFinishOptionSelectedAndSettingsAreEnabledForBoth);
      this.AddPropertyDependecy(
        this,
        x => x.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled,
        x => x.IsTSOrSRDictFinishOptionSelectedAndSettingsAreEnabledForBoth);

      #endregion
    }

    #endregion

    #region Public members

    /// <summary>
    /// Indicates whether feature SpeechLive service is enabled or not.
    /// </summary>
    public bool IsSpeechLiveServiceEnabled
    {
      get
      {
        return this._isSpeechLiveServiceEnabled;
      }

      set
      {
        if (this._isSpeechLiveServiceEnabled != value)
        {
          this._isSpeechLiveServiceEnabled = value;
          this.RaisePropertyChanged(_IsSpeechLiveServiceEnabledChangedArgs);
        }
      }
    }

    /// <summary>
    /// Indicates whether feature TranscriptionService is enabled or not.
    /// </summary>
    public bool IsTranscriptionServiceEnabled
    {
      get
      {
        return this._isTranscriptionServiceEnabled;
      }

      set
      {
        if (this._isTranscriptionServiceEnabled != value)
        {
          this._isTranscriptionServiceEnabled = value;
          this.RaisePropertyChanged(_IsTranscriptionServiceEnabledChangedArgs);
        }
      }
    }

    /// <summary>
    /// Indicates whether feature Voice Recognition is enabled or not.
    /// </summary>
    public bool IsVoiceRecognitionEnabled
    {
      get
      {
        return this._isVoiceRecognitionEnabled;
      }

      set
      {
        if (this._isVoiceRecognitionEnabled != value)
        {
          this._isVoiceRecognitionEnabled = value;
          this.RaisePropertyChanged(_IsVoiceRecognitionEnabledChangedArgs);
        }
      }
    }

    /// <summary>
    /// Gets or sets the item that is selected from the choices in main drop-down. 
    /// </summary>
    public EnumValue SelectedDictFinishOption
    {
      get
      {
        // Below return prevents exceptions from being thrown when no option has been set yet,
        // e.g. when the settings dialog is re-created and the provided value is empty.
        return this._selectedDictFinishOption ?? new EnumValue(-1, "");                                   
      }

      set
      {
        // Set selected finish option and notify observers only if it was really changed.
        if (!ReferenceEquals(this._selectedDictFinishOption, value))
        {
          this._selectedDictFinishOption = value;
          this.RaisePropertyChanged(_SelectedFinishOptionChangedArgs);
        }
      }
    }

    /// <summary>
    /// Are TranscriptionService the current profile and both SpeechLive service and TranscriptionService are enabled?
    /// </summary>
    public bool IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled 
    { 
      get
      {
        // With no option set the getter's fallback has Id -1, which matches neither 3 nor 4, so
        // every TS/SR flag reads false.
        return this.SelectedDictFinishOption.Value.Id == DictFinishDestinationTSId && 
               this.IsSpeechLiveServiceEnabled && this.IsTranscriptionServiceEnabled;
      }
    }

    /// <summary>
    /// Are Voice Recognition the current profile and both SpeechLive service and Voice Recognition are enabled?
    /// </summary>
    public bool IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled 
    { 
      get
      {
        return this.SelectedDictFinishOption.Value.Id == DictFinishDestinationSRId &&
               this.IsSpeechLiveServiceEnabled && this.IsVoiceRecognitionEnabled;
      }
    }

    /// <summary>
    /// Are TS or SR profiles selected but there are not required settings enabled (SpeechLive and TS / SR)?
    /// </summary>
    public bool IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled 
    { 
      get
      {
        // && binds tighter than ||, so this is (TS selected and a TS prerequisite off) or (SR
        // selected and an SR prerequisite off); any other option yields false.
        return this.SelectedDictFinishOption.Value.Id == DictFinishDestinationTSId && 
                                                 (!this.IsSpeechLiveServiceEnabled || !this.IsTranscriptionServiceEnabled)
               || this.SelectedDictFinishOption.Value.Id == DictFinishDestinationSRId && 
                                                 (!this.IsSpeechLiveServiceEnabled || !this.IsVoiceRecognitionEnabled);
      } 
    }

    /// <summary>
    /// Is either the TS or the SR profile selected with all of its required settings enabled?
    /// </summary>
    public bool IsTSOrSRDictFinishOptionSelectedAndSettingsAreEnabledForBoth
    {
      get
      {
        // True only when the selected option is TS or SR and all of its prerequisites are on; at
        // most one side can hold because the ids differ.
        return this.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled
               || this.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled;
      }
    }

    #endregion
  }
}
