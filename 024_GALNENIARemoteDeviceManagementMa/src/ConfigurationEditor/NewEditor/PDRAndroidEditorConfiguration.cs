/*
 * Builds the settings tree for the PDR Android configuration editor, on top of
 * SpeechAirSDKEditorConfigurationBase. The constructor hands the base the number 7457 and the
 * display mode, creates one SpeechAirSDKDefaultConfigurationRepository, and then calls AddSettings
 * once to fill the inherited Settings list. Every editor row is built through
 * EditorRowFactory.Create with that same repository and with ValidateInSDK as its validator.
 * Related rows are grouped into CollapsibleSection and LockedSynchronizedSection objects. One
 * flag, read during construction, decides whether the mobile server and security sections are
 * built.
 */
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.SDK;
using System;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// PDRAndroid editor configuration
    /// </summary>
    internal class PDRAndroidEditorConfiguration : SpeechAirSDKEditorConfigurationBase
    {
        /// <summary>
        /// Source for the configuration data
        /// </summary>
        private SpeechAirSDKDefaultConfigurationRepository _FactoryDefaults;

        /// <summary>
        /// The repository must be assigned before AddSettings runs, because every row in
        /// AddSettings receives _FactoryDefaults as an argument. If the two steps were swapped,
        /// each row would be created with a null repository.
        /// </summary>
        public PDRAndroidEditorConfiguration(DisplayMode displayMode)
            : base(7457, displayMode) // 7457: PDRAndroid Application
        {

            // Records entry into the constructor in the trace log, using the class name as both
            // the type and the member name.
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(PDRAndroidEditorConfiguration), nameof(PDRAndroidEditorConfiguration));

            // get the /factory/defaults configuration
            _FactoryDefaults = new SpeechAirSDKDefaultConfigurationRepository();

            // add the settings
            AddSettings();
        }

        /// <summary>
        /// Product specific resource text prefix.
        /// </summary>
        protected override string ResourcePrefixText => "PDR";

        /// <summary>
        /// Builds the setting definitions.
        /// </summary>
        private void AddSettings()
        {
            // Private and called only from the constructor, so the list is built once per instance
            // and never rebuilt. Each text editor gets a maximum length: 200 for the server
            // address and EMSURL, 300 for the data list URL and mobile server URLs, 50 for mobile
            // server user names and passwords, 30 for the workflow entries, and 16 for the
            // encryption key. That last editor also gets the extra "EncryptionKeyLength" argument.
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(PDRAndroidEditorConfiguration), nameof(AddSettings));
            // The flag is read once, and both conditional sections use that same value, so the
            // mobile server and security sections are built or left out together. When the flag is
            // false, the array passed to AddRange holds null at those two positions. A change to
            // the flag after construction has no effect on an existing instance.
            bool encryptionKeyEnabled = ConfigurationManager.IsSecuritySettingsEnabled();
            // The array has nine entries in this order: General, AudioSettings,
            // ForwardingSpeechLive, ForwardingSpeechExecEnterprise, ForwardingMobileServer,
            // ForwardingDictationHub, ForwardingEmail, Workflow and Security. Some editor names
            // come from SettingNames constants and others are literal strings. The mobile server
            // section holds five locked groups of URL, user name and password. All five groups
            // reuse the SDK property names "MobileServer.URL", "MobileServer.Username" and
            // "MobileServer.Password". In the same way, the twenty Author, Worktype and Category
            // rows each share one SDK name per list: "Authors", "Worktypes" or "Categories".
            this.Settings.AddRange(
             new ISetting[]
             {
                 #region General
                 new CollapsibleSection(ResourcePrefixText, "General_Section", new ISetting[] {

                     EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.PDR_PRDMServerAddress, 200)
                        .SetValidator(ValidateInSDK), _FactoryDefaults),
                     EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.PDR_PRDMServerPollInterval, EnumCellEditor.GetEnumSpec<TimeInterval>().SetValidator(ValidateInSDK), null), _FactoryDefaults),
                     EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DataListURL, 300)
                        .SetValidator(ValidateInSDK), _FactoryDefaults),
                     EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DataListRefreshInterval, EnumCellEditor.GetEnumSpec<TimeInterval>().SetValidator(ValidateInSDK), null), _FactoryDefaults),
                     EditorRowFactory.Create(new IntWithListCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DataListVisibleColumn1, Enumerable.Range(1, 10), (value) => value.ToString()).SetValidator(ValidateInSDK), _FactoryDefaults),
                     EditorRowFactory.Create(new IntWithListCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DataListVisibleColumn2, Enumerable.Range(1, 10), (value) => value.ToString()).SetValidator(ValidateInSDK), _FactoryDefaults),
                     EditorRowFactory.Create(new IntWithListCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DataListAuthorColumn, Enumerable.Range(0, 11), null).SetValidator(ValidateInSDK), _FactoryDefaults),
                     EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DeleteDictations, EnumCellEditor.GetEnumSpec<DeleteDictations>().SetValidator(ValidateInSDK), null), _FactoryDefaults),
                 }),
                #endregion

                #region AudioSettings
                new CollapsibleSection(ResourcePrefixText, "AudioSettings_Section", new ISetting[] {
                     EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.EditModeAndroid, EnumCellEditor.GetEnumSpec<EditModeAndroid>().SetValidator(ValidateInSDK), null), _FactoryDefaults),
                }),
                #endregion

                #region Forwarding_SpeechLive
                new CollapsibleSection(ResourcePrefixText, "ForwardingSpeechLive_Section", new ISetting[] {
                     EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.SpeechLiveEnabled).SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                #endregion

                #region Forwarding_SpeechExecEnterprise
                new CollapsibleSection(ResourcePrefixText, "ForwardingSpeechExecEnterprise_Section", new ISetting[] {
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "EMSURL", 200).SetValidator(ValidateInSDK), _FactoryDefaults ),
                 }),
                #endregion

                #region Forwarding_MobileServer
                encryptionKeyEnabled ? new CollapsibleSection(ResourcePrefixText, "ForwardingMobileServer_Section",
                 new ISetting[] {
                     new LockedSynchronizedSection(new ISetting[]{
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer1URL", 300)
                            .WithSDKPropertyName("MobileServer.URL")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer1Username", 50 )
                             .WithSDKPropertyName("MobileServer.Username")
                             .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer1Password", 50 )
                            .WithSDKPropertyName("MobileServer.Password")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                     }),
                     new LockedSynchronizedSection(new ISetting[]{
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer2URL", 300)
                            .WithSDKPropertyName("MobileServer.URL")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer2Username", 50 )
                             .WithSDKPropertyName("MobileServer.Username")
                             .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer2Password", 50 )
                            .WithSDKPropertyName("MobileServer.Password")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                     }),
                     new LockedSynchronizedSection(new ISetting[]{
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer3URL", 300)
                            .WithSDKPropertyName("MobileServer.URL")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer3Username", 50 )
                             .WithSDKPropertyName("MobileServer.Username")
                             .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer3Password", 50 )
                            .WithSDKPropertyName("MobileServer.Password")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                     }),
                     new LockedSynchronizedSection(new ISetting[]{
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer4URL", 300)
                            .WithSDKPropertyName("MobileServer.URL")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer4Username", 50 )
                             .WithSDKPropertyName("MobileServer.Username")
                             .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer4Password", 50 )
                            .WithSDKPropertyName("MobileServer.Password")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                     }),
                     new LockedSynchronizedSection(new ISetting[]{
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer5URL", 300)
                            .WithSDKPropertyName("MobileServer.URL")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer5Username", 50 )
                             .WithSDKPropertyName("MobileServer.Username")
                             .SetValidator(ValidateInSDK), _FactoryDefaults ),
                         EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "MobileServer5Password", 50 )
                            .WithSDKPropertyName("MobileServer.Password")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                     }),
                 }) : null,
                #endregion

                 #region Forwarding_DictationHub
                 new CollapsibleSection(ResourcePrefixText, "ForwardingDictationHub_Section", new ISetting[] {
                     EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.DictationHubEnabled).SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                #endregion

                #region Forwarding_Email
                new CollapsibleSection(ResourcePrefixText, "ForwardingEmail_Section", new ISetting[] {
                     EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, GALNENIA.SpeechAir.SDK.SettingNames.EmailSendingEnabled).SetValidator(ValidateInSDK), _FactoryDefaults),
                }),
                #endregion

                #region Workflow
                 new CollapsibleSection(ResourcePrefixText, "Workflow_Section", new ISetting[] {
                    new LockedSynchronizedSection(new ISetting[]{
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author1", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author2", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author3", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author4", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author5", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author6", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author7", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author8", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author9", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author10", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author11", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author12", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author13", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author14", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author15", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author16", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author17", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author18", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author19", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Author20", 30)
                                .WithSDKPropertyName("Authors")
                                .SetValidator(ValidateInSDK), _FactoryDefaults ),
                    }),
                    EditorRowFactory.Create(new UIntWithListCellEditor(ResourcePrefixText, "DefaultAuthorIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)), null)
                          .SetValidator(ValidateInSDK), _FactoryDefaults ),

                    new LockedSynchronizedSection(new ISetting[]{
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype1", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype2", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype3", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype4", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype5", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype6", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype7", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype8", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype9", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype10", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype11", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype12", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype13", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype14", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype15", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype16", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype17", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype18", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype19", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Worktype20", 30)
                            .WithSDKPropertyName("Worktypes")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                    }),
                    EditorRowFactory.Create(new UIntWithListCellEditor(ResourcePrefixText, "DefaultWorktypeIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)), null)
                          .SetValidator(ValidateInSDK), _FactoryDefaults ),

                    new LockedSynchronizedSection(new ISetting[]{
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category1", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category2", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category3", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category4", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category5", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category6", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category7", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category8", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category9", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category10", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category11", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category12", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category13", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category14", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category15", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category16", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category17", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category18", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category19", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),

                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "Category20", 30)
                            .WithSDKPropertyName("Categories")
                            .SetValidator(ValidateInSDK), _FactoryDefaults ),
                    }),
                    EditorRowFactory.Create(new UIntWithListCellEditor(ResourcePrefixText, "DefaultCategoryIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x)), null)
                          .SetValidator(ValidateInSDK), _FactoryDefaults ),
                }),
                #endregion

                encryptionKeyEnabled ? new CollapsibleSection(
                    ResourcePrefixText,
                    "Security_Section",
                    new ISetting[] {
                        EditorRowFactory.Create(new TextCellEditor(ResourcePrefixText, "EncryptionKey", 16, "EncryptionKeyLength")
                                .SetValidator(ValidateInSDK), _FactoryDefaults)}) : null

             }); // Add
        }
    }
}
