/*
 * Manages SpeechMike, foot-control and DPM devices through a single native SpeechMike control,
 * exposing a process-wide instance via I. Counting methods sum per-type counts from the control,
 * and enumeration methods walk device indexes and wrap each native info object in a
 * SpeechMikeDeviceInfo. Per-device settings are thin getters and setters keyed by device ID that
 * cast between wrapper enums and native enums by numeric value. Private handlers take native
 * notifications and re-raise them as the public events, dropping or translating arguments on the
 * way. Index-based and ID-based lookups are distinct: GetDeviceInfo and IsOutOfRange take
 * positions, the configuration methods take device IDs.
 */
using System;
using System.Linq;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.AudioManager
{
    public partial class SpeechMikeManager
    {

        #region Private Members

        /// <summary>
        /// Cached instance returned by I; it is replaced by the ObjectFactory instance whenever one
        /// is registered.
        /// </summary>
        static SpeechMikeManager m_instance;

        /// <summary>
        /// Every public method goes through this control, so it must be non-null before any of them
        /// is called.
        /// </summary>
        private PIA.SpMikeCtrl.ISpeechMikeControl m_spMikeCtrl;
        private PIA.SpMikeCtrl._DSpeechMikeControlEvents_Event m_spMikeCtrlEvents;

        #endregion

        #region Public events

        public delegate void SpeechMikeBarcodeScanEventHandler(string arg);
        public event SpeechMikeBarcodeScanEventHandler BarcodeScanned;
        public event Action<SpeechMikeDeviceInfo> DeviceConnected;
        public event Action DeviceDisconnected;
        /// <summary>
        /// Raised with the device ID and the status cast to the wrapper enum.
        /// </summary>
        public event Action<int, SpeechMikeRemoteControlStatus> RemoteControlStatusChanged;
        public delegate void SpeechMikeOutOfRangeEventHandler();
        #endregion

        #region Constructor

        /// <summary>
        /// Internal, so outside the assembly the manager is obtained through I; Initialize runs
        /// before the instance is returned to anyone.
        /// </summary>
        internal SpeechMikeManager()
        {
            Trace.LogEnter("SpeechMikeManager", "SpeechMikeManager");
            Initialize();
        }
        

        /// <summary>
        /// Re-raises the native notification with the status cast by numeric value; the
        /// null-conditional call makes it a no-op when nobody subscribed.
        /// </summary>
        private void M_spMikeCtrl_SPMEventRemoteControlStatusChanged(int lDeviceID, PIA.SpMikeCtrl.spmRemoteControlStatus enRemoteControlStatus)
        {
            RemoteControlStatusChanged?.Invoke(lDeviceID, (SpeechMikeRemoteControlStatus)enRemoteControlStatus);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// A registered ObjectFactory instance takes precedence and is re-fetched on every access;
        /// only when none is registered is a manager created once and cached in m_instance.
        /// </summary>
        public static SpeechMikeManager I
        {
            get
            {
                if (ObjectFactory.ContainsInstance<SpeechMikeManager>())
                {
                        m_instance = ObjectFactory.GetInstance<SpeechMikeManager>(true);
                    }


                if (null == m_instance)
                {
                    m_instance = new SpeechMikeManager();
                }
                return m_instance;
            }
        }
        #endregion
  
        #region Public methods

        /// <summary>
        /// Any exception from the native control propagates to the caller unchanged, since the
        /// catch block only rethrows; Deactivate behaves the same way.
        /// </summary>
        public void Activate()
        {
            Trace.LogEnter("SpeechMikeManager", "Activate");
            try
            {
                m_spMikeCtrl.Activate();
            }
            catch
            {
                throw;
            }
        }

        public void Deactivate()
        {
            Trace.LogEnter("SpeechMikeManager", "Deactivate");
            try
            {
                m_spMikeCtrl.Deactivate();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// With true, returns the native control's raw DPM count; with false, counts devices by LFH
        /// number through IsDpm4Device instead, so the two answers can differ for the same
        /// hardware.
        /// </summary>
        public virtual int GetNumberOfDpmDevices(bool includeUnsupportedDPMDeviceTypes = false)
        {
            if (includeUnsupportedDPMDeviceTypes)
            {
                return m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.Dpm];
            }
            else
            {
                return (int)GetNumberOfSupportedDpmDevices();
            }
        }

        /// <summary>
        /// Walks indexes 0 to count-1 of all devices and counts those whose LFH number IsDpm4Device
        /// accepts. For example three devices with LFH 8000, 3200 and 6000 give 2. Because it calls
        /// the virtual GetNumberOfDevices and GetDeviceInfo, overrides of those change this count
        /// too.
        /// </summary>
        uint GetNumberOfSupportedDpmDevices()
        {
            int numDevices = GetNumberOfDevices(SpeechMikeDeviceType.All);
            
            // A zero or negative count from the control yields 0 without reading any device.
            if (numDevices <= 0)
            { return 0; }

            uint count = 0;
            for (int i = 0; i < numDevices; i++)
            {
                SpeechMikeDeviceInfo deviceInfo = GetDeviceInfo(i);
                if (IsDpm4Device(deviceInfo))
                {
                    count += 1;
                }
            }

            return count;
        }

        /// <summary>
        /// A null info is treated as LFH 0 and returns false. The accepted list is wider than the
        /// DPM4 category in SpeechMikeDeviceInfo: 9390, 6000, 7000 and 7200 count here although
        /// Category maps them to Unknown.
        /// </summary>
        internal bool IsDpm4Device(SpeechMikeDeviceInfo info)
        {
            int lfhNumber = 0;
            if (info != null)
            {
                lfhNumber = info.LFHNumber;
            }

            switch (lfhNumber)
            {
                case 8000:
                case 8200:
                case 8500:
                case 9390:
                case 6000:
                case 7000:
                case 7200:
                   return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The two aggregate types sum six per-type counts from the control, and AllSpeechMike adds
        /// SpeechOne on top; foot controls are in neither. For example two SpeechMike3 and one
        /// SpeechOne give 3 for AllSpeechMike and 2 for AllSpeechMikeExceptSpeechOne. Any other
        /// value, All included, indexes the control's count directly by its numeric value.
        /// </summary>
        public virtual int GetNumberOfDevices(SpeechMikeDeviceType devType)
        {
            Trace.LogEnter("SpeechMikeManager", "GetNumberOfDevices", "devType: {0}", devType);

            int count = 0;
            if (devType == SpeechMikeDeviceType.AllSpeechMike ||
                devType == SpeechMikeDeviceType.AllSpeechMikeExceptSpeechOne)
            {
                count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechMike2];
                count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechMike3];
                count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechMikePremium];
                count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechMikePremiumII];
                count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechMikeAir];
                count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechMikePremiumAir];

                if (devType == SpeechMikeDeviceType.AllSpeechMike)
                {
                    count += m_spMikeCtrl.NumberOfDevices[(int)SpeechMikeDeviceType.SpeechOne];
                }
            }
            else
            {
                count += m_spMikeCtrl.NumberOfDevices[(int)devType];
            }
            return count;
            
        }

        /// <summary>
        /// Takes a position in the control's device list, not a device ID; returns null when the
        /// control has no info at that index.
        /// </summary>
        public virtual SpeechMikeDeviceInfo GetDeviceInfo(int index)
        {
            Trace.LogEnter("SpeechMikeManager", "GetDeviceInfo", "{0}", index);
            PIA.SpMikeCtrl.CSpmDeviceInfo d = m_spMikeCtrl.get_DeviceInfo(index);

            if (d != null)
            {
                return new SpeechMikeDeviceInfo(d);
            }
            return null;
        }

        /// <summary>
        /// Looks the device up by ID rather than position, with the same null result when the
        /// control returns nothing.
        /// </summary>
        public SpeechMikeDeviceInfo GetDeviceInfoFromId(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "GetDeviceInfo", "{0}", deviceId);
            PIA.SpMikeCtrl.CSpmDeviceInfo d = m_spMikeCtrl.DeviceInfoFromId[deviceId];

            if (d != null)
            {
                return new SpeechMikeDeviceInfo(d);
            }
            return null;
        }

        /// <summary>
        /// Wraps the native configuration for the device ID, or returns null when the control has
        /// none.
        /// </summary>
        public SpeechMikeDeviceConfiguration GetDeviceConfiguration(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "GetDeviceConfiguration", "{0}", deviceId);
            PIA.SpMikeCtrl.CSpmDeviceConfiguration d = m_spMikeCtrl.DeviceConfiguration[deviceId];

            if (d != null)
            {
                return new SpeechMikeDeviceConfiguration(d);
            }
            return null;
        }

        /// <summary>
        /// The native call fills the event through an out parameter, which is then cast to the
        /// wrapper enum by numeric value.
        /// </summary>
        public SpeechMikeConfigurationEvent GetButtonEvent(int deviceId, SpeechMikeButton button)
        {
            Trace.LogEnter("SpeechMikeManager", "GetButtonEvent", "deviceId: {0}, button: {1}", deviceId,
                      button);
            m_spMikeCtrl.GetButtonEvent(deviceId, (PIA.SpMikeCtrl.spmSpeechMikeButtons)button,
                                                out PIA.SpMikeCtrl.spmConfigurationEvents deviceConfigEvent);
            return (SpeechMikeConfigurationEvent)deviceConfigEvent;
        }

        public void SetButtonEvent(int deviceId, SpeechMikeButton button, SpeechMikeConfigurationEvent configEvent)
        {
            Trace.LogEnter("SpeechMikeManager", "SetButtonEvent", "deviceId: {0}, button: {1}, configEvent: {2}",
                      deviceId, button, configEvent);
            m_spMikeCtrl.SetButtonEvent(
                deviceId,
                (PIA.SpMikeCtrl.spmSpeechMikeButtons)button,
                (PIA.SpMikeCtrl.spmConfigurationEvents)configEvent
                );
        }

        /// <summary>
        /// BarcodeMode and the other indexed properties below are keyed by device ID and read or
        /// write the device setting directly on each call.
        /// </summary>
        public SpeechMikeBarcodeMode GetBarcodeMode(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "GetBarcodeMode", "{0}", deviceId);
            return (SpeechMikeBarcodeMode)m_spMikeCtrl.BarcodeMode[deviceId];
        }

        public void SetBarcodeMode(int deviceId, SpeechMikeBarcodeMode barcodeMode)
        {
            Trace.LogEnter("SpeechMikeManager", "SetBarcodeMode", "deviceId: {0}, barcodeMode: {1}", deviceId,
                      barcodeMode);
            m_spMikeCtrl.BarcodeMode[deviceId] = (PIA.SpMikeCtrl.spmBarcodeMode)barcodeMode;
        }

        /// <summary>
        /// The enabled flag comes back from the native call through an out parameter.
        /// </summary>
        public bool IsBarcodeTriggerEnabledForButton(int deviceId, SpeechMikeButton button)
        {
            Trace.LogEnter("SpeechMikeManager", "IsBarcodeTriggerEnabledForButton", "deviceId: {0}, button: {1}",
                      deviceId,
                      button);

            m_spMikeCtrl.GetBarcodeTriggerButton(deviceId, (PIA.SpMikeCtrl.spmSpeechMikeButtons)button, out bool enabled);
            return enabled;
        }

        public void EnableBarcodeTriggerForButton(int deviceId, SpeechMikeButton button, bool enableBarcodeTrigger)
        {
            Trace.LogEnter("SpeechMikeManager", "EnableBarcodeTriggerForButton",
                      "deviceId: {0}, button: {1}, enableBarcodeTrigger: {2}", deviceId, button, enableBarcodeTrigger);
            m_spMikeCtrl.SetBarcodeTriggerButton(deviceId, (PIA.SpMikeCtrl.spmSpeechMikeButtons)button, enableBarcodeTrigger);
        }

        public bool IsScrollWheelEnabled(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "IsScrollWheelEnabled", "{0}", deviceId);
            return m_spMikeCtrl.ScrollWheel[deviceId];
        }

        public void EnableScrollWheel(int deviceId, bool enableScrollWheel)
        {
            Trace.LogEnter("SpeechMikeManager", "EnableScrollWheel", "{0}, {1}", deviceId, enableScrollWheel);
            m_spMikeCtrl.ScrollWheel[deviceId] = enableScrollWheel;
        }
     
        public bool IsScrollWheelVolumeEnabled(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "IsScrollWheelVolumeEnabled", "{0}", deviceId);
            return m_spMikeCtrl.ScrollWheelVolume[deviceId];
        }

        public void EnableScrollWheelVolume(int deviceId, bool enableScrollWheelVolume)
        {
            Trace.LogEnter("SpeechMikeManager", "EnableScrollWheelVolume", "{0}, {1}", deviceId, enableScrollWheelVolume);
            m_spMikeCtrl.ScrollWheelVolume[deviceId] = enableScrollWheelVolume;
        }

        public bool IsLocked(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "IsLocked", "{0}", deviceId);
            return m_spMikeCtrl.Lock[deviceId];
        }

        public void LockDevice(int deviceId, bool lockDevice)
        {
            Trace.LogEnter("SpeechMikeManager", "LockDevice", "{0}, {1}", deviceId, lockDevice);
            m_spMikeCtrl.Lock[deviceId] = lockDevice;
        }

        public bool IsInLowPowerMode(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "IsInLowPowerMode", "{0}", deviceId);

            return m_spMikeCtrl.LowPowerMode[deviceId];
        }

        public void EnableLowPowerMode(int deviceId, bool enableLowPower)
        {
            Trace.LogEnter("SpeechMikeManager", "EnableLowPowerMode", "{0}, {1}", deviceId, enableLowPower);
            m_spMikeCtrl.LowPowerMode[deviceId] = enableLowPower;
        }

        public bool IsButtonClickSuppressionEnabled(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "IsButtonClickSuppressionEnabled", "{0}", deviceId);
            return m_spMikeCtrl.SwitchClicks[deviceId];
        }

        public void EnableButtonClickSuppression(int deviceId, bool enableButtonClickSuppression)
        {
            Trace.LogEnter("SpeechMikeManager", "EnableButtonClickSuppression", "{0}, {1}", deviceId,
                      enableButtonClickSuppression);
            m_spMikeCtrl.SwitchClicks[deviceId] = enableButtonClickSuppression;
        }

        public bool IsTrackballEnabled(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "IsTrackballEnabled", "{0}", deviceId);
            return m_spMikeCtrl.Trackball[deviceId];
        }

        public void EnableTrackball(int deviceId, bool enableTrackball)
        {
            Trace.LogEnter("SpeechMikeManager", "EnableTrackball", "{0}, {1}", deviceId, enableTrackball);
            m_spMikeCtrl.Trackball[deviceId] = enableTrackball;
        }

        public SpeechMikeTrackballSpeed GetTrackballSpeed(int deviceId)
        {
            Trace.LogEnter("SpeechMikeManager", "GetTrackballSpeed", "{0}", deviceId);
            return (SpeechMikeTrackballSpeed)m_spMikeCtrl.TrackballSensitivity[deviceId];
        }

        public void SetTrackballSpeed(int deviceId, SpeechMikeTrackballSpeed speed)
        {
            Trace.LogEnter("SpeechMikeManager", "SetTrackballSpeed", "deviceId: {0}, speed: {1}", deviceId, speed);
            m_spMikeCtrl.TrackballSensitivity[deviceId] = (PIA.SpMikeCtrl.spmTrackballSensitivity)speed;
        }

        /// <summary>
        /// Uses an index, not an ID. A missing device returns false, and any exception while
        /// reading the wireless status is swallowed and also reported as false, so false does not
        /// prove the device is in range.
        /// </summary>
        public bool IsOutOfRange(int index)
        {
            Trace.LogEnter("SpeechMikeManager", "IsOutOfRange", "{0}", index);

            SpeechMikeDeviceInfo device = GetDeviceInfo(index);
            if (device != null)
            {
                try
                {
                    return (device.WirelessStatus == SpeechMikeWirelessStatus.OutOfRange);
                }
                catch
                {
                    //ignore status read failures
                }

            }
            return false;
        }

        /// <summary>
        /// Scans indexes up to the SpeechMike count (SpeechOne included) plus the foot-control
        /// count, and the first device with an Air LFH number decides the result. For example a
        /// foot control at index 0 and an Air at index 1 give a range of 2, skip index 0 and return
        /// the Air's status. With no SpeechMikes at all it returns false even if foot controls
        /// exist; unlike IsOutOfRange, a status read failure here propagates.
        /// </summary>
        public virtual bool IsFirstConnectedSpeechMikeAirOutOfRange
        {
            get
            {
                int numDevicesXX200 = GetNumberOfDevices(SpeechMikeDeviceType.AllSpeechMike);
                if (numDevicesXX200 > 0)
                {
                    int numDevicesFC = GetNumberOfDevices(SpeechMikeDeviceType.FootControl);
                    SpeechMikeDeviceInfo spInfo = null;
                    for (int index = 0; index < numDevicesXX200 + numDevicesFC; index++)
                    {
                        spInfo = GetDeviceInfo(index);
                        if (spInfo != null && IsSpeechMikeAirLFHNumber(spInfo.LFHNumber))
                        {
                            return spInfo.WirelessStatus == SpeechMikeWirelessStatus.OutOfRange;
                        }
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Accepts the same LFH numbers that Category maps to SpeechMikeAir and
        /// SpeechMikePremiumAir.
        /// </summary>
        public virtual bool IsSpeechMikeAirLFHNumber(int lfhNumber)
        {
            Trace.LogEnter("SpeechMikeManager", "IsSpeechMikeAirLFHNumber", "{0}", lfhNumber);

            switch (lfhNumber)
            {
                case 3000:
                case 3010:
                case 3020:
                    return true;
                case 4000:
                case 4010:
                case 4020:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Pedal messages are keyed by the device ID enum plus a pedal number, both passed to the
        /// control unchanged apart from the enum cast.
        /// </summary>
        public SpeechMikeControlDeviceEvent GetFootControlPedalMessage(SpeechMikeDeviceID deviceId, int pedal)
        {
            Trace.LogEnter("SpeechMikeManager", "GetFootControlPedalMessage", "deviceId: {0}, pedal: {1}", deviceId,
                      pedal);

            m_spMikeCtrl.GetFootControlPedalMessage((PIA.SpMikeCtrl.spmDeviceID)deviceId, pedal, out PIA.SpMikeCtrl.spmControlDeviceEvent message);
            return (SpeechMikeControlDeviceEvent)message;
        }

        public void SetFootControlPedalMessage(SpeechMikeDeviceID deviceId, int pedal, SpeechMikeControlDeviceEvent controlEvent)
        {
            Trace.LogEnter("SpeechMikeManager", "SetFootControlPedalMessage",
                      "deviceId: {0}, pedal: {1}, controlEvent: {2}", deviceId, pedal, controlEvent);
            m_spMikeCtrl.SetFootControlPedalMessage((PIA.SpMikeCtrl.spmDeviceID)deviceId, pedal, (PIA.SpMikeCtrl.spmControlDeviceEvent)controlEvent);
        }

        /// <summary>
        /// This overload takes no device ID and uses the control's plain button-message call; the
        /// overload with a device ID uses the type-specific call instead.
        /// </summary>
        public SpeechMikeControlDeviceEvent GetFootControlButtonMessage(FootControlButton button)
        {
            Trace.LogEnter("SpeechMikeManager", "GetFootControlButtonMessage", "button: {0}", button);

            m_spMikeCtrl.GetFootControlButtonMessage((int)button, out PIA.SpMikeCtrl.spmControlDeviceEvent message);
            return (SpeechMikeControlDeviceEvent)message;
        }

        public void SetFootControlButtonMessage(FootControlButton button, SpeechMikeControlDeviceEvent controlEvent)
        {
            Trace.LogEnter("SpeechMikeManager", "SetFootControlButtonMessage", "button: {0}, controlEvent: {1}",
                      button, controlEvent);
            m_spMikeCtrl.SetFootControlButtonMessage((int)button, (PIA.SpMikeCtrl.spmControlDeviceEvent)controlEvent);
        }

        /// <summary>
        /// The device ID selects the foot-control type whose button mapping is read, through the
        /// control's type-specific call.
        /// </summary>
        public SpeechMikeControlDeviceEvent GetFootControlButtonMessage(SpeechMikeDeviceID deviceId, FootControlButton button)
        {
            Trace.LogEnter("SpeechMikeManager", "GetFootControlButtonMessage", "deviceId: {0}, button: {1}", deviceId,
                      button);

            m_spMikeCtrl.GetFootControlTypeButtonMessage((PIA.SpMikeCtrl.spmDeviceID)deviceId, (int)button, out PIA.SpMikeCtrl.spmControlDeviceEvent message);
            return (SpeechMikeControlDeviceEvent)message;
        }

        public void SetFootControlButtonMessage(SpeechMikeDeviceID deviceId, FootControlButton button,
                                                       SpeechMikeControlDeviceEvent controlEvent)
        {
            Trace.LogEnter("SpeechMikeManager", "SetFootControlButtonMessage",
                      "deviceId: {0}, button: {1}, controlEvent: {2}", deviceId, button, controlEvent);
            m_spMikeCtrl.SetFootControlTypeButtonMessage((PIA.SpMikeCtrl.spmDeviceID)deviceId, (int)button, (PIA.SpMikeCtrl.spmControlDeviceEvent)controlEvent);
        }

        #endregion  

        #region Private methods

        /// <summary>
        /// Only the barcode text reaches subscribers; the device ID is used for tracing alone, and
        /// the ref string is passed on by value.
        /// </summary>
        private void OnBarcodeScanned(int lDeviceID, ref string BarcodeString)
        {
            Trace.LogEnter("SpeechMikeManager", "OnBarcodeScanned", "{0}, {1}", lDeviceID, BarcodeString);
            if (BarcodeScanned != null)
            {
                BarcodeScanned(BarcodeString);
            }
        }

        /// <summary>
        /// The device info is fetched only when someone subscribed, and is wrapped without a null
        /// check.
        /// </summary>
        private void OnDeviceConnected(int deviceID)
        {
            Trace.LogEnter("SpeechMikeManager", "OnDeviceConnected", "{0}", deviceID);
            if (DeviceConnected != null)
            {
                PIA.SpMikeCtrl.CSpmDeviceInfo dInfo = m_spMikeCtrl.DeviceInfoFromId[deviceID];
                DeviceConnected(new SpeechMikeDeviceInfo(dInfo));
            }
        }

        /// <summary>
        /// Subscribers are not told which device left; the ID is only traced.
        /// </summary>
        private void OnDeviceDisconnected(int deviceID)
        {
            Trace.LogEnter("SpeechMikeManager", "OnDeviceDisconnected", "{0}", deviceID);
            if (DeviceDisconnected != null)
            {
                DeviceDisconnected();
            }
        }
        #endregion



    }
}
