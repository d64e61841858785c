/*
 * Wraps one native device-info object from the SpeechMike control and exposes its fields through
 * wrapper enums and plain properties. The private Category property turns the device's LFH number
 * into a DeviceCategory, and that category drives the ConnectionMode fallback, the
 * IsSpeechMikeOrFootControlOrSpeechOne test and the FirmwareVersions snapshot. All reads go live
 * to the wrapped object on each access, so values reflect the device state at the time of the call
 * rather than at construction.
 */
using System;
using ValdeZa.SpeechExec.AudioManager.Enums;

namespace ValdeZa.SpeechExec.AudioManager
{
    public sealed class SpeechMikeDeviceInfo
    {
        /// <summary>
        /// Category yields one of these from the LFH number; any number not listed in Category's
        /// switch falls through to Unknown.
        /// </summary>
        public enum DeviceCategory
        {
            SpeechMike2,
            SpeechMikeAir, // Devices of the SpeechMike Air family 3000.
            FootControl,
            Unknown,
            SpeechMike3,    // Devices of the SpeechMike family 3200.
            DPM3,
            SpeechMikePremium, // Devices of the SpeechMike family 3500.
            DPM4,
            SpeechMikePremiumII, // Devices of the SpeechMike family 3700.
            SpeechMikePremiumAir, // Devices of the SpeechMike Air family 4000.
            SpeechOne
        }

        /// <summary>
        /// Every property reads through this object; the constructor stores it without a null
        /// check, so a null argument only surfaces as a NullReferenceException on the first member
        /// access.
        /// </summary>
        private PIA.SpMikeCtrl.CSpmDeviceInfo m_deviceInfo = null;

        public SpeechMikeDeviceInfo(PIA.SpMikeCtrl.CSpmDeviceInfo deviceInfo)
        {
            Trace.LogEnter("SpeechMikeDeviceInfo", "SpeechMikeDeviceInfo");
            m_deviceInfo = deviceInfo;
        }

        /// <summary>
        /// Recomputed and traced on every access by switching on the live LFH number. For example
        /// 3310 gives SpeechMike3, 6001 gives SpeechOne, and 6000 or 9390 match no case and give
        /// Unknown.
        /// </summary>
        private DeviceCategory Category
        {
            get
            {
                Trace.LogEnter("SpeechMikeDeviceInfo", "DeviceCategory");

                switch (m_deviceInfo.LFHNumber)
                {
                    case 5260:
                    case 5262:
                    case 5270:
                    case 5272:
                    case 5274:
                    case 5276:
                    case 5280:
                    case 5282:
                    case 5284:
                        return DeviceCategory.SpeechMike2;

                    case 3000:
                    case 3010:
                    case 3020:
                        return DeviceCategory.SpeechMikeAir;

                    case 3200:
                    case 3210:
                    case 3220:
                    case 3300:
                    case 3310:
                    case 3320:
                        return DeviceCategory.SpeechMike3;

                    case 210:
                    case 2330:
                    case 6212:
                    case 6220:
                        return DeviceCategory.FootControl;

                    case 9500:
                    case 9520:
                    case 9600:
                    case 9620:
                        return DeviceCategory.DPM3;

                    case 3500:
                    case 3510:
                    case 3520:
                    case 3600:
                    case 3610:
                        return DeviceCategory.SpeechMikePremium;

                    case 3700:
                    case 3710:
                    case 3720:
                    case 3800:
                    case 3810:
                    case 3820:
                        return DeviceCategory.SpeechMikePremiumII;

                    case 4000:
                    case 4010:
                    case 4020:
                        return DeviceCategory.SpeechMikePremiumAir;

                    case 6001:
                        return DeviceCategory.SpeechOne;

                    case 8000:
                    case 8200:
                    case 8500:
                        return DeviceCategory.DPM4;

                    default:
                        break;
                }

                return DeviceCategory.Unknown;
            }
        }

        internal PIA.SpMikeCtrl.CSpmDeviceInfo CSpmDeviceInfo
        {
            get { return m_deviceInfo; }
        }
        /// <summary>
        /// The cast converts by numeric value, so the wrapper enum and the native enum must keep
        /// matching values for this and the other enum-typed properties.
        /// </summary>
        public SpeechMikeBatteryStatus BatteryStatus
        {
            get { return (SpeechMikeBatteryStatus)m_deviceInfo.BatteryStatus; }
        }
        public SpeechMikeWirelessStatus WirelessStatus
        {
            get { return (SpeechMikeWirelessStatus)m_deviceInfo.WirelessStatus; }
        }
        public string DeviceTypeName
        {
            get { return m_deviceInfo.DeviceTypeName; }
        }
        public string FirmwareVersion
        {
            get { return m_deviceInfo.FirmwareVersion; }
        }
        public ushort FirmwareVersionMajor
        {
            get { return m_deviceInfo.FirmwareVersionMajor; }
        }
        public ushort FirmwareVersionMinor
        {
            get { return m_deviceInfo.FirmwareVersionMinor; }
        }
        public int InstanceID
        {
            get { return m_deviceInfo.InstanceID; }
        }
        public int LFHNumber
        {
            get { return m_deviceInfo.LFHNumber; }
        }
        public int ProductID
        {
            get { return m_deviceInfo.ProductID; }
        }
        public string SerialNumber
        {
            get { return m_deviceInfo.SerialNumber; }
        }
        public bool SerialNumberEncrypted
        {
            get { return m_deviceInfo.SerialNumberEncrypted; }
        }
        public int VendorID
        {
            get { return m_deviceInfo.VendorID; }
        }
        public SpeechMikeRemoteControlStatus RemoteControlStatus
        {
            get { return (SpeechMikeRemoteControlStatus)m_deviceInfo.RemoteControlStatus; }
        }
        /// <summary>
        /// Only SpeechMikePremiumAir and SpeechOne devices report their mode from the device; every
        /// other category, Unknown included, is reported as ConnectedViaDockingStation. Category is
        /// evaluated up to twice here, tracing each time.
        /// </summary>
        public SpeechMikeConnectionMode ConnectionMode
        {
            get
            {
                if (Category == DeviceCategory.SpeechMikePremiumAir ||
                    Category == DeviceCategory.SpeechOne)
                {
                    return (SpeechMikeConnectionMode)m_deviceInfo.ConnectionMode;
                }
                return SpeechMikeConnectionMode.ConnectedViaDockingStation;
            }
        }

        /// <summary>
        /// Builds a new snapshot on each access, so repeated reads can differ if the device changes
        /// between them.
        /// </summary>
        public SpeechMikeDeviceInfo.FirmwareVersions Firmware => new FirmwareVersions(Category, m_deviceInfo);

        /// <summary>
        /// DPM3, DPM4 and Unknown are the categories that return false.
        /// </summary>
        public bool IsSpeechMikeOrFootControlOrSpeechOne
        {
            get
            {
                switch (Category)
                {
                    case DeviceCategory.SpeechMike2:
                    case DeviceCategory.SpeechMikeAir:
                    case DeviceCategory.SpeechMike3:
                    case DeviceCategory.SpeechMikePremium:
                    case DeviceCategory.SpeechMikePremiumII:
                    case DeviceCategory.SpeechMikePremiumAir:
                    case DeviceCategory.FootControl:
                    case DeviceCategory.SpeechOne:
                        return true;
                    default:
                        break;
                }
                return false;
            }
        }

        #region Public Functions

        /// <summary>
        /// The password goes straight to the native control's decoder; no check or caching happens
        /// here.
        /// </summary>
        public string GetDecodedSerialNumber(string sPassword)
        {
            Trace.LogEnter("SpeechMikeDeviceInfo", "GetDecodedSerialNumber");
            return m_deviceInfo.get_DecodedSerialNumber(sPassword);
        }

        #endregion Public Functions

        /// <summary>
        /// Immutable snapshot of a device's firmware versions, filled once in the constructor from
        /// the given category and native info.
        /// </summary>
        public class FirmwareVersions
        {
            
            public FirmwareVersions(SpeechMikeDeviceInfo.DeviceCategory category, PIA.SpMikeCtrl.ISpmDeviceInfo deviceInfo)
            {
                // For non-SpeechMike categories the constructor stops here, so Main, AirBridge and
                // all three minors stay null.
                if (!DeviceInfoHelpers.IsSpeechMike(category))
                    return;

                // Built from the two ushort parts, e.g. major 2 and minor 15 give version 2.15.
                Main = new System.Version(deviceInfo.FirmwareVersionMajor, deviceInfo.FirmwareVersionMinor);
                
                // AirBridge only if available AND connection mode is wireless 
                if (DeviceInfoHelpers.IsWirelessSpeechMike(category) &&
                    deviceInfo.ConnectionMode == (PIA.SpMikeCtrl.spmConnectionMode)SpeechMikeConnectionMode.ConnectedViaAirBridge)
                {
                    // Reached only for wireless SpeechMikes currently connected via the AirBridge;
                    // otherwise AirBridge stays null. The comparison casts the wrapper enum to the
                    // native enum, so both must share numeric values.
                    AirBridge = new System.Version(deviceInfo.FirmwareVersionMajorAirBridge, deviceInfo.FirmwareVersionMinorAirBridge);
                }
                
                // internal minors:
                DockPartMinor = NullIfZero(deviceInfo.FirmwareVersionMinorDock);
                MobilePartMinor = NullIfZero(deviceInfo.FirmwareVersionMinorMobile);
                RemoteControlMinor = NullIfZero(deviceInfo.FirmwareVersionMinorRemoteControl);
            }

            /// <summary>
            /// A zero minor is treated as absent: 0 becomes null while 7 stays 7, so callers check
            /// HasValue before showing a part's version.
            /// </summary>
            System.Nullable<ushort> NullIfZero(ushort value)
            {
                if (value == 0)
                    return null;
                return value;
            }

            /// <summary>
            /// Null when the category failed the SpeechMike check in the constructor.
            /// </summary>
            public System.Version Main { get; }
            
            public System.Version AirBridge { get; }

            public System.Nullable<ushort> DockPartMinor { get; }
            public System.Nullable<ushort> MobilePartMinor { get; }
            public System.Nullable<ushort> RemoteControlMinor { get; }
        }
    }
}
