using ValdeZa.SpeechExec.AudioManager.Enums;
using PIA.SpMikeCtrl;

namespace ValdeZa.SpeechExec.AudioManager
{
   /// <summary>
   /// Holds the SpeechMike2 related system settings. This object can be retrieved from the <see cref="SpeechMikeDevice"/> only.  
   /// This object is a copy of the device settings and it is valid as long as not the device settings are modified 
   /// by the action in the SpeechMike2 GUI or by calling <see cref=" ChangeDeviceSettings"/> function of <see cref="SpeechMikeDevice"/> itself.
   /// </summary>
   public sealed class SpeechMikeDeviceConfiguration
   {
      #region Local Attributes

      /// <summary>
      /// Wrapped COM configuration object. Every property below reads and writes it directly, so no
      /// value is cached here and the wrapper always shows the object's current state.
      /// </summary>
      CSpmDeviceConfiguration m_deviceConfig;

      #endregion

      #region Constructors

      /// <summary>
      /// Constructor for the class
      /// </summary>
      /// <param name="deviceConfig">SpeechMike2 device configration from SpmCtrl.dll</param>
      public SpeechMikeDeviceConfiguration(CSpmDeviceConfiguration deviceConfig)
      {
         Trace.LogEnter("SpeechMikeDeviceConfiguration", "SpeechMikeDeviceConfiguration");
         // The reference is stored as passed, not copied or null-checked. A null argument only
         // fails later, on the first property access or upload.
         m_deviceConfig = deviceConfig;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Exposes the wrapped object to the assembly so it can be handed back to the SpeechMike
      /// control, for example when applying changed settings.
      /// </summary>
      internal CSpmDeviceConfiguration CSpmDeviceConfiguration
      {
         get { return m_deviceConfig; }
      }

      #endregion
      #region ISpmDeviceConfiguration Members

      /// <summary>
      /// SpeechMike acoustical warning configuration setting
      /// </summary>
      public bool AcousticalWarning
      {
         get { return m_deviceConfig.AcousticalWarning; }
         // Setters change only the in-memory configuration. The device keeps its old settings
         // until UploadConfiguration is called.
         set { m_deviceConfig.AcousticalWarning = value; }
      }

      /// <summary>
      /// SpeechMike barcode mode configuration setting
      /// </summary>
      public SpeechMikeBarcodeMode BarcodeMode
      {
         get { return (SpeechMikeBarcodeMode)m_deviceConfig.BarcodeMode; }
         set { m_deviceConfig.BarcodeMode = (spmBarcodeMode)value; }
      }

      /// <summary>
      /// SpeechMike dynamic trackball
      /// </summary>
      public bool DynamicTrackball
      {
         get { return m_deviceConfig.DynamicTrackball; }
         set { m_deviceConfig.DynamicTrackball = value; }
      }

      /// <summary>
      /// SpeechMike gap detection mode
      /// </summary>
      public SpeechMikeGapDetection GapDetectionMode
      {
         get { return (SpeechMikeGapDetection)m_deviceConfig.GapDetectionMode; }
         set { m_deviceConfig.GapDetectionMode = (spmGapDetection)value; }
      }

      /// <summary>
      /// SpeechMike haptical bumps
      /// </summary>
      public bool Haptical
      {
         get { return m_deviceConfig.Haptical; }
         set { m_deviceConfig.Haptical = value; }
      }

      /// <summary>
      /// SpeechMike 'Trackball Lock', 'Record Starts/Stops' and 'Scrollwheel locked' settings
      /// </summary>
      public bool Lock
      {
         get { return m_deviceConfig.Lock; }
         set { m_deviceConfig.Lock = value; }
      }

      /// <summary>
      /// SpeechMike 'Low power mode on' or 'Low power mode off' setting
      /// </summary>
      public bool LowPowerMode
      {
         get { return m_deviceConfig.LowPowerMode; }
         set { m_deviceConfig.LowPowerMode = value; }
      }

      /// <summary>
      /// SpeechMike 'Pick-and-Drop' time
      /// </summary>
      public int PickAndDrop
      {
         // The public name differs from the COM member (PickAndDropTime). No unit or range is
         // checked here, so any int goes straight through to the COM object.
         get { return m_deviceConfig.PickAndDropTime; }
         set { m_deviceConfig.PickAndDropTime = value; }
      }

      /// <summary>
      /// SpeechMike 'Range Monitoring Timeout' in seconds
      /// </summary>
      public int OORDisconnectTimeoutSec
      {
         // Named in seconds, per the property name. The value is forwarded unchanged, so
         // conversion or range checks, if any, happen in the COM component.
         get { return m_deviceConfig.OORDisconnectTimeout; }
         set { m_deviceConfig.OORDisconnectTimeout = value; }
      }

      /// <summary>
      /// SpeechMike scroll wheel 
      /// </summary>
      public bool ScrollWheel
      {
         get { return m_deviceConfig.ScrollWheel; }
         set { m_deviceConfig.ScrollWheel = value; }
      }

      /// <summary>
      /// SpeechMike scroll wheel volume
      /// </summary>
      public bool ScrollWheelVolume
      {
         get { return m_deviceConfig.ScrollWheelVolume; }
         set { m_deviceConfig.ScrollWheelVolume = value; }
      }

      /// <summary>
      /// SpeechMike sleep mode time
      /// </summary>
      public int SleepModeTime
      {
         // Sleep, switch-off and pick-and-drop times are passed through unchecked. Zero, negative
         // or very large values reach the device configuration as given.
         get { return m_deviceConfig.SleepModeTime; }
         set { m_deviceConfig.SleepModeTime = value; }
      }

      /// <summary>
      /// SpeechMike switch clicks
      /// </summary>
      public bool SwitchClicks
      {
         get { return m_deviceConfig.SwitchClicks; }
         set { m_deviceConfig.SwitchClicks = value; }
      }

      /// <summary>
      /// SpeechMike switch off time
      /// </summary>
      public int SwitchOffTime
      {
         get { return m_deviceConfig.SwitchOffTime; }
         set { m_deviceConfig.SwitchOffTime = value; }
      }

      /// <summary>
      /// SpeechMike 'Trackball active' or 'Trackball disabled' setting
      /// </summary>
      public bool Trackball
      {
         get { return m_deviceConfig.Trackball; }
         set { m_deviceConfig.Trackball = value; }
      }

      /// <summary>
      /// SpeechMike 'Trackball Sensitivity' setting
      /// </summary>
      public SpeechMikeTrackballSpeed TrackballSpeed
      {
         get { return (SpeechMikeTrackballSpeed)m_deviceConfig.TrackballSensitivity; }
         set { m_deviceConfig.TrackballSensitivity = (spmTrackballSensitivity)value; }
      }

      /// <summary>
      /// SpeechMike 'Motion Control'
      /// </summary>
      public SpeechMikeMotionControl MotionControl
      {
         get { return (SpeechMikeMotionControl)m_deviceConfig.MotionControl; }
         set { m_deviceConfig.MotionControl = (spmMotionControlConfigurationType)value; }
      }

      /// <summary>
      /// SpeechMike 'Voice Prompt Language' setting
      /// </summary>
      public SpeechMikeVoicePromptLanguage VoicePromptLanguage
      {
         get { return (SpeechMikeVoicePromptLanguage)m_deviceConfig.VoicePromptLanguage; }
         set { m_deviceConfig.VoicePromptLanguage = (spmVoicePromptLanguage)value; }
      }

      /// <summary>
      /// Upload the configuration to a connected SpeechMike Device
      /// </summary>
      public void UploadConfiguration()
      {
         Trace.LogEnter("SpeechMikeDeviceConfiguration", "UploadConfiguration");
         // Sends all pending property changes to the connected device in one call. Any COM failure
         // propagates to the caller as an exception.
         m_deviceConfig.UploadConfiguration();
      }

      #endregion
   }
}
