/*
 * Holds the editable configuration of one dictation device and moves it between the editor, the
 * factory-default XML in Helpers.FactoryDefaults and the device through the SpeechMike control.
 * DownloadFromDevice must run first: it binds the device, rebuilds the button list when the LFH
 * changes, resets everything to factory defaults and then overlays the device's values.
 * UploadToDevice writes them back for the same LFH. A setting is read or written only when the
 * device's factory element has an attribute of that name and the EditorMode flags allow its
 * section. Change handlers keep TriggerButtonMode, button EventIds and the three-state
 * EnableAllMouseFunctionality consistent.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Linq;
using System.Windows.Input;
using System.Resources;
using System.Reflection;

using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;

using SpMikeCtrl = PIA.SpMikeCtrl;

namespace GALNENIA.DeviceControlCenter.Configuration
{
  /// <summary>
  /// Settings object for one device. Property setters go through base.SetValue, and the
  /// notifications it reports drive the handlers subscribed in the constructor.
  /// </summary>
  public class DeviceSettings : NotifyPropertyChangedObjectBase
  {
    #region Construction

    public DeviceSettings()
      : base()
    {
      // The read-only wrapper exposed as ButtonEventList wraps this same collection, so buttons
      // added or cleared by BuildButtonList appear in it, while only this class can change its
      // membership.
      _ButtonEventList = new ObservableCollection<DeviceButtonSetting>();
      _ReadOnlyButtonEventList = new ReadOnlyObservableCollection<DeviceButtonSetting>( _ButtonEventList );

      // Both handlers listen to this object's own notifications and filter by property name. The
      // first mirrors TriggerButtonMode onto the trigger button's EventId, and the second reacts
      // to the mouse-related properties.
      base.PropertyChanged += DeviceSettings_TriggerButtonMode_PropertyChanged;
      base.PropertyChanged += this.DeviceSettings_EnableAllMouseFunctionality_PropertyChanged;
    }

    #endregion // Construction

    /// <summary>
    /// Device these settings belong to. Only DownloadFromDevice sets it, and the other methods read
    /// it, so they need a prior download or they dereference null.
    /// </summary>
    private DeviceInfo _CurrentDevice;

    #region Properties

    #region IsBarcodeDevice

    /// <summary>
    /// specifies if this is a barcode device,
    /// if not, the barcode gui controls will be hidden
    /// </summary>
    public bool IsBarcodeDevice { get; set; }

    #endregion // IsBarcodeDevice

    #region IsPlayStopToggleDevice

    public bool IsPlayStopToggleDevice { get; set; }

    #endregion // IsPlayStopToggleDevice

    #region Trackball

    private bool _Trackball;
    /// <summary>
    /// One input of the mouse derivation in CheckAndSetMouseEnabled; when the change is reported,
    /// the constructor's handler re-derives EnableAllMouseFunctionality.
    /// </summary>
    public bool Trackball { get { return _Trackball; } set { base.SetValue( ref _Trackball, value, "Trackball" ); } }

    #endregion // Trackball

    #region TrackballSensitivity

    private int _TrackballSensitivity;
    /// <summary>
    /// Stored as int but cast to and from the control's spmTrackballSensitivity enum on upload and
    /// download, so it must hold a value of that enum.
    /// </summary>
    public int TrackballSensitivity { get { return _TrackballSensitivity; } set { base.SetValue(ref _TrackballSensitivity, value, "TrackballSensitivity"); } }

    #endregion // TrackballSensitivity

    #region ScrollWheel

    private bool _ScrollWheel;
    /// <summary>
    /// On devices with a scroll wheel this is also an input to the mouse derivation, and a reported
    /// change re-runs CheckAndSetMouseEnabled.
    /// </summary>
    public bool ScrollWheel { get { return _ScrollWheel; } set { base.SetValue(ref _ScrollWheel, value, "ScrollWheel"); } }
    
    #endregion // ScrollWheel
  
    #region ScrollWheelVolume

    private bool _ScrollWheelVolume;
    public bool ScrollWheelVolume { get { return _ScrollWheelVolume; } set { base.SetValue(ref _ScrollWheelVolume, value, "ScrollWheelVolume"); } }

    #endregion // ScrollWheelVolume
  
    #region SwitchClicks
    
    private bool _SwitchClicks;
    public bool SwitchClicks { get { return _SwitchClicks; } set { base.SetValue(ref _SwitchClicks, value, "SwitchClicks"); } }
       
    #endregion SwitchClicks
  
    #region LowPowerMode

    private bool _LowPowerMode;
    public bool LowPowerMode { get { return _LowPowerMode; } set { base.SetValue(ref _LowPowerMode, value, "LowPowerMode"); } }

    #endregion LowPowerMode


    #region Lock

    private bool _Lock;
    public bool Lock { get { return _Lock; } set { base.SetValue(ref _Lock, value, "Lock"); } }

    #endregion // Lock

    #region BarcodeMode

    private bool _BarcodeMode;
    /// <summary>
    /// Round-trips through the device with a mirrored mapping: true is uploaded as spmBarcodeOff,
    /// spmBarcodeOff downloads as true, and any other device mode downloads as false.
    /// </summary>
    public bool BarcodeMode { get { return _BarcodeMode; } set { base.SetValue(ref _BarcodeMode, value, "BarcodeMode"); } }

    #endregion // BarcodeMode

    #region TriggerButtonMode

    private TriggerButtonModeEnum _TriggerButtonMode;
    /// <summary>
    /// Kept in step with the trigger button's EventId. Disabled is NoEvent, LeftMouse is
    /// MouseButtonLeft, RightMouse is MouseButtonRight, and CustomEvent restores
    /// RestorableTriggerButtonEvent.
    /// </summary>
    public TriggerButtonModeEnum TriggerButtonMode { get { return _TriggerButtonMode; } set { base.SetValue( ref _TriggerButtonMode, value, "TriggerButtonMode" ); } }

    #endregion // TriggerButtonMode

    #region TriggerButtonCustomModeEnabled

    private bool _TriggerButtonCustomModeEnabled;
    /// <summary>
    /// TriggerButtonSetting_Changed sets this to true whenever the trigger gets a custom event and
    /// never sets it back to false. UploadToDevice and DownloadFromDevice reset it to
    /// TriggerButtonMode == CustomEvent when they handle SpeechMike buttons.
    /// </summary>
    public bool TriggerButtonCustomModeEnabled
    {
      get { return _TriggerButtonCustomModeEnabled; }
      set { base.SetValue( ref _TriggerButtonCustomModeEnabled, value, "TriggerButtonCustomModeEnabled" ); }
    }
    public enum TriggerButtonModeEnum
    {
      Disabled,
      LeftMouse,
      RightMouse,
      CustomEvent
    }

    #endregion // TriggerButtonMode

    #region RestorableTriggerButtonEvent

    /// <summary>
    /// Backup of last custom trigger button event.
    /// This value will ensure, that the last custom trigger button event is
    /// restored, when the user selects the custom trigger button mode after it
    /// has been changed to mouse mode.
    /// </summary>
    private string _RestorableTriggerButtonEvent;
    /// <summary>
    /// UploadToDevice refreshes it from the trigger button. DownloadFromDevice refreshes it with
    /// whatever event the device reports for the trigger, including NoEvent or a mouse event.
    /// </summary>
    public string RestorableTriggerButtonEvent { get { return _RestorableTriggerButtonEvent; } set { base.SetValue( ref _RestorableTriggerButtonEvent, value, "RestorableTriggerButtonEvent" ); } }

    #endregion // RestorableTriggerButtonEvent

    #region EnableAllMouseFunctionality

    /// <summary>
    /// indicates if the all mouse features are active
    /// </summary>
    private bool? _EnableAllMouseFunctionality;
    /// <summary>
    /// null means a mixed state. CheckAndSetMouseEnabled stores true when buttons, trackball and
    /// scroll wheel form a complete mouse, false when all are off, and null otherwise. Setting null
    /// also resets MouseStyle to Other.
    /// </summary>
    public bool? EnableAllMouseFunctionality { get { return _EnableAllMouseFunctionality; } set { base.SetValue( ref _EnableAllMouseFunctionality, value, "EnableAllMouseFunctionality" ); } }

    #region EnableAllMouseFunctionalityCheckClicked

    /// <summary>
    /// Set to true, when the user has clicked the checkbox that corresponds to EnableAllMouseFunctionality.
    /// </summary>
    /// <remarks>
    /// This is a workaround, since the WPF checkbox cannot be set to thirst-state "unchecked" in a 3-state checkbox.
    /// </remarks>
    public bool EnableAllMouseFunctionalityCheckClicked { get; set; }

    #endregion // EnableAllMouseFunctionalityCheckClicked

    #endregion // EnableAllMouseFunctionality

    #region MouseStyle

    private MouseStyleEnum _MouseStyle;
    /// <summary>
    /// Only RightHanded and LeftHanded are valid while EnableAllMouseFunctionality is true, because
    /// UploadAllMouseSettings throws on Other. That is why CheckAndSetMouseEnabled picks a style
    /// before it stores true.
    /// </summary>
    public MouseStyleEnum MouseStyle { get { return _MouseStyle; } set { base.SetValue( ref _MouseStyle, value, "MouseStyle" ); } }

    /// <summary>
    /// Other marks a hand style that is not yet determined.
    /// </summary>
    public enum MouseStyleEnum
    {
      Other,
      RightHanded,
      LeftHanded
    }

    #endregion //MouseStyle

    #region DynamicTrackball

    private bool _DynamicTrackball;
    public bool DynamicTrackball { get { return _DynamicTrackball; } set { base.SetValue( ref _DynamicTrackball, value, "DynamicTrackball" ); } }

    #endregion // DynamicTrackball

    #region EnablePickAndDrop

    private bool _EnablePickAndDrop;
    public bool EnablePickAndDrop { get { return _EnablePickAndDrop; } set { base.SetValue( ref _EnablePickAndDrop, value, "EnablePickAndDrop" ); } }

    #endregion // EnablePickAndDrop

    #region PickAndDropTime

    private int? _PickAndDropTime;
    /// <summary>
    /// Held in the editor's unit, which is ten times the device value. Upload divides by 10 and
    /// download multiplies by 10: 500 is sent as 50, and 505 is also sent as 50 and comes back as
    /// 500.
    /// </summary>
    public int? PickAndDropTime { get { return _PickAndDropTime; } set { base.SetValue( ref _PickAndDropTime, value, "PickAndDropTime" ); } }

    #endregion // PickAndDropTime

    #region AcousticalWarning

    private bool _AcousticalWarning;
    public bool AcousticalWarning { get { return _AcousticalWarning; } set { base.SetValue( ref _AcousticalWarning, value, "AcousticalWarning" ); } }

    #endregion // AcousticalWarning

    #region Haptical

    private bool _Haptical;
    public bool Haptical { get { return _Haptical; } set { base.SetValue( ref _Haptical, value, "Haptical" ); } }

    #endregion // Haptical

    #region SleepModeTime

    private int _SleepModeTime;
    /// <summary>
    /// Download converts the device's raw value through the sleep-mode TimerSettingList, while
    /// upload writes this value to the device as it is.
    /// </summary>
    public int SleepModeTime
    {
      get { return _SleepModeTime; }
      set { base.SetValue( ref _SleepModeTime, value, "SleepModeTime" ); }
    }

    #endregion // SleepModeTime

    #region SwitchOffTime

    private int _SwitchOffTime;
    public int SwitchOffTime
    {
      get { return _SwitchOffTime; }
      set { base.SetValue( ref _SwitchOffTime, value, "SwitchOffTime" ); }
    }

    #endregion // SwitchOffTime

    #region GapDetectionMode

    private SpMikeCtrl.spmGapDetection _GapDetectionMode;
    public SpMikeCtrl.spmGapDetection GapDetectionMode { get { return _GapDetectionMode; } set { base.SetValue( ref _GapDetectionMode, value, "GapDetectionMode" ); } }

    #endregion // GapDetectionMode

    #region OORDisconnectTimeout

    private int _OORDisconnectTimeout;
    /// <summary>
    /// Like SleepModeTime: download maps through the out-of-range timeout list, and upload writes
    /// the stored value directly.
    /// </summary>
    public int OORDisconnectTimeout
    {
      get { return _OORDisconnectTimeout; }
      set { base.SetValue( ref _OORDisconnectTimeout, value, "OORDisconnectTimeout" ); }
    }

    #endregion // OORDisconnectTimeout

    #endregion // Properties

    #region Methods

    /// <summary>
    /// Writes the editor state to the device that DownloadFromDevice bound. Device settings need
    /// AllowDeviceSettings. Scroll wheel, scroll-wheel volume, low-power and barcode mode also need
    /// AllowLocalOnlySettings. Button events need AllowButtonConfig. Modified flags are cleared
    /// afterwards, and the finally block resets the wait cursor even if a call throws.
    /// </summary>
    public void UploadToDevice( DeviceInfo device, EditorMode editorMode )
    {
      SpMikeCtrl.ISpmDeviceConfiguration deviceConfig;
      SpMikeCtrl.spmSpeechMikeButtons deviceButtonId;
      SpMikeCtrl.spmConfigurationEvents deviceEvent;
      SpMikeCtrl.spmControlDeviceEvent footControlEvent;
      int buttonIndex;

      Trace.LogEnter( "DeviceSettings", "UploadToDevice" );

      // The button list and capability map were chosen by _CurrentDevice's LFH, so uploading them
      // to another model is refused. Without a prior download, _CurrentDevice is null and this
      // line throws NullReferenceException.
      if( _CurrentDevice.LFH != device.LFH )
      {
        throw new InvalidOperationException( string.Format( "INTERNAL ERROR: LFH mismatch in DeviceSettings.UploadToDevice (CurrentLFH={0}; device.LFH={1})", _CurrentDevice.LFH, device.LFH ) );
      }

      try
      {
        Mouse.OverrideCursor = Cursors.Wait;

        if( device.IsSpeechMike )
        {
          Trace.LogInfo( "uploading SpeechMike settings" );

          // Used only as a capability map: the presence of an attribute decides which properties
          // are sent, and the attribute values are not used here.
          XElement deviceSettings = GetFactoryDeviceDefaultConfig();

          if( ( editorMode & EditorMode.AllowDeviceSettings ) == EditorMode.AllowDeviceSettings )
          {
            // Properties are assigned on this configuration object one by one and then handed over
            // together through UploadConfiguration below.
            deviceConfig = SpeechMike.Control.DeviceConfiguration[ _CurrentDevice.Id ];

            if( this.IsSettingSupportedOnDevice( deviceSettings, "Trackball" ) ) deviceConfig.Trackball = this.Trackball;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "TrackballSensitivity" ) ) deviceConfig.TrackballSensitivity = (SpMikeCtrl.spmTrackballSensitivity)this.TrackballSensitivity;

            if( ( editorMode & EditorMode.AllowLocalOnlySettings ) == EditorMode.AllowLocalOnlySettings )
            {
              if( this.IsSettingSupportedOnDevice( deviceSettings, "ScrollWheel" ) ) deviceConfig.ScrollWheel = this.ScrollWheel;
              if( this.IsSettingSupportedOnDevice( deviceSettings, "ScrollWheelVolume" ) ) deviceConfig.ScrollWheelVolume = this.ScrollWheelVolume;
              if( this.IsSettingSupportedOnDevice( deviceSettings, "LowPowerMode" ) ) deviceConfig.LowPowerMode = this.LowPowerMode;
            }

            if( this.IsSettingSupportedOnDevice( deviceSettings, "SwitchClicks" ) ) deviceConfig.SwitchClicks = this.SwitchClicks;

            if( this.IsSettingSupportedOnDevice( deviceSettings, "Lock" ) ) deviceConfig.Lock = this.Lock;
            if( device.IsBarcodeDevice && ( editorMode & EditorMode.AllowLocalOnlySettings ) == EditorMode.AllowLocalOnlySettings )
            {
              // Not gated by a factory attribute: IsBarcodeDevice and the local-only flag alone
              // decide whether barcode mode is written.
              deviceConfig.BarcodeMode = this.BarcodeMode ? SpMikeCtrl.spmBarcodeMode.spmBarcodeOff : SpMikeCtrl.spmBarcodeMode.spmBarcode25k;
            }
            if( this.IsSettingSupportedOnDevice( deviceSettings, "DynamicTrackball" ) ) deviceConfig.DynamicTrackball = this.DynamicTrackball;
            // While EnablePickAndDrop is true, PickAndDropTime must have a value, since .Value on
            // an empty int? throws InvalidOperationException. Disabled is sent as 0.
            if( this.IsSettingSupportedOnDevice( deviceSettings, "PickAndDropTime" ) ) deviceConfig.PickAndDropTime = this.EnablePickAndDrop ? this.PickAndDropTime.Value / 10 : 0;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "AcousticalWarning" ) ) deviceConfig.AcousticalWarning = this.AcousticalWarning;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "Haptical" ) ) deviceConfig.Haptical = this.Haptical;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "SleepModeTime" ) ) deviceConfig.SleepModeTime = this.SleepModeTime;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "SwitchOffTime" ) ) deviceConfig.SwitchOffTime = this.SwitchOffTime;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "OORDisconnectTimeout" ) ) deviceConfig.OORDisconnectTimeout = this.OORDisconnectTimeout;

            deviceConfig.UploadConfiguration();
          }

          if( ( editorMode & EditorMode.AllowButtonConfig ) == EditorMode.AllowButtonConfig )
          {
            Trace.LogInfo( "uploading SpeechMike button config" );

            foreach( DeviceButtonSetting btn in _ButtonEventList )
            {
              // Button and event Ids map to control enum members by name, as "spm" + ButtonId and
              // "spmEvent" + EventId. Enum.Parse throws ArgumentException when no member has that
              // name.
              deviceButtonId = (SpMikeCtrl.spmSpeechMikeButtons)Enum.Parse( typeof( SpMikeCtrl.spmSpeechMikeButtons ), "spm" + btn.ButtonId );
              deviceEvent = (SpMikeCtrl.spmConfigurationEvents)Enum.Parse( typeof( SpMikeCtrl.spmConfigurationEvents ), "spmEvent" + btn.EventId );

              SpeechMike.Control.SetButtonEvent( device.Id, deviceButtonId, deviceEvent );

              if( device.IsBarcodeDevice )
              {
                SpeechMike.Control.SetBarcodeTriggerButton( device.Id, deviceButtonId, btn.BarcodeTrigger );
              }
            }
          }

          // Keeps the restore backup and the custom-mode flag in step with what was just written,
          // mirroring what DownloadFromDevice does after reading.
          RestorableTriggerButtonEvent = GetTriggerButtonEvent();
          TriggerButtonCustomModeEnabled = TriggerButtonMode == TriggerButtonModeEnum.CustomEvent;
        }

        if( device.IsFootControl && ( ( editorMode & EditorMode.AllowButtonConfig ) == EditorMode.AllowButtonConfig ) )
        {
          Trace.LogInfo( "uploading FootControl button config" );

          foreach( DeviceButtonSetting btn in _ButtonEventList )
          {
            // The pedal index is the ButtonId without its first five characters, so an Id of five
            // letters followed by "3" gives 3. A shorter Id throws ArgumentOutOfRangeException,
            // and a non-numeric rest throws FormatException.
            buttonIndex = Convert.ToInt32( btn.ButtonId.Substring( 5 ) );

            if( btn.EventId == @"NoEvent" )
            {
              // NoEvent has no matching "spm…Pressed" member, so it is sent as the enum's zero
              // value.
              footControlEvent = (SpMikeCtrl.spmControlDeviceEvent)0;
            }
            else
            {
              // Any other event maps by name to "spm" + EventId + "Pressed".
              footControlEvent = (SpMikeCtrl.spmControlDeviceEvent)Enum.Parse( typeof( SpMikeCtrl.spmControlDeviceEvent ), "spm" + btn.EventId + "Pressed" );
            }

            SpeechMike.Control.SetFootControlPedalMessage( (SpMikeCtrl.spmDeviceID)device.Id, buttonIndex, footControlEvent );
          }
        }

        // Marks the editor state as matching what was just uploaded, so IsModified reports false
        // until the next edit.
        ClearModified();
      }
      finally
      {
        Mouse.OverrideCursor = null;
      }
    }

    /// <summary>
    /// Reads the device's configuration into this object. It first resets every supported property
    /// and button event to the factory defaults, so anything excluded by the editorMode flags or
    /// the device's attribute set keeps its factory value instead of the previous device's. The
    /// timer lists turn the device's raw sleep, switch-off and out-of-range values into the values
    /// the editor stores.
    /// </summary>
    public void DownloadFromDevice( DeviceInfo device, EditorMode editorMode
      , TimerSettingList sleepModeTimeList
      , TimerSettingList powerOffTimeList
      , TimerSettingList oorDisconnectTimeoutList )
    {
      SpMikeCtrl.ISpmDeviceConfiguration deviceConfig;
      SpMikeCtrl.spmSpeechMikeButtons deviceButtonId;
      SpMikeCtrl.spmConfigurationEvents deviceEvent = default( SpMikeCtrl.spmConfigurationEvents );
      SpMikeCtrl.spmControlDeviceEvent footcontrolEvent = default( SpMikeCtrl.spmControlDeviceEvent );

      bool isBarcodeTrigger = default( bool );

      string deviceEventName;
      string triggerButtonId;
      int buttonIndex;

      Trace.LogEnter( "DeviceSettings", "DownloadFromDevice" );

      try
      {
        Mouse.OverrideCursor = Cursors.Wait;

        // The button list and its handler subscriptions are rebuilt only when the model (LFH)
        // changes; the same model keeps its existing button objects.
        if( this._CurrentDevice == null || this._CurrentDevice.LFH != device.LFH )
        {
          this.BuildButtonList( device );
        }

        // Must be set before LoadFactoryDefaults, which looks up the factory element by
        // _CurrentDevice.LFH.
        this._CurrentDevice = device;

        // Resets properties and buttons, which runs the usual change handlers, and returns the
        // device element that serves as the capability map below.
        XElement deviceSettings = LoadFactoryDefaults();

        if( device.IsSpeechMike )
        {
          Trace.LogInfo( "downloading SpeechMike settings" );

          if( ( editorMode & EditorMode.AllowDeviceSettings ) == EditorMode.AllowDeviceSettings )
          {
            deviceConfig = SpeechMike.Control.DeviceConfiguration[ _CurrentDevice.Id ];

            if( this.IsSettingSupportedOnDevice( deviceSettings, "Trackball" ) ) this.Trackball = deviceConfig.Trackball;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "TrackballSensitivity" ) ) this.TrackballSensitivity = (int)deviceConfig.TrackballSensitivity;

            if( ( editorMode & EditorMode.AllowLocalOnlySettings ) == EditorMode.AllowLocalOnlySettings )
            {
              if( this.IsSettingSupportedOnDevice( deviceSettings, "ScrollWheel" ) ) this.ScrollWheel = deviceConfig.ScrollWheel;
              if( this.IsSettingSupportedOnDevice( deviceSettings, "ScrollWheelVolume" ) ) this.ScrollWheelVolume = deviceConfig.ScrollWheelVolume;
              if( this.IsSettingSupportedOnDevice( deviceSettings, "LowPowerMode" ) ) this.LowPowerMode = deviceConfig.LowPowerMode;
            }

            if( this.IsSettingSupportedOnDevice( deviceSettings, "SwitchClicks" ) ) this.SwitchClicks = deviceConfig.SwitchClicks;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "Lock" ) ) this.Lock = deviceConfig.Lock;

            if( device.IsBarcodeDevice && ( editorMode & EditorMode.AllowLocalOnlySettings ) == EditorMode.AllowLocalOnlySettings )
            {
              this.BarcodeMode = deviceConfig.BarcodeMode == SpMikeCtrl.spmBarcodeMode.spmBarcodeOff;
            }

            if( this.IsSettingSupportedOnDevice( deviceSettings, "DynamicTrackball" ) ) this.DynamicTrackball = deviceConfig.DynamicTrackball;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "PickAndDropTime" ) )
            {
              // A device value of 0 means disabled, and PickAndDropTime then keeps its factory
              // default instead of becoming 0.
              this.EnablePickAndDrop = deviceConfig.PickAndDropTime != 0;
              if( this.EnablePickAndDrop )
              {
                this.PickAndDropTime = deviceConfig.PickAndDropTime * 10;
              }
            }
            if( this.IsSettingSupportedOnDevice( deviceSettings, "AcousticalWarning" ) ) this.AcousticalWarning = deviceConfig.AcousticalWarning;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "Haptical" ) ) this.Haptical = deviceConfig.Haptical;

            // FindTimer maps the device's raw value onto an entry of the supplied list, and that
            // entry's Value is stored.
            if( this.IsSettingSupportedOnDevice( deviceSettings, "SleepModeTime" ) ) this.SleepModeTime = sleepModeTimeList.FindTimer( deviceConfig.SleepModeTime ).Value;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "SwitchOffTime" ) ) this.SwitchOffTime = powerOffTimeList.FindTimer( deviceConfig.SwitchOffTime ).Value;
            if( this.IsSettingSupportedOnDevice( deviceSettings, "OORDisconnectTimeout" ) ) this.OORDisconnectTimeout = oorDisconnectTimeoutList.FindTimer( deviceConfig.OORDisconnectTimeout ).Value;
          }

          if( ( editorMode & EditorMode.AllowButtonConfig ) == EditorMode.AllowButtonConfig )
          {
            // Resolved once before the loop, which compares each button against it to capture the
            // trigger's current event.
            triggerButtonId = this._CurrentDevice.GetTriggerButtonId();

            Trace.LogInfo( "downloading SpeechMike button config" );

            foreach( DeviceButtonSetting btn in _ButtonEventList )
            {
              deviceButtonId = (SpMikeCtrl.spmSpeechMikeButtons)Enum.Parse( typeof( SpMikeCtrl.spmSpeechMikeButtons ), "spm" + btn.ButtonId );

              // The control sets deviceEvent for every button (an out parameter).
              SpeechMike.Control.GetButtonEvent( device.Id, deviceButtonId, out deviceEvent );
              // The control's enum names carry a "spmEvent" prefix that the editor's EventIds
              // lack, so it is stripped: "spmEventX" becomes "X". Names without the prefix are
              // kept whole.
              deviceEventName = deviceEvent.ToString();
              if( deviceEventName.StartsWith( "spmEvent" ) )
              {
                deviceEventName = deviceEventName.Substring( "spmEvent".Length );
              }

              if( device.IsBarcodeDevice )
              {
                SpeechMike.Control.GetBarcodeTriggerButton( device.Id, deviceButtonId, out isBarcodeTrigger );
              }
              else
              {
                isBarcodeTrigger = false;
              }

              if( btn.ButtonId == triggerButtonId )
              {
                // Assigned before btn.EventId below, so the backup already holds the device's
                // event when the trigger button's change handler runs.
                this.RestorableTriggerButtonEvent = deviceEventName;
              }

              // Assigning EventId runs the button's change handlers, which update
              // TriggerButtonMode or re-derive the mouse state while the loop goes on.
              btn.EventId = deviceEventName;
              btn.BarcodeTrigger = isBarcodeTrigger;
            }

            TriggerButtonCustomModeEnabled = TriggerButtonMode == TriggerButtonModeEnum.CustomEvent;
          }

          // Re-derives the three-state mouse flag once from all downloaded values together.
          CheckAndSetMouseEnabled();
        }

        if( device.IsFootControl && ( ( editorMode & EditorMode.AllowButtonConfig ) == EditorMode.AllowButtonConfig ) )
        {
          Trace.LogInfo( "downloading FootControl button config" );

          foreach( DeviceButtonSetting btn in _ButtonEventList )
          {
            buttonIndex = Convert.ToInt32( btn.ButtonId.Substring( 5 ) );

            SpeechMike.Control.GetFootControlPedalMessage( (SpMikeCtrl.spmDeviceID)device.Id, buttonIndex, out footcontrolEvent );
            // SpeechMike.GetEventId turns the pedal's control event back into the editor's EventId
            // form.
            string eventName = SpeechMike.GetEventId( footcontrolEvent );
            btn.EventId = eventName;
          }
        }

        ClearModified();
      }
      finally
      {
        Mouse.OverrideCursor = null;
      }
    }

    /// <summary>
    /// The presence of the attribute alone marks a setting as supported; its value is not looked
    /// at.
    /// </summary>
    private bool IsSettingSupportedOnDevice( XElement deviceFactoryDefaultConfig, string settingName )
    {
      return deviceFactoryDefaultConfig.Attribute( settingName ) != null;
    }

    /// <summary>
    /// Applies the factory-default XML for _CurrentDevice to the properties and to every button
    /// listed there, clears the modified flags and returns the device element. Unlike upload and
    /// download, it ignores EditorMode. It needs _CurrentDevice and a button list built from the
    /// same factory XML.
    /// </summary>
    public XElement LoadFactoryDefaults()
    {
      Trace.LogEnter( "DeviceSettings", "LoadFactoryDefaults" );

      try
      {
        Mouse.OverrideCursor = Cursors.Wait;

        XElement deviceSettings = this.GetFactoryDeviceDefaultConfig();

        if( this._CurrentDevice.IsSpeechMike )
        {
          // Attribute text is parsed with Convert, so a value that is not a valid boolean or
          // integer throws FormatException.
          if( this.IsSettingSupportedOnDevice( deviceSettings, "Trackball" ) ) this.Trackball = Convert.ToBoolean( deviceSettings.Attribute( "Trackball" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "TrackballSensitivity" ) ) this.TrackballSensitivity = Convert.ToInt32( deviceSettings.Attribute( "TrackballSensitivity" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "SwitchClicks" ) ) this.SwitchClicks = Convert.ToBoolean( deviceSettings.Attribute( "SwitchClicks" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "ScrollWheel" ) ) this.ScrollWheel = Convert.ToBoolean( deviceSettings.Attribute( "ScrollWheel" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "ScrollWheelVolume" ) ) this.ScrollWheelVolume = Convert.ToBoolean( deviceSettings.Attribute( "ScrollWheelVolume" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "LowPowerMode" ) ) this.LowPowerMode = Convert.ToBoolean( deviceSettings.Attribute( "LowPowerMode" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "Lock" ) ) this.Lock = Convert.ToBoolean( deviceSettings.Attribute( "Lock" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "BarcodeMode" ) ) this.BarcodeMode = Convert.ToBoolean( deviceSettings.Attribute( "BarcodeMode" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "DynamicTrackball" ) ) this.DynamicTrackball = Convert.ToBoolean( deviceSettings.Attribute( "DynamicTrackball" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "EnablePickAndDrop" ) ) this.EnablePickAndDrop = Convert.ToBoolean( deviceSettings.Attribute( "EnablePickAndDrop" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "PickAndDropTime" ) ) this.PickAndDropTime = Convert.ToInt32( deviceSettings.Attribute( "PickAndDropTime" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "AcousticalWarning" ) ) this.AcousticalWarning = Convert.ToBoolean( deviceSettings.Attribute( "AcousticalWarning" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "Haptical" ) ) this.Haptical = Convert.ToBoolean( deviceSettings.Attribute( "Haptical" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "SleepModeTime" ) ) this.SleepModeTime = Convert.ToInt32( deviceSettings.Attribute( "SleepModeTime" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "SwitchOffTime" ) ) this.SwitchOffTime = Convert.ToInt32( deviceSettings.Attribute( "SwitchOffTime" ).Value );
          if( this.IsSettingSupportedOnDevice( deviceSettings, "OORDisconnectTimeout" ) ) this.OORDisconnectTimeout = Convert.ToInt32( deviceSettings.Attribute( "OORDisconnectTimeout" ).Value );
        }

        var buttons = deviceSettings.Element( "Buttons" ).Elements( "Button" );
        foreach( var configButton in buttons )
        {
          // Single needs exactly one editor button with this Id; a missing or duplicated Id throws
          // InvalidOperationException.
          DeviceButtonSetting editorButton = _ButtonEventList.Single( editorButton1 => editorButton1.ButtonId == configButton.Attribute( "Id" ).Value );
          editorButton.EventId = configButton.Attribute( "DefaultEventId" ).Value;

          // A missing Trigger attribute means the button is not a barcode trigger.
          XAttribute triggerAttribute = configButton.Attribute( "Trigger" );
          bool triggerbuttonSetting;
          if( triggerAttribute != null )
          {
            triggerbuttonSetting = Convert.ToBoolean( triggerAttribute.Value );
          }
          else
          {
            triggerbuttonSetting = false;
          }
          editorButton.BarcodeTrigger = triggerbuttonSetting;
        }

        ClearModified();

        return deviceSettings;
      }
      finally
      {
        Mouse.OverrideCursor = null;
      }
    }

    /// <summary>
    /// Parses the whole factory XML on every call and returns the first Device element whose LFH
    /// equals _CurrentDevice.LFH. First throws InvalidOperationException when none matches, and a
    /// Device element without an LFH attribute makes the int conversion throw.
    /// </summary>
    private XElement GetFactoryDeviceDefaultConfig()
    {
      XElement rootNode = XElement.Parse( Helpers.FactoryDefaults );

      var devices = rootNode.Element( "Devices" ).Elements( "Device" );
      XElement deviceSettings = devices.Where( xd => (int)xd.Attribute( "LFH" ) == this._CurrentDevice.LFH ).First();
      return deviceSettings;
    }

    #region ButtonEventList

    private ObservableCollection<DeviceButtonSetting> _ButtonEventList;
    private ReadOnlyObservableCollection<DeviceButtonSetting> _ReadOnlyButtonEventList;
    public ReadOnlyObservableCollection<DeviceButtonSetting> ButtonEventList { get { return _ReadOnlyButtonEventList; } }

    /// <summary>
    /// Recreates the editor buttons from the factory XML for the given device, takes their names
    /// from resources and re-attaches the role handlers for the trigger, mouse and scroll-wheel
    /// buttons. Old subscriptions are removed first, so discarded button objects no longer call
    /// into this instance.
    /// </summary>
    private void BuildButtonList( DeviceInfo device )
    {
      Trace.LogEnter( "DeviceSettings", "BuildButtonList", null, device.LFH );

      if( this._TriggerButton != null )
      {
        this._TriggerButton.PropertyChanged -= this.TriggerButtonSetting_Changed;
        this._TriggerButton = null;
      }

      if( _RightMouseButton != null )
      {
        _RightMouseButton.PropertyChanged -= this.MouseButtonSetting_Changed;
        _RightMouseButton = null;
      }

      if( _LeftMouseButton != null )
      {
        _LeftMouseButton.PropertyChanged -= this.MouseButtonSetting_Changed;
        _LeftMouseButton = null;
      }

      if( _ScrollWheelMouseButton != null )
      {
        _ScrollWheelMouseButton.PropertyChanged -= this.MouseButtonSetting_Changed;
        _ScrollWheelMouseButton = null;
      }

      // Clearing also empties the read-only ButtonEventList view that wraps this collection.
      _ButtonEventList.Clear();

      XElement rootNode = XElement.Parse( Helpers.FactoryDefaults );

      var devices = rootNode.Element( "Devices" ).Elements( "Device" );
      // Same lookup as GetFactoryDeviceDefaultConfig, but keyed on the passed device because
      // _CurrentDevice still refers to the previous one here.
      XElement deviceSettings = devices.Where( xd => (int)xd.Attribute( "LFH" ) == device.LFH ).First();

      string triggerButtonId = device.GetTriggerButtonId();
      // A key missing from this resource set makes GetString return null, which leaves the button
      // without a display name.
      ResourceManager resMgr = new ResourceManager( "GALNENIA.DeviceControlCenter.Configuration.Properties.Resources", typeof( NameIdList ).Assembly );

      string eventPrefix;
      if( device.IsFootControl )
      {
        eventPrefix = @"FootControlEvent_";
      }
      else
      {
        eventPrefix = @"SpeechMikeEvent_";
      }

      var buttons = deviceSettings.Element( "Buttons" ).Elements( "Button" );
      foreach( var configButton in buttons )
      {
        string btnName;
        XAttribute attr = configButton.Attribute( "ButtonName" );
        // A ButtonName attribute gives the resource key directly. Otherwise the key is the
        // device-type prefix plus the default event, such as "SpeechMikeEvent_" + DefaultEventId.
        if( attr != null && !string.IsNullOrEmpty( attr.Value ) )
        {
          btnName = attr.Value;
          btnName = resMgr.GetString( btnName );
        }
        else
        {
          string defEventId = configButton.Attribute( "DefaultEventId" ).Value;

          btnName = resMgr.GetString( eventPrefix + defEventId );
        }

        var btnSetting = new DeviceButtonSetting( (string)configButton.Attribute( "Id" ), btnName );
        _ButtonEventList.Add( btnSetting );

        // Roles are matched in this order, so a trigger button is never also registered as a mouse
        // button, and each button gets at most one role.
        if( btnSetting.ButtonId == triggerButtonId )
        {
          this._TriggerButton = btnSetting;
          this._TriggerButton.PropertyChanged += this.TriggerButtonSetting_Changed;
        }
        else if( btnSetting.ButtonId == "MouseButtonRight" )
        {
          this._RightMouseButton = btnSetting;
          this._RightMouseButton.PropertyChanged += this.MouseButtonSetting_Changed;
        }
        else if( btnSetting.ButtonId == "MouseButtonLeft" )
        {
          this._LeftMouseButton = btnSetting;
          this._LeftMouseButton.PropertyChanged += this.MouseButtonSetting_Changed;
        }
        else if( btnSetting.ButtonId == "ScrollWheelButton" )
        {
          this._ScrollWheelMouseButton = btnSetting;
          this._ScrollWheelMouseButton.PropertyChanged += this.MouseButtonSetting_Changed;
        }
      }
    }

    /// <summary>
    /// Returns the trigger button's current EventId, or NoEvent when the device has no trigger Id.
    /// Single throws if no button in the list has the trigger Id.
    /// </summary>
    private string GetTriggerButtonEvent()
    {
      Trace.LogEnter( "DeviceSettings", "GetTriggerButtonEvent" );

      string triggerButtonId = this._CurrentDevice.GetTriggerButtonId();

      if( triggerButtonId == null )
      {
        return "NoEvent";
      }

      DeviceButtonSetting triggerButton = this._ButtonEventList.Single( btn => btn.ButtonId == triggerButtonId );
      return triggerButton.EventId;
    }

    #endregion ButtonEventList

    #region Mouse buttons

    /// <summary>
    /// Role references into _ButtonEventList, assigned by BuildButtonList. The mouse handlers read
    /// them without null checks, so those paths need every one of them to be present.
    /// </summary>
    DeviceButtonSetting _TriggerButton;
    DeviceButtonSetting _LeftMouseButton;
    DeviceButtonSetting _RightMouseButton;
    DeviceButtonSetting _ScrollWheelMouseButton;

    /// <summary>
    /// Maps the trigger button's new EventId to TriggerButtonMode. Any event other than NoEvent or
    /// a mouse button counts as custom: it is saved as the restore backup before the mode changes,
    /// so the mode handler writes the same event back. The mouse flag is then re-derived.
    /// </summary>
    private void TriggerButtonSetting_Changed( object sender, PropertyChangedEventArgs e )
    {
      Trace.LogEnter( "DeviceSettings", "TriggerButtonSetting_Changed" );
      if( e.PropertyName == "EventId" )
      {
        switch( _TriggerButton.EventId )
        {
          case "NoEvent":
            TriggerButtonMode = TriggerButtonModeEnum.Disabled;
            break;
          case "MouseButtonLeft":
            TriggerButtonMode = TriggerButtonModeEnum.LeftMouse;
            break;
          case "MouseButtonRight":
            TriggerButtonMode = TriggerButtonModeEnum.RightMouse;
            break;
          default:
            TriggerButtonCustomModeEnabled = true;
            RestorableTriggerButtonEvent = _TriggerButton.EventId;

            TriggerButtonMode = TriggerButtonModeEnum.CustomEvent;
            break;
        }

        CheckAndSetMouseEnabled();
      }
    }

    /// <summary>
    ///   Called by property change notification.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DeviceSettings_TriggerButtonMode_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if( e.PropertyName != "TriggerButtonMode" )
      {
        return;
      }

      Trace.LogEnter( "DeviceSettings", "DeviceSettings_TriggerButtonMode_PropertyChanged" );

      // Only BuildButtonList assigns the trigger button, and only when the device has a trigger
      // Id, so changing TriggerButtonMode needs such a device.
      if( _TriggerButton == null )
      {
        throw new InvalidOperationException( "INTERNAL ERROR: no trigger button" );
      }

      switch( TriggerButtonMode )
      {
        case TriggerButtonModeEnum.Disabled:
          _TriggerButton.EventId = @"NoEvent";
          break;
        case TriggerButtonModeEnum.LeftMouse:
          _TriggerButton.EventId = @"MouseButtonLeft";
          break;
        case TriggerButtonModeEnum.RightMouse:
          _TriggerButton.EventId = @"MouseButtonRight";
          break;
        case TriggerButtonModeEnum.CustomEvent:
          // Switching back to custom mode restores the last custom event from
          // RestorableTriggerButtonEvent instead of losing it to the mouse or disabled setting.
          _TriggerButton.EventId = this.RestorableTriggerButtonEvent;
          break;
      }
    }

    /// <summary>
    ///   Called by property change notification on EnableAllMouseFunctionality.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DeviceSettings_EnableAllMouseFunctionality_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      Trace.LogEnter( "DeviceSettings", "DeviceSettings_TriggerButtonMode_PropertyChanged", "PropertyName={0}", e.PropertyName );

      switch( e.PropertyName )
      {
        case "EnableAllMouseFunctionality":
        case "MouseStyle":
          if( e.PropertyName == "EnableAllMouseFunctionality" )
          {
            // Entering the mixed state forgets the hand style, so the next full-mouse detection in
            // CheckAndSetMouseEnabled picks it again from the button layout.
            if( !EnableAllMouseFunctionality.HasValue )
            {
              MouseStyle = MouseStyleEnum.Other;
            }
          }
          // Returns at once when EnableAllMouseFunctionality is null, so a MouseStyle change only
          // takes effect while the flag is true or false.
          UpdateAllMouseSettings();
          break;

        // Trackball and scroll wheel are inputs of the mouse derivation, so their changes re-run
        // it.
        case "ScrollWheel": // fall through
        case "Trackball":
          CheckAndSetMouseEnabled();
          break;
      }
    }

    private void MouseButtonSetting_Changed( object sender, PropertyChangedEventArgs e )
    {
      Trace.LogEnter( "DeviceSettings", "MouseButtonSetting_Changed" );
      if( e.PropertyName == "EventId" )
      {
        CheckAndSetMouseEnabled();
      }
    }

    /// <summary>
    /// Pushes the true or false state of EnableAllMouseFunctionality onto the trackball, both mouse
    /// buttons, the trigger mode and, if present, the scroll wheel. Each assignment can re-enter
    /// CheckAndSetMouseEnabled through the change handlers.
    /// </summary>
    private void UpdateAllMouseSettings()
    {
      Trace.LogEnter( "DeviceSettings", "UpdateAllMouseSettings" );

      bool? isSet = this.EnableAllMouseFunctionality;
      if( !isSet.HasValue )
      {
        return;
      }

      bool value = this.EnableAllMouseFunctionality.Value;

      if( value )
      {
        Trace.LogInfo( "Enabling all mouse functionality" );

        Trackball = true;

        switch( this.MouseStyle )
        {
          case MouseStyleEnum.RightHanded:
            _RightMouseButton.EventId = @"MouseButtonRight";
            _LeftMouseButton.EventId = @"MouseButtonLeft";
            break;
          // Left-handed swaps the two buttons' events.
          case MouseStyleEnum.LeftHanded:
            _RightMouseButton.EventId = @"MouseButtonLeft";
            _LeftMouseButton.EventId = @"MouseButtonRight";
            break;
          default:
            // True together with MouseStyle Other is rejected; CheckAndSetMouseEnabled always sets
            // a style before it stores true.
            throw new InvalidOperationException( "INTERNAL ERROR: invalid MouseStyle" );
        }

        // On barcode dictation devices the trigger button is left out of the mouse setup, which
        // matches the checks in CheckAndSetMouseEnabled.
        if( !( _CurrentDevice.Category == DeviceCategory.Dictation && _CurrentDevice.IsBarcodeDevice ) )
        {
          TriggerButtonMode = TriggerButtonModeEnum.LeftMouse;
        }

        if( _CurrentDevice.HasScrollWheel )
        {
          ScrollWheel = true;
          _ScrollWheelMouseButton.EventId = @"ScrollWheelButton";
        }
      }
      else
      {
        Trace.LogInfo( "Disabling all mouse functionality" );

        Trackball = false;

        _LeftMouseButton.EventId = @"NoEvent";
        _RightMouseButton.EventId = @"NoEvent";

        if( !( _CurrentDevice.Category == DeviceCategory.Dictation && _CurrentDevice.IsBarcodeDevice ) )
        {
          TriggerButtonMode = TriggerButtonModeEnum.Disabled;
        }

        if( _CurrentDevice.HasScrollWheel )
        {
          ScrollWheel = false;
          _ScrollWheelMouseButton.EventId = @"NoEvent";
        }
      }
    }

    /// <summary>
    /// Derives EnableAllMouseFunctionality from the current state. For a non-barcode device without
    /// a scroll wheel: right=MouseButtonRight, left=MouseButtonLeft, trigger=MouseButtonLeft and
    /// Trackball on gives true, plus RightHanded if MouseStyle was Other. Swapping right and left
    /// gives LeftHanded. All three NoEvent with Trackball off gives false. Any other mix gives
    /// null.
    /// </summary>
    private void CheckAndSetMouseEnabled()
    {
      Trace.LogEnter( "DeviceSettings", "CheckAndSetMouseEnabled" );

      // This is a workaround, since the WPF checkbox cannot be set to thirst-state "unchecked" in a 3-state checkbox.
      if( this.EnableAllMouseFunctionalityCheckClicked )
      {
        // While the click flag is set, the stored value is kept as it is and not re-derived.
        return;
      }

      // The trigger and scroll-wheel conditions are added below only for the device types they
      // apply to.
      bool isMouseIndicated = ( (_RightMouseButton.EventId == @"MouseButtonRight" && _LeftMouseButton.EventId == @"MouseButtonLeft") ||
        (_RightMouseButton.EventId == @"MouseButtonLeft" && _LeftMouseButton.EventId == @"MouseButtonRight") )
        && Trackball;

      if( !(_CurrentDevice.Category == DeviceCategory.Dictation && _CurrentDevice.IsBarcodeDevice ) )
      {
        isMouseIndicated = isMouseIndicated && ( _TriggerButton.EventId == @"MouseButtonLeft" );
      }

      if( this._CurrentDevice.HasScrollWheel )
      {
        isMouseIndicated = isMouseIndicated && ScrollWheel && _ScrollWheelMouseButton.EventId == @"ScrollWheelButton";
      }

      if( isMouseIndicated )
      {
        if( MouseStyle == MouseStyleEnum.Other )
        {
          // The hand style is read from the right button, which the first condition limited to the
          // two mouse events.
          MouseStyle = _RightMouseButton.EventId == @"MouseButtonRight" ? MouseStyleEnum.RightHanded : MouseStyleEnum.LeftHanded;
        }

        EnableAllMouseFunctionality = true;
        return;
      }

      // The disabled state needs every relevant input off; the trigger and scroll wheel are added
      // under the same conditions as above.
      bool isMouseDisabled = _RightMouseButton.EventId == @"NoEvent" &&
        _LeftMouseButton.EventId == @"NoEvent" &&
        !Trackball;

      if( !(_CurrentDevice.Category == DeviceCategory.Dictation && _CurrentDevice.IsBarcodeDevice ) )
      {
        isMouseDisabled = isMouseDisabled && (_TriggerButton.EventId == @"NoEvent");
      }

      if( this._CurrentDevice.HasScrollWheel )
      {
        isMouseDisabled = isMouseDisabled && !ScrollWheel && _ScrollWheelMouseButton.EventId == @"NoEvent";
      }

      if( isMouseDisabled )
      {
        EnableAllMouseFunctionality = false;
        return;
      }

      // A mixed state also fires the handler that resets MouseStyle to Other.
      EnableAllMouseFunctionality = null;
    }

    #endregion // Mouse buttons

    /// <summary>
    /// Reports a change when any button setting or any property of this object is modified.
    /// </summary>
    public override bool IsModified
    {
      get
      {
        foreach( var deviceButtonSetting in this._ButtonEventList )
        {
          if( deviceButtonSetting.IsModified )
          {
            return true;
          }
        }

        return base.IsModified;
      }
    }

    public override void ClearModified()
    {
      Trace.LogEnter( "DeviceSettings", "ClearModified" );

      // Skips the buttons when the list has not been created yet.
      if( this._ButtonEventList != null )
      {
        foreach( var button in this._ButtonEventList )
        {
          button.ClearModified();
        }
      }

      base.ClearModified();
    }

    #endregion // Methods
  }
}
