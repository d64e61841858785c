/*
 * Holds a device setup wizard page's delivery choices: whether special delivery targets (email,
 * SR, transcription service, SpeechLive SR) are used, which files are downloaded and whether they
 * are deleted afterwards. The constructor reads WebDriveSettingsController once to fix two setting
 * flags. It then assigns defaults through the property setters, so each real change raises a
 * notification. Switching UseSpecialDeliveryOptions recomputes the two IsSpeechLive…Enabled flags
 * from those setting flags. Each notifying setter raises PropertyChanged only on a real change,
 * passing a static argument object shared by all instances.
 */
using System.ComponentModel;
using System.Linq.Expressions;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.Enums;

using SpExec.WebDrive.Client.Activation.ClientSettings;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
  /// <summary>
  /// SummaryWizardPageVM listens to this page's PropertyChanged and rebuilds its delivery and
  /// download summary text from these properties.
  /// </summary>
  public class DeliveryWizardPageVM : BaseWizardPageVm
  {
    private bool _useSpecialDeliveryOptions;
    private bool _useEmailDelivery;
    private bool _useSRDelivery;
    private bool _deleteAfterDownload;
    /// <summary>
    /// Holds the enum's default value until the constructor assigns All.
    /// </summary>
    private enDownloadFilter _downloadFilter;

    private bool _useTranscriptionServiceDelivery;
    private bool _useSpeechLiveSRDelivery;
    
    /// <summary>
    /// Backing fields for the derived enabled flags; they change through
    /// UseSpecialDeliveryOptions's setter or through their own public setters.
    /// </summary>
    private bool _isSpeechLiveSREnabled;
    private bool _isSpeechLiveTSMultiSpeakerEnabled;

    #region Properties
    public override string Title
    {
      get { return DPMStrings.WizardTitleDelivery; }
    }
    public override string ShortTitle
    {
      get { return DPMStrings.WizardShortTitleDelivery; }
    }
    public override int HelpID
    {
      get
      {
        // Only an IsSpeechAir value equal to true selects the first ID; any other value falls
        // through to the second.
        if (IsSpeechAir == true)
        {
          return 181; // New help ID for SAGD (DCT3111-216b) using WebDrive incoming connection
        }
        else
        {
          return 147;
        }
      }
    }

    /// <summary>
    /// Assigned only in the constructor from the WebDrive settings, so this class never raises a
    /// notification for it.
    /// </summary>
    [NotNotifyProperty]
    public bool IsSpeechLiveSRSettingEnabled { get; private set; }

    [NotNotifyProperty]
    public bool IsSpeechLiveTSMultiSpeakerSettingEnabled { get; private set; }
    public virtual bool UseSpecialDeliveryOptions
    {
      get
      {
        return _useSpecialDeliveryOptions;
      }
      set
      {

        // The change guard avoids redundant notifications and means the dependent flags below are
        // recomputed only on a real change.
        if (_useSpecialDeliveryOptions != value)
        {
          _useSpecialDeliveryOptions = value;
          RaisePropertyChanged(_UseSpecialDeliveryOptionsChangedArgs);
          //DCT2.NET
          IsSpeechLiveSREnabled = UseSpecialDeliveryOptions && IsSpeechLiveSRSettingEnabled;
          // Each flag is true only when special delivery is on and the matching setting flag is
          // true; e.g. special delivery on with voice recognition off gives IsSpeechLiveSREnabled
          // false.
          IsSpeechLiveTSMultiSpeakerEnabled = UseSpecialDeliveryOptions && IsSpeechLiveTSMultiSpeakerSettingEnabled;
        }
      }
    }

    public virtual bool UseEmailDelivery
    {
      get
      {
        return _useEmailDelivery;
      }
      set
      {
        if (_useEmailDelivery != value)
        {
          _useEmailDelivery = value;
          RaisePropertyChanged(_UseEmailDeliveryChangedArgs);
        }
      }
    }

    public virtual bool UseSRDelivery
    {
      get
      {
        return _useSRDelivery;
      }
      set
      {
        if (_useSRDelivery != value)
        {
          _useSRDelivery = value;
          RaisePropertyChanged(_UseSRDeliveryChangedArgs);
        }
      }
    }

    //DCT2.NET
    public virtual bool UseTranscriptionServiceDelivery
    {
      get
      {
        return _useTranscriptionServiceDelivery;
      }
      set
      {
        if (_useTranscriptionServiceDelivery != value)
        {
          _useTranscriptionServiceDelivery = value;
          RaisePropertyChanged(_UseTranscriptionServiceDeliveryChangedArgs);
        }
      }
    }

    //DCT2.NET
    public virtual bool UseSpeechLiveSRDelivery
    {
      get
      {
        return _useSpeechLiveSRDelivery;
      }
      set
      {
        if (_useSpeechLiveSRDelivery != value)
        {
          _useSpeechLiveSRDelivery = value;
          RaisePropertyChanged(_UseSpeechLiveSRDeliveryChangedArgs);
        }
      }
    }

    //DCT2.NET
    public virtual enDownloadFilter DownloadFilter
    {
      get
      {
        return _downloadFilter;
      }
      set
      {
        if (_downloadFilter != value)
        {
          _downloadFilter = value;
          RaisePropertyChanged(_DownloadFilterChangedArgs);
        }
      }
    }

    public virtual bool DeleteAfterDownload
    {
      get
      {
        return _deleteAfterDownload;
      }
      set
      {
        if (_deleteAfterDownload != value)
        {
          _deleteAfterDownload = value;
          RaisePropertyChanged(_DeleteAfterDownloadChangedArgs);
        }
      }
    }

    /// <summary>
    /// Its public setter lets a caller replace the value computed by UseSpecialDeliveryOptions,
    /// until that property changes again.
    /// </summary>
    public bool IsSpeechLiveSREnabled
    {
      get
      {
        return _isSpeechLiveSREnabled;
      }
      set
      {
        if (_isSpeechLiveSREnabled != value)
        {
          _isSpeechLiveSREnabled = value;
          RaisePropertyChanged(_IsSpeechLiveSREnabledChangedArgs);
        }
      }
    }

    public bool IsSpeechLiveTSMultiSpeakerEnabled
    {
      get
      {
        return _isSpeechLiveTSMultiSpeakerEnabled;
      }
      set
      {
        if (_isSpeechLiveTSMultiSpeakerEnabled != value)
        {
          _isSpeechLiveTSMultiSpeakerEnabled = value;
          RaisePropertyChanged(_IsSpeechLiveTSMultiSpeakerEnabledChangedArgs);
        }
      }
    }
    #endregion Properties


    #region Class Methods

    public DeliveryWizardPageVM(int lfhNumber)
      : base(lfhNumber)
    {
      Trace.LogEnter("DeliveryWizardPageVM", "DeliveryWizardPageVM");

      // The controller is resolved from ObjectFactory and used only here; it is not kept.
      WebDriveSettingsController webDriveSettingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();

      // Both setting flags must be assigned before UseSpecialDeliveryOptions below, because its
      // setter copies them into the IsSpeechLive…Enabled flags; assigned later, those flags would
      // stay false.
      IsSpeechLiveSRSettingEnabled = webDriveSettingsController.IsWebDriveEnabled && webDriveSettingsController.IsVoiceRecognitionEnabled;
      IsSpeechLiveTSMultiSpeakerSettingEnabled = webDriveSettingsController.IsWebDriveEnabled && webDriveSettingsController.IsTranscriptionServiceEnabled;

      // send to special destinations is disabled for DPM 6000 or 7x00
      UseSpecialDeliveryOptions = !IsDpm6000or7x00;
      // Email and SR default to on, though SummaryWizardPageVM lists them only while
      // UseSpecialDeliveryOptions is true.
      UseEmailDelivery = true;
      UseSRDelivery = true;

      // These two options default to on exactly when the matching setting flag computed above is
      // true.
      UseTranscriptionServiceDelivery = IsSpeechLiveTSMultiSpeakerSettingEnabled;
      UseSpeechLiveSRDelivery = IsSpeechLiveSRSettingEnabled;

      // default for new DPM7000 users is to always download 
      DownloadFilter = enDownloadFilter.All;
      // False equals the field's default, so this assignment raises no change notification.
      DeleteAfterDownload = false;
    }
    #endregion

    #region Members
    /// <summary>
    /// Static readonly, so each argument object is built once per type before any instance
    /// constructor runs; the setters called from the constructor therefore never see null, and
    /// every instance reuses the same objects.
    /// </summary>
    private static readonly PropertyChangedEventArgs
            _UseTranscriptionServiceDeliveryChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.UseTranscriptionServiceDelivery);
    private static readonly PropertyChangedEventArgs
            _DownloadFilterChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.DownloadFilter);
    private static readonly PropertyChangedEventArgs
            _DeleteAfterDownloadChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.DeleteAfterDownload);
    private static readonly PropertyChangedEventArgs
           _UseSRDeliveryChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.UseSRDelivery);
    private static readonly PropertyChangedEventArgs
            _UseEmailDeliveryChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.UseEmailDelivery);
    private static readonly PropertyChangedEventArgs
            _UseSpecialDeliveryOptionsChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.UseSpecialDeliveryOptions);
    private static readonly PropertyChangedEventArgs
            _UseSpeechLiveSRDeliveryChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.UseSpeechLiveSRDelivery);
    private static readonly PropertyChangedEventArgs
            _IsSpeechLiveSREnabledChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.IsSpeechLiveSREnabled);
    private static readonly PropertyChangedEventArgs
            _IsSpeechLiveTSMultiSpeakerEnabledChangedArgs = ObservableObject.CreateArgs<DeliveryWizardPageVM>(o => o.IsSpeechLiveTSMultiSpeakerEnabled);
    
    #endregion
  }
 }
