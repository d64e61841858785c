using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using GALNENIA.Common.Logger;
using PIA.SpMikeCtrl;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>The kinds of device; Dictation and FCS are the older names of SpeechMike and FootControl.</summary>
    public enum DeviceCategory
    {
        SpeechMike,
        SpeechMikeAir,
        SpeechMikeLight,
        FootControl,
        DPM,
        Philishave,
        Dictation = SpeechMike,
        FCS = FootControl,
    }

    /// <summary>
    /// A connected device: its id and LFH number from the SpeechMike control, its kind and abilities from the factory
    /// defaults (Helpers.FactoryDefaults, the Device element of its LFH).
    /// </summary>
    public class DeviceInfo
    {
        private readonly XElement _Defaults;

        public DeviceInfo(int id, int lfh)
        {
            Id = id;
            LFH = lfh;
            _Defaults = XElement.Parse(Helpers.FactoryDefaults).Element("Devices").Elements("Device")
                .FirstOrDefault(d => (int)d.Attribute("LFH") == lfh);
            Name = (string)_Defaults?.Attribute("Name") ?? string.Format("LFH {0}", lfh);
            Category = _Defaults == null ? DeviceCategory.SpeechMike : (DeviceCategory)Enum.Parse(typeof(DeviceCategory), (string)_Defaults.Attribute("Category"));
        }

        public int Id { get; private set; }

        public int LFH { get; private set; }

        public string Name { get; private set; }

        public DeviceCategory Category { get; private set; }

        /// <summary>Whether the factory defaults know the device, so that it can be configured.</summary>
        public bool IsKnown => _Defaults != null;

        public bool IsSpeechMike => Category == DeviceCategory.SpeechMike || Category == DeviceCategory.SpeechMikeAir || Category == DeviceCategory.SpeechMikeLight;

        public bool IsSpeechMikeAir => Category == DeviceCategory.SpeechMikeAir;

        public bool IsFootControl => Category == DeviceCategory.FootControl;

        public bool IsBarcodeDevice => Flag("Barcode");

        public bool IsPlayStopToggleDevice => Flag("PlayStopToggle");

        public bool IsPushToTalkInKeyboardModeSupported => Flag("PushToTalkInKeyboardMode");

        public bool IsTrackballVolumeControlSupported => Flag("TrackballVolumeControl");

        public bool IsPickAndDropSupported => _Defaults?.Attribute("PickAndDropTime") != null;

        public bool HasScrollWheel => _Defaults?.Attribute("ScrollWheel") != null;

        public string ProductPageLink => (string)_Defaults?.Attribute("ProductPageLink");

        /// <summary>The firmware family of the device; null when its firmware can't be upgraded here.</summary>
        public spmFirmwareDeviceType? FirmwareTargetDeviceType
        {
            get
            {
                string type = (string)_Defaults?.Attribute("FirmwareDeviceType");
                return type == null ? (spmFirmwareDeviceType?)null : (spmFirmwareDeviceType)Enum.Parse(typeof(spmFirmwareDeviceType), type);
            }
        }

        public bool IsFirmwareUpgradeSupported => FirmwareTargetDeviceType.HasValue;

        /// <summary>The device's firmware version as the control reports it; null when the device is gone.</summary>
        public Version FirmwareVersion
        {
            get
            {
                ISpmDeviceInfo info = SpeechMike.Control.get_DeviceInfoFromId(Id);
                return info == null ? null : new Version(info.FirmwareVersionMajor, info.FirmwareVersionMinor);
            }
        }

        /// <summary>Whether the control still sees the device.</summary>
        public bool IsDeviceAvailable => SpeechMike.Control.get_DeviceInfoFromId(Id) != null;

        /// <summary>Connected through its docking station (connection mode 0).</summary>
        public bool IsDocked
        {
            get
            {
                ISpmDeviceInfo info = SpeechMike.Control.get_DeviceInfoFromId(Id);
                return info != null && (int)info.ConnectionMode == 0;
            }
        }

        /// <summary>The id of the button that works as the trigger (TriggerButton of the factory defaults); null if none.</summary>
        public string GetTriggerButtonId()
        {
            return (string)_Defaults?.Attribute("TriggerButton");
        }

        private bool Flag(string name)
        {
            return (bool?)_Defaults?.Attribute(name) ?? false;
        }

        public override string ToString()
        {
            return string.Format("{0} (LFH={1}, Id={2:X8})", Name, LFH, Id);
        }
    }

    public class DeviceInfoList : ObservableCollection<DeviceInfo>
    {
    }
}
