namespace ValdeZa.SpeechExec.DPM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using PIA.DpmCtrlLib;

    using ValdeZa.SpeechExec.Common.Property;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.DPM.Enums;
    using ValdeZa.SpeechExec.DPM.Exceptions;
    using ValdeZa.SpeechExec.DPM.Resources;

    //******************************************************************************
    //  Class: DeviceSettings
    //******************************************************************************
    /// <summary>
    /// Copies the DPM settings
    /// </summary>
    public class DeviceSettings
    {
        /// <summary> Holds the per device settings. </summary>
        private IDPMDeviceSettings m_settings = null;

        /// <summary> Holds the per device capabilities. </summary>
        private IDPMDeviceCapabilities m_caps = null;

        /// <summary> Holds the device type. </summary>
        private dpmDeviceType m_deviceType = dpmDeviceType.dpmDeviceTypeNone;

        /// <summary> Holds the DPM control object. </summary>
        private IDPMControl m_dpmCtrl = null;

        /// <summary>Is the device connected?</summary>
        private bool m_bIsConnected = false;

        /// <summary>Special setting: is the device a 9450?</summary>
        private bool m_bIs9450 = false;

        /// <summary>This will disable the usage of all Set-functions.</summary>
        private bool m_bSettingsReadOnly = false;
        
        /// <summary>KeywordUsage count</summary>
        private int m_kwUsageCount;

        /// <summary>KeywordUsage.Content count</summary>
        private int m_kwContentCount;
        
        /// <summary>Needed since FOLDER is not a valid string for DPM but they use it in their own software.
        /// We use our own localized version instead.</summary>.
        private string m_strFolderKeyword;

        /// <summary>Version of the FreeSpeechSR1 firmware</summary>
        private const string m_strFirmwareSR1 = "01.50";

        /// <summary>Version of the FreeSpeechSR2 firmware</summary>
        private const string m_strFirmwareSR2 = "02.15";

        /// <summary>Version of the FreeSpeechV2e firmware</summary>
        private const string m_strFirmwareV21 = "02.30";

        /// <summary>Version of the 9450 firmware</summary>
        private const string m_strFirmware9450_0202 = "02.02";

        /// <summary>Version of the 0300 firmware</summary>
        private const string m_strFirmware0300 = "03.00";

        /// <summary>
        /// Occurs when the device settings does not match the firmware requierements
        /// </summary>
        public event FirmwareWarningEvent FirmwareWarning;

        // ==========================================================================
        /// <summary> Initializes a new instance of the <see cref="DeviceSettings"/> class. </summary>
        /// <param name="dpmCtrl"> The DPM control. </param>
        /// <param name="deviceType"> The type of the device. </param>
        /// <param name="bConnected"> if set to <c> true </c> the device is connected. </param>
        public DeviceSettings(IDPMControl dpmCtrl, dpmDeviceType deviceType, bool bConnected)
        {
            Trace.LogEnter("DeviceSettings", "DeviceSettings", "{0}", bConnected);
            this.Init(dpmCtrl, deviceType, bConnected);
        }

        // ==========================================================================
        /// <summary> Initializes a new instance of the <see cref="DeviceSettings"/> class
        /// with a copy of the given device settings. </summary>
        /// <param name="dpmCtrl"> The DPM control. </param>
        /// <param name="deviceType"> The type of the device. </param>
        /// <param name="deviceSettings"> The device settings to copy. </param>
        /// <param name="bConnected"> if set to <c> true </c> the device is connected. </param>
        public DeviceSettings(IDPMControl dpmCtrl, dpmDeviceType deviceType, IDPMDeviceSettings deviceSettings, bool bConnected)
        {
            Trace.LogEnter("DeviceSettings", "DeviceSettings", "{0}", bConnected);
            this.Init(dpmCtrl, deviceType, bConnected);
            if (deviceSettings != null)
            {
                // Clone replaces the settings that Init just imported, so the copy wins over the
                // configuration file. With a null argument the imported settings stay.
                deviceSettings.Clone(ref m_settings);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is firmware warning enabled.
        /// </summary>       
        [DefaultValue(true)]        
        public bool IsFirmwareWarningEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether has firmware warning already been signaled.
        /// </summary>
        [DefaultValue(false)]
        public bool HasOldFirmware { get; set; }

        //==========================================================================
        /// <summary>
        /// Disables the usage of all Set-functions.
        /// Set the value to "true" right after the object has been initialized.
        /// Use with caution!
        /// </summary>
        public bool SettingsReadOnly
        {
            get
            {
                return m_bSettingsReadOnly;
            }

            set
            {
                m_bSettingsReadOnly = value;
            }
        }

        // ==========================================================================
        /// <summary> Gets the settings. </summary>
        /// <value> The settings. </value>
        public IDPMDeviceSettings Settings
        {
            get
            {
                return m_settings;
            }

            set
            {
                m_settings = value;
            }
        }

        // ==========================================================================
        /// <summary> Gets the capabilities. </summary>
        /// <value> The capabilities. </value>
        public IDPMDeviceCapabilities Caps
        {
            get
            {
                return m_caps;
            }
        }
        
        // ==========================================================================
        /// <summary> Gets the DPM control. </summary>
        /// <value> The DPM control. </value>
        public virtual IDPMControl DpmCtrl
        {
            get
            {
                return m_dpmCtrl;
            }
        }

        // ==========================================================================
        /// <summary> Gets the is connected. </summary>
        /// <value> The is connected. </value>
        public virtual bool Connected
        {
            get
            {
                return m_bIsConnected;
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the type of the device. </summary>
        /// <value> The type of the device. </value>
        public virtual dpmDeviceType DeviceType
        {
            get
            {
                return m_deviceType;
            }

            set
            {
                m_deviceType = value;
            }
        }

        // ==========================================================================
        /// <summary> Gets the keyword usage count. </summary>
        /// <value> The keyword usage count. </value>
        public virtual int KeywordUsageCount
        {
            get
            {
                return m_kwUsageCount;
            }
        }
        
        // ==========================================================================
        /// <summary> Gets the keyword content count. </summary>
        /// <value> The keyword content count. </value>
        public virtual int KeywordContentCount
        {
            get
            {
                return m_kwContentCount;
            }
        }
        
        // ==========================================================================
        /// <summary> Gets or sets the recording format. </summary>
        /// <value> The recording format. </value>
        [DpmSettingItemValue(DpmSettingItems.RecordingFormat)]
        public int RecordingFormat
        {
            get
            {
                return (int)m_settings.RecordingMode;
            }

            set
            {
                // The int is cast straight to the enum without a range check, so any number is
                // passed on to the settings object. The other int-backed setters do the same.
                dpmCompressionMode mode = (dpmCompressionMode)value;
                m_settings.RecordingMode = mode;
                this.LogSetProperty(enDpmSettProperties.RecordingFormat, mode);
            }
        }

        /// <summary>
        /// Mapping between the DPM-Mode and the string representing that mode.
        /// </summary>
        private readonly Dictionary<dpmCompressionMode, string> _RecordingFormats = 
            new Dictionary<dpmCompressionMode, string>
                {
                    {dpmCompressionMode.dpmCompressionModeSP, DPMStrings.RECORDING_FORMAT_STANDARD_PLAY },
                    {dpmCompressionMode.dpmCompressionModeLP, DPMStrings.RECORDING_FORMAT_LONG_PLAY_MOBILE},
                    {dpmCompressionMode.dpmCompressionModeQP, DPMStrings.RECORDING_FORMAT_QUALITY_PLAY},
                    {dpmCompressionMode.dpmCompressionModeHQ, DPMStrings.RECORDING_FORMAT_HIGH_QUALITY},
                    {dpmCompressionMode.dpmCompressionModeXHQ, DPMStrings.RECORDING_FORMAT_EXTRA_HIGH_QUALITY},
                    {dpmCompressionMode.dpmCompressionModeWAV, DPMStrings.RECORDING_FORMAT_UNCOMPRESSED},
                };

        // ==========================================================================
        /// <summary> Gets the instruction type supported by the device. </summary>
        /// <returns> The instruction type. </returns>
        public virtual enInstructionType InstructionType()
        {
            Trace.LogEnter("DeviceSettings", "InstructionType");

            // without a connected device the configured device type decides
            if (m_dpmCtrl.DeviceStatus != dpmDeviceStatus.dpmDeviceStatusConnected)
            {
                if (m_deviceType == dpmDeviceType.dpm9500_SpeechMike || m_deviceType == dpmDeviceType.dpm9520_SpeechMike)
                {
                    return enInstructionType.IndexMarker;
                }

                if (m_deviceType == dpmDeviceType.dpm9550_Plus__SPEECHMIKE_ZENTEVIK_9540
                    || m_deviceType == dpmDeviceType.dpm9540_SpeechMike_Premium_Zentevik_9540
                    || m_deviceType == dpmDeviceType.dpm9600Mobile
                    || m_deviceType == dpmDeviceType.dpm9620Mobile)
                {
                    return enInstructionType.IndexAndSpokenInstruction;
                }

                if (m_deviceType == dpmDeviceType.dpm9750_Air
                    || m_deviceType == dpmDeviceType.dpm96xx4Mobile
                    || m_deviceType == dpmDeviceType.dpm9590Mobile
                    || m_deviceType == dpmDeviceType.dpm9790_Air_Pro__SPEECHAIR_
                    || m_deviceType == dpmDeviceType.dpm9760_Air)
                {
                    return enInstructionType.IndexMarker;
                }

                // Every configured type not listed above falls back to SpokenInstruction. The
                // firmware-based SpecialInstruction result can only come from a connected device.
                return enInstructionType.SpokenInstruction;
            }

            IDPMDevice device = m_dpmCtrl.get_DPMDevice(0);
            if (device == null)
            {
                return enInstructionType.SpokenInstruction;
            }

            dpmDeviceType type = device.DeviceType;
            if (type == dpmDeviceType.dpm9500_SpeechMike || type == dpmDeviceType.dpm9520_SpeechMike)
            {
                return enInstructionType.IndexMarker;
            }

            // FirmwareVersion may throw, and that is swallowed. The empty string then takes the
            // SpokenInstruction path below instead of failing the whole query.
            string strFirmware = string.Empty;
            try
            {
                strFirmware = device.FirmwareVersion;
            }
            catch
            {
            }

            if (strFirmware.Length == 0)
            {
                return enInstructionType.SpokenInstruction;
            }

            // The 9450 family is tested before the general "03.00" rule because it has its own
            // threshold. For example, a 9450 on "02.02" gets SpokenInstruction, while another type
            // on "02.02" gets SpecialInstruction.
            if (type == dpmDeviceType.dpm9450__POCKETMEMO || type == dpmDeviceType.dpm9450Plus__POCKETMEMO)
            {
                if (strFirmware.CompareTo(m_strFirmware9450_0202) >= 0)
                {
                    return enInstructionType.SpokenInstruction;
                }

                return enInstructionType.SpecialInstruction;
            }

            if (type == dpmDeviceType.dpm9550_Plus__SPEECHMIKE_ZENTEVIK_9540
                || type == dpmDeviceType.dpm9540_SpeechMike_Premium_Zentevik_9540
                || type == dpmDeviceType.dpm9600Mobile
                || type == dpmDeviceType.dpm9620Mobile)
            {
                return enInstructionType.IndexAndSpokenInstruction;
            }

            if (type == dpmDeviceType.dpm9750_Air
                || type == dpmDeviceType.dpm96xx4Mobile
                || type == dpmDeviceType.dpm9590Mobile
                || type == dpmDeviceType.dpm9790_Air_Pro__SPEECHAIR_
                || type == dpmDeviceType.dpm9760_Air)
            {
                return enInstructionType.IndexMarker;
            }

            // This is a string comparison, as in CheckForCorrectFirmware. "03.00" and "03.10"
            // pass, "02.99" does not.
            if (strFirmware.CompareTo(m_strFirmware0300) >= 0)
            {
                return enInstructionType.SpokenInstruction;
            }

            return enInstructionType.SpecialInstruction;
        }

        // ==========================================================================
        /// <summary> Initializes the settings object. </summary>
        /// <param name="dpmCtrl"> The DPM control. </param>
        /// <param name="deviceType"> The type of the device. </param>
        /// <param name="bConnected"> if set to <c> true </c> the device is connected. </param>
        public virtual void Init(IDPMControl dpmCtrl, dpmDeviceType deviceType, bool bConnected)
        {
            Trace.LogEnter("DeviceSettings", "Init", "{0}", bConnected);
            this.IsFirmwareWarningEnabled = true;
            m_bIsConnected = bConnected;
            m_deviceType = deviceType;
            m_dpmCtrl = dpmCtrl;
            // m_bIs9450 is computed once here. Changing DeviceType later does not update it, so
            // barcode clearing and BarcodeOrVoiceCommandEnabled keep the old answer.
            m_bIs9450 = DeviceType == dpmDeviceType.dpm9450__POCKETMEMO
                        || DeviceType == dpmDeviceType.dpm9450Plus__POCKETMEMO;
            // These fallbacks (5 usages, 20 contents) only remain in effect when no control is
            // passed. Otherwise the capability limits for the configured device type overwrite
            // them.
            m_kwUsageCount = 5;
            m_kwContentCount = 20;

            if (dpmCtrl != null)
            {
                // m_settings and m_caps are only assigned here. With a null control they stay
                // unset, and every property that reads them will fail.
                m_settings = dpmCtrl.ImportConfigurationFile(null);
                // Capabilities come from the configured type, not from a connected device, so
                // keyword limits follow DeviceType as it was at Init.
                m_caps = dpmCtrl.get_DPMCapabilities(m_deviceType);
                m_kwUsageCount = m_caps.KeywordUsageMax;
                m_kwContentCount = m_caps.KeywordContentMax;
            }

            m_strFolderKeyword = DPMStrings.FOLDER;
        }

        // ==========================================================================
        /// <summary> Gets or sets the appearance. </summary>
        /// <value> The appearance. </value>
        [DpmSettingItemValue(DpmSettingItems.Appearance)]
        public virtual int Appearance
        {
            get
            {
                return (int)m_settings.Appearance;
            }

            set
            {
                dpmAppearance appear = (dpmAppearance)value;
                m_settings.Appearance = appear;
                this.LogSetProperty(enDpmSettProperties.Appearance, appear);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the microphone sensitivity. </summary>
        /// <value> The microphone sensitivity. </value>
        [DpmSettingItemValue(DpmSettingItems.MicrophoneSensitivity)]
        public int MicrophoneSensitivity
        {
            get
            {
                return (int)m_settings.MicrophoneSensitivity;
            }

            set
            {
                dpmMicrophoneSensitivity sens = (dpmMicrophoneSensitivity)value;
                m_settings.MicrophoneSensitivity = sens;
                this.LogSetProperty(enDpmSettProperties.MicrophoneSensitivity, sens);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the type of the file name prefix. </summary>
        /// <value> The type of the file name prefix. </value>
        [DpmSettingItemValue(DpmSettingItems.FileNamePrefixType)]
        public virtual int FileNamePrefixType
        {
            get
            {
                return (int)m_settings.FileNamePrefixType;
            }

            set
            {
                m_settings.FileNamePrefixType = (dpmFilenamePrefixType)value;
                this.LogSetProperty(
                    enDpmSettProperties.FileNamePrefixType, 
                    (dpmFilenamePrefixType)value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the file name prefix string. </summary>
        /// <value> The file name prefix string. </value>
        [DpmSettingItemValue(DpmSettingItems.FileNamePrefixString)]
        public virtual string FileNamePrefixString
        {
            get
            {
                return m_settings.FileNamePrefixString;
            }

            set
            {
                try
                {
                    m_settings.FileNamePrefixString = value;
                    this.LogSetProperty(enDpmSettProperties.FileNamePrefixString, value);
                }
                catch (COMException error)
                {
                    // The COM error is rethrown as ExDpmComException carrying only the HRESULT, so
                    // the original COMException and its stack are not kept.
                    throw new ExDpmComException(
                        "Setting of FileNamePrefixString failed!\nDPM error code: ", 
                        error.ErrorCode);
                }
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the dictation number. </summary>
        /// <value> The dictation number. </value>
        [DpmSettingItemValue(DpmSettingItems.DictationNumber)]
        public virtual int DictationNumber
        {
            get
            {
                return (int)m_settings.FileCounterSource;
            }

            set
            {
                m_settings.FileCounterSource = (dpmFileCounterSource)value;
                this.LogSetProperty(
                    enDpmSettProperties.DictationNumber, 
                    (dpmFileCounterSource)value);
            }
        }

        /// <summary> Gets or sets the file counter string. </summary>
        /// <value> The file counter string. </value>
        [DpmSettingItemValue(DpmSettingItems.FileCounterString)]
        public virtual string FileCounterString
        {
            get
            {
                return m_settings.FileCounter.ToString();
            }

            set
            {
                try
                {
                    // Only COMException is converted. A non-numeric or out-of-range string makes
                    // Convert.ToInt32 throw its own exception, which passes through unchanged. A
                    // null string becomes 0.
                    m_settings.FileCounter = Convert.ToInt32(value);
                    this.LogSetProperty(enDpmSettProperties.FileCounterString, value);
                }
                catch (COMException error)
                {
                    throw new ExDpmComException(
                        "Setting of FileCounterString failed!\nDPM error code: ", 
                        error.ErrorCode);
                }
            }
        }

        /// <summary> Gets or sets the us date time format. </summary>
        /// <value> The us date time format. </value>
        [DpmSettingItemValue(DpmSettingItems.UsDateTimeFormat)]
        public virtual bool UsDateTimeFormat
        {
            get
            {
                if (m_settings.DateTimeFormat == dpmDateTimeFormat.dpmDateTimeFmtUSA)
                {
                    return true;
                }

                return false;
            }

            set
            {
                dpmDateTimeFormat format;
                if (value)
                {
                    format = dpmDateTimeFormat.dpmDateTimeFmtUSA;
                }
                else
                {
                    format = dpmDateTimeFormat.dpmDateTimeFmtEurope;
                }

                m_settings.DateTimeFormat = format;
                this.LogSetProperty(enDpmSettProperties.UsDateTimeFormat, format);
            }
        }

        /// <summary> Gets or sets a value indicating whether [special instruction]. </summary>
        /// <value>
        ///   <c> true </c> if [DLS button enabled]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.SpecialInstruction)]
        public virtual bool SpecialInstruction
        {
            get
            {
                return m_settings.DLSButtonEnabled;
            }

            set
            {
                m_settings.DLSButtonEnabled = value;
                this.LogSetProperty(enDpmSettProperties.SpecialInstruction, value);
            }
        }

        /// <summary> Gets or sets a value indicating whether [device beep]. </summary>
        /// <value> <c> true </c> if [device beep]; otherwise, <c> false </c>. </value>
        [DpmSettingItemValue(DpmSettingItems.DeviceBeep)]
        public virtual bool DeviceBeep
        {
            get
            {
                return m_settings.DeviceBeep;
            }

            set
            {
                m_settings.DeviceBeep = value;
                this.LogSetProperty(enDpmSettProperties.DeviceBeep, value);
            }
        }

        /// <summary> Gets or sets a value indicating whether [voice activation]. </summary>
        /// <value> <c> true </c> if [voice activation]; otherwise, <c> false </c>. </value>
        [DpmSettingItemValue(DpmSettingItems.VoiceActivation)]
        public virtual bool VoiceActivation
        {
            get
            {
                return m_settings.VoiceActivation;
            }

            set
            {
                m_settings.VoiceActivation = value;
                this.LogSetProperty(enDpmSettProperties.VoiceActivation, value);
            }
        }

        /// <summary> Gets or sets a value indicating whether [one file]. </summary>
        /// <value> <c> true </c> if [one file]; otherwise, <c> false </c>. </value>
        [DpmSettingItemValue(DpmSettingItems.OneFile)]
        public virtual bool OneFile
        {
            get
            {
                return m_settings.OneFile;
            }

            set
            {
                m_settings.OneFile = value;
                // The check runs only when the feature is switched on, because turning it off
                // needs no newer firmware. The same pattern is used by the button and keyword
                // setters below.
                if (m_settings.OneFile)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareV21);
                }
                
                this.LogSetProperty(enDpmSettProperties.OneFile, value);
            }
        }

        /// <summary> Gets or sets a value indicating whether [record notify]. </summary>
        /// <value> <c> true </c> if [record notify]; otherwise, <c> false </c>. </value>
        [DpmSettingItemValue(DpmSettingItems.RecordNotify)]
        public virtual bool RecordNotify
        {
            get
            {
                return m_settings.RecordNotify;
            }

            set
            {
                m_settings.RecordNotify = value;
                if (m_settings.RecordNotify)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareV21);
                }
               
                this.LogSetProperty(enDpmSettProperties.RecordNotify, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the User string count. </summary>
        /// <value> The User string count. </value>
        [DpmSettingItemValue(DpmSettingItems.UserStringCount)]
        public int UserStringCount
        {
            get
            {
                return m_settings.UserStringCount;
            }

            set
            {
                // Values above the device maximum are clamped. For example, a maximum of 3 and a
                // request of 5 store 3. Zero or less stores the value unchanged and skips the
                // firmware check.
                if (value > m_caps.UserStringMax)
                {
                    m_settings.UserStringCount = m_caps.UserStringMax;
                }
                else
                {
                    m_settings.UserStringCount = value;
                }

                if (m_settings.UserStringCount > 0)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareSR1);
                }

                // The log records the requested value, which can differ from the stored one after
                // clamping.
                this.LogSetProperty(enDpmSettProperties.UserStringCount, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the total time elapsed field on the device. </summary>
        /// <value>
        /// The total time type as int cast <see cref="dpmTotalTimeType"/>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.TotalTimeType)]
        public int TotalTimeType
        {
            get
            {
                return (int)m_settings.TotalTimeType;
            }

            set
            {
                m_settings.TotalTimeType = (dpmTotalTimeType)value;
                // Unlike the other firmware-gated setters, this checks on every assignment,
                // including setting the type back to its default.
                this.CheckForCorrectFirmware(m_strFirmwareSR1);
                this.LogSetProperty(enDpmSettProperties.TotalTimeType, (dpmTotalTimeType)value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the type of the required input. </summary>
        /// <value> The type of the required input. </value>
        [DpmSettingItemValue(DpmSettingItems.RequiredInputType)]
        public int RequiredInputType
        {
            get
            {
                return (int)m_settings.RequiredInputType;
            }

            set
            {
                m_settings.RequiredInputType = (dpmRequiredInputType)value;
                if (m_settings.RequiredInputType != dpmRequiredInputType.dpmRequiredInputTypeNone)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareSR1);
                }

                this.LogSetProperty(enDpmSettProperties.RequiredInputType, (dpmRequiredInputType)value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [EOL control button enabled]. </summary>
        /// <value>
        ///   <c> true </c> if [EOL control button enabled]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.EOLButtonEnabled)]
        public virtual bool EOLButtonEnabled
        {
            get
            {
                return m_settings.EOLButtonEnabled;
            }

            set
            {
                m_settings.EOLButtonEnabled = value;
                if (m_settings.EOLButtonEnabled)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareSR1);
                }
                
                this.LogSetProperty(enDpmSettProperties.EOLButtonEnabled, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [insert control button enabled]. </summary>
        /// <value>
        ///   <c> true </c> if [insert control button enabled]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.InsertButtonEnabled)]
        public bool InsertButtonEnabled
        {
            get
            {
                return m_settings.InsertButtonEnabled;
            }

            set
            {
                m_settings.InsertButtonEnabled = value;
                if (m_settings.InsertButtonEnabled)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareSR1);
                }
               
                this.LogSetProperty(enDpmSettProperties.InsertButtonEnabled, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [DEL control button enabled]. </summary>
        /// <value>
        ///   <c> true </c> if [DEL control button enabled]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.DELButtonEnabled)]
        public bool DELButtonEnabled
        {
            get
            {
                return m_settings.DELButtonEnabled;
            }

            set
            {
                m_settings.DELButtonEnabled = value;
                if (m_settings.DELButtonEnabled)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareSR1);
                }
                
                this.LogSetProperty(enDpmSettProperties.DELButtonEnabled, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [scan keywords from barcode]. </summary>
        /// <value>
        ///   <c> true </c> if [scan keywords from barcode]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.ScanKeywordsFromBarcode)]
        public bool ScanKeywordsFromBarcode
        {
            get
            {
                return m_settings.ScanKeywordsFromBarcode;
            }

            set
            {
                m_settings.ScanKeywordsFromBarcode = value;

                // Keyword1-3 can only be linked if barcode scanning is deactivated.
                // Also it is not possible to enable barcode scanning for keyword 1-3
                // when the keywords are barcode linked.
                // Thus the values of keyword 1-3 will be set to false if barcode scanning
                // is being enabled.
                // (Not valid anymore for 9450 but we don't know if that will change)
                if (value && !m_bIs9450)
                {
                    for (int i = 0; i < this.KeywordUsageCount; ++i)
                    {
                        m_settings.set_KeywordBarcodeScan(i, false);
                    }
                }

                // The firmware check reads the value back from m_settings rather than using the
                // requested one, so it reflects what the settings object actually accepted.
                if (m_settings.ScanKeywordsFromBarcode)
                {
                    this.CheckForCorrectFirmware(m_strFirmwareSR2);
                }

                this.LogSetProperty(enDpmSettProperties.ScanKeywordsFromBarcode, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [link keywords]. </summary>
        /// <value> <c> true </c> if [link keywords]; otherwise, <c> false </c>. </value>
        [DpmSettingItemValue(DpmSettingItems.LinkKeywords)]
        public virtual bool LinkKeywords
        {
            get
            {
                return m_settings.LinkKeywords;
            }

            set
            {
                // Any failure here is logged and swallowed, so the caller cannot tell whether
                // LinkKeywords was changed. An exception from the firmware check is swallowed too.
                try
                {
                    m_settings.LinkKeywords = value;
                    if (m_settings.LinkKeywords)
                    {
                        this.CheckForCorrectFirmware(m_strFirmwareSR2);
                    }
                  
                    this.LogSetProperty(enDpmSettProperties.LinkKeywords, value);
                }
                catch (Exception error)
                {
                    Trace.LogError("DPM: set LinkKeywords failed!");
                    Trace.LogError(error);
                }
            }
        }

        // ==========================================================================
        /// <summary> for 9520 not all loops are implemented (each index)
        /// function currently not available via UI </summary>
        /// <value>
        /// The voice command type of the first keyword as int cast <see cref="dpmVoiceCommandType"/>.
        /// </value>
        public int VoiceCommandType
        {
            get
            {
                // Only keyword index 0 is read and written. The voice command types of the other
                // keywords are not reachable through this property.
                return (int)m_settings.get_VoiceCommandType(0);
            }

            set
            {
                dpmVoiceCommandType type = (dpmVoiceCommandType)value;
                m_settings.set_VoiceCommandType(0, type);
                this.LogSetProperty(enDpmSettProperties.VoiceCommandType, type);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the download mode. </summary>
        /// <value> The download mode. </value>
        [DpmSettingItemValue(DpmSettingItems.DownloadMode)]
        public int DownloadMode
        {
            get
            {
                return m_settings.DownloadMode;
            }

            set
            {
                m_settings.DownloadMode = value;
                this.LogSetProperty(enDpmSettProperties.DownloadMode, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the download filter. </summary>
        /// <value> The download filter. </value>
        [DpmSettingItemValue(DpmSettingItems.DownloadFilter)]
        public virtual int DownloadFilter
        {
            get
            {
                return m_settings.DownloadFilter;
            }

            set
            {
                m_settings.DownloadFilter = value;
                this.LogSetProperty(enDpmSettProperties.DownloadFilter, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the keyword 1. </summary>
        /// <value> The keyword 1. </value>
        [DpmSettingItemValue(DpmSettingItems.Keyword1String)]
        public virtual string Keyword1String
        {
            get
            {
                return m_settings.Keyword1String;
            }

            set
            {
                m_settings.Keyword1String = value;
                this.LogSetProperty(enDpmSettProperties.Keyword1String, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [delete files after download]. </summary>
        /// <value>
        ///   <c> true </c> if [delete files after download]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.DeleteFilesAfterDownload)]
        public virtual bool DeleteFilesAfterDownload
        {
            get
            {
                return m_settings.DeleteFilesAfterDownload;
            }

            set
            {
                m_settings.DeleteFilesAfterDownload = value;
                this.LogSetProperty(enDpmSettProperties.DeleteFilesAfterDownload, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [protect device]. </summary>
        /// <value> <c> true </c> if [protect device]; otherwise, <c> false </c>. </value>
        [DpmSettingItemValue(DpmSettingItems.ProtectDevice)]
        public virtual bool ProtectDevice
        {
            get
            {
                return m_settings.ProtectDevice;
            }

            set
            {
                m_settings.ProtectDevice = value;
                this.LogSetProperty(enDpmSettProperties.ProtectDevice, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [enable noise reduction]. </summary>
        /// <value> The enable noise reduction. </value>
        [DpmSettingItemValue(DpmSettingItems.EnableNoiseReduction)]
        public virtual bool EnableNoiseReduction
        {
            get
            {
                return m_settings.NoiseReduction;
            }

            set
            {
                m_settings.NoiseReduction = value;
                this.LogSetProperty(enDpmSettProperties.EnableNoiseReduction, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the barcode mode. </summary>
        /// <value> The barcode mode. </value>
        [DpmSettingItemValue(DpmSettingItems.BarcodeMode)]
        public int BarcodeMode
        {
            get
            {
                return (int)m_settings.BarcodeMode;
            }

            set
            {
                m_settings.BarcodeMode = (dpmBarcodeMode)value;
                // The logged value is read back from m_settings, so it shows what the settings
                // object holds after the write.
                this.LogSetProperty(enDpmSettProperties.BarcodeMode, (dpmBarcodeMode)m_settings.BarcodeMode);
            }
        }

        /// <summary> Gets the all barcode scan buttons</summary>
        /// <value> All getAllBarcodeScanButtonsColl. </value>
        private static EnumValueCollection m_collAllBarcodeScanButtons = null;

        /// <summary> The device type the barcode scan button list was built for. </summary>
        private static dpmDeviceType m_collAllBarcodeScanButtonsDeviceType = dpmDeviceType.dpmDeviceTypeNone;
        
        // ==========================================================================
        /// <summary> Gets or sets the barcode scan button. </summary>
        /// <value> The barcode scan button. </value>
        public int BarcodeScanButton
        {
            get
            {
                return (int)m_settings.BarcodeScanButton;
            }

            set
            {
                m_settings.BarcodeScanButton = (dpmBarcodeScanButton)value;
                LogSetProperty(enDpmSettProperties.BarcodeScanButton, m_settings.BarcodeScanButton);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the additional function key. </summary>
        /// <value> The Additional Function Key. </value>
        public int AdditionalFunctionKey
        {
            get
            {
                return (int)m_settings.FunctionKey;
            }

            set
            {
                m_settings.FunctionKey = (dpmFunSettings)value;
                LogSetProperty(enDpmSettProperties.AdditionalFunctionKey, m_settings.FunctionKey);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the style of the four position switch. </summary>
        /// <value> The fourswitchmode. </value>
        [DpmSettingItemValue(DpmSettingItems.FourPositionStyle)]
        public virtual int FourPositionStyle
        {
            get
            {
                return (int)m_settings.FourPosSwitch;
            }

            set
            {
                m_settings.FourPosSwitch = (dpmFourPosSwitch)value;
                LogSetProperty(enDpmSettProperties.FourPositionStyle, m_settings.FourPosSwitch);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [prohibit file alteration]. </summary>
        /// <value>
        ///   <c> true </c> if [prohibit file alteration]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.ProhibitFileAlteration)]
        public virtual bool ProhibitFileAlteration
        {
            get
            {
                return m_settings.ProhibitFileAlteration;
            }

            set
            {
                m_settings.ProhibitFileAlteration = value;
                this.LogSetProperty(enDpmSettProperties.ProhibitFileAlteration, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [pro mode]. </summary>
        /// <value>
        ///   <c> true </c> if [pro mode]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.ProMode)]
        public virtual bool ProMode
        {
            get
            {
                return m_settings.ProMode;
            }

            set
            {
                m_settings.ProMode = value;
                this.LogSetProperty(enDpmSettProperties.ProMode, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [append mode]. </summary>
        /// <value>
        ///   <c> true </c> if [append mode]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.AppendMode)]
        public bool AppendMode
        {
            get
            {
                return m_settings.AppendMode;
            }

            set
            {
                m_settings.AppendMode = value;
                this.LogSetProperty(enDpmSettProperties.AppendMode, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets a value indicating whether [PCM enabled]. </summary>
        /// <value>
        ///   <c> true </c> if [PCM enabled]; otherwise, <c> false </c>.
        /// </value>
        [DpmSettingItemValue(DpmSettingItems.PCMEnabled)]
        public virtual bool PCMEnabled
        {
            get
            {
                return m_settings.PCMEnabled;
            }

            set
            {
                m_settings.PCMEnabled = value;

                this.LogSetProperty(enDpmSettProperties.PCMEnabled, value);
            }
        }

        // ==========================================================================
        /// <summary> Gets or sets the inactivity period (lock time). </summary>
        /// <value> The inactivity period. </value>
        public virtual int InactivityPeriod
        {
            get
            {
                return m_settings.LockTime;
            }

            set
            {
                m_settings.LockTime = value;
                this.LogSetProperty(enDpmSettProperties.InactivityPeriod, value);
            }
        }

        /// <summary>
        /// Gets or sets the lower area configuration.
        /// </summary>
        [DpmSettingItemValue(DpmSettingItems.LowerArea)]
        public int LowerArea
        {
            get
            {
                return (int)m_settings.LowerArea;
            }

            set
            {
                m_settings.LowerArea = (dpmLowerArea)value;
                this.LogSetProperty(enDpmSettProperties.LowerArea, value);
            }
        }

        /// <summary>
        /// Gets or sets if an optical or accoustical feedback should be activate while reviewing.
        /// </summary>
        /// <value>false - optical feedback, true - accoustical feedback</value>
        [DpmSettingItemValue(DpmSettingItems.AcousticFeedback)]
        [DefaultValue(false)]
        public virtual bool AcousticFeedback
        {
            get
            {
                return m_settings.CueReviewSound;
            }

            set
            {
                // This setter writes without logging, unlike most others, so changes to it do not
                // show up in the trace.
                m_settings.CueReviewSound = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the SliderJumbBackTime value in seconds. SliderJumbBackTime is responsible for
        /// the amount of time skipped when sliding the side panel slider up.
        /// </summary>
        /// <value>-1 = retain jump back, 0 = retain play, 1..99 = seconds</value>
        [DpmSettingItemValue(DpmSettingItems.SliderJumpBackTime)]
        public virtual int SliderJumpBackTime
        {
            get
            {
                return m_settings.SliderJumpBackTime;
            }

            set
            {
                m_settings.SliderJumpBackTime = value;
                this.LogSetProperty(enDpmSettProperties.SliderJumpBackTime, m_settings.SliderJumpBackTime);
            }
        }

        /// <summary> Gets or sets a value indicating whether [record level indicator]. </summary>
        /// <value>
        ///   <c> true </c> if [record level indicator]; otherwise, <c> false </c>.
        /// </value>
        public bool RecordLevelIndicator 
        {
            get
            {
                return m_settings.RecordLevelInd;
            }

            set
            {
                // This setter also writes without logging.
                m_settings.RecordLevelInd = value;
            }
        }
        
        // ==========================================================================
        /// <summary> Shows the firmware warning if needed. </summary>
        public void ShowFirmwareWarningIfNeeded()
        {
            Trace.LogEnter("DeviceSettings", "ShowFirmwareWarningIfNeeded");
            // This only fires if an earlier check recorded old firmware and warnings are currently
            // enabled.
            if (this.IsFirmwareWarningEnabled && this.HasOldFirmware)
            {
                if (null != this.FirmwareWarning)
                {
                    // The warning is raised with an empty required version, because here it
                    // summarises earlier failures instead of naming a single version.
                    this.FirmwareWarning(string.Empty, null);
                }
            }
        }

//==========================================================================
        /// <summary>
        /// Check if we have keyword having barcode or voice commands enabled
        /// </summary>
        public bool BarcodeOrVoiceCommandEnabled()
        {
            // Non-9450 devices always report false here, even when keyword barcode or voice
            // command flags are set.
            if (!m_bIs9450)
            {
                return false;
            }

            // Any single keyword with either flag set is enough to return true. With
            // KeywordUsageCount of 0 the loop does nothing and the result is false.
            for (int i = 0; i < KeywordUsageCount; ++i)
            {
                if(m_settings.get_KeywordBarcodeScan(i))
                {
                    return true;
                }

                if(m_settings.get_KeywordVoiceCommand(i))
                {
                    return true;
                }
            }
            return false;
        }
        
        // ==========================================================================
        /// <summary> Gets the keyword barcode scan. </summary>
        /// <param name="index"> The index. </param>
        /// <returns>  bresult </returns>
        public virtual bool GetKeywordBarcodeScan(int index)
        {
            Trace.LogEnter("DeviceSettings", "GetKeywordBarcodeScan", "{0}", index);
            return m_settings.get_KeywordBarcodeScan(index); 
        }
        
        // ==========================================================================
        /// <summary> Sets the keyword barcode scan. </summary>
        /// <param name="index"> The index. </param>
        /// <param name="bValue"> The vale. </param>
        public virtual bool SetKeywordBarcodeScan(int index, bool bValue)
        {
            Trace.LogEnter("DeviceSettings", "SetKeywordBarcodeScan", "{0}, {1}", index, bValue);
            // These keyword setters report failure through the return value, not through
            // exceptions, and leave the previous value in place on failure.
            try
            {
                m_settings.set_KeywordBarcodeScan(index, bValue);
                this.LogSetMethod("SetKeywordBarcodeScan", index, bValue);
                return true;
            }
            catch (Exception error)
            {
                Trace.LogError("SetKeywordBarcodeScan() failed: " + error.Message);
                return false;
            }
        }

        // ==========================================================================
        /// <summary> Sets the keyword voice command. </summary>
        /// <param name="index"> The index. </param>
        /// <param name="bValue"> The vale. </param>
        public bool SetKeywordVoiceCommand(int index, bool bValue)
        {
            Trace.LogEnter("DeviceSettings", "SetKeywordVoiceCommand", "{0}, {1}", index, bValue);
            try
            {
                m_settings.set_KeywordVoiceCommand(index, bValue);
                this.LogSetMethod("SetKeywordVoiceCommand", index, bValue);
                return true;
            }
            catch (Exception error)
            {
                Trace.LogError("SetKeywordVoiceCommand() failed: " + error.Message);
                return false;
            }
        }

        // ==========================================================================
        /// <summary> Gets the keyword mandatory. </summary>
        /// <param name="index"> The index. </param>
        /// <returns>  bresult </returns>
        public virtual bool GetKeywordMandatory(int index)
        {
            Trace.LogEnter("DeviceSettings", "GetKeywordMandatory", "{0}", index);
            return m_settings.get_KeywordMandatory(index);
        }
        
        // ==========================================================================
        /// <summary> Sets the keyword mandatory. </summary>
        /// <param name="index"> The index. </param>
        /// <param name="bValue"> The vale. </param>
        public virtual bool SetKeywordMandatory(int index, bool bValue)
        {
            Trace.LogEnter("DeviceSettings", "SetKeywordMandatory", "{0}, {1}", index, bValue);
            try
            {
                m_settings.set_KeywordMandatory(index, bValue);
                this.LogSetMethod("SetKeywordMandatory", index, bValue);
                return true;
            }
            catch (Exception error)
            {
                Trace.LogError("SetKeywordMandatory() failed: " + error.Message);
                return false;
            }
        }
        
        // ==========================================================================
        /// <summary> Gets the String for the Keyword Usage.
        /// For some arbitrary reason the folderboxes have different length from the other keywordboxes.
        /// So the max char count for a folderbox is five while for other boxes you can enter 12 chars.
        /// </summary>
        /// <param name="indexUsage"> The index of the  number usage string. </param>
        /// <returns>  strResult </returns>
        public virtual string GetKeywordUsageString(int indexUsage)
        {
            Trace.LogEnter("DeviceSettings", "GetKeywordUsageString", "{0}", indexUsage);
            string strResult = string.Empty;

            // Can only occur in mixed mode. Keywordusageboxes with foldertype content should not deliver a string.
            if (DeviceType == dpmDeviceType.dpm9550Mobile)
            {   
                strResult = m_strFolderKeyword;
                this.SetValidKeywordUsageString(indexUsage, strResult);
            }

            // The returned string always comes from m_settings, so for dpm9550Mobile it is
            // whatever the write above left, possibly a filtered form of the folder keyword.
            strResult = m_settings.get_KeywordUsageString(indexUsage);

            return strResult;
        }
        
        // ==========================================================================
        /// <summary> Sets the String for the Keyword Usage. </summary>
        /// <param name="indexUsage"> The index of the  number usage string. </param>
        /// <param name="strUsageString"> The string to set. </param>
        /// <seealso cref="GetKeywordUsageString"/>  
        public virtual void SetKeywordUsageString(int indexUsage, string strUsageString)
        {
            Trace.LogEnter("DeviceSettings", "SetKeywordUsageString", "{0}, {1}", indexUsage, strUsageString);
            // For dpm9550Mobile, callers' usage strings are silently dropped. That slot is only
            // ever filled by GetKeywordUsageString.
            if (DeviceType != dpmDeviceType.dpm9550Mobile)
            {
                this.SetValidKeywordUsageString(indexUsage, strUsageString);
                this.LogSetMethod("SetKeywordUsageString", indexUsage, strUsageString);
            }
        }
        
        // ==========================================================================
        /// <summary> Sets a string for the Keyword Usage without throwing an exception.
        /// Invalid chars are filtered. </summary>
        /// <param name="indexUsage"> The index of the  number usage string. </param>
        /// <param name="strUsageString"> The string to set. </param>
        /// <seealso cref="SetKeywordUsageString"/>  
        private void SetValidKeywordUsageString(int indexUsage, string strUsageString)
        {
            Trace.LogEnter(
                "DeviceSettings", 
                "SetValidKeywordUsageString", 
                "{0}, {1}", 
                indexUsage, 
                strUsageString);
            try
            {
                // There are three attempts, each on a COMException only: first the raw string,
                // then a filtered and trimmed one, then one reduced to ASCII. If the last attempt
                // also fails, its COMException escapes to the caller.
                m_settings.set_KeywordUsageString(indexUsage, strUsageString);
            }
            catch (COMException)
            {
                // try to fix it by filtering and trimming
                try 
                {
                    strUsageString = StringHelper.getValidStringForDPM(strUsageString, null, false);
                    m_settings.set_KeywordUsageString(indexUsage, strUsageString);
                }
                catch (COMException)
                {
                    // convert to valid ascii bytes
                    strUsageString = StringHelper.getValidStringForDPM(strUsageString, null, true);
                    m_settings.set_KeywordUsageString(indexUsage, strUsageString);
                }
            }
        }

        // ==========================================================================
        /// <summary> Gets the string for the Keyword Content. </summary>
        /// <param name="indexUsage"> The index of the  number usage. </param>
        /// <param name="indexContent"> The index of the  number content. </param>
        /// <returns> strResult The content as string </returns>
        public virtual string GetKeywordContentString(int indexUsage, int indexContent)
        {
            Trace.LogEnter("DeviceSettings", "GetKeywordContentString", "{0}, {1}", indexUsage, indexContent);

            string strResult = string.Empty;

            // Can only occur in mixed mode.
            // Keywordusageboxes with foldertype content should deliver a special string.
            // This string is made up of the localized version of the typename "Folder" and
            // the current folder number as incremented index (indexContent+1).
            // Valid values for indexContent seems to be 0 to 31 since other values
            // are not valid folder numbers.
            // Instead of writing a string to the device as keywordcontent in folder mode,
            // it is necessary to write the foldernumber.
            if (DeviceType == dpmDeviceType.dpm9550Mobile)
            {
                // The folder content is the localized keyword plus a 1-based number. For example,
                // indexContent 0 gives "<folder> 1" and indexContent 31 gives "<folder> 32".
                strResult = m_strFolderKeyword + " " + (indexContent + 1).ToString();
                // As with the usage string, reading content for dpm9550Mobile rewrites the slot
                // first, so the getter has a side effect on m_settings.
                this.SetValidKeywordContentString(indexUsage, indexContent, strResult);
            }

            strResult = m_settings.get_KeywordContentString(indexUsage, indexContent);

            return strResult;
        }
        
        // ==========================================================================
        /// <summary> Sets the string for the Keyword Content. </summary>
        /// <param name="indexUsage"> The index of the  number usage. </param>
        /// <param name="indexContent"> The index of the  number content. </param>
        /// <param name="strContentString"> The content as string to store. </param>
        public virtual void SetKeywordContentString(int indexUsage, int indexContent, string strContentString)
        {
            Trace.LogEnter("DeviceSettings", "SetKeywordContentString", "{0}, {1}, {2}", indexUsage, indexContent, strContentString);
            // Content strings set from outside are ignored for dpm9550Mobile. Only the getter
            // above fills them.
            if (DeviceType != dpmDeviceType.dpm9550Mobile)
            {
                this.SetValidKeywordContentString(indexUsage, indexContent, strContentString);
                this.LogSetMethod("SetKeywordContentString", indexUsage, indexContent, strContentString);
            }
        }

        // ==========================================================================
        /// <summary> Sets a string for the Keyword Content without throwing an exception.
        /// Invalid chars are filtered. </summary>
        /// <param name="indexUsage"> The index of the  number usage. </param>
        /// <param name="indexContent"> The index of the  number content. </param>
        /// <param name="strContentString"> The content as string to store. </param>
        /// <seealso cref="SetKeywordContentString"/>  
        private void SetValidKeywordContentString(int indexUsage, int indexContent, string strContentString)
        {
            Trace.LogEnter(
                "DeviceSettings", 
                "SetValidKeywordContentString", 
                "{0}, {1}, {2}", 
                indexUsage, 
                indexContent, 
                strContentString);

            try
            {
                // This uses the same three-step fallback as SetValidKeywordUsageString, and a
                // failure of the ASCII attempt still throws.
                m_settings.set_KeywordContentString(indexUsage, indexContent, strContentString);
            }
            catch (COMException)
            {
                // try to fix it by filtering and trimming
                try
                {
                    strContentString = StringHelper.getValidStringForDPM(strContentString, null, false);
                    m_settings.set_KeywordContentString(indexUsage, indexContent, strContentString);
                }
                catch (COMException)
                {
                    // convert to valid ascii bytes
                    strContentString = StringHelper.getValidStringForDPM(strContentString, null, true);
                    m_settings.set_KeywordContentString(indexUsage, indexContent, strContentString);
                }
            }
        }

        // ==========================================================================
        /// <summary> Transfers the keywords direct. </summary>
        /// <returns> <c> true </c> if successful. </returns>
        public bool TransferKeywordsDirect()
        {
            Trace.LogEnter("DeviceSettings", "TransferKeywordsDirect");
            if (m_dpmCtrl == null)
            {
                Trace.LogError("TransferKeywordsDirect: dpmctrl null");
                return false;
            }

            // The keywords are written to the settings object of device 0. Only the final
            // assignment of device.DeviceSettings pushes them to the device, so that assignment
            // must stay after the copy.
            if (m_dpmCtrl.DeviceStatus != dpmDeviceStatus.dpmDeviceStatusConnected)
            {
                Trace.LogError("TransferKeywordsDirect: no DPM connected!");
                return false;
            }

            IDPMDevice device = m_dpmCtrl.get_DPMDevice(0);
            if (device == null)
            {
                Trace.LogError("TransferKeywordsDirect: could not get device object from DPM");
                return false;
            }

            IDPMDeviceSettings devsettings = device.DeviceSettings;
            if (devsettings == null)
            {
                Trace.LogError("TransferKeywordsDirect: could not get device settings from DPM");
                return false;
            }

            // CopyKeywords always returns true, so the false branch is reached only through the
            // early exits above. An exception during the copy propagates to the caller.
            if (this.CopyKeywords(devsettings))
            {
                // Assigning the whole settings object back to the device replaces all its settings
                // with the object read from it, so only the keyword fields change in effect.
                device.DeviceSettings = devsettings;
                return true;
            }

            return false;
        }

        /// <summary> Modifies the keyword1. </summary>
        /// <param name="userName"> Name of the user. </param>
        /// <param name="mandatory"> if set to <c> true </c> [mandatory]. </param>
        /// <param name="throwEx"> if set to <c> true </c> [throw ex]. </param>
        /// <returns>  result </returns>
        public bool ModifyKeyword1(string userName, bool mandatory, bool throwEx)
        {
            Trace.LogEnter("DeviceSettings", "ModifyKeyword1", "{0}, {1}, {2}", userName, mandatory, throwEx);
            try
            {
                // Unlike TransferKeywordsDirect, there is no null or connection check on m_dpmCtrl
                // here. Any failure is caught below and either rethrown or turned into false,
                // depending on throwEx.
                IDPMDevice device = m_dpmCtrl.get_DPMDevice(0);
                if (device == null)
                {
                    Trace.LogError("TransferKeywordsDirect: could not get device object from DPM");
                    return false;
                }

                IDPMDeviceSettings devsettings = device.DeviceSettings;
                if (devsettings == null)
                {
                    Trace.LogError("TransferKeywordsDirect: could not get device settings from DPM");
                    return false;
                }

                int count = this.KeywordContentCount;

                // Errors while clearing are swallowed so that a device rejecting one slot still
                // gets the user name written below.
                try
                {
                    // first clear the content strings inc. default PIN 
                    // this will stop the soft 9350's writing their default PIN in the free space after the UserName
                    // and let it happen before the device is locked
                    for (int i = 0; i < count; ++i)
                    {
                        // Only usage 0 is cleared, for indices 0 up to KeywordContentCount.
                        devsettings.set_KeywordContentString(0, i, string.Empty);
                    }
                }
                catch { }

                // now set our target string and required flag
                devsettings.set_KeywordContentString(0, 0, userName);
                devsettings.set_KeywordMandatory(0, mandatory);

                // Writing the settings back is what reaches the device. Everything before it only
                // changes the local copy obtained from device 0.
                device.DeviceSettings = devsettings;
                
                return true;
            }
            catch (Exception error)
            {
                Trace.LogError(error);
                if (throwEx)
                {
                    // The bare throw keeps the original exception and stack, after it has already
                    // been logged.
                    throw;
                }

                return false;
            }
        }

        /// <summary> Copies the keywords. </summary>
        /// <param name="destSettings"> The destination settings. </param>
        /// <returns>  result </returns>
        private bool CopyKeywords(IDPMDeviceSettings destSettings)
        {
            Trace.LogEnter("DeviceSettings", "CopyKeywords");
            int usageCount = this.KeywordUsageCount;
            int contentCount = this.KeywordContentCount;

            // The source is m_settings and the limits come from this object's capabilities. The
            // destination is assumed to accept at least as many usage and content slots.
            for (int  i = 0; i < usageCount; ++i)
            {
                string kUsage = m_settings.get_KeywordUsageString(i);
                destSettings.set_KeywordUsageString(i, kUsage);

                for (int j = 0; j < contentCount; ++j)
                {
                    string kContent = m_settings.get_KeywordContentString(i, j);
                    destSettings.set_KeywordContentString(i, j, kContent);
                }
            }

            return true;
        }

        /// <summary>
        /// This function checks if a a specific firmwareVersion is needed.
        /// If it not available FirmwareWarning event is sent if enabled.
        /// </summary>
        /// <param name="strFirmwareRequired">the firmware version the needed function requires</param>
        /// <returns><c> false </c> if the connected device has an older firmware.</returns>
        private bool CheckForCorrectFirmware(string strFirmwareRequired)
        {
            Trace.LogEnter("DeviceSettings", "CheckForCorrectFirmware", "{0}", strFirmwareRequired);

            try
            {
                // if no event registered there is nothing left to do
                if (this.FirmwareWarning == null)
                {
                    return true;
                }

                // do not warn if device is unconnected since it can't be changed anyway
                if (m_dpmCtrl.DeviceStatus != dpmDeviceStatus.dpmDeviceStatusConnected)
                {
                    return true;
                }

                // without project transfer the following can fail!
                IDPMDevice device = null;
                try
                {
                    // The device query is guarded separately because a failure here means "nothing
                    // to check". It must not turn into an ExDpmComException like the other COM
                    // calls.
                    device = m_dpmCtrl.get_DPMDevice(0);
                }
                catch
                {
                    device = null;
                }

                if (device == null)
                {
                    return true;
                }

                dpmDeviceType type = device.DeviceType;

                // dont do checks for 9450 - fix in DPMControl would break the already delivered 9450firmware!
                if (type == dpmDeviceType.dpm9450__POCKETMEMO || type == dpmDeviceType.dpm9450Plus__POCKETMEMO)
                {
                    return true;
                }

                // do not check for 03xx type- since there is no FS2 firmware for these types
                if (type == dpmDeviceType.dpm9550_Plus__SPEECHMIKE_ZENTEVIK_9540
                    || type == dpmDeviceType.dpm9540_SpeechMike_Premium_Zentevik_9540)
                {
                    return true;
                }

                // dont warn/check if firmware could not be queried!
                string strFirmware = device.FirmwareVersion;
                // An empty firmware string counts as "cannot tell" and passes, rather than
                // comparing as lower than every required version.
                if (strFirmware.Length == 0)
                {
                    return true;
                }

                // check if device has firmware version or something newer
                if (strFirmware.CompareTo(strFirmwareRequired) >= 0)
                {
                    return true;
                }

                // here we have enough to show that some things could be wrong
                if (this.FirmwareWarning != null && this.IsFirmwareWarningEnabled)
                {
                    this.FirmwareWarning(strFirmwareRequired, null);
                }

                // The flag is set even when IsFirmwareWarningEnabled is false. A suppressed
                // warning can then still be raised later through ShowFirmwareWarningIfNeeded once
                // warnings are enabled.
                this.HasOldFirmware = true;

                return false;
            }
            catch (COMException error)
            {
                // Only COMException is wrapped here. Because the setters call this after writing
                // the value, a throw here leaves the new value already stored in m_settings.
                throw new ExDpmComException(
                    "Checking Firmware version failed!\nDPM error code: ", 
                    error.ErrorCode);
            }
        }

        /// <summary>
        /// everythings being logged when called...
        /// </summary>
        private void LogSetProperty(enDpmSettProperties enProperty, object objValue)
        {
            Trace.LogEnter("DeviceSettings", "LogSetProperty");
            // The string is only built when logging is on, so these setters pay nothing extra when
            // logging is off.
            if (!Trace.IsLogEnabled())
            {
                return;
            }

            string strLog = "set " + enProperty.ToString() + " to " + objValue.ToString();
            if (objValue.GetType().IsEnum)
            {
                // Enum values are logged with their name and their number. For example, a value
                // named X with number 2 is logged as "X (2)".
                strLog += " (" + ((int)objValue).ToString() + ")";
            }

            Trace.Log(strLog);
        }
        
        /// <summary>
        /// Hook for logging calls of set methods; logs nothing.
        /// </summary>
        private void LogSetMethod(string strMethodname, object objValue1, object objValue2)
        {
        }

        /// <summary>
        /// Hook for logging calls of set methods; logs nothing.
        /// </summary>
        private void LogSetMethod(string strMethodname, object objValue1, object objValue2, object objValue3)
        {
        }

        //==========================================================================
        /// <summary>
        /// Gets all buttons available as barcode scan button.
        /// </summary>
        /// <returns>The collection of barcode scan buttons.</returns>
        public Common.Property.EnumValueCollection getAllBarcodeScanButtonsColl()
        {
            Trace.LogEnter("DeviceSettings", "getAllBarcodeScanButtonsColl");

            // The list is kept in a static field together with the DeviceType it was built for.
            // It is reused while that type matches and rebuilt when another type asks for it.
            if (m_collAllBarcodeScanButtons != null && m_collAllBarcodeScanButtonsDeviceType == DeviceType)
            {
                return m_collAllBarcodeScanButtons;
            }

            m_collAllBarcodeScanButtons = new Common.Property.EnumValueCollection();
            m_collAllBarcodeScanButtonsDeviceType = DeviceType;
            foreach (enBarcodeScanButtons barcodeScanButton in Enum.GetValues(typeof(enBarcodeScanButtons)))
            {
                /* 
                 * some buttons are not in the list available for Barcode ScanButton in certain DPMs
                 * DPM 9540 get a mapping of Jog Dial Up                   to UP Cursor   Button  enBarcodeScanButtons.UP_CURSOR
                 * DPM 9540 get a mapping of Jog Dial Down                 to Down Cursor Button  enBarcodeScanButtons.DOWN_CURSOR
                 * DPM 9540 get a mapping of Jog Dial Press                to Menu Button         enBarcodeScanButtons.MENU
                 * DPM 9540 parent buttons enBarcodeScanButtons.JOG_DIAL_UP enBarcodeScanButtons.JOG_DIAL_DOWN enBarcodeScanButtons.JOG_DIAL_PRESS 
                 * are invalid                 
                 * DPM 9540 does not have any equivalent control for DEL, INSERT and DLS so these buttons 
                 * are disconnected from the below options
                 */
                if (DeviceType == dpmDeviceType.dpm9540_SpeechMike_Premium_Zentevik_9540 || DeviceType == dpmDeviceType.dpm9550_Plus__SPEECHMIKE_ZENTEVIK_9540)
                {
                    if (barcodeScanButton == enBarcodeScanButtons.JOG_DIAL_UP)
                    {
                        m_collAllBarcodeScanButtons.Add(
                        new Common.Property.EnumValue(
                             (int)barcodeScanButton,
                             DPMStrings.DPM_BUTTON_PLUS));
                        continue;
                    }

                    if (barcodeScanButton == enBarcodeScanButtons.JOG_DIAL_DOWN)
                    {
                        m_collAllBarcodeScanButtons.Add(
                        new Common.Property.EnumValue(
                             (int)barcodeScanButton,
                             DPMStrings.DPM_BUTTON_MINUS));
                        continue;
                    }

                    if (barcodeScanButton == enBarcodeScanButtons.JOG_DIAL_PRESS)
                    {
                        m_collAllBarcodeScanButtons.Add(
                        new Common.Property.EnumValue(
                             (int)barcodeScanButton,
                             DPMStrings.DPM_BUTTON_MENU));
                        continue;
                    }

                    // For the 9540/9550 types, values above 11 and the DEL, INSERT and DLS buttons
                    // are left out. The three jog dial values were already added above with
                    // remapped captions.
                    if ((int)barcodeScanButton > 11 
                        || barcodeScanButton == enBarcodeScanButtons.DEL || barcodeScanButton == enBarcodeScanButtons.INSERT 
                        || barcodeScanButton == enBarcodeScanButtons.DLS)
                    {
                        continue;
                    }
                }
                else
                {
                    /* some buttons are not in the list available for Barcode ScanButton
                     * DPM 9540/DPM9550 buttons enBarcodeScanButtons.UP_CURSOR enBarcodeScanButtons.DOWN_CURSOR enBarcodeScanButtons.MENU are invalid
                     * parent buttons enBarcodeScanButtons.JOG_DIAL_UP enBarcodeScanButtons.JOG_DIAL_DOWN enBarcodeScanButtons.JOG_DIAL_PRESS 
                     * are invalid
                     */
                    if ((int)barcodeScanButton > 8)
                    {
                        continue;
                    }
                }

                // The caption is looked up by resource key "DPM_BUTTON_" plus the enum name. For
                // example, MENU looks up "DPM_BUTTON_MENU".
                m_collAllBarcodeScanButtons.Add(
                    new Common.Property.EnumValue(
                        (int)barcodeScanButton,
                        DPMStrings.ResourceManager.GetString(DPM_BUTTON_PREFIX + (barcodeScanButton.ToString()))));
            }

            return m_collAllBarcodeScanButtons;
        }

        /// <summary>Button prefix</summary>.
        private const string DPM_BUTTON_PREFIX = "DPM_BUTTON_";

        /// <summary>Relevant Prefix to add with the German Resource string values</summary>.
        public const string RECORDING_FORMAT_PREFIX = "RECORDING_FORMAT_";
      
        /// <summary>
        /// Gets the all recording formats.
        /// </summary>
        private static EnumValueCollection m_collAllRecordingFormats = null;

        //==========================================================================
        /// <summary>
        /// Gets the getAllRecordingFormatsColl.
        /// </summary>
        public EnumValueCollection getAllRecordingFormatsColl(dpmDeviceType deviceType, bool bPCMEnabled, bool bProMode)
        {
            Trace.LogEnter("DeviceSettings", "getAllRecordingFormatsColl", "{0}, {1}", bPCMEnabled, bProMode);
            // Unlike the barcode list, this collection is rebuilt on every call, so different
            // device types and flags each get their own result. The static field only holds the
            // latest one.
            m_collAllRecordingFormats = new EnumValueCollection();

            /* Format QP is not available on SpeechAir,DPM40,SAGA with Pro mode disabled.
             */
            bool bIsProValid = (deviceType == dpmDeviceType.dpm9750_Air || deviceType == dpmDeviceType.dpm96xx4Mobile
                                || deviceType == dpmDeviceType.dpm9590Mobile || deviceType == dpmDeviceType.dpm9600Mobile
                                || deviceType == dpmDeviceType.dpm9620Mobile)
                                || (deviceType == dpmDeviceType.dpm9790_Air_Pro__SPEECHAIR_ || deviceType == dpmDeviceType.dpm9550_Plus__SPEECHMIKE_ZENTEVIK_9540 ||
                                    deviceType == dpmDeviceType.dpm9540_SpeechMike_Premium_Zentevik_9540) && bProMode;
            
            // The offered formats are filtered from _RecordingFormats. A compression mode not in
            // that dictionary can never appear in the list.
            foreach (dpmCompressionMode currValue in _RecordingFormats.Keys)
            {
                //Format LP should never be displayed
                if (dpmCompressionMode.dpmCompressionModeLP == currValue)
                {
                    continue;
                }

                //Format "PCM" is only available with PCM enabled
                if ((dpmCompressionMode.dpmCompressionModeWAV == currValue) && (!bPCMEnabled))
                {
                    continue;
                }

                // Format "QP" for some devices is available based on the Pro mode    
                if ((dpmCompressionMode.dpmCompressionModeQP == currValue) && (!bIsProValid))
                {
                    continue;
                }

                // Format "HQ" and "XHQ" is only shown for the SpeechAir Pro
                if (((dpmCompressionMode.dpmCompressionModeHQ == currValue)
                    || (dpmCompressionMode.dpmCompressionModeXHQ == currValue)) && (deviceType != dpmDeviceType.dpm9790_Air_Pro__SPEECHAIR_ ))
                {
                    continue;
                }

                m_collAllRecordingFormats.Add(
                    new Common.Property.EnumValue(
                        (int)currValue,
                        _RecordingFormats[currValue]));
            }

            return m_collAllRecordingFormats;
        }

        private static Dictionary<DpmSettingItems, PropertyInfo> DpmSettingItemToProperty = new Dictionary<DpmSettingItems, PropertyInfo>();
        
        /// <summary>
        /// This map is built once per process from the DpmSettingItemValue attributes on the public
        /// properties. If two properties carry the same item, the later one found replaces the
        /// earlier.
        /// </summary>
        static DeviceSettings()
        {
            foreach (PropertyInfo propInfo in typeof(DeviceSettings).GetProperties())
            {
                foreach (DpmSettingItemValueAttribute valueEnumValue in propInfo.GetCustomAttributes(typeof(DpmSettingItemValueAttribute), true))
                {
                    DpmSettingItemToProperty[valueEnumValue.Value] = propInfo;
                }
            }
        }

        /// <summary>
        /// Gets the value of the property linked to the given setting item.
        /// </summary>
        public object GetPropertyValue(DpmSettingItems propertyEnumValue)
        {
            Trace.LogEnter("DeviceSettings", "GetPropertyValue");

            // Items without an attributed property are not in the map, so the indexer throws
            // KeyNotFoundException rather than returning null.
            PropertyInfo property = DpmSettingItemToProperty[propertyEnumValue];
            object value = property.GetValue(this, null);
            return value;
        }

        /// <summary>
        /// Sets the value of the property linked to the given setting item.
        /// </summary>
        public void SetPropertyValue(DpmSettingItems propertyEnumValue, object value)
        {
            Trace.LogEnter("DeviceSettings", "SetPropertyValue");

            PropertyInfo property = DpmSettingItemToProperty[propertyEnumValue];
            // The value goes through the property's setter, including its firmware checks and
            // logging. It must already have the property's exact type, for example an int for
            // RecordingFormat, or SetValue throws.
            property.SetValue(this, value, null);
        }

        /// <summary> Gets or sets the Backlight. </summary>
        /// <value> The Backlight. </value>
        public virtual int Backlight
        {
            get
            {
                return (int)m_settings.Backlight;
            }

            set
            {
                dpmBacklight backlight = (dpmBacklight)value;

                m_settings.Backlight = backlight;
                this.LogSetProperty(enDpmSettProperties.Backlight, backlight);
            }
        }

        /// <summary> Gets or sets a value indicating whether [PLUS control button enabled]. </summary>
        /// <value>
        ///   <c> true </c> if [PLUS control button enabled]; otherwise, <c> false </c>.
        /// </value>
        public virtual bool PlusButtonEnabled
        {
            get
            {
                return m_settings.PlusButtonEnabled;
            }

            set
            {
                m_settings.PlusButtonEnabled = value;
                this.LogSetProperty(enDpmSettProperties.PlusButtonEnabled, value);
            }
        }

        /// <summary> Gets or sets a value indicating whether [MINUS control button enabled]. </summary>
        /// <value>
        ///   <c> true </c> if [MINUS control button enabled]; otherwise, <c> false </c>.
        /// </value>
        public virtual bool MinusButtonEnabled
        {
            get
            {
                return m_settings.MinusButtonEnabled;
            }

            set
            {
                m_settings.MinusButtonEnabled = value;
                this.LogSetProperty(enDpmSettProperties.MinusButtonEnabled, value);
            }
        }

        /// <summary> Gets or sets the footpedal mode. </summary>
        /// <value>
        /// The footpedal mode CAST <see cref="dpmFootpedalMode"/>.
        /// </value>
        public virtual int FootpedalMode
        {
            get
            {
                return (int)m_settings.FootpedalMode;
            }

            set
            {
                dpmFootpedalMode fpMode = (dpmFootpedalMode)value;

                m_settings.FootpedalMode = fpMode;
                this.LogSetProperty(enDpmSettProperties.FootpedalMode, fpMode);
            }
        }

        #region 9450 KEYWORD-MANAGER

        /// <summary> Gets or sets a value indicating whether [author pin list used]. </summary>
        /// <value>
        ///   <c> true </c> if [author pin list used]; otherwise, <c> false </c>.
        /// </value>
        public virtual bool IsAuthorPinListUsed
        {
            get
            {
                return m_settings.IsAuthorPinListUsed;
            }

            set
            {
                m_settings.IsAuthorPinListUsed = value;

                this.LogSetProperty(enDpmSettProperties.IsAuthorPinListUsed, value);
            }
        }
        #endregion
        
        /// <summary>
        /// Gets or sets the edit mode.
        /// </summary>
        public virtual int EditMode
        {
            get
            {
                return (int)m_settings.EditMode;
            }

            set
            {
                m_settings.EditMode = (dpmEditMode)value;
                this.LogSetProperty(enDpmSettProperties.EditMode, value);
            }
        }

        /// <summary> Gets or sets the folder counter(Last Used Folder Number). </summary>
        /// <value> The value of the File counter. </value>
        public virtual int FileCounterValue
        {
            get
            {
                return m_settings.FileCounter;
            }

            set
            {
                m_settings.FileCounter = value;
                this.LogSetProperty(enDpmSettProperties.FileCounter, value);
            }
        }

        /// <summary> Gets or sets the Recording Profile Slot Index </summary>
        /// <value> The ActiveRecordingProfileSlotIndex. </value>
        public virtual int ActiveRecordingProfile
        {
            get
            {
                return (int)m_settings.ActiveRecordingProfile;
            }

            set
            {
                m_settings.ActiveRecordingProfile = (dpmRecordingProfile)value;
                this.LogSetProperty(enDpmSettProperties.FileCounter, value);
            }
        }

        #region DPM4

        /// <summary> Gets the displayarea string for the index. </summary>
        /// <param name="index"> Index in Keywordlist. (Usage of IndexUsage, Keyword, DisplayAreaString1, DisplayAreaString2, Mandatory, PPP </param>
        /// <returns>  IDPMDeviceSettings </returns>
        public virtual dpmDisplayAreaString GetDisplayAreaString(int index)
        {
            return this.m_settings.get_KeywordDisplayAreaStrings(index);
        }

        /// <summary> Sets the displayarea string at the index. </summary>
        /// <param name="index"> Index in Keywordlist. (Usage of IndexUsage, Keyword, DisplayAreaString1, DisplayAreaString2, Mandatory, PPP </param>
        /// <param name="value"> DisplayAreaString to set. </param>
        public virtual void SetDisplayAreaString(int index, dpmDisplayAreaString value)
        {
            this.m_settings.set_KeywordDisplayAreaStrings(index, value);
        }

        /// <summary> Gets the recording profile for the index. </summary>
        /// <param name="recordingProfileIndex"> Index in recodingProfoileList </param>
        /// <returns>  IDPMRecordingProfile </returns>
        public virtual IDPMRecordingProfile GetRecordingProfile(dpmRecordingProfile recordingProfileIndex)
        {
            return this.m_settings.get_RecordingProfile(recordingProfileIndex);
        }

        /// <summary> Copy the DisplayAreaStrings from the source Setting object to the target DeviceSettings object. </summary>
        /// <param name="destSettings"> Target to copy the DisplayAreaStrings to. </param>
        public virtual void CopyDisplayAreaStringsToDpm4DeviceSettings(IDPMDeviceSettings destSettings)
        {
            Trace.LogEnter("DeviceSettings", "CopyDisplayAreaStringsToDpm4DeviceSettings");
            // Display area indices run from 1 to 4 inclusive. Index 0 is never copied.
            for (int displayIndex = 1; displayIndex <= 4; displayIndex++)
            {
                destSettings.set_KeywordDisplayAreaStrings(
                    displayIndex,
                    this.GetDisplayAreaString(displayIndex));
            }
        }

        /// <summary> Copy the Keywordstructures from the source Setting object
        /// to the target DeviceSettings object. </summary>
        /// <param name="destSettings"> Target to copy the keywords to. </param>
        public virtual void CopyKeywordsToDpm4DeviceSettings(IDPMDeviceSettings destSettings)
        {
            Trace.LogEnter("DeviceSettings", "CopyKeywordsToDpm4DeviceSettings");
            bool authorPinListUsed = destSettings.IsAuthorPinListUsed;
            bool linkKeywords = destSettings.LinkKeywords;
            int usageCount = this.KeywordUsageCount;
            int contentCount = this.KeywordContentCount;

            for (int i = 0; i < usageCount; ++i)
            {
                // When the author PIN list is used, slot 0 keeps the destination's own value. The
                // flags are read from the destination, not from m_settings.
                if (authorPinListUsed && i == 0)
                {
                    // Do not overwrite username keyword because it will be
                    // overwritten when assigning the id to the device in the
                    // surrounding code.
                    continue;
                }

                // Link mode skips indices 1 to 3 and copies index 4 and up. For example, with 5
                // usages and both flags set, only index 4 is copied.
                if (linkKeywords && i > 0 && i < 4)
                {
                    // If keywords are being linked with author pin list don't
                    // overwrite values of keywords 2-4 because they will
                    // inherit from username keyword in device
                    continue;
                }

                string kUsage = m_settings.get_KeywordUsageString(i);
                destSettings.set_KeywordUsageString(
                    i,
                    kUsage);

                for (int j = 0; j < contentCount; ++j)
                {
                    string kContent = m_settings.get_KeywordContentString(i, j);
                    destSettings.set_KeywordContentString(
                        i,
                        j,
                        kContent);
                }
            }
        }

        /// <summary>
        /// Copys the smart button configuration to DPM4 device settings.
        /// </summary>
        /// <param name="destSettings">The dest settings.</param>
        public virtual void CopySmartButtonConfigurationToDpm4DeviceSettings(IDPMDeviceSettings destSettings)
        {
            Trace.LogEnter("DeviceSettings", "CopySmartButtonConfigurationToDpm4DeviceSettings");
            // Every button is copied for every recording state, so the destination gets the full
            // matrix: button count times state count entries.
            foreach (dpmSmartButtons buttonId in Enum.GetValues(typeof(dpmSmartButtons)))
            {
                foreach (dpmRecordingState state in Enum.GetValues(typeof(dpmRecordingState)))
                {
                    destSettings.set_SmartButtonConfiguration(
                        buttonId,
                        state,
                        this.GetSmartButtonConfiguration(buttonId, state));
                }
            }
        }
        
        /// <summary> Copy the RecordingProfiles from the source Setting object
        /// to the target DeviceSettings object. </summary>
        /// <param name="destSettings"> Target to copy the RecordingProfiles to. </param>
        public virtual void CopyRecordingProfilesToDpm4DeviceSettings(IDPMDeviceSettings destSettings)
        {
            Trace.LogEnter("DeviceSettings", "CopyRecordingProfilesToDpm4DeviceSettings");

            // Each slot copies directivity for both device positions, plus sensitivity and
            // recording mode. Other profile fields in the destination are left as they were.
            foreach (dpmRecordingProfile recordingProfileSlotIndex in Enum.GetValues(typeof(dpmRecordingProfile)))
            {
                IDPMRecordingProfile srcProfile = this.GetRecordingProfile(recordingProfileSlotIndex);
                // The destination profile object is changed in place. The changes only reach a
                // device once destSettings itself is written to one.
                IDPMRecordingProfile destProfile = destSettings.get_RecordingProfile(recordingProfileSlotIndex);
                destProfile.set_MicrophoneDirectivity(
                    dpmDevicePosition.dpmDevicePositionSlave,
                    srcProfile.get_MicrophoneDirectivity(dpmDevicePosition.dpmDevicePositionSlave));
                destProfile.set_MicrophoneDirectivity(
                    dpmDevicePosition.dpmDevicePositionMaster,
                    srcProfile.get_MicrophoneDirectivity(dpmDevicePosition.dpmDevicePositionMaster));
                destProfile.MicrophoneSensitivity = srcProfile.MicrophoneSensitivity;
                destProfile.RecordingMode = srcProfile.RecordingMode;
            }
        }

       /// <summary>
       /// Gets the smart button configuration.
       /// </summary>
       /// <param name="buttonId">The button id.</param>
       /// <param name="state">The state.</param>
       /// <returns>The smart button configuration.</returns>
        public virtual dpmSmartButtonConfiguration GetSmartButtonConfiguration(dpmSmartButtons buttonId, dpmRecordingState state)
        {
            return this.m_settings.get_SmartButtonConfiguration(buttonId, state);
        }

        /// <summary>
        /// Sets the smart button configuration.
        /// </summary>
        /// <param name="buttonId">The button id.</param>
        /// <param name="state">The state.</param>
        /// <param name="config">The config.</param>
        public virtual void SetSmartButtonConfiguration(dpmSmartButtons buttonId, dpmRecordingState state, dpmSmartButtonConfiguration config)
        {
            this.m_settings.set_SmartButtonConfiguration(buttonId, state, config);
        }

        #endregion
    }
}
