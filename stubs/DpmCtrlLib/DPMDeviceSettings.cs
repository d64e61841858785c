// Stand-in for the settings objects of the DPM COM control (DPMDeviceSettings, DPMRecordingProfile).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PIA.DpmCtrlLib
{
    /// <summary>
    /// A copy of the device's settings, each kept as text under its name (indexed ones as
    /// "Name[i]"); a setting the device file does not hold reads as the type's default.
    /// </summary>
    public class DPMDeviceSettings : IDPMDeviceSettings
    {
        internal readonly Dictionary<string, string> Values;

        internal DPMDeviceSettings(Dictionary<string, string> values)
        {
            Values = new Dictionary<string, string>(values);
        }

        internal T Get<T>([CallerMemberName] string name = null)
        {
            string text;
            if (!Values.TryGetValue(name, out text))
            {
                return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
            }
            if (typeof(T).IsEnum)
            {
                return (T)Enum.ToObject(typeof(T), int.Parse(text, CultureInfo.InvariantCulture));
            }
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        internal void Set<T>(T value, [CallerMemberName] string name = null)
        {
            Values[name] = typeof(T).IsEnum ? Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public bool ProMode { get => Get<bool>(); set => Set(value); }
        public bool PCMEnabled { get => Get<bool>(); set => Set(value); }
        public dpmCompressionMode RecordingMode { get => Get<dpmCompressionMode>(); set => Set(value); }
        public dpmMicrophoneSensitivity MicrophoneSensitivity { get => Get<dpmMicrophoneSensitivity>(); set => Set(value); }
        public dpmFilenamePrefixType FileNamePrefixType { get => Get<dpmFilenamePrefixType>(); set => Set(value); }
        public string FileNamePrefixString { get => Get<string>(); set => Set(DisplayText(value)); }
        public bool DLSButtonEnabled { get => Get<bool>(); set => Set(value); }
        public bool DeviceBeep { get => Get<bool>(); set => Set(value); }
        public bool NoiseReduction { get => Get<bool>(); set => Set(value); }
        public bool VoiceActivation { get => Get<bool>(); set => Set(value); }
        public bool OneFile { get => Get<bool>(); set => Set(value); }
        public bool RecordNotify { get => Get<bool>(); set => Set(value); }
        public dpmAppearance Appearance { get => Get<dpmAppearance>(); set => Set(value); }
        public dpmTotalTimeType TotalTimeType { get => Get<dpmTotalTimeType>(); set => Set(value); }
        public dpmDateTimeFormat DateTimeFormat { get => Get<dpmDateTimeFormat>(); set => Set(value); }
        public int UserStringCount { get => Get<int>(); set => Set(value); }
        public dpmRequiredInputType RequiredInputType { get => Get<dpmRequiredInputType>(); set => Set(value); }
        public int DownloadMode { get => Get<int>(); set => Set(value); }
        public int DownloadFilter { get => Get<int>(); set => Set(value); }
        public string Keyword1String { get => Get<string>(); set => Set(value); }
        public bool DeleteFilesAfterDownload { get => Get<bool>(); set => Set(value); }
        public bool EOLButtonEnabled { get => Get<bool>(); set => Set(value); }
        public bool InsertButtonEnabled { get => Get<bool>(); set => Set(value); }
        public bool DELButtonEnabled { get => Get<bool>(); set => Set(value); }
        public dpmFunSettings FunctionKey { get => Get<dpmFunSettings>(); set => Set(value); }
        public dpmFourPosSwitch FourPosSwitch { get => Get<dpmFourPosSwitch>(); set => Set(value); }
        public dpmBarcodeMode BarcodeMode { get => Get<dpmBarcodeMode>(); set => Set(value); }
        public dpmBarcodeScanButton BarcodeScanButton { get => Get<dpmBarcodeScanButton>(); set => Set(value); }
        public bool ProtectDevice { get => Get<bool>(); set => Set(value); }
        public bool AppendMode { get => Get<bool>(); set => Set(value); }
        public int LockTime { get => Get<int>(); set => Set(value); }
        public bool EnableUSBAudio { get => Get<bool>(); set => Set(value); }
        public bool USBHighPowerMode { get => Get<bool>(); set => Set(value); }
        public dpmLowerArea LowerArea { get => Get<dpmLowerArea>(); set => Set(value); }
        public bool CueReviewSound { get => Get<bool>(); set => Set(value); }
        public int SliderJumpBackTime { get => Get<int>(); set => Set(value); }
        public bool MassStorageWriteProtection { get => Get<bool>(); set => Set(value); }
        public bool ObligatoryKeywordSelection { get => Get<bool>(); set => Set(value); }
        public dpmRecordingProfile ActiveRecordingProfile { get => Get<dpmRecordingProfile>(); set => Set(value); }
        public dpmBacklight Backlight { get => Get<dpmBacklight>(); set => Set(value); }
        public dpmFootpedalMode FootpedalMode { get => Get<dpmFootpedalMode>(); set => Set(value); }
        public bool PlusButtonEnabled { get => Get<bool>(); set => Set(value); }
        public bool MinusButtonEnabled { get => Get<bool>(); set => Set(value); }
        public dpmEditMode EditMode { get => Get<dpmEditMode>(); set => Set(value); }
        public bool IsAuthorPinListUsed { get => Get<bool>(); set => Set(value); }
        public bool LinkKeywords { get => Get<bool>(); set => Set(value); }
        public int FileCounter { get => Get<int>(); set => Set(value); }
        public dpmFileCounterSource FileCounterSource { get => Get<dpmFileCounterSource>(); set => Set(value); }
        public bool ProhibitFileAlteration { get => Get<bool>(); set => Set(value); }
        public bool RecordLevelInd { get => Get<bool>(); set => Set(value); }
        public bool ScanKeywordsFromBarcode { get => Get<bool>(); set => Set(value); }
        public void Clone(ref IDPMDeviceSettings target) => target = new DPMDeviceSettings(Values);

        public dpmOS OS { get => Get<dpmOS>(); set => Set(value); }
        public int KeywordUsageCount => 5;
        public int KeywordContentCount => 20;
        public IndexedSetting<string> KeywordUsageString => new IndexedSetting<string>(get_KeywordUsageString, set_KeywordUsageString);
        public KeywordContentStrings KeywordContentString => new KeywordContentStrings(this);
        public IndexedSetting<bool> KeywordBarcodeScan => new IndexedSetting<bool>(get_KeywordBarcodeScan, set_KeywordBarcodeScan);
        public IndexedSetting<bool> KeywordVoiceCommand => new IndexedSetting<bool>(get_KeywordVoiceCommand, set_KeywordVoiceCommand);
        public IndexedSetting<bool> KeywordMandatory => new IndexedSetting<bool>(get_KeywordMandatory, set_KeywordMandatory);
        public IDPMRecordingProfile get_RecordingProfile(dpmRecordingProfile profile) => new DPMRecordingProfile(this, "RecordingProfile" + (int)profile + ".");
        public dpmDisplayAreaString get_KeywordDisplayAreaStrings(int area) => Get<dpmDisplayAreaString>("KeywordDisplayAreaStrings[" + area + "]");
        public void set_KeywordDisplayAreaStrings(int area, dpmDisplayAreaString value) => Set(value, "KeywordDisplayAreaStrings[" + area + "]");
        public bool get_KeywordBarcodeScan(int keyword) => Get<bool>("KeywordBarcodeScan[" + keyword + "]");
        public void set_KeywordBarcodeScan(int keyword, bool value) => Set(value, "KeywordBarcodeScan[" + keyword + "]");
        public bool get_KeywordVoiceCommand(int keyword) => Get<bool>("KeywordVoiceCommand[" + keyword + "]");
        public void set_KeywordVoiceCommand(int keyword, bool value) => Set(value, "KeywordVoiceCommand[" + keyword + "]");
        public bool get_KeywordMandatory(int keyword) => Get<bool>("KeywordMandatory[" + keyword + "]");
        public void set_KeywordMandatory(int keyword, bool value) => Set(value, "KeywordMandatory[" + keyword + "]");
        public dpmVoiceCommandType get_VoiceCommandType(int index) => Get<dpmVoiceCommandType>("VoiceCommandType[" + index + "]");
        public void set_VoiceCommandType(int index, dpmVoiceCommandType value) => Set(value, "VoiceCommandType[" + index + "]");
        public string get_KeywordUsageString(int keyword) => Get<string>("KeywordUsageString[" + keyword + "]");
        public void set_KeywordUsageString(int keyword, string value) => Set(DisplayText(value), "KeywordUsageString[" + keyword + "]");
        public string get_KeywordContentString(int keyword, int content) => Get<string>("KeywordContentString[" + keyword + "," + content + "]");
        public void set_KeywordContentString(int keyword, int content, string value) => Set(DisplayText(value), "KeywordContentString[" + keyword + "," + content + "]");

        /// <summary>The device's display shows printable Latin-1 only: other text is refused.</summary>
        private static string DisplayText(string value)
        {
            foreach (char c in value ?? string.Empty)
            {
                if (c < ' ' || (c > '~' && c < '\u00A0') || c > '\u00FF')
                {
                    throw new COMException("The DPM can't show '" + c + "'", (int)dpmCtrlError.DPMCERR_SETTINGSFAILED);
                }
            }
            return value;
        }
        public dpmSmartButtonConfiguration get_SmartButtonConfiguration(dpmSmartButtons button, dpmRecordingState state) => Get<dpmSmartButtonConfiguration>("SmartButtonConfiguration[" + (int)button + "," + (int)state + "]");
        public void set_SmartButtonConfiguration(dpmSmartButtons button, dpmRecordingState state, dpmSmartButtonConfiguration value) => Set(value, "SmartButtonConfiguration[" + (int)button + "," + (int)state + "]");
    }

    /// <summary>An indexed setting of the control (Setting[index]).</summary>
    public sealed class IndexedSetting<T>
    {
        private readonly Func<int, T> _get;
        private readonly Action<int, T> _set;

        internal IndexedSetting(Func<int, T> get, Action<int, T> set)
        {
            _get = get;
            _set = set;
        }

        public T this[int index]
        {
            get => _get(index);
            set => _set(index, value);
        }
    }

    /// <summary>The keyword contents, indexed by usage and content (KeywordContentString[usage, content]).</summary>
    public sealed class KeywordContentStrings
    {
        private readonly IDPMDeviceSettings _settings;

        internal KeywordContentStrings(IDPMDeviceSettings settings)
        {
            _settings = settings;
        }

        public string this[int usage, int content]
        {
            get => _settings.get_KeywordContentString(usage, content);
            set => _settings.set_KeywordContentString(usage, content, value);
        }
    }

    /// <summary>One recording profile; it reads and writes the settings copy it came from.</summary>
    public class DPMRecordingProfile : IDPMRecordingProfile
    {
        private readonly DPMDeviceSettings _settings;
        private readonly string _prefix;

        internal DPMRecordingProfile(DPMDeviceSettings settings, string prefix)
        {
            _settings = settings;
            _prefix = prefix;
            MicrophoneDirectivity = new DevicePositionProperty(settings, prefix + "MicrophoneDirectivity");
        }

        public dpmCompressionMode RecordingMode { get => _settings.Get<dpmCompressionMode>(_prefix + "RecordingMode"); set => _settings.Set(value, _prefix + "RecordingMode"); }
        public dpmMicrophoneSensitivity MicrophoneSensitivity { get => _settings.Get<dpmMicrophoneSensitivity>(_prefix + "MicrophoneSensitivity"); set => _settings.Set(value, _prefix + "MicrophoneSensitivity"); }
        public DevicePositionProperty MicrophoneDirectivity { get; }
    }

    /// <summary>The microphone directivity of a profile, indexed by the device's position.</summary>
    public sealed class DevicePositionProperty
    {
        private readonly DPMDeviceSettings _settings;
        private readonly string _name;

        internal DevicePositionProperty(DPMDeviceSettings settings, string name)
        {
            _settings = settings;
            _name = name;
        }

        public dpmMicrophoneDirectivity this[dpmDevicePosition position]
        {
            get => _settings.Get<dpmMicrophoneDirectivity>(_name + "[" + (int)position + "]");
            set => _settings.Set(value, _name + "[" + (int)position + "]");
        }
    }

    /// <summary>The directivity of a profile by the control's accessor names (get_/set_MicrophoneDirectivity).</summary>
    public static class DPMRecordingProfileAccessors
    {
        public static dpmMicrophoneDirectivity get_MicrophoneDirectivity(this IDPMRecordingProfile profile, dpmDevicePosition position)
            => profile.MicrophoneDirectivity[position];

        public static void set_MicrophoneDirectivity(this IDPMRecordingProfile profile, dpmDevicePosition position, dpmMicrophoneDirectivity value)
            => profile.MicrophoneDirectivity[position] = value;
    }
}
