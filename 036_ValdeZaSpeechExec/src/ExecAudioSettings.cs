/*
 * Keeps dictation audio settings in two stores and mirrors most of them onto a live audio control.
 * Device options such as playback and recording devices, backspace, voice activation, SpeechMike
 * and foot-control flags and the recording format live in a DeviceSettingsStorage that each
 * instance creates. Playback volume, speed, tone, channel mode and window position live in a
 * DictationConfigStorage taken from ObjectFactory. Most setters update the stored value and also
 * pass it to the control through an AudioCtrlProperties wrapper; the wrapper exists only when a
 * control was supplied, so without one only storage changes. Initialize runs from the constructor,
 * Open loads the device store and then calls SetAll on the wrapper, and Save and SaveSettings
 * persist the two stores separately.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.AudioManager.Interfaces;
using ValdeZa.SpeechExec.Dictation.Helper;
using ValdeZa.SpeechExec.Settings;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpExec.Recorder.Types.Audio;
using ValdeZa.SpeechMagic.SmXAudioLib;

namespace ValdeZa.SpeechExec
{
  /// <summary>
  /// Implements IAudioSettingsFeatures explicitly, and each of those members forwards to the
  /// matching public virtual member, so overrides in a derived class also take effect when the
  /// object is used through that interface.
  /// </summary>
  [ComVisible(false)]
  public class ExecAudioSettings : IAudioSettings, IAudioSettingsFeatures
  {
    #region data members

    /// <summary>
    /// Live control used for direct reads (volume, balance, recording volume, channel
    /// configuration, hands-free mode) and for Initialize/Deinitialize calls. It is null when the
    /// instance was built without a control, and such reads then fail unless the member catches the
    /// exception.
    /// </summary>
    private ISmAudio m_audioCtrl;

    /// <summary>
    /// Device settings store created fresh in Initialize, loaded by Open and written by Save.
    /// </summary>
    private DeviceSettingsStorage _devSettingsStorage;
    /// <summary>
    /// Shared config store opened in Initialize and written by SaveSettings; a stored volume or
    /// channel mode of -1 is treated as not yet captured.
    /// </summary>
    private DictationConfigStorage m_configSettings;
    /// <summary>
    /// Null when no control was given, so every ?. call on it is skipped and only the stored value
    /// changes.
    /// </summary>
    private AudioCtrlProperties _audioCtrlSetProp;

    #endregion

    #region constructor

    /// <summary>
    /// Delegates all setup to the virtual Initialize; because it is called from the constructor, an
    /// override in a derived class runs before that class's own constructor body.
    /// </summary>
    public ExecAudioSettings(ISmAudio audioCtrl)
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(ExecAudioSettings));
      Initialize(audioCtrl);
    }

    #endregion

    #region properties

    /// <summary>
    /// Handed unchanged to the preferences dialog as its last argument; nothing else in this class
    /// reads it.
    /// </summary>
    public bool DisplaySettingsFromSpeechExec { get; set; }

    public int PreferredPlaybackDeviceId
    {
      get { return _devSettingsStorage.DeviceSettings.PreferredPlaybackDeviceId; }
      set
      {
        _audioCtrlSetProp?.PreferredWaveOutDeviceId(value);
        _devSettingsStorage.DeviceSettings.PreferredPlaybackDeviceId = value;
      }
    }

    public int PreferredRecordingDeviceId
    {
      get { return _devSettingsStorage.DeviceSettings.PreferredRecordingDeviceId; }
      set
      {
        _audioCtrlSetProp?.PreferredWaveInDeviceId(value);
        _devSettingsStorage.DeviceSettings.PreferredRecordingDeviceId = value;
      }
    }
    public virtual bool AcousticRecordingStartedIndication
    {
      get
      {
        // With no store the flag reads as true and the setter drops the value, so with a null
        // store, setting false and reading back still gives true.
        return _devSettingsStorage == null || _devSettingsStorage.DeviceSettings.AcousticRecordingStartedIndication;
      }
      set
      {
        if (_devSettingsStorage != null)
        {
          _devSettingsStorage.DeviceSettings.AcousticRecordingStartedIndication = value;
        }
      }
    }

    public virtual enAcousticRecordingStartedIndicationLevel AcousticRecordingStartedIndicationLevel
    {
      get
      {
        // With no storage the level falls back to High, the setting's default.
        return _devSettingsStorage == null ? enAcousticRecordingStartedIndicationLevel.High : _devSettingsStorage.DeviceSettings.AcousticRecordingStartedIndicationLevel;
      }
      set
      {
        if (_devSettingsStorage != null)
        {
          _devSettingsStorage.DeviceSettings.AcousticRecordingStartedIndicationLevel = value;
        }
      }
    }

    public virtual bool EnableRecordStandby
    {
      get
      {
        // Same fallback as the recording-started indication: a missing store reports standby as
        // enabled and ignores writes.
        return _devSettingsStorage == null || _devSettingsStorage.DeviceSettings.EnableRecordStandby;
      }
      set
      {
        if (_devSettingsStorage != null)
        {
          _devSettingsStorage.DeviceSettings.EnableRecordStandby = value;
        }
      }
    }
    /// <summary>
    /// Maps to the store's own File property, not to an item inside DeviceSettings.
    /// </summary>
    public string FileName
    {
      get { return _devSettingsStorage.File; }
      set
      {
        _devSettingsStorage.File = value;
      }
    }

    public bool AutoOpenSave
    {
      get { return _devSettingsStorage.AutoOpenSave; }
      set { _devSettingsStorage.AutoOpenSave = value; }
    }

    public bool AudioFeedback
    {
      get { return _devSettingsStorage.DeviceSettings.AcousticFeedbackEnabled; }
      set
      {
        _audioCtrlSetProp?.AudioFeedback(value);
        _devSettingsStorage.DeviceSettings.AcousticFeedbackEnabled = value;
      }
    }

    public bool AutoBackspace
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_AutoBackspaceEnabled; }
      set
      {
        _devSettingsStorage.DeviceSettings.Audio_AutoBackspaceEnabled = value;
        _audioCtrlSetProp?.AutoBackspace(value);
      }
    }

    public int AutoBackspaceInterval
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_AutoBackspaceSeconds; }
      set
      {
        _audioCtrlSetProp?.AutoBackspaceInterval(value);
        _devSettingsStorage.DeviceSettings.Audio_AutoBackspaceSeconds = value;
      }
    }

    /// <summary>
    /// Double-valued interval kept apart from the integer AutoBackspaceInterval; the two are stored
    /// and forwarded independently and are never synced here.
    /// </summary>
    public double AutoBackspaceIntervalForSEPlayer
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_AutoBackspaceSecondsForSEPlayer; }
      set
      {
        _audioCtrlSetProp?.AutoBackspaceIntervalForSEPlayer(value);
        _devSettingsStorage.DeviceSettings.Audio_AutoBackspaceSecondsForSEPlayer = value;
      }
    }

    public virtual int VALevel
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_VoiceActivationLevel; }
      set
      {
        _audioCtrlSetProp?.VALevel(value);
        _devSettingsStorage.DeviceSettings.Audio_VoiceActivationLevel = value;
      }
    }

    public int WindingSpeed
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_WindingSpeed; }
      set
      {
        _audioCtrlSetProp?.WindingSpeed(value);
        _devSettingsStorage.DeviceSettings.Audio_WindingSpeed = value;
      }
    }

    /// <summary>
    /// Stored only; unlike most setters, the new format is not forwarded to the audio control.
    /// </summary>
    public virtual enAudioFormat RecordingFormat
    {
      get { return _devSettingsStorage.DeviceSettings.RecordingFormat; }
      set
      {
        _devSettingsStorage.DeviceSettings.RecordingFormat = value;
      }
    }

    /// <summary>
    /// Binary WAVEFORMATEX kept under the NewDict_WAVAudioFormatBinary item, the same item whose
    /// lock flags SetRecordingFormatSettingWithLock updates.
    /// </summary>
    public virtual WAVEFORMATEX CustomRecordingFormat
    {
      get { return _devSettingsStorage.DeviceSettings.NewDict_WAVAudioFormatBinary; }
      set
      {
        _devSettingsStorage.DeviceSettings.NewDict_WAVAudioFormatBinary = value;
      }
    }

    public virtual bool EnableCMDForSpokenInstruction
    {
      // Kept in the SpeechMike section rather than DeviceSettings; storage is written before the
      // control, as in EOLDoubleClick.
      get { return _devSettingsStorage.SpeechMike.EnableCMDForSpokenInstruction; }
      set
      {
        _devSettingsStorage.SpeechMike.EnableCMDForSpokenInstruction = value;
        _audioCtrlSetProp?.EnableCMDForSpokenInstruction(value);
      }
    }

    public bool EOLDoubleClick
    {
      get { return _devSettingsStorage.SpeechMike.EOLDoubleClick; }
      set
      {
        _devSettingsStorage.SpeechMike.EOLDoubleClick = value;
        _audioCtrlSetProp?.EOLDoubleClick(value);
      }
    }

    public bool SpeechMikePremium_AutoStopAfterPutOnDesk
    {
      get { return _devSettingsStorage.SpeechMike.Premium_AutoStopAfterPutOnDesk; }
      set { _devSettingsStorage.SpeechMike.Premium_AutoStopAfterPutOnDesk = value; }
    }

    /// <summary>
    /// The getter reads the live state from the control, not from storage, so it throws when no
    /// control is present. The setter writes the foot-control store and forwards the value to the
    /// control, and Initialize seeds the store from the control.
    /// </summary>
    public bool HandsFreeMode
    {
      get { return m_audioCtrl.HandsFreeMode; }
      set { _devSettingsStorage.FootControl.HandsFreeMode = value;
        _audioCtrlSetProp?.HandsFreeMode(value);
      }
    }

    /// <summary>
    /// Always reports 0 and ignores assignments.
    /// </summary>
    public int COMPort
    {
      get { return 0; }
      set { }
    }

    public bool AcousticRecordStandbyIndication
    {
      get { return _devSettingsStorage.DeviceSettings.RecordStandbyIndicationEnabled; }
      set
      {
        // Enabling is ignored under terminal services, where neither the control nor storage
        // changes; disabling always goes through.
        if (value && ObjectFactory.GetInstance<ISmAudioFunctionality>().IsRunningInTerminalServices)
        {
          return;
        }
        _audioCtrlSetProp?.AcousticRecordStandbyIndication(value);
        _devSettingsStorage.DeviceSettings.RecordStandbyIndicationEnabled = value;
      }
    }

    /// <summary>
    /// Stored only and not forwarded to the control.
    /// </summary>
    public virtual bool AcousticSpokenInstructionIndication
    {
      get { return _devSettingsStorage.DeviceSettings.AcousticSpokenInstructionIndicationEnabled; }
      set
      {
        _devSettingsStorage.DeviceSettings.AcousticSpokenInstructionIndicationEnabled = value;
      }
    }

    public virtual int Volume
    {
      get
      {
        // A stored -1 means no volume has been captured yet, so the control's global wave volume
        // is read once and cached. For example, if the control reports 70, then 70 is stored and
        // returned, and later reads return 70 from the config without querying the control.
        if (m_configSettings.Volume == -1)
        {
          // Starts at 0 so that a failed read caches 0 rather than leaving -1, which stops the
          // control from being queried again.
          int volume = 0;
          try
          {
            volume = m_audioCtrl.GlobalWaveVolume;
          }
          catch (Exception ex)
          {
            Trace.LogError("Error when getting GlobalWaveVolume from audio control.");
            Trace.LogError(ex);
          }

          m_configSettings.Volume = volume;
          return volume;
        }
        else
        {
          return m_configSettings.Volume;
        }
      }
      set
      {
        try
        {
          // Config is written before the control, so if the control call throws, the new value
          // stays stored but VolumeChanged is not raised.
          m_configSettings.Volume = value;
          _audioCtrlSetProp?.Volume(value);
          OnVolumeChanged(value);
        }
        catch (Exception ex)
        {
          Trace.LogError("Error when setting volume in audio control.");
          Trace.LogError(ex);
        }
      }
    }

    public virtual int Balance
    {
      get
      {
        try
        {
          // Read live on every call and never cached; any failure, including a missing control,
          // returns 50 without logging.
          return m_audioCtrl.GlobalWaveBalance;
        }
        catch
        {
          return 50;
        }
      }
      set
      {
        try
        {
          // Only forwarded to the control; no store keeps the balance, so the value read back
          // always comes from the control.
          _audioCtrlSetProp?.Balance(value);
          OnBalanceChanged(value);
        }
        catch (Exception ex)
        {
          Trace.LogError("Setting GlobalWaveBalance in SmEXAudio has failed!");
          Trace.LogError(ex);
        }
      }
    }

    public virtual int Speed
    {
      get { return m_configSettings.PlaybackSpeed; }
      set
      {
        try
        {
          // The control is updated before the config, so a throwing control leaves the stored
          // speed unchanged and raises no SpeedChanged.
          _audioCtrlSetProp?.PlaybackSpeed(value);
          m_configSettings.PlaybackSpeed = value;
          OnSpeedChanged(value);
        }
        catch(Exception ex)
        {
          Trace.LogError("Setting GlobalPlaybackSpeed in SmEXAudio has failed!");
          Trace.LogError(ex);
        }
      }
    }

    public virtual int Tone
    {
      get { return m_configSettings.Tone; }
      set
      {
        try
        {
          // Same order as Speed: a control failure keeps the old stored tone and skips
          // ToneChanged.
          _audioCtrlSetProp?.Tone(value);
          m_configSettings.Tone = value;
          OnToneChanged(value);
        }
        catch (Exception ex)
        {
          Trace.LogError("Setting GlobalTone in SmEXAudio has failed!");
          Trace.LogError(ex);
        }
      }
    }

    public virtual int RecordingVolume
    {
      get
      {
        try
        {
          // Avoid reading it from config settings file since application is closing at the time of close command.
          return m_audioCtrl.GlobalWaveInVolume;
        }
        catch (Exception ex)
        {
          Trace.LogError("Getting GlobalWaveInVolume in SmEXAudio has failed!");
          Trace.LogError(ex);
          return 50; //default value of 50
        }
      }
      set
      {
        try
        {
          // Like Balance, recording volume is only forwarded and not stored, which matches the
          // getter's live read.
          _audioCtrlSetProp?.RecordingVolume(value);
          OnRecordingVolumeChanged(value);
        }
        catch (Exception ex)
        {
          Trace.LogError("Setting GlobalWaveInVolume in SmEXAudio has failed!");
          Trace.LogError(ex);
        }
      }
    }

    public virtual enAudioChannelMode ChannelMode
    {
      get
      {
        // A stored -1 means the mode has not been captured yet; the control's ChannelConfiguration
        // is cast to enAudioChannelMode and cached as its integer value. Unlike the Volume getter,
        // a failing read here is not caught.
        if (m_configSettings.ChannelMode == -1)
        {
          enAudioChannelMode channelMode = (enAudioChannelMode)m_audioCtrl.ChannelConfiguration;

          m_configSettings.ChannelMode = (int)channelMode;
          return channelMode;
        }
        else
        {
          return (enAudioChannelMode)m_configSettings.ChannelMode;
        }
      }
      set
      {
        //no need to set chanel mode if running in termianl service
        if (ObjectFactory.GetInstance<ISmAudioFunctionality>().IsRunningInTerminalServices)
        {
          return;
        }
        try
        {
          _audioCtrlSetProp?.ChannelMode(value);
          m_configSettings.ChannelMode = (int)value;
        }
        catch (Exception ex)
        {
          Trace.LogError("Error when setting volume in audio control.");
          Trace.LogError(ex);
          // Rethrown after logging, so the caller sees the failure and ChannelModeChanged is not
          // raised; the config changes only if the control call succeeded.
          throw;
        }

        // Reached only outside terminal services and after the control and config were both
        // updated.
        OnChannelModeChanged(value);
      }
    }

    /// <summary>
    /// Held in the config store, so it is persisted by SaveSettings rather than by Save.
    /// </summary>
    public virtual Point WindowPosition
    {
      get { return m_configSettings.WindowPosition; }
      set { m_configSettings.WindowPosition = value; }
    }

    public virtual bool AutoResumePlaybackAfterPosChange
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_AutoResumePlaybackAfterPosChange; }
      set { _devSettingsStorage.DeviceSettings.Audio_AutoResumePlaybackAfterPosChange = value; }
    }

    public virtual bool PushToTalkEnabled
    {
      get { return _devSettingsStorage.DeviceSettings.Audio_PushToTalkEnabled; }
      set { _devSettingsStorage.DeviceSettings.Audio_PushToTalkEnabled = value; }
    }

    /// <summary>
    /// Write-only; no getter exists.
    /// </summary>
    public bool ShowDs2RecordingFormat
    {
      set { _devSettingsStorage.ShowDs2RecordingFormat = value; }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Can run again on an existing instance, which replaces the control, replaces the device store
    /// object with a new one and opens the config store again.
    /// </summary>
    public virtual void Initialize(ISmAudio audioCtrl)
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(Initialize));

      // get the audio device settings storage
      m_audioCtrl = audioCtrl;
      _devSettingsStorage = new DeviceSettingsStorage();
      // get the extra settings storage
      m_configSettings = ObjectFactory.GetInstance<DictationConfigStorage>();
      // open extra settings
      m_configSettings.Open();
      // The wrapper receives this instance as well as the control.
      _audioCtrlSetProp = audioCtrl is null? null : new AudioCtrlProperties(audioCtrl, this);

      if (m_audioCtrl != null)
      {
        try
        {
          // Seeds the stored hands-free flag from the control's current state; a failure is logged
          // and the stored flag keeps its prior value.
          _devSettingsStorage.FootControl.HandsFreeMode = m_audioCtrl.HandsFreeMode;
        }
        catch (Exception ex)
        {
          Trace.LogError(ex);
        }
      }
    }

    public void Open()
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(Open));

      // The store is loaded first, and SetAll runs only afterwards and only when a control is
      // present.
      _devSettingsStorage.Open();

      _audioCtrlSetProp?.SetAll();
    }

    public void Save()
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(Save));
      // Persists the device store only; volume, speed, tone, channel mode and window position need
      // SaveSettings.
      _devSettingsStorage.Save();
    }

    public virtual DialogResult ShowPreferencesDialog(int hWndParent, enAppMode appMode)
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(ShowPreferencesDialog), "{0}", hWndParent);

      enWorklistUserRoleEnum worklistUserRolesToHide = unchecked((enWorklistUserRoleEnum)(-1)); // value to hide nothing in settings tree
      // Recorder mode hides Transcriptionist entries and Player mode hides Author entries; any
      // other mode keeps the unchecked -1 value.
      if (appMode == enAppMode.Recorder)
      {
        worklistUserRolesToHide = enWorklistUserRoleEnum.Transcriptionist;
      }
      else if (appMode == enAppMode.Player)
      {
        worklistUserRolesToHide = enWorklistUserRoleEnum.Author;
      }

      // pass the showing settings to the EXEC settign interface to be consistent with settings showing.
      return _devSettingsStorage.ShowPreferencesDialog(
        new Win32WindowWrapper(hWndParent), 
        worklistUserRolesToHide, 
        DisplaySettingsFromSpeechExec);
    }

    public virtual void SaveSettings()
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(SaveSettings));

      // Writes only the config store; device settings such as backspace or recording format are
      // saved by Save.
      m_configSettings.Save(); //save to document
    }

    #endregion Public methods

    #region Functions to support settings in others components.

    /// <summary>
    /// DeInitializeAudioControl is required for button2key exe and iDictate app when changed the button settings, the audio
    /// control should be de-initibaliazed to disable the button to avoid conflicts
    /// </summary>
    public void DeInitializeAudioControl()
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(DeInitializeAudioControl));
      // Needs a control; on an instance built with null this throws a NullReferenceException.
      m_audioCtrl.Deinitialize();
    }

    public void InitializeAudioControl()
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(InitializeAudioControl));
      // Calls the control's own Initialize; it does not rerun this class's Initialize or reload
      // any stored settings.
      m_audioCtrl.Initialize();
    }

    /// <summary>
    /// If current audio format setting is locked and the new audio format is different from the current one,
    /// the corresponding key should be removed from the settings file; if has a SysOverride, it is used.
    /// </summary>
    /// <param name="newAudioFormat">The new audio format. New DragonEXAudio format is supported only.</param>
    public void SetRecordingFormatSettingWithLock(AudioSettingItem newAudioFormat)
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(SetRecordingFormatSettingWithLock));

      // Takes the existing format item, copies the incoming override and lock flags onto it and
      // writes it back, and only then assigns the new WAVEFORMATEX through the property.
      SettingItemBase newSetting = _devSettingsStorage.DeviceSettings.getItem(SettingIDs.NewDict_WAVAudioFormatBinary);
      newSetting.setSysOverride(newAudioFormat.SysOverride);
      newSetting.setUserLocked(newAudioFormat.UserLocked);
      _devSettingsStorage.DeviceSettings.setItem(newSetting);
      _devSettingsStorage.DeviceSettings.NewDict_WAVAudioFormatBinary = newAudioFormat.WaveFormatEX;
    }

    /// <summary>
    /// Set the new system setting with lock. This is supposed to be used by the Settings UI, to set SysOverride and
    /// corresponding Lock, all at once. For each setting, it is possible to change the value from system wide ones. 
    /// If current setting is locked and the new value is different from the current value, the corresponding key should be removed 
    /// from the settings file; if has a SysOverride, it is used.
    /// </summary>
    /// <param name="settItem">The new setting with new value, new SysOverride and new UserLocked value</param>
    public void SetSettingWithLock(BoolSettingItem settItem)
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(SetSettingWithLock));

      // Looks up the stored item by the incoming ID and casts it to BoolSettingItem, so the ID
      // must name a boolean setting; otherwise the cast throws before anything is changed.
      SettingItemBase newSetting = _devSettingsStorage.DeviceSettings.getItem(settItem.ID);
      ((BoolSettingItem)newSetting).BoolValue = settItem.BoolValue;
      newSetting.setSysOverride(settItem.SysOverride);
      newSetting.setUserLocked(settItem.UserLocked);
      _devSettingsStorage.DeviceSettings.setItem(newSetting);
    }

    /// <summary>
    /// Set the new system setting with lock. This is supposed to be used by the Settings UI, to set SysOverride and
    /// corresponding Lock, all at once. For each setting, it is possible to change the value from system wide ones. 
    /// If current setting is locked and the new value is different from the current value, the corresponding key should be removed 
    /// from the settings file; if has a SysOverride, it is used.
    /// </summary>
    /// <param name="settItem">The new setting with new value, new SysOverride and new UserLocked value</param>
    public void SetSettingWithLock(IntSettingItem settItem)
    {
      Trace.LogEnter(nameof(ExecAudioSettings), nameof(SetSettingWithLock));

      // Same steps as the boolean overload, but the ID must name an integer setting or the cast to
      // IntSettingItem throws.
      SettingItemBase newSetting = _devSettingsStorage.DeviceSettings.getItem(settItem.ID);
      ((IntSettingItem)newSetting).IntValue = settItem.IntValue;
      newSetting.setSysOverride(settItem.SysOverride);
      newSetting.setUserLocked(settItem.UserLocked);
      _devSettingsStorage.DeviceSettings.setItem(newSetting);
    }

    #endregion

    #region IAudioSettingsFeatures

    bool IAudioSettingsFeatures.AutoResumePlaybackAfterPosChange
    {
      get => AutoResumePlaybackAfterPosChange;
      set => AutoResumePlaybackAfterPosChange = value;
    }

    int IAudioSettingsFeatures.VALevel
    {
      get => VALevel;
      set => VALevel = value;
    }

    // audio format settings
    enAudioFormat IAudioSettingsFeatures.RecordingFormat
    {
      get => RecordingFormat;
      set => RecordingFormat = value;
    }
    WAVEFORMATEX IAudioSettingsFeatures.CustomRecordingFormat
    {
      get => CustomRecordingFormat;
      set => CustomRecordingFormat = value;
    }

    // Spoken then recorded instruction settings
    bool IAudioSettingsFeatures.EnableCMDForSpokenInstruction
    {
      get => EnableCMDForSpokenInstruction;
      set => EnableCMDForSpokenInstruction = value;
    }

    // output levels
    int IAudioSettingsFeatures.Volume
    {
      get => Volume;
      set => Volume = value;
    }
    int IAudioSettingsFeatures.Speed
    {
      get => Speed;
      set => Speed = value;
    }
    int IAudioSettingsFeatures.Tone
    {
      get => Tone;
      set => Tone = value;
    }

    // output indications
    bool IAudioSettingsFeatures.AcousticSpokenInstructionIndication
    {
      get => AcousticSpokenInstructionIndication;
      set => AcousticSpokenInstructionIndication = value;
    }
    bool IAudioSettingsFeatures.EnableRecordStandby
    {
      get => EnableRecordStandby;
      set => EnableRecordStandby = value;
    }
    bool IAudioSettingsFeatures.AcousticRecordingStartedIndication
    {
      get => AcousticRecordingStartedIndication;
      set => AcousticRecordingStartedIndication = value;
    }
    enAcousticRecordingStartedIndicationLevel IAudioSettingsFeatures.AcousticRecordingStartedIndicationLevel
    {
      get => AcousticRecordingStartedIndicationLevel;
      set => AcousticRecordingStartedIndicationLevel = value;
    }

    // SpeechMike settings
    bool IAudioSettingsFeatures.PushToTalkEnabled
    {
      get => PushToTalkEnabled;
      set => PushToTalkEnabled = value;
    }

    // common audio service
    int IAudioSettingsFeatures.Balance
    {
      get => Balance;
      set => Balance = value;
    }
    int IAudioSettingsFeatures.RecordingVolume
    {
      get => RecordingVolume;
      set => RecordingVolume = value;
    }
    /// <summary>
    /// The two channel-mode enums are converted by plain casts, so they must keep matching
    /// underlying values.
    /// </summary>
    AudioChannelMode IAudioSettingsFeatures.ChannelMode
    {
      get => (AudioChannelMode)ChannelMode;
      set => ChannelMode = (enAudioChannelMode)value;
    }
    /// <summary>
    /// Maps true to Recorder and false to Player, and discards the DialogResult.
    /// </summary>
    void IAudioSettingsFeatures.ShowPreferencesDialog(int handle, bool isRecorder)
      => ShowPreferencesDialog(handle, isRecorder ? enAppMode.Recorder : enAppMode.Player);

    #endregion IAudioSettingsFeatures

    #region Volume changed event

    public event Action<int> VolumeChanged;


    /// <summary>
    /// Public, unlike the other raisers, so outside callers can raise VolumeChanged directly; with
    /// no subscribers the null check makes it do nothing.
    /// </summary>
    public void OnVolumeChanged(int volume)
    {
      if (VolumeChanged != null)
        VolumeChanged(volume);
    }
    #endregion

    #region Speed changed event

    public event Action<int> SpeedChanged;

    private void OnSpeedChanged(int newSpeed)
    {
      if (SpeedChanged != null)
        SpeedChanged(newSpeed);
    }

    #endregion

    #region Tone changed event

    public event Action<int> ToneChanged;

    private void OnToneChanged(int newTone)
    {
      if (ToneChanged != null)
        ToneChanged(newTone);
    }

    #endregion

    #region RecordingVolume changed event

    public event Action<int> RecordingVolumeChanged;

    private void OnRecordingVolumeChanged(int newRecordingVolume)
    {
      if (RecordingVolumeChanged != null)
        RecordingVolumeChanged(newRecordingVolume);
    }

    #endregion

    #region Balance changed event

    public event Action<int> BalanceChanged;

    private void OnBalanceChanged(int newBalance)
    {
      if (BalanceChanged != null)
        BalanceChanged(newBalance);
    }

    #endregion

    #region ChannelMode changed event

    /// <summary>
    /// Carries AudioChannelMode while the class stores enAudioChannelMode; OnChannelModeChanged
    /// casts between the two.
    /// </summary>
    public event Action<AudioChannelMode> ChannelModeChanged;

    private void OnChannelModeChanged(enAudioChannelMode channelMode)
    {
      if (ChannelModeChanged != null)
        ChannelModeChanged((AudioChannelMode)channelMode);
    }

    #endregion ChannelMode changed event
  }
}
