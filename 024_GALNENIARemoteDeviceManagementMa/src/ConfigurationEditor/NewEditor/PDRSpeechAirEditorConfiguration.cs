/*
 * Builds the PDR device's settings editor as a fixed tree of collapsible sections. Each section
 * holds rows that pair a cell editor with a shared factory-default repository. The constructor
 * creates that repository first and then fills the inherited Settings collection once through
 * AddSettings, so the repository is in place before any row is built. Every section and cell is
 * given the "PDR" prefix plus its own setting name, and every cell gets the base class's
 * ValidateInSDK as its validator. Three parts appear only when ConfigurationManager reports
 * security settings as enabled: the mobile-server section, the network-share section and the
 * encryption-key row.
 */
using GALNENIA.Common.Logger;
using GALNENIA.ConfigurationEditor;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.SDK;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static GALNENIA.ConfigurationEditor.Configuration.Cells.EnumCellEditor;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// Specializes SpeechAirSDKEditorConfigurationBase for the PDR profile by supplying the
    /// resource prefix and the concrete list of rows. Validation (ValidateInSDK), enum specs
    /// (GetEnumSpec, GetEnumDisplayText) and the Settings collection come from the base. This class
    /// adds rows only from its constructor. The rows therefore reflect the security flag as it was
    /// read when the object was built, not any later change to it. The class declares no
    /// ValidateInSDK of its own, so the qualified SpeechAirSDKEditorConfigurationBase.ValidateInSDK
    /// and the unqualified ValidateInSDK used below name the same base member.
    /// </summary>
    internal class PDRSpeechAirEditorConfiguration : SpeechAirSDKEditorConfigurationBase
    {
        /// <summary>
        /// LFH and displayMode are passed unchanged to the base constructor, which runs before any
        /// statement in this body. No code in this class reads either value itself.
        /// </summary>
        public PDRSpeechAirEditorConfiguration(int LFH, DisplayMode displayMode)
            : base(LFH, displayMode)
        {
            // Records entry into the constructor before the repository and rows are created. An
            // exception thrown while building the rows therefore comes after an entry record in
            // the trace.
            Trace.LogEnter("PDRSpeechAirEditorConfiguration", "SpeechAirOSEditorConfiguration");

            // Must be assigned before AddSettings is called, because every EditorRowFactory.Create
            // call there receives _FactoryDefaults. If these two statements were swapped, each of
            // those calls would receive null instead of a repository. One repository instance is
            // shared by all rows of this editor.
            _FactoryDefaults = new SpeechAirSDKDefaultConfigurationRepository();

            // Populates Settings with every section and row; this runs only once, at construction.
            AddSettings();
        }

        /// <summary>
        /// Passed as the first argument to every CollapsibleSection and every cell editor built in
        /// AddSettings, so changing this value changes the prefix of all of them at once.
        /// AddSettings runs inside the constructor, so this override is read during construction.
        /// It returns a constant and depends on no field of this class, so it is valid at that
        /// point.
        /// </summary>
        protected override string ResourcePrefixText { get { return "PDR"; } }

        /// <summary>
        /// Default-value source handed to every EditorRowFactory.Create call. It is set once in the
        /// constructor and never reassigned in this class.
        /// </summary>
        SpeechAirSDKDefaultConfigurationRepository _FactoryDefaults;

        /// <summary>
        /// Builds the whole row tree and hands it to Settings in a single AddRange call, in the
        /// order written, section by section. Row kinds follow one pattern: free text uses
        /// TextCellEditor, on/off flags use BooleanCellEditor, enumerations use EnumCellEditor over
        /// GetEnumSpec&lt;T&gt;, and fixed numeric choices use IntWithListCellEditor or
        /// UIntWithListCellEditor over an Enumerable.Range. For enum rows the validator is attached
        /// to the enum spec; for every other kind it is attached to the cell editor. Only the
        /// RecordScreenText and MicrophoneDirectivity rows also pass GetEnumDisplayText&lt;T&gt;.
        /// For the two DataListVisibleColumn rows, values are formatted by ToString,
        /// DataListAuthorColumn passes null, and JumpBackTime passes no formatter argument.
        /// </summary>
        private void AddSettings()
        {
            // Records entry into AddSettings, after the constructor's own entry record.
            Trace.LogEnter("PDRSpeechAirEditorConfiguration", "AddSettings");

            // Read once and reused at all three conditional sites below, so the mobile-server
            // section, the network-share section and the encryption-key row always agree with one
            // another. When the flag is false, each site yields null in that position instead of
            // leaving it out. The top-level array therefore always has ten entries, two of them
            // null when the flag is false. The Security section likewise always receives two
            // arguments, the second null when the flag is false.
            bool shallSecuritySettingsBeEnabled = ConfigurationManager.IsSecuritySettingsEnabled();

            // Enumerable.Range(start, count) yields count values from start: Range(1, 10) gives 1
            // to 10, Range(0, 11) gives 0 to 10, Range(0, 5) gives 0 to 4, and Range(0, 21) gives
            // 0 to 20. The last is converted to uint for the default-index row after each group of
            // twenty Author, Worktype, Category or Delivery rows. Several rows share one SDK name
            // through WithSDKPropertyName while keeping distinct setting names. In Workflow, each
            // group of twenty sits in one LockedSynchronizedSection. Each mobile server's URL,
            // Username and Password form their own. The EMSURL object initializer sets HintText
            // from resource key Settings_PDR_EMSURL_HintText before SetValidator is applied.
            Settings.AddRange(new ISetting[]
            {
                new CollapsibleSection(ResourcePrefixText, "General_Section",

                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "PDR_PRDMServerAddress", 200)
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "PDR_PRDMServerPollInterval",
                            GetEnumSpec<TimeInterval>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),


                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "DataListURL", 300)
                            .SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "DataListRefreshInterval",
                            GetEnumSpec<TimeInterval>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new IntWithListCellEditor(ResourcePrefixText, "DataListVisibleColumn1", Enumerable.Range(1, 10), value => value.ToString())
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new IntWithListCellEditor(ResourcePrefixText, "DataListVisibleColumn2", Enumerable.Range(1, 10), value => value.ToString())
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new IntWithListCellEditor(ResourcePrefixText, "DataListAuthorColumn", Enumerable.Range(0, 11), null)
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "SliderConfiguration",
                            GetEnumSpec<SliderConfiguration>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "SmartButton",
                            GetEnumSpec<SmartButton>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "RecordScreenText1",
                            GetEnumSpec<RecordScreenText>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK), GetEnumDisplayText<RecordScreenText>)
                            .WithSDKPropertyName("RecordScreenTexts"),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "RecordScreenText2",
                            GetEnumSpec<RecordScreenText>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK), GetEnumDisplayText<RecordScreenText>)
                            .WithSDKPropertyName("RecordScreenTexts"),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "RecordScreenText3",
                            GetEnumSpec<RecordScreenText>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK), GetEnumDisplayText<RecordScreenText>)
                            .WithSDKPropertyName("RecordScreenTexts"),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "RecordScreenText4",
                            GetEnumSpec<RecordScreenText>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK), GetEnumDisplayText<RecordScreenText>)
                            .WithSDKPropertyName("RecordScreenTexts"),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "DeleteDictations",
                            GetEnumSpec<GALNENIA.SpeechAir.SDK.DeleteDictations>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "SendAfterEOLEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults)
                ),

                new CollapsibleSection(ResourcePrefixText, "AudioSettings_Section",

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "VoiceActivationEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "EditMode",
                            GetEnumSpec<EditMode>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "MicrophoneSensitivity",
                            GetEnumSpec<MicrophoneSensitivity>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "MicrophoneDirectivityInHand",
                            GetEnumSpec<MicrophoneDirectivity>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK), GetEnumDisplayText<MicrophoneDirectivity>),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "MicrophoneDirectivityOnDesk",
                            GetEnumSpec<MicrophoneDirectivity>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK), GetEnumDisplayText<MicrophoneDirectivity>),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "RecordNotificationBeepEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new IntWithListCellEditor(ResourcePrefixText, "JumpBackTime", Enumerable.Range(0, 5))
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "AudioFormat",
                            GetEnumSpec<AudioFormat>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK)),
                        _FactoryDefaults)
                ),

                new CollapsibleSection(ResourcePrefixText, "ForwardingSpeechLive_Section",

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "SpeechLiveEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults)
                ),
                new CollapsibleSection(ResourcePrefixText, "ForwardingSpeechExecEnterprise_Section",

                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "EMSURL", 200)
                        {
                            HintText = GALNENIA.ConfigurationEditor.Res.GetString(@"Settings_PDR_EMSURL_HintText")
                        }
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults)
                ),

                shallSecuritySettingsBeEnabled ? new CollapsibleSection(ResourcePrefixText, "ForwardingMobileServer_Section",

                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer1URL", 300)
                                .WithSDKPropertyName("MobileServer.URL")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer1Username", 50)
                                .WithSDKPropertyName("MobileServer.Username")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer1Password", 50)
                                .WithSDKPropertyName("MobileServer.Password")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),

                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer2URL", 300)
                                .WithSDKPropertyName("MobileServer.URL")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer2Username", 50)
                                .WithSDKPropertyName("MobileServer.Username")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer2Password", 50)
                                .WithSDKPropertyName("MobileServer.Password")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer3URL", 300)
                                .WithSDKPropertyName("MobileServer.URL")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer3Username", 50)
                                .WithSDKPropertyName("MobileServer.Username")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer3Password", 50)
                                .WithSDKPropertyName("MobileServer.Password")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer4URL", 300)
                                .WithSDKPropertyName("MobileServer.URL")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer4Username", 50)
                                .WithSDKPropertyName("MobileServer.Username")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer4Password", 50)
                                .WithSDKPropertyName("MobileServer.Password")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),
                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer5URL", 300)
                                .WithSDKPropertyName("MobileServer.URL")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer5Username", 50)
                                .WithSDKPropertyName("MobileServer.Username")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),

                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "MobileServer5Password", 50)
                                .WithSDKPropertyName("MobileServer.Password")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    )
                ) : null,

                new CollapsibleSection(ResourcePrefixText, "ForwardingDictationHub_Section",

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "DictationHubEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults)
                ),

                shallSecuritySettingsBeEnabled ? new CollapsibleSection(ResourcePrefixText, "NetworkShare_Section",

                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "NetworkShare_Path", 300)
                            .WithSDKPropertyName("NetworkShare.Path")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "NetworkShare_Username", 50)
                            .WithSDKPropertyName("NetworkShare.Username")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "NetworkShare_Password", 100)
                            .WithSDKPropertyName("NetworkShare.Password")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "NetworkShare_SubfolderType",
                            GetEnumSpec<NetworkShareSubfolderType>().SetValidator(SpeechAirSDKEditorConfigurationBase.ValidateInSDK))
                            .WithSDKPropertyName("NetworkShare.SubfolderType"),
                        _FactoryDefaults)
                ) : null,

                new CollapsibleSection(ResourcePrefixText, "ForwardingEmail_Section",

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "EmailSendingEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults)
                ),

                new CollapsibleSection(ResourcePrefixText, "Workflow_Section",

                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author1", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author2", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author3", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author4", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author5", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author6", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author7", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author8", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author9", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author10", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author11", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author12", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author13", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author14", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author15", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author16", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author17", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author18", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author19", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Author20", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),

                    EditorRowFactory.Create(
                        new UIntWithListCellEditor(ResourcePrefixText, "DefaultAuthorIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)))
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype1", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype2", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype3", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype4", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype5", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype6", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype7", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype8", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype9", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype10", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype11", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype12", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype13", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype14", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype15", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype16", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype17", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype18", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype19", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Worktype20", 30)
                                .WithSDKPropertyName("Worktypes")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),

                    EditorRowFactory.Create(
                        new UIntWithListCellEditor(ResourcePrefixText, "DefaultWorktypeIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)))
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category1", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category2", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category3", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category4", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category5", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category6", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category7", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category8", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category9", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category10", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category11", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category12", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category13", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category14", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category15", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category16", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category17", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category18", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category19", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Category20", 30)
                                .WithSDKPropertyName("Categories")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),

                    EditorRowFactory.Create(
                        new UIntWithListCellEditor(ResourcePrefixText, "DefaultCategoryIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)))
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    new LockedSynchronizedSection(
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery1", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery2", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery3", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery4", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery5", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery6", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery7", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery8", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery9", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery10", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery11", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery12", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery13", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery14", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery15", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery16", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery17", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery18", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery19", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults),
                        EditorRowFactory.Create(
                            new TextCellEditor(ResourcePrefixText, "Delivery20", 30)
                                .WithSDKPropertyName("Deliveries")
                                .SetValidator(ValidateInSDK),
                            _FactoryDefaults)
                    ),

                    EditorRowFactory.Create(
                        new UIntWithListCellEditor(ResourcePrefixText, "DefaultDeliveryIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)))
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "MandatoryAuthorEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "MandatoryWorktypeEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "MandatoryCategoryEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "MandatoryBarcodeEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "MandatoryDataListEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "MandatoryDeliveryEnabled")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults)
                ),

                new CollapsibleSection(ResourcePrefixText, "Security_Section",

                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "UseEncryption")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults),

                    shallSecuritySettingsBeEnabled ? EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "EncryptionKey", 16, "EncryptionKeyLength")
                            .SetValidator(ValidateInSDK),
                        _FactoryDefaults) : null
                )
            });
        }
    }
}
