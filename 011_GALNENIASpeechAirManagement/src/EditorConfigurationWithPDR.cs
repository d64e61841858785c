/*
 * Builds the editor rows for a dictation recorder's configuration on top of the rows its base
 * class supplies. The constructor calls the base with false, then runs the OS settings builder and
 * the recorder builder in that order. The recorder builder creates one
 * SpeechAirManagementConfigurationRepository and hands it to every row it makes, so all its cells
 * read and write one ZentevikDictationRecorderConfiguration. Those rows form a header and
 * collapsible sections, and it appends them to the inherited Settings list. Repeated list entries
 * sit in locked synchronized sections and share one SDK property name. A ValueChanged handler on
 * the slider cell sets the replacement text of the hideable wrapper around the smart button cell.
 */
using System;
using System.Linq;
using NLog;
using GALNENIA.ConfigurationEditor;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.SDK;
using sac = GALNENIA.SpeechAir.Common;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// Includes configuration settings for the PDR.
    /// </summary>
    internal class EditorConfigurationWithPDR : EditorConfigurationWithoutPDR
    {
        /// <summary>
        /// Static, so every instance shares one logger. NLog's GetCurrentClassLogger names it after
        /// the declaring class, so the entries from the constructor and from the builder below
        /// appear under this class's name. It comes from SDKLog.Factory, and both SDKLog.Enter
        /// calls in this class pass it.
        /// </summary>
        private static ILogger logger = global::GALNENIA.SpeechAir.Common.SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// Passed as the first argument to the header row, to every collapsible section and to
        /// every cell editor built here, so changing it changes what all of them receive at once.
        /// GetEnumDisplayText does not use it: it passes the literal "Settings_PDR" to
        /// Res.GetString, so changing this constant alone leaves that lookup unchanged.
        /// </summary>
        private const string ResourcePrefixText = "PDR";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EditorConfigurationWithPDR()
            : base(false)
        {
            // Logs entry into the constructor under the class logger before any row is built. By
            // this point base(false) has already run, because in C# the base constructor call
            // finishes before the derived constructor body starts.
            SDKLog.Enter(logger, "EditorConfigurationWithPDR");
            // Runs before the recorder builder, and the recorder builder appends its rows with
            // AddRange. Anything this call adds to Settings therefore comes ahead of the recorder
            // header and sections. Swapping the two calls would change the order of the rows
            // Settings holds.
            AddSpeechAirOSSettings();
            // Runs last. Each call creates a new repository over a new
            // ZentevikDictationRecorderConfiguration, so calling it a second time would append a
            // second, separate set of rows bound to a second configuration object.
            AddZentevikDictationRecorderSettings();
        }

        /// <summary>
        /// Builds the pieces in a fixed order: the repository first, then the smart button cell and
        /// its hideable wrapper, then the slider cell, whose handler refers to that wrapper, and
        /// only then the rows. The handler captures smartButtonContainerCell in a closure, so the
        /// wrapper must exist before the subscription. Both cells then become consecutive rows of
        /// the General section, with the slider row first. Every other cell is created inline where
        /// it is wrapped in a row. The result is one header row followed by nine collapsible
        /// sections, appended in the order written.
        /// </summary>
        private void AddZentevikDictationRecorderSettings()
        {
            // Logs entry under this method's name through the same logger, so in a log this entry
            // follows the constructor's.
            SDKLog.Enter(logger, "AddZentevikDictationRecorderSettings");
            // This single repository is passed to every row built below, so all sections read and
            // write the same ZentevikDictationRecorderConfiguration instance. The null arguments
            // are passed through as given, and the trailing true is passed as its third argument.
            var configurationRepository = new SpeechAirManagementConfigurationRepository(null, new ZentevikDictationRecorderConfiguration(null), true);

            // Create a PDR specific editor for the smart button
            var smartButtonCell = new EnumCellEditor(ResourcePrefixText, "SmartButton", EnumCellEditor.GetEnumSpec<SmartButton>().SetValidator(ValidateInSDK));

            // The smart button must be hidden, unless the SliderConfiguration specifies that it must be shown.
            var smartButtonContainerCell = new HideableCellEditor<object>(smartButtonCell);

            // Edit the Slider configuration (which defines the configuration of the smart button).
            var sliderConfigurationCell = new EnumCellEditor(ResourcePrefixText, "SliderConfiguration", EnumCellEditor.GetEnumSpec<SliderConfiguration>().SetValidator(ValidateInSDK));
            // The handler receives the new value as object and unboxes it to SliderConfiguration.
            // A null value throws NullReferenceException at this cast, and a boxed value of
            // another type throws InvalidCastException, both before the switch is reached. The
            // handler closes over smartButtonContainerCell, so each change updates that one
            // wrapper.
            sliderConfigurationCell.ValueChanged += value =>
            {
                // If the value of the slider configuration has changed, replace the text of the cell containing the SmartButton.

                var sliderConfiguration = (SliderConfiguration)value;
                // Accepts only the three labelled members. An enum variable can hold any value of
                // its underlying type, so an integer cast to SliderConfiguration that matches none
                // of the three falls to the default branch and throws.
                switch (sliderConfiguration)
                {
                    // The SDK's slider configurations are colour schemes of the record and playback indication
                    // (International, Zentevik, German); none of them is a pull-to-record mode, so each one leaves
                    // the smart button choice editable. A null ReplacementText lets the hideable container show
                    // the smart button editor itself.
                    case SliderConfiguration.International:
                    // Case labels stacked with no statements between them share the body below, so
                    // Zentevik, like International and German, reaches the same assignment.
                    case SliderConfiguration.Zentevik:
                    // Last label of the shared group. A member added here would be routed to the
                    // same assignment with no further code.
                    case SliderConfiguration.German:
                        // Assigning null rather than a string clears any replacement text the
                        // container holds. Every accepted slider value takes this path, so none of
                        // them sets a non-null text here.
                        smartButtonContainerCell.ReplacementText = null;
                        // Ends the shared case group. C# does not allow control to fall from a
                        // case section with statements into the next one, so this break is
                        // required before the default label.
                        break;
                    // Reached for any value that matches none of the three labels above, including
                    // any member of SliderConfiguration that has no case label here.
                    default:
                        // Throws from inside the ValueChanged handler, so the exception propagates
                        // to whatever raised the event. The message embeds the value through
                        // string.Format, which formats the boxed enum with ToString: that gives
                        // the member name for a named value and its number for an unnamed one.
                        throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown slider configuration value: {0}", value));
                }
            };

            // Appends every recorder row in one call, after whatever Settings already holds. Each
            // row comes from EditorRowFactory.Create<T> with a cell and the shared repository. T
            // matches the cell: string for text, object for enums, int or uint for list cells,
            // bool for booleans. WithSDKPropertyName maps several rows to one SDK property: four
            // rows to "RecordScreenTexts", twenty rows to "Authors", and all five mobile server
            // groups to the same three names. Range(0, 21) offers 0 to 20 for each default index,
            // one more than its twenty entries. Range(1, 10) gives 1 to 10, Range(0, 11) gives 0
            // to 10, and Range(0, 5) gives 0 to 4.
            Settings.AddRange(new ISetting[]
            {
                // General
                new HeaderRow(ResourcePrefixText, "Header", true),

                new CollapsibleSection(
                    ResourcePrefixText,
                    "General_Section",
                    new ISetting[]
                    {
                        //GALNENIA_SpeechAir_UserManual_DictationDataList
                        EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "DataListURL", 300).SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "DataListRefreshInterval", EnumCellEditor.GetEnumSpec<TimeInterval>().SetValidator(ValidateInSDK)), configurationRepository),
                        EditorRowFactory.Create<int>(new IntWithListCellEditor(ResourcePrefixText, "DataListVisibleColumn1", Enumerable.Range(1, 10), value => value.ToString()).SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<int>(new IntWithListCellEditor(ResourcePrefixText, "DataListVisibleColumn2", Enumerable.Range(1, 10), value => value.ToString()).SetValidator(ValidateInSDK), configurationRepository),

                        // If the user doesn't work with authors, but still wants to use data lists, then she may want to configure the data lists so that they show #dictations, #errors, state and date of availability of the dictations.
                        // It is sufficient to configure DataListVisibleColumn1 = #dictations, DataListVisibleColumn2 = #errors and DataListAuthorColumn = 0.
                        // Example: first column = #dictations and second column = #errors:
                        // Index  Column (zero-based)  Meaning
                        // 6      index 5              State of the selected dictation
                        // 7      index 6              Date of availability of the selected dictation
                        // 8      index 7              #Dictations of the author of the selected dictation
                        // 9      index 8              #Errors of the author of the selected dictation
                        // 1      index 0              #Dictations
                        // 2      index 1              #Errors
                        EditorRowFactory.Create<int>(new IntWithListCellEditor(ResourcePrefixText, "DataListAuthorColumn", Enumerable.Range(0, 11)).SetValidator(ValidateInSDK), configurationRepository),

                        // Record
                        EditorRowFactory.Create<object>(sliderConfigurationCell, configurationRepository),
                        EditorRowFactory.Create<object>(smartButtonContainerCell, configurationRepository),

                        // Dictation screen text 1st button
                        // GALNENIA_SpeechAir_UserManual_DictationSmarButtonNoFunc
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "RecordScreenText1", EnumCellEditor.GetEnumSpec<RecordScreenText>().SetValidator(ValidateInSDK), GetEnumDisplayText<RecordScreenText>).WithSDKPropertyName("RecordScreenTexts"), configurationRepository),

                        // Dictation screen text 2nd button
                        // GALNENIA_SpeechAir_UserManual_DictationSmarButtonRec
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "RecordScreenText2", EnumCellEditor.GetEnumSpec<RecordScreenText>().SetValidator(ValidateInSDK), GetEnumDisplayText<RecordScreenText>).WithSDKPropertyName("RecordScreenTexts"), configurationRepository),

                        // Dictation screen text 3rd button
                        // GALNENIA_SpeechAir_UserManual_DictationSmarButtonStat
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "RecordScreenText3", EnumCellEditor.GetEnumSpec<RecordScreenText>().SetValidator(ValidateInSDK), GetEnumDisplayText<RecordScreenText>).WithSDKPropertyName("RecordScreenTexts"), configurationRepository),

                        // Dictation screen text 4th button
                        // GALNENIA_SpeechAir_UserManual_DictationSmarButtonSes
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "RecordScreenText4", EnumCellEditor.GetEnumSpec<RecordScreenText>().SetValidator(ValidateInSDK), GetEnumDisplayText<RecordScreenText>).WithSDKPropertyName("RecordScreenTexts"), configurationRepository),

                        // Delete dictations
                        //GALNENIA_SpeechAir_UserManual_DeleteDictations
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "DeleteDictations", EnumCellEditor.GetEnumSpec<DeleteDictations>().SetValidator(ValidateInSDK)), configurationRepository),

                        // Send dictations at end of logical line
                        //GALNENIA_SpeechAir_UserManual_SENDATEOL
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "SendAfterEOLEnabled").SetValidator(ValidateInSDK), configurationRepository)
                    }),

                // Audio Settings section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "AudioSettings_Section",
                    new ISetting[]
                    {
                        // Voice Activation
                        // GALNENIA_SpeechAir_UserManual_VoiceActivation_unlock
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "VoiceActivationEnabled").SetValidator(ValidateInSDK), configurationRepository),

                        // Edit mode
                        // GALNENIA_SpeechAir_UserManual_Mode_unlock
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "EditMode", EnumCellEditor.GetEnumSpec<EditMode>().SetValidator(ValidateInSDK)), configurationRepository),

                        // Microphone sensitivity
                        // GALNENIA_SpeechAir_UserManual_Sensitivity_unlock
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "MicrophoneSensitivity", EnumCellEditor.GetEnumSpec<MicrophoneSensitivity>().SetValidator(ValidateInSDK)), configurationRepository),

                        // Microphone directivity
                        // GALNENIA_SpeechAir_UserManual_Directivity_unlock
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "MicrophoneDirectivityInHand", EnumCellEditor.GetEnumSpec<MicrophoneDirectivity>().SetValidator(ValidateInSDK), GetEnumDisplayText<MicrophoneDirectivity>), configurationRepository),
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "MicrophoneDirectivityOnDesk", EnumCellEditor.GetEnumSpec<MicrophoneDirectivity>().SetValidator(ValidateInSDK), GetEnumDisplayText<MicrophoneDirectivity>), configurationRepository),

                        // Record notification beep
                        // GALNENIA_SpeechAir_UserManual_RecordingNotificationBeep
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "RecordNotificationBeepEnabled").SetValidator(ValidateInSDK), configurationRepository),

                        // Jump back duration
                        // GALNENIA_SpeechAir_UserManual_JumpBackDuration_unlock
                        EditorRowFactory.Create<int>(new IntWithListCellEditor(ResourcePrefixText, "JumpBackTime", Enumerable.Range(0, 5)).SetValidator(ValidateInSDK), configurationRepository),

                        // Audio format code
                        // GALNENIA_SpeechAir_UserManual_AUDIOTYP
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "AudioFormat", EnumCellEditor.GetEnumSpec<AudioFormat>().SetValidator(ValidateInSDK)), configurationRepository)
                    }),

                // Network Share section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "NetworkShare_Section",
                    new ISetting[]
                    {
                        EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "NetworkShare_Path", 300).WithSDKPropertyName("NetworkShare.Path").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "NetworkShare_Username", 50).WithSDKPropertyName("NetworkShare.Username").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "NetworkShare_Password", 100).WithSDKPropertyName("NetworkShare.Password").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "NetworkShare_SubfolderType", EnumCellEditor.GetEnumSpec<NetworkShareSubfolderType>().SetValidator(ValidateInSDK)).WithSDKPropertyName("NetworkShare.SubfolderType"), configurationRepository),
                    }),

                // Email Forwarding section
                // GALNENIA_SpeechAir_UserManual_SendDictationToEmail_unlock
                new CollapsibleSection(
                    ResourcePrefixText,
                    "ForwardingEmail_Section",
                    new[]
                    {
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "EmailSendingEnabled").SetValidator(ValidateInSDK), configurationRepository),
                    }),

                // Mobile Server Forwarding section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "ForwardingMobileServer_Section",
                    new[]
                    {
                        // 1st forwarding URL
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer1URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer1Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer1Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), configurationRepository)
                        }),

                        // 2nd forwarding URL
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer2URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer2Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer2Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), configurationRepository)
                        }),

                        // 3rd forwarding URL
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer3URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer3Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer3Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), configurationRepository)
                        }),

                        // 4th forwarding URL
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer4URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer4Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer4Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), configurationRepository)
                        }),

                        // 5th forwarding URL
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer5URL", 300).WithSDKPropertyName("MobileServer.URL").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer5Username", 50).WithSDKPropertyName("MobileServer.Username").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "MobileServer5Password", 50).WithSDKPropertyName("MobileServer.Password").SetValidator(ValidateInSDK), configurationRepository)
                        }),
                    }),
                
                // Dictation Hub Forwarding section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "ForwardingDictationHub_Section",
                    new[]
                    {
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "DictationHubEnabled").SetValidator(ValidateInSDK), configurationRepository),
                    }),
                
                // SpeechLive Forwarding section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "ForwardingSpeechLive_Section",
                    new[]
                    {
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "SpeechLiveEnabled").SetValidator(ValidateInSDK), configurationRepository),
                    }),
                
                // Workflow section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "Workflow_Section",
                    new ISetting[]
                    {
                        // Author section
                        // SpeechAir_UserManual_PresetLists_unlock
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author1", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author2", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author3", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author4", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author5", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author6", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author7", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author8", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author9", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author10", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author11", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author12", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author13", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author14", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author15", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author16", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author17", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author18", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author19", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Author20", 30).WithSDKPropertyName("Authors").SetValidator(ValidateInSDK), configurationRepository)
                        }),
                        EditorRowFactory.Create<uint>(new UIntWithListCellEditor(ResourcePrefixText, "DefaultAuthorIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), configurationRepository),

                        // Worktype section
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype1", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype2", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype3", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype4", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype5", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype6", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype7", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype8", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype9", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype10", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype11", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype12", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype13", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype14", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype15", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype16", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype17", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype18", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype19", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Worktype20", 30).WithSDKPropertyName("Worktypes").SetValidator(ValidateInSDK), configurationRepository)
                        }),
                        EditorRowFactory.Create<uint>(new UIntWithListCellEditor(ResourcePrefixText, "DefaultWorktypeIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), configurationRepository),

                        // Category section
                        // GALNENIA_SpeechAir_UserManual_PresetLists_unlock
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category1", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category2", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category3", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category4", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category5", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category6", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category7", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category8", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category9", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category10", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category11", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category12", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category13", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category14", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category15", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category16", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category17", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category18", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category19", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Category20", 30).WithSDKPropertyName("Categories").SetValidator(ValidateInSDK), configurationRepository)
                        }),
                        EditorRowFactory.Create<uint>(new UIntWithListCellEditor(ResourcePrefixText, "DefaultCategoryIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), configurationRepository),

                        // Deliveries section
                        new LockedSynchronizedSection(new []
                        {
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery1", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery2", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery3", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery4", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery5", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery6", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery7", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery8", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery9", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery10", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery11", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery12", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery13", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery14", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery15", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery16", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery17", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery18", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery19", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository),
                            EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "Delivery20", 30).WithSDKPropertyName("Deliveries").SetValidator(ValidateInSDK), configurationRepository)
                        }),
                        EditorRowFactory.Create<uint>(new UIntWithListCellEditor(ResourcePrefixText, "DefaultDeliveryIndex", Enumerable.Range(0, 21).Select(x => Convert.ToUInt32(x))).SetValidator(ValidateInSDK), configurationRepository),

                        // Mandatory
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "MandatoryAuthorEnabled").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "MandatoryWorktypeEnabled").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "MandatoryCategoryEnabled").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "MandatoryBarcodeEnabled").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "MandatoryDataListEnabled").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "MandatoryDeliveryEnabled").SetValidator(ValidateInSDK), configurationRepository)
                    }),

                // Security section
                new CollapsibleSection(
                    ResourcePrefixText,
                    "Security_Section",
                    new ISetting[]
                    {
                        EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "UseEncryption").SetValidator(ValidateInSDK), configurationRepository),
                        EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "EncryptionKey", length: 16, disabledWhenConfigName: "EncryptionKeyLength").SetValidator(ValidateInSDK), configurationRepository)
                    }),
            });
        }

        // Get the display text of an Enum defined in this file, using the resources of this file.
        private string GetEnumDisplayText<ENUMTYPE>(object value)
        {
            // Example: <data name="Settings_PDR_RecordScreenText_TextInput">
            return Res.GetString("Settings_PDR", typeof(ENUMTYPE).Name, value.ToString());
        }
    }
}
