/*
 * Builds the full set of recorder app settings once, in the constructor, each as a setting object
 * that knows its property id, its default value and this configuration as owner, and keeps them in
 * get-only properties. Composite settings are created in two steps because their value objects
 * take the setting itself as parent, so the setting must exist first. String lists, mobile servers
 * and record screen texts are held in fixed-size lists filled here. The explicit interface members
 * at the end hand out the same setting objects under their interface types. The internal ones stay
 * reachable only inside the assembly and its friend assemblies.
 */
using System.Collections.Generic;
using System.Linq;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// Holds every Dictation Recorder app setting with its default value. As in SpeechAirOSConfiguration, each
    /// getter returns the stored setting object; the lists (record screen texts, mobile servers, authors...) are
    /// one-based, as the configuration files number them.
    /// </summary>
    internal class ZentevikDictationRecorderConfiguration : ConfigurationBase, IZentevikDictationRecorderConfiguration
    {
        /// <summary>The 20 empty entries of a new author, worktype, category or delivery list.</summary>
        internal static string[] DefaultStringArray
        {
            // Builds a new array of 20 empty strings on every read, so no caller can change a
            // default shared with others; NewStringList reads it twice and so gets one array for
            // the setting's default and a separate one for its list.
            get { return Enumerable.Repeat(string.Empty, 20).ToArray(); }
        }

        /// <summary>
        /// Only creates objects: nothing is loaded or validated here, and every property below is
        /// set exactly once in this constructor because they are get-only. Each id string is the
        /// name under which a setting is addressed, so changing one changes how that setting is
        /// addressed.
        /// </summary>
        public ZentevikDictationRecorderConfiguration(ISDKContext context)
            : base(context)
        {
            // The id keeps a PDR_ prefix that the property name lacks; it is the same text as
            // SettingNames.PDR_PRDMServerAddress, so both must change together.
            PRDMServerAddress = new SimpleSetting<string>("PDR_PRDMServerAddress", "", this);
            PRDMServerPollInterval = new SimpleSetting<TimeInterval>("PDR_PRDMServerPollInterval", TimeInterval._1_hour, this);
            EMSURL = new SimpleSetting<string>("EMSURL", "", this);

            DataListURL = new SimpleSetting<string>("DataListURL", "", this);
            DataListRefreshInterval = new SimpleSetting<TimeInterval>("DataListRefreshInterval", TimeInterval._1_day, this);
            DataListVisibleColumn1 = new SimpleSetting<int>("DataListVisibleColumn1", 1, this);
            DataListVisibleColumn2 = new SimpleSetting<int>("DataListVisibleColumn2", 2, this);
            DataListAuthorColumn = new SimpleSetting<int>("DataListAuthorColumn", 0, this);

            // The SDK. qualifier is needed because inside this class SliderConfiguration names the
            // property, whose type SimpleSetting<SliderConfiguration> differs from the enum, so an
            // unqualified SliderConfiguration.International would look for a member of the
            // property; the same holds for SmartButton, DeleteDictations, EditMode,
            // MicrophoneSensitivity and AudioFormat.
            SliderConfiguration = new SimpleSetting<SliderConfiguration>("SliderConfiguration", SDK.SliderConfiguration.International, this);
            SmartButton = new SimpleSetting<SmartButton>("SmartButton", SDK.SmartButton.EOL, this);
            // Four screen text slots, ids RecordScreenText1 to RecordScreenText4, start as Author,
            // Worktype, Category and Comment; the order of the arguments sets the slot each
            // default lands in.
            RecordScreenTexts = new FixedSize1BasedList<SimpleSetting<RecordScreenText>>(
                new SimpleSetting<RecordScreenText>("RecordScreenText1", RecordScreenText.Author, this),
                new SimpleSetting<RecordScreenText>("RecordScreenText2", RecordScreenText.Worktype, this),
                new SimpleSetting<RecordScreenText>("RecordScreenText3", RecordScreenText.Category, this),
                new SimpleSetting<RecordScreenText>("RecordScreenText4", RecordScreenText.Comment, this));
            DeleteDictations = new SimpleSetting<DeleteDictations>("DeleteDictations", SDK.DeleteDictations.Never, this);
            // Configuration. names the namespace this class lives in, so DeleteDictationsIOS here
            // is that namespace's enum and not the property of the same name; EditModeAndroid and
            // AudioQuality are qualified the same way.
            DeleteDictationsIOS = new SimpleSetting<DeleteDictationsIOS>("DeleteDictationsIOS", Configuration.DeleteDictationsIOS.Never, this);
            SendAfterEOLEnabled = new SimpleSetting<bool>("SendAfterEOLEnabled", false, this);

            VoiceActivationEnabled = new SimpleSetting<bool>("VoiceActivationEnabled", false, this);
            EditMode = new SimpleSetting<EditMode>("EditMode", SDK.EditMode.Insert, this);
            EditModeAndroid = new SimpleSetting<EditModeAndroid>("EditModeAndroid", Configuration.EditModeAndroid.Insert, this);
            MicrophoneSensitivity = new SimpleSetting<MicrophoneSensitivity>("MicrophoneSensitivity", SDK.MicrophoneSensitivity.Medium, this);
            MicrophoneDirectivityInHand = new SimpleSetting<MicrophoneDirectivity>("MicrophoneDirectivityInHand", MicrophoneDirectivity.Directional, this);
            MicrophoneDirectivityOnDesk = new SimpleSetting<MicrophoneDirectivity>("MicrophoneDirectivityOnDesk", MicrophoneDirectivity.Meeting, this);
            RecordNotificationBeepEnabled = new SimpleSetting<bool>("RecordNotificationBeepEnabled", true, this);
            JumpBackTime = new SimpleSetting<int>("JumpBackTime", 0, this);
            AudioFormat = new SimpleSetting<AudioFormat>("AudioFormat", SDK.AudioFormat.DS2, this);
            AudioQuality = new SimpleSetting<AudioQuality>("AudioQuality", Configuration.AudioQuality.High, this);
            PushToTalkEnabled = new SimpleSetting<bool>("PushToTalkEnabled", false, this);

            // Created with a null default and only then given its value, because the NetworkShare
            // object takes the setting as its first argument and so can only be built once the
            // setting exists.
            NetworkShare = new CompositeSetting<NetworkShare>("NetworkShare", null, this);
            NetworkShare.Value = new NetworkShare(NetworkShare, "", "", NetworkShareSubfolderType.Author, "");
            EmailSendingEnabled = new SimpleSetting<bool>("EmailSendingEnabled", true, this);
            // Range(1, 5) yields ids MobileServer1 to MobileServer5, one composite setting each,
            // built through NewMobileServer in that order.
            MobileServers = new FixedSize1BasedList<CompositeSetting<MobileServer>>(
                Enumerable.Range(1, 5).Select(i => NewMobileServer("MobileServer" + i)).ToArray());
            DictationHubEnabled = new SimpleSetting<bool>("DictationHubEnabled", false, this);
            SpeechLiveEnabled = new SimpleSetting<bool>("SpeechLiveEnabled", false, this);

            // Each list gets its own setting and list through NewStringList, so the four lists
            // share no array.
            Authors = NewStringList("Authors");
            Worktypes = NewStringList("Worktypes");
            Categories = NewStringList("Categories");
            Deliveries = NewStringList("Deliveries");
            // The four default index settings are unsigned and start at 0; nothing here checks
            // them against the list sizes.
            DefaultAuthorIndex = new SimpleSetting<uint>("DefaultAuthorIndex", 0, this);
            DefaultWorktypeIndex = new SimpleSetting<uint>("DefaultWorktypeIndex", 0, this);
            DefaultCategoryIndex = new SimpleSetting<uint>("DefaultCategoryIndex", 0, this);
            DefaultDeliveryIndex = new SimpleSetting<uint>("DefaultDeliveryIndex", 0, this);
            MandatoryAuthorEnabled = new SimpleSetting<bool>("MandatoryAuthorEnabled", false, this);
            MandatoryWorktypeEnabled = new SimpleSetting<bool>("MandatoryWorktypeEnabled", false, this);
            MandatoryCategoryEnabled = new SimpleSetting<bool>("MandatoryCategoryEnabled", false, this);
            MandatoryBarcodeEnabled = new SimpleSetting<bool>("MandatoryBarcodeEnabled", false, this);
            MandatoryDataListEnabled = new SimpleSetting<bool>("MandatoryDataListEnabled", false, this);
            MandatoryDeliveryEnabled = new SimpleSetting<bool>("MandatoryDeliveryEnabled", false, this);
            UseEncryption = new SimpleSetting<bool>("UseEncryption", false, this);
            EncryptionKey = new SimpleSetting<string>("EncryptionKey", "", this);
            ApplicationCode = new SimpleSetting<string>("ApplicationCode", "", this);
        }

        /// <summary>
        /// Same two-step build as NetworkShare: the setting starts with a null default, then its
        /// MobileServer value is constructed with the setting as parent and three empty strings.
        /// </summary>
        private CompositeSetting<MobileServer> NewMobileServer(string propertyId)
        {
            var setting = new CompositeSetting<MobileServer>(propertyId, null, this);
            setting.Value = new MobileServer(setting, "", "", "");
            return setting;
        }

        /// <summary>
        /// Unlike the composites above, the setting's default is a real 20-entry array, and its
        /// value is a FixedSize1BasedValidatedList built from a second, separate 20-entry array
        /// with the setting as parent.
        /// </summary>
        private CompositeSetting<IList<string>> NewStringList(string propertyId)
        {
            var setting = new CompositeSetting<IList<string>>(propertyId, DefaultStringArray, this);
            setting.Value = new FixedSize1BasedValidatedList<string>(setting, DefaultStringArray);
            return setting;
        }

        /// <summary>
        /// Internal settings such as this one, EMSURL, DeleteDictationsIOS, EditModeAndroid,
        /// AudioQuality, PushToTalkEnabled and ApplicationCode have no counterpart in the interface
        /// section below, so callers holding only the interface cannot reach them.
        /// </summary>
        internal SimpleSetting<string> PRDMServerAddress { get; }
        internal SimpleSetting<TimeInterval> PRDMServerPollInterval { get; }
        internal SimpleSetting<string> EMSURL { get; }

        public SimpleSetting<string> DataListURL { get; }
        public SimpleSetting<TimeInterval> DataListRefreshInterval { get; }
        public SimpleSetting<int> DataListVisibleColumn1 { get; }
        public SimpleSetting<int> DataListVisibleColumn2 { get; }
        public SimpleSetting<int> DataListAuthorColumn { get; }

        public SimpleSetting<SliderConfiguration> SliderConfiguration { get; }
        public SimpleSetting<SmartButton> SmartButton { get; }
        public FixedSize1BasedList<SimpleSetting<RecordScreenText>> RecordScreenTexts { get; }
        public SimpleSetting<DeleteDictations> DeleteDictations { get; }
        internal SimpleSetting<DeleteDictationsIOS> DeleteDictationsIOS { get; }
        public SimpleSetting<bool> SendAfterEOLEnabled { get; }

        public SimpleSetting<bool> VoiceActivationEnabled { get; }
        public SimpleSetting<EditMode> EditMode { get; }
        internal SimpleSetting<EditModeAndroid> EditModeAndroid { get; }
        public SimpleSetting<MicrophoneSensitivity> MicrophoneSensitivity { get; }
        public SimpleSetting<MicrophoneDirectivity> MicrophoneDirectivityInHand { get; }
        public SimpleSetting<MicrophoneDirectivity> MicrophoneDirectivityOnDesk { get; }
        public SimpleSetting<bool> RecordNotificationBeepEnabled { get; }
        public SimpleSetting<int> JumpBackTime { get; }
        public SimpleSetting<AudioFormat> AudioFormat { get; }
        internal SimpleSetting<AudioQuality> AudioQuality { get; }
        internal SimpleSetting<bool> PushToTalkEnabled { get; }

        public CompositeSetting<NetworkShare> NetworkShare { get; }
        public SimpleSetting<bool> EmailSendingEnabled { get; }
        public FixedSize1BasedList<CompositeSetting<MobileServer>> MobileServers { get; }
        public SimpleSetting<bool> DictationHubEnabled { get; }
        public SimpleSetting<bool> SpeechLiveEnabled { get; }

        public CompositeSetting<IList<string>> Authors { get; }
        public SimpleSetting<uint> DefaultAuthorIndex { get; }
        public CompositeSetting<IList<string>> Worktypes { get; }
        public SimpleSetting<uint> DefaultWorktypeIndex { get; }
        public CompositeSetting<IList<string>> Categories { get; }
        public SimpleSetting<uint> DefaultCategoryIndex { get; }
        public CompositeSetting<IList<string>> Deliveries { get; }
        public SimpleSetting<uint> DefaultDeliveryIndex { get; }
        public SimpleSetting<bool> MandatoryAuthorEnabled { get; }
        public SimpleSetting<bool> MandatoryWorktypeEnabled { get; }
        public SimpleSetting<bool> MandatoryCategoryEnabled { get; }
        public SimpleSetting<bool> MandatoryBarcodeEnabled { get; }
        public SimpleSetting<bool> MandatoryDataListEnabled { get; }
        public SimpleSetting<bool> MandatoryDeliveryEnabled { get; }
        public SimpleSetting<bool> UseEncryption { get; }
        public SimpleSetting<string> EncryptionKey { get; }
        internal SimpleSetting<string> ApplicationCode { get; }

        #region IZentevikDictationRecorderConfiguration
        /// <summary>
        /// Each member returns the very same object as the class property of that name, only typed
        /// as the interface, so a change made through the interface is a change to this
        /// configuration's setting.
        /// </summary>
        ISimpleSetting<string> IZentevikDictationRecorderConfiguration.DataListURL => DataListURL;
        ISimpleSetting<TimeInterval> IZentevikDictationRecorderConfiguration.DataListRefreshInterval => DataListRefreshInterval;
        ISimpleSetting<int> IZentevikDictationRecorderConfiguration.DataListVisibleColumn1 => DataListVisibleColumn1;
        ISimpleSetting<int> IZentevikDictationRecorderConfiguration.DataListVisibleColumn2 => DataListVisibleColumn2;
        ISimpleSetting<int> IZentevikDictationRecorderConfiguration.DataListAuthorColumn => DataListAuthorColumn;
        ISimpleSetting<SliderConfiguration> IZentevikDictationRecorderConfiguration.SliderConfiguration => SliderConfiguration;
        ISimpleSetting<SmartButton> IZentevikDictationRecorderConfiguration.SmartButton => SmartButton;
        /// <summary>
        /// Every read builds a new list: ToList upcasts each setting to its interface in order, and
        /// the result is wrapped in a ReadOnlyList whose Items are returned. The list is a fresh
        /// snapshot, but its elements are the same setting objects held in RecordScreenTexts.
        /// </summary>
        IList<ISimpleSetting<RecordScreenText>> IZentevikDictationRecorderConfiguration.RecordScreenTexts =>
            new ReadOnlyList<ISimpleSetting<RecordScreenText>>(RecordScreenTexts.ToList<ISimpleSetting<RecordScreenText>>()).Items;
        ISimpleSetting<DeleteDictations> IZentevikDictationRecorderConfiguration.DeleteDictations => DeleteDictations;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.SendAfterEOLEnabled => SendAfterEOLEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.VoiceActivationEnabled => VoiceActivationEnabled;
        ISimpleSetting<EditMode> IZentevikDictationRecorderConfiguration.EditMode => EditMode;
        ISimpleSetting<MicrophoneSensitivity> IZentevikDictationRecorderConfiguration.MicrophoneSensitivity => MicrophoneSensitivity;
        ISimpleSetting<MicrophoneDirectivity> IZentevikDictationRecorderConfiguration.MicrophoneDirectivityInHand => MicrophoneDirectivityInHand;
        ISimpleSetting<MicrophoneDirectivity> IZentevikDictationRecorderConfiguration.MicrophoneDirectivityOnDesk => MicrophoneDirectivityOnDesk;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.RecordNotificationBeepEnabled => RecordNotificationBeepEnabled;
        ISimpleSetting<int> IZentevikDictationRecorderConfiguration.JumpBackTime => JumpBackTime;
        ISimpleSetting<AudioFormat> IZentevikDictationRecorderConfiguration.AudioFormat => AudioFormat;
        ICompositeSetting<INetworkShare> IZentevikDictationRecorderConfiguration.NetworkShare => NetworkShare;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.EmailSendingEnabled => EmailSendingEnabled;
        /// <summary>
        /// Built on every read like RecordScreenTexts above: five entries in MobileServer1 to
        /// MobileServer5 order, each the same composite setting object held in MobileServers.
        /// </summary>
        IList<ICompositeSetting<IMobileServer>> IZentevikDictationRecorderConfiguration.MobileServers =>
            new ReadOnlyList<ICompositeSetting<IMobileServer>>(MobileServers.ToList<ICompositeSetting<IMobileServer>>()).Items;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.DictationHubEnabled => DictationHubEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.SpeechLiveEnabled => SpeechLiveEnabled;
        ICompositeSetting<IList<string>> IZentevikDictationRecorderConfiguration.Authors => Authors;
        ISimpleSetting<uint> IZentevikDictationRecorderConfiguration.DefaultAuthorIndex => DefaultAuthorIndex;
        ICompositeSetting<IList<string>> IZentevikDictationRecorderConfiguration.Worktypes => Worktypes;
        ISimpleSetting<uint> IZentevikDictationRecorderConfiguration.DefaultWorktypeIndex => DefaultWorktypeIndex;
        ICompositeSetting<IList<string>> IZentevikDictationRecorderConfiguration.Categories => Categories;
        ISimpleSetting<uint> IZentevikDictationRecorderConfiguration.DefaultCategoryIndex => DefaultCategoryIndex;
        ICompositeSetting<IList<string>> IZentevikDictationRecorderConfiguration.Deliveries => Deliveries;
        ISimpleSetting<uint> IZentevikDictationRecorderConfiguration.DefaultDeliveryIndex => DefaultDeliveryIndex;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.MandatoryAuthorEnabled => MandatoryAuthorEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.MandatoryWorktypeEnabled => MandatoryWorktypeEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.MandatoryCategoryEnabled => MandatoryCategoryEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.MandatoryBarcodeEnabled => MandatoryBarcodeEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.MandatoryDataListEnabled => MandatoryDataListEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.MandatoryDeliveryEnabled => MandatoryDeliveryEnabled;
        ISimpleSetting<bool> IZentevikDictationRecorderConfiguration.UseEncryption => UseEncryption;
        ISimpleSetting<string> IZentevikDictationRecorderConfiguration.EncryptionKey => EncryptionKey;
        #endregion
    }
}
