using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
  /// <summary>
  /// Tracks the connected recording device for profile training and enables setup and training only
  /// while a device is connected.
  /// </summary>
  public class SrInternalSourceTrainingVM : ViewModelBase
  {
    #region Private members

    private bool _IsDpmConnected;
    private string _DpmDeviceType = "";

    #endregion

    #region Constructor / Destructor

    public SrInternalSourceTrainingVM(IDpmAccessor dpmStatus, DragonProfile selectedProfile, IWorklistFunctionality dictationPlayback)
    {
      Trace.LogEnter("SrInternalSourceTrainingVM", "SrInternalSourceTrainingVM");

      DpmAccessor = dpmStatus;
      // Subscribes to the accessor's event; no unsubscribe is shown here, so the accessor keeps
      // this view model referenced.
      dpmStatus.DpmConnectionStatusChanged += DpmConnectionStatusHandler;
      DragonProfile = selectedProfile;
      // Capability and type are set before IsDpmConnected, because its setter is what raises their
      // change notifications.
      IsQPCapableDevice = dpmStatus.IsQPCapable;
      DpmDeviceType = dpmStatus.DeviceTypeString; 
      IsDpmConnected = dpmStatus.IsConnected;
      DictationPlayback = dictationPlayback;
    }

    #endregion

    #region Public members

    /// <summary>
    /// Is the device still connected? Used to display appropriate status text.
    /// </summary>
    public bool IsDpmConnected
    {
      get { return _IsDpmConnected; }
      set
      {
        // Only a change in connection state raises notifications, including those for device type
        // and QP capability; a new device type or capability with an unchanged connection state
        // updates no binding.
        if (_IsDpmConnected != value)
        {
          _IsDpmConnected = value;

          // Setup and training availability always follow the connection state.
          IsSettingUpDpmEnabled = _IsDpmConnected;
          IsTrainingDragonProfileEnabled = _IsDpmConnected;

          OnPropertyChanged("IsSettingUpDpmEnabled");
          OnPropertyChanged("IsTrainingDragonProfileEnabled");
          OnPropertyChanged("DpmDeviceType");
          OnPropertyChanged("IsQPCapableDevice");
          OnPropertyChanged("IsNotQPCapableDevice");
          OnPropertyChanged("IsDpmConnected");
          OnPropertyChanged("IsDpmNotConnected");
          OnPropertyChanged("IsDpmConnectedAndNotQpCapable");
        }
      }
    }

    /// <summary>
    /// Is no device connected? Used to display appropriate status text.
    /// </summary>
    public bool IsDpmNotConnected
    {
      get { return !IsDpmConnected; }
    }

    /// <summary>
    /// Get the DPM device name.
    /// </summary>
    public string DpmDeviceType
    {
      get
      {
        // While disconnected the view shows "-" whatever type was last stored.
        if (!_IsDpmConnected)
        {
          return "-";
        }
        else
        {
          return _DpmDeviceType;
        }
      }
      set
      {
        _DpmDeviceType = value;
      }
    }

    /// <summary>
    /// Is there a DPM connected that is not QP capable?
    /// </summary>
    public bool IsDpmConnectedAndNotQpCapable
    {
      get
      {
        return (IsDpmConnected && IsNotQPCapableDevice);
      }
    }

    public bool IsQPCapableDevice { get; private set; }

    public bool IsNotQPCapableDevice
    {
      get { return !IsQPCapableDevice; } set { IsQPCapableDevice = !value; }
    } 

    /// <summary>
    /// Is setting up the DPM enabled?
    /// </summary>
    public bool IsSettingUpDpmEnabled { get; private set; }

    /// <summary>
    /// Is the training Dragon Profile enabled?
    /// </summary>
    public bool IsTrainingDragonProfileEnabled { get; private set; }
    #endregion

    #region Private event handlers

    /// <summary>
    /// Event handler for when ever there is a change to the Dpm connection status change.
    /// </summary>
    /// <param name="args">Dpm connection status arguments</param>
    public void DpmConnectionStatusHandler(DpmConnectionStatusArgs args)
    {
      Trace.LogEnter("SrInternalSourceTrainingVM", "DpmConnectionStatusHandler");

      // Same order as the constructor: the connection state goes last so its notifications report
      // the new type and capability.
      IsQPCapableDevice = args.IsQPCapable;
      DpmDeviceType = args.DeviceTypeString;
      IsDpmConnected = args.IsConnected;
    }
    #endregion

    #region Properties to access models
    /// <summary>
    /// DragonProfile object which tied with this view model
    /// </summary>
    public DragonProfile DragonProfile { get; private set; }

    /// <summary> 
    /// Dragon profile name
    /// </summary>
    public string DragonProfileName
    {
      get
      {
        // DragonProfile comes from the constructor argument unchecked, so a null profile makes
        // these getters throw.
        return DragonProfile.UserName;
      }
    }

    public string DragonProfileTopic
    {
      get
      {
        return DragonProfile.Topic;
      }
    }

    /// <summary>
    /// Dragon profile's source e.g. built in source (Zentevik standard microphone source)
    /// </summary>
    public string DragonProfileSource
    {
      get
      {
        return DragonHelper.GetDictationSourceName(DragonProfile.OfflineDictationSource,"");
      }
    }

    public IDpmAccessor DpmAccessor{ get; private set; }
    public IWorklistFunctionality DictationPlayback { get; private set; }
    #endregion
  }
  
}
