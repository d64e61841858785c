/*
 * Exposes the player/recorder's audio, foot control and SpeechM settings as typed properties over
 * the setting items held by UserSettingsBase. The static constructor registers a data type and
 * default text for the five IDs declared here. The instance constructor and initFromFile then run
 * addDefaultItems for RoleID. Every getter fetches the item with getItem and casts it to the
 * subtype it expects, and every setter changes that fetched item and passes it to setItem. The
 * casts depend on each ID's registered data type matching its accessor; a mismatch throws
 * InvalidCastException on the first read or write.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// The audio and device settings of the player/recorder (reserved role RESERVED_PlayerRecorder):
    /// the audio defaults of the settings base, read and written as typed values. The preferences
    /// dialog shows them on its audio pages.
    /// </summary>
    public abstract class AudioSettings : UserSettingsBase
    {
        /// <summary>
        /// These IDs belong to this class, unlike the ones taken from SettingIDs, and only
        /// PreferredPlaybackDeviceId through FootC_COMPort read them.
        /// </summary>
        public static readonly SettingID Audio_PreferredPlaybackDeviceId = new SettingID("AUDIO_PREFERRED_PLAYBACK_DEVICE_ID");
        public static readonly SettingID Audio_PreferredRecordingDeviceId = new SettingID("AUDIO_PREFERRED_RECORDING_DEVICE_ID");
        public static readonly SettingID Audio_RecordingFormat = new SettingID("AUDIO_RECORDING_FORMAT");
        public static readonly SettingID FootC_HandsFreeModeSetting = new SettingID("FOOTC_HANDS_FREE_MODE");
        public static readonly SettingID FootC_COMPortSetting = new SettingID("FOOTC_COM_PORT");

        /// <summary>
        /// Runs once, after the static field initializers and before the first instance is built.
        /// So the IDs are already set when they are registered, and the definitions exist before
        /// addDefaultItems uses them. Each default is given as text in the form of its data type.
        /// </summary>
        static AudioSettings()
        {
            // -1 selects the system's default device.
            SettingItemDefaults.I.addItemDefinition(Audio_PreferredPlaybackDeviceId, SettingDataType.INT, "-1");
            SettingItemDefaults.I.addItemDefinition(Audio_PreferredRecordingDeviceId, SettingDataType.INT, "-1");
            // The default is the enum member's integer written as a decimal string, not the
            // member's name.
            SettingItemDefaults.I.addItemDefinition(Audio_RecordingFormat, SettingDataType.INT, ((int)enAudioFormat.SHARED_enAudioPCM).ToString());
            SettingItemDefaults.I.addItemDefinition(FootC_HandsFreeModeSetting, SettingDataType.BOOL, "false");
            SettingItemDefaults.I.addItemDefinition(FootC_COMPortSetting, SettingDataType.INT, "0");
        }

        protected AudioSettings() : base(enWorklistUserRoleEnum.RESERVED_PlayerRecorder)
        {
            // Runs at construction, so a new object already holds every item the properties cast,
            // even if initFromFile is never called.
            addDefaultItems();
        }

        public override void initFromFile(string sFileSpec)
        {
            // The file is loaded first and the default pass follows it, so the defaults are added
            // on top of what the file supplied.
            base.initFromFile(sFileSpec);
            // Settings missing from an older file get their defaults.
            addDefaultItems();
        }

        /// <summary>
        /// Adds the base's audio defaults for RoleID, then one item for each of this class's five
        /// IDs. It runs at construction and again after every initFromFile.
        /// </summary>
        private void addDefaultItems()
        {
            addAudioDefaultSettingItems(RoleID);
            addDefaultItemIfNew(RoleID, Audio_PreferredPlaybackDeviceId);
            addDefaultItemIfNew(RoleID, Audio_PreferredRecordingDeviceId);
            addDefaultItemIfNew(RoleID, Audio_RecordingFormat);
            addDefaultItemIfNew(RoleID, FootC_HandsFreeModeSetting);
            addDefaultItemIfNew(RoleID, FootC_COMPortSetting);
        }

        /// <summary>Saves the settings when the owner keeps them in a file of its own.</summary>
        public abstract void AutoSave();

        public bool AcousticFeedbackEnabled
        {
            get { return getBool(SettingIDs.Audio_AcousticFeedbackEnabled); }
            set { setBool(SettingIDs.Audio_AcousticFeedbackEnabled, value); }
        }

        public bool AcousticRecordingStartedIndication
        {
            get { return getBool(SettingIDs.Audio_AcousticRecordingStartedIndication); }
            set { setBool(SettingIDs.Audio_AcousticRecordingStartedIndication, value); }
        }

        public enAcousticRecordingStartedIndicationLevel AcousticRecordingStartedIndicationLevel
        {
            // The stored int is cast to the enum without a check, so a value outside its defined
            // members comes back as an undefined enum value rather than an error.
            get { return (enAcousticRecordingStartedIndicationLevel)getInt(SettingIDs.Audio_AcousticRecordingStartedIndicationLevel); }
            set { setInt(SettingIDs.Audio_AcousticRecordingStartedIndicationLevel, (int)value); }
        }

        public bool AcousticSpokenInstructionIndicationEnabled
        {
            get { return getBool(SettingIDs.Audio_AcousticSpokenInstructionIndication); }
            set { setBool(SettingIDs.Audio_AcousticSpokenInstructionIndication, value); }
        }

        public bool RecordStandbyIndicationEnabled
        {
            get { return getBool(SettingIDs.Audio_AcousticRecordStandbyIndication); }
            set { setBool(SettingIDs.Audio_AcousticRecordStandbyIndication, value); }
        }

        public bool EnableRecordStandby
        {
            get { return getBool(SettingIDs.Audio_EnableRecordStandby); }
            set { setBool(SettingIDs.Audio_EnableRecordStandby, value); }
        }

        public bool Audio_AutoBackspaceEnabled
        {
            get { return getBool(SettingIDs.Audio_AutoBackspaceEnabled); }
            set { setBool(SettingIDs.Audio_AutoBackspaceEnabled, value); }
        }

        /// <summary>Seconds the position goes back when a playback stops.</summary>
        public int Audio_AutoBackspaceSeconds
        {
            get { return getInt(SettingIDs.Audio_AutoBackspaceSeconds); }
            set { setInt(SettingIDs.Audio_AutoBackspaceSeconds, value); }
        }

        public double Audio_AutoBackspaceSecondsForSEPlayer
        {
            // Stored as a FloatSettingItem and returned as a double, unlike the whole-second int
            // of Audio_AutoBackspaceSeconds; no range check is made here.
            get { return ((FloatSettingItem)getItem(SettingIDs.Audio_AutoBackspaceSecondsForSEPlayer)).FloatValue; }
            set
            {
                var item = (FloatSettingItem)getItem(SettingIDs.Audio_AutoBackspaceSecondsForSEPlayer);
                item.FloatValue = value;
                setItem(item);
            }
        }

        public bool Audio_AutoResumePlaybackAfterPosChange
        {
            get { return getBool(SettingIDs.Audio_AutoResumePlaybackAfterPosChange); }
            set { setBool(SettingIDs.Audio_AutoResumePlaybackAfterPosChange, value); }
        }

        public bool Audio_PushToTalkEnabled
        {
            get { return getBool(SettingIDs.Audio_PushToTalkEnabled); }
            set { setBool(SettingIDs.Audio_PushToTalkEnabled, value); }
        }

        public int Audio_VoiceActivationLevel
        {
            get { return getInt(SettingIDs.Audio_VoiceActivationLevel); }
            set { setInt(SettingIDs.Audio_VoiceActivationLevel, value); }
        }

        public int Audio_WindingSpeed
        {
            get { return getInt(SettingIDs.Audio_WindingSpeed); }
            set { setInt(SettingIDs.Audio_WindingSpeed, value); }
        }

        /// <summary>The format new dictations are recorded in, as a custom wave format.</summary>
        public WAVEFORMATEX NewDict_WAVAudioFormatBinary
        {
            get { return ((AudioSettingItem)getItem(SettingIDs.NewDict_WAVAudioFormatBinary)).WaveFormatEX; }
            set
            {
                // Uses the same read, change and setItem pattern as setBool, but on an
                // AudioSettingItem.
                var item = (AudioSettingItem)getItem(SettingIDs.NewDict_WAVAudioFormatBinary);
                item.WaveFormatEX = value;
                setItem(item);
            }
        }

        public int PreferredPlaybackDeviceId
        {
            // Reads this class's own ID, whose registered default is -1.
            get { return getInt(Audio_PreferredPlaybackDeviceId); }
            set { setInt(Audio_PreferredPlaybackDeviceId, value); }
        }

        public int PreferredRecordingDeviceId
        {
            get { return getInt(Audio_PreferredRecordingDeviceId); }
            set { setInt(Audio_PreferredRecordingDeviceId, value); }
        }

        public enAudioFormat RecordingFormat
        {
            // Uses the same unchecked enum cast as AcousticRecordingStartedIndicationLevel; the
            // default comes from SHARED_enAudioPCM in the static constructor.
            get { return (enAudioFormat)getInt(Audio_RecordingFormat); }
            set { setInt(Audio_RecordingFormat, (int)value); }
        }

        public bool FootC_HandsFreeMode
        {
            get { return getBool(FootC_HandsFreeModeSetting); }
            set { setBool(FootC_HandsFreeModeSetting, value); }
        }

        public int FootC_COMPort
        {
            // The stored default is 0, and nothing here checks the number against the ports on the
            // machine.
            get { return getInt(FootC_COMPortSetting); }
            set { setInt(FootC_COMPortSetting, value); }
        }

        public bool SpeechM_EnableCMDForSpokenInstruction
        {
            get { return getBool(SettingIDs.SpeechM_EnableCMDForSpokenInstruction); }
            set { setBool(SettingIDs.SpeechM_EnableCMDForSpokenInstruction, value); }
        }

        public bool SpeechM_EOLDoubleClick
        {
            get { return getBool(SettingIDs.SpeechM_EOLDoubleClickForPriority); }
            set { setBool(SettingIDs.SpeechM_EOLDoubleClickForPriority, value); }
        }

        public bool SpeechM_PremiumAutoStopAfterPutOnDesk
        {
            get { return getBool(SettingIDs.SpeechM_PremiumAutoStopAfterPutOnDesk); }
            set { setBool(SettingIDs.SpeechM_PremiumAutoStopAfterPutOnDesk, value); }
        }

        private bool getBool(SettingID id)
        {
            // Throws InvalidCastException if the item under id is not a BoolSettingItem. If
            // getItem yields null, the cast passes and the member access throws
            // NullReferenceException.
            return ((BoolSettingItem)getItem(id)).BoolValue;
        }

        private void setBool(SettingID id, bool value)
        {
            // Changes the fetched item and hands that same object to setItem. The cast rules of
            // getBool apply here too.
            var item = (BoolSettingItem)getItem(id);
            item.BoolValue = value;
            setItem(item);
        }

        private int getInt(SettingID id)
        {
            // Serves the enum-backed properties as well as the plain ints, with the same cast and
            // null rules as getBool.
            return ((IntSettingItem)getItem(id)).IntValue;
        }

        private void setInt(SettingID id, int value)
        {
            var item = (IntSettingItem)getItem(id);
            item.IntValue = value;
            setItem(item);
        }
    }
}
