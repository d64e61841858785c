/*
 * Builds the tree of editable settings for this configuration editor, arranged in collapsible
 * sections and checked through ValidateInSDK. The constructor passes a fixed number and the
 * display mode to the base class, creates one factory-default repository, and then builds every
 * section in a single AddSettings pass. Each row comes from EditorRowFactory.Create, which gets a
 * cell editor and that shared repository. Rows whose editors name the same SDK property are
 * grouped in LockedSynchronizedSection blocks. The mobile server and security sections are built
 * only when ConfigurationManager reports that security settings are enabled.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    using GALNENIA.Common.Logger;
    using GALNENIA.ConfigurationEditor;
    using GALNENIA.ConfigurationEditor.Configuration;
    using GALNENIA.ConfigurationEditor.Configuration.Cells;
    using GALNENIA.ConfigurationEditor.Configuration.Rows;
    using GALNENIA.SpeechAir.Common.Configuration;
    using GALNENIA.SpeechAir.SDK;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Settings for the iOS dictation recorder app using the SpeechAir SDK.
    /// </summary>
    internal class PDRiOSEditorConfiguration : SpeechAirSDKEditorConfigurationBase
    {
        #region Fields

        /// <summary>
        /// The configuration value repository with factory defaults.
        /// </summary>
        private SpeechAirSDKDefaultConfigurationRepository _FactoryDefaults;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="PDRiOSEditorConfiguration"/> class.
        /// </summary>
        /// <param name="displayMode">The display mode that describes if the master data setting are shown or hidden.</param>
        public PDRiOSEditorConfiguration(DisplayMode displayMode)
            : base(7430, displayMode)
        {
            // The trace call comes first, so it is made before the repository or any setting is
            // created, even if a later step throws.
            Trace.LogEnter(nameof(PDRiOSEditorConfiguration), nameof(PDRiOSEditorConfiguration));
            // This must run before AddSettings, because every row built there takes
            // _FactoryDefaults as its second argument. If the two lines were swapped, the field
            // would still be null when each EditorRowFactory.Create call reads it. All rows built
            // by this instance share this one repository object.
            _FactoryDefaults = new SpeechAirSDKDefaultConfigurationRepository();
            // AddSettings builds new section objects on each call and never clears Settings first.
            // Calling it once here, at the end of construction, gives each instance a single set
            // of sections.
            AddSettings();
        }

        #endregion

        #region Properties

        /// <summary> 
        /// Gets the prefix for resources, translations and controls names.
        /// </summary>
        protected override string ResourcePrefixText
        {
            // The same "PDR" text is the first argument to every CollapsibleSection and cell
            // editor built in AddSettings. The literal resource key "Settings_PDR_EMSURL_HintText"
            // is written out in full rather than built from this property. So are setting names
            // such as "PDR_PRDMServerAddress". Changing the prefix here would leave those strings
            // as they are.
            get { return "PDR"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hands one array of nine top-level entries to Settings.AddRange, in display order:
        /// general, audio, five forwarding sections (SpeechLive, SpeechExec Enterprise, mobile
        /// server, DictationHub, email), workflow and security. Text, boolean and integer-list
        /// editors get ValidateInSDK through their own SetValidator call. For enum editors,
        /// SetValidator is called on the spec that GetEnumSpec returns, and that spec is then
        /// passed to the EnumCellEditor constructor. The EMSURL editor's hint text is set in an
        /// object initializer before SetValidator runs on it.
        /// </summary>
        private void AddSettings()
        {
            // Traces entry before the security flag is read and before any section is built.
            Trace.LogEnter(nameof(PDRiOSEditorConfiguration), nameof(AddSettings));
            // The flag is read once, before the array is built, so both conditional sections act
            // on the same answer. When it is false, the mobile server and security positions in
            // the array hold null rather than a section. The other seven sections keep the same
            // relative order either way. When it is true, the security section adds EncryptionKey
            // with the message key "EncryptionKeyLength", and ApplicationCode. ApplicationCode
            // maps both the TextLenghtIsOutOfRange and PINFormatIsInvalid names, taken by nameof,
            // to the one key "ApplicationCodeLength".
            var securitySettingsEnabled = ConfigurationManager.IsSecuritySettingsEnabled();

            // The list editors build their choices from Enumerable.Range. Range(1, 10) yields 1 to
            // 10 for the two visible-column rows, each shown through ToString. Range(0, 11) yields
            // 0 to 10 for the author column, with no formatter. The workflow section holds three
            // locked groups of 20 rows, sharing "Authors", "Worktypes" or "Categories". Each group
            // is followed by a default-index list from Range(0, 21) converted to uint, which gives
            // 21 values, 0 to 20. The mobile server section holds five groups of three rows, and
            // each group maps its rows to MobileServer.URL, MobileServer.Username and
            // MobileServer.Password.
            Settings.AddRange(new ISetting[]
            {
                new CollapsibleSection(ResourcePrefixText, "General_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "PDR_PRDMServerAddress", 200).SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, "PDR_PRDMServerPollInterval", EnumCellEditor.GetEnumSpec<TimeInterval>().SetValidator(ValidateInSDK)), _FactoryDefaults),
                    EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "DataListURL", 300).SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, "DataListRefreshInterval", EnumCellEditor.GetEnumSpec<TimeInterval>().SetValidator(ValidateInSDK)), _FactoryDefaults),
                    EditorRowFactory.Create(new IntWithListCellEditor(ResourcePrefixText, "DataListVisibleColumn1", Enumerable.Range(1, 10), (value => value.ToString())).SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new IntWithListCellEditor(ResourcePrefixText, "DataListVisibleColumn2", Enumerable.Range(1, 10), (value => value.ToString())).SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new IntWithListCellEditor(ResourcePrefixText, "DataListAuthorColumn", Enumerable.Range(0, 11)).SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, "DeleteDictationsIOS", EnumCellEditor.GetEnumSpec<DeleteDictationsIOS>().SetValidator(ValidateInSDK)), _FactoryDefaults),
                }),
                new CollapsibleSection(ResourcePrefixText, "AudioSettings_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, "AudioQuality", EnumCellEditor.GetEnumSpec<AudioQuality>().SetValidator(ValidateInSDK)), _FactoryDefaults),
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "VoiceActivationEnabled").SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, "EditModeAndroid", EnumCellEditor.GetEnumSpec<EditModeAndroid>().SetValidator(ValidateInSDK)), _FactoryDefaults),
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "PushToTalkEnabled").SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                new CollapsibleSection(ResourcePrefixText, "ForwardingSpeechLive_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "SpeechLiveEnabled").SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                new CollapsibleSection(ResourcePrefixText, "ForwardingSpeechExecEnterprise_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "EMSURL", 200) { HintText = Res.GetString("Settings_PDR_EMSURL_HintText") }.SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                securitySettingsEnabled ? new CollapsibleSection(ResourcePrefixText, "ForwardingMobileServer_Section", new ISetting[]
                {
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer1URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer1Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer1Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer2URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer2Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer2Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer3URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer3Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer3Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer4URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer4Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer4Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer5URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer5Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer5Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), _FactoryDefaults)),
                }) : null,
                new CollapsibleSection(ResourcePrefixText, "ForwardingDictationHub_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "DictationHubEnabled").SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                new CollapsibleSection(ResourcePrefixText, "ForwardingEmail_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "EmailSendingEnabled").SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                new CollapsibleSection(ResourcePrefixText, "Workflow_Section", new ISetting[]
                {
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author1", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author2", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author3", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author4", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author5", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author6", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author7", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author8", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author9", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author10", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author11", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author12", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author13", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author14", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author15", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author16", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author17", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author18", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author19", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author20", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    EditorRowFactory.Create(new UIntWithListCellEditor(ResourcePrefixText, "DefaultAuthorIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), _FactoryDefaults),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype1", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype2", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype3", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype4", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype5", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype6", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype7", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype8", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype9", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype10", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype11", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype12", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype13", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype14", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype15", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype16", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype17", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype18", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype19", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype20", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    EditorRowFactory.Create(new UIntWithListCellEditor(ResourcePrefixText, "DefaultWorktypeIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), _FactoryDefaults),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category1", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category2", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category3", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category4", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category5", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category6", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category7", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category8", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category9", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category10", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category11", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category12", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category13", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category14", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category15", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category16", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category17", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category18", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category19", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category20", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), _FactoryDefaults)),
                    EditorRowFactory.Create(new UIntWithListCellEditor(ResourcePrefixText, "DefaultCategoryIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                securitySettingsEnabled ? new CollapsibleSection(ResourcePrefixText, "Security_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "EncryptionKey", 16, "EncryptionKeyLength").SetValidator(ValidateInSDK), _FactoryDefaults),
                    EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "ApplicationCode", 4, new Dictionary<string, string>() { { nameof(TextCellEditor.TextLenghtIsOutOfRange), "ApplicationCodeLength" }, { nameof(TextCellEditor.PINFormatIsInvalid), "ApplicationCodeLength" } }).SetValidator(ValidateInSDK), _FactoryDefaults),
                }) : null,
            });
        }
        #endregion
    }
}
