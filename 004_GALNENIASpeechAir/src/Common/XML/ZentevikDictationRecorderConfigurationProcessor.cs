/*
 * Reads a recorder configuration from an XML stream and works in one of two ways, depending on
 * whether a destination stream was given. Without one, it loads every parsed setting into a
 * ZentevikDictationRecorderConfiguration. With one, it writes an in-XML document that holds only
 * the settings whose value or lock state differ between the configuration object and the file.
 * Process runs the steps in a fixed order: it reads the root, handles the base fields, creates the
 * destination document when needed, then runs the simple, list, network share and mobile server
 * handlers. Each handler appends its own Setting element to the shared _DestinationInXml.
 * ConfigurationType decides which settings are read at all, and for some ids which configuration
 * property receives them. Failures inside Process's try block surface as a
 * ConfigurationParseException.
 */
namespace GALNENIA.SpeechAir.Common.XML
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using NLog;
    using GALNENIA.SpeechAir.Common.Configuration;
    using GALNENIA.SpeechAir.Common.Configuration.Setting;
    using GALNENIA.SpeechAir.SDK;

    /// <summary>Process an in-xml of a Zentevik Dictation Recorder configuration.</summary>
    internal class ZentevikDictationRecorderConfigurationProcessor : OutConfigurationProcessorBase
    {
        /// <summary>Logger object for logging.</summary>
        private static readonly ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>PDR or iOS</summary>
        private ConfigurationType _StorageOf_ConfigurationType = ConfigurationType.SpeechAirPDR;

        /// <summary>
        /// Speech Air Server connection type (PDR or iOS): this property influences slightly the behavior of the parser:
        /// the PDR configuration file contains some additional fields
        /// </summary>
        internal ConfigurationType ConfigurationType
        {
            // Defaults to SpeechAirPDR through the backing field, so a new processor parses the
            // PDR set of settings until told otherwise.
            get => _StorageOf_ConfigurationType;
            set
            {
                // SpeechAir is the one value refused here. Assigning it throws a plain Exception
                // and leaves the previous type in place, because the field is only written after
                // this check.
                if (value == ConfigurationType.SpeechAir)
                {
                    throw new Exception("TODO invalid PDR config type!");
                }

                _StorageOf_ConfigurationType = value;
            }
        }

        /// <summary>Constructor.</summary>
        /// <param name="destinationInStream">Where to write the InXML. If null, the processed
        /// configuration is saved into the configuration object.</param>
        public ZentevikDictationRecorderConfigurationProcessor(Stream destinationInStream = null) : base(destinationInStream)
        {
        }

        /// <summary>Parse the out-XML stream with the Zentevik Dictation Recorder configuration.</summary>
        /// <param name="config">Zentevik Dictation Recorder configuration: output parameter.</param>
        /// <param name="sourceStream">Where to read the OutXML.</param>
        /// <returns>Whether any InXML has been produced.</returns>
        /// <exception cref="ConfigurationParseException">If the parse fails.</exception>
        public bool Process(ZentevikDictationRecorderConfiguration config, Stream sourceStream)
        {
            // The log entry is written before the try block, so it is outside the wrapped failure
            // path.
            SDKLog.Enter(logger, nameof(Process), null, Array.Empty<object>());

            // Everything below runs inside this block so that any exception reaches the catch and
            // is rethrown as a ConfigurationParseException with the original as inner exception.
            // This includes InvalidSettingException from the setting handlers and errors from the
            // base parsing helpers.
            try
            {
                // Parse root
                var root = GetRootElement(sourceStream);

                // The flag is taken from the whole root before any single setting is processed.
                config.AnySettingLocked = AnySettingLocked(root);

                // Passing ConfigurationType lets the base parsing see the same mode that later
                // selects which settings exist.
                ParseConfigurationBase(config, root, ConfigurationType);

                // Create in XML root if needed
                if (_DestinationInStream != null)
                {
                    // The destination document must exist before any handler runs, because every
                    // handler that decides to emit a Setting element appends it to
                    // _DestinationInXml.Root. Its root carries config.Id as read after the base
                    // parsing above.
                    _DestinationInXml = CreateDestinationInXmlRoot(config.Id);
                }

                // Simple settings go first, so their Setting elements precede the list, share and
                // server elements in the written document. Element order in the output follows
                // this call order exactly.
                ProcessSimpleSettings(config, root);

                // Specific ConfigurationType.PDR settings
                ProcessFixedSizeStringListSetting(config.Authors, root, "Authors");
                // Authors, Categories and Worktypes are read in every mode, each as a list of
                // twenty items named Item1 to Item20.
                ProcessFixedSizeStringListSetting(config.Categories, root, "Categories");
                ProcessFixedSizeStringListSetting(config.Worktypes, root, "Worktypes");
                // valid only in PDR mode
                if (ConfigurationType == ConfigurationType.SpeechAirPDR)
                {
                    // The Delivery list, and the network share below, are read only in the PDR
                    // layout. In other modes they are neither read from the file nor written, so
                    // the configuration keeps whatever it already held for them.
                    ProcessFixedSizeStringListSetting(config.Deliveries, root, "Delivery");
                }

                // valid only in PDR mode
                if (ConfigurationType == ConfigurationType.SpeechAirPDR)
                {
                    // ProcessNetworkShareSetting runs only here, in PDR mode.
                    ProcessNetworkShareSetting(config.NetworkShare, root);
                }

                // these settings are valid for all configuration types
                ProcessMobileServerSetting(config.MobileServers[1], root, "MobileServer1");
                // The mobile servers are addressed by indexes 1 to 5, matching the ids
                // MobileServer1 to MobileServer5, and are read in every configuration type.
                ProcessMobileServerSetting(config.MobileServers[2], root, "MobileServer2");
                ProcessMobileServerSetting(config.MobileServers[3], root, "MobileServer3");
                ProcessMobileServerSetting(config.MobileServers[4], root, "MobileServer4");
                ProcessMobileServerSetting(config.MobileServers[5], root, "MobileServer5");

                // Without a destination stream the result is false whatever was parsed. With one,
                // it is true when at least one Setting element was appended. A file that matches
                // the configuration still gets a root-only document saved, and false is returned.
                if (_DestinationInStream != null)
                {
                    // The document is saved only after all handlers have run, so a failure in any
                    // handler means nothing is written to the stream.
                    _DestinationInXml.Save(_DestinationInStream);
                }

                // return true only if there is any content in the resulting destination (even if no config.Id is set)
                return (_DestinationInStream != null) && _DestinationInXml.Root.Elements().Count() > 0;
            }
            catch (Exception ex)
            {
                // The message is fixed. The specific setting id, when one is known, travels in the
                // inner InvalidSettingException.
                throw new ConfigurationParseException("Zentevik Dictation Recorder configuration parse failed.", ex);
            }
        }

        /// <summary>Process Zentevik Dictation Recorder configuration simple settings.</summary>
        /// <param name="config">Zentevik Dictation Recorder configuration.</param>
        /// <param name="root">Root XML element.</param>
        private void ProcessSimpleSettings(ZentevikDictationRecorderConfiguration config, XElement root)
        {
            // PRDM address, poll interval and EMSURL are read only in PRDMServerMode and
            // PRDMUpdaterClientMode; any other AccessMode, as it stands on config after the base
            // parsing, skips all three. The updater-client branch passes each setting's own
            // default value as the extra argument, while server mode passes it only for EMSURL.
            // The DataList settings below pass the result of GetIOSDefaultValue instead.
            SDKLog.Enter(logger, nameof(ProcessSimpleSettings), null, Array.Empty<object>());

            // PRDM Server connection specific settings
            if (config.AccessMode == SpeechAirControlAccessMode.PRDMServerMode)
            {
                // Address
                ProcessSimpleSetting(
                    config.PRDMServerAddress,
                    root,
                    "PRDMServerAddress");

                // Poll interval
                ProcessSimpleSetting(
                    config.PRDMServerPollInterval,
                    root,
                    "PRDMServerPollInterval");

                // EMSURL
                ProcessSimpleSetting(
                    config.EMSURL,
                    root,
                    "EMSURL", new[] { config.EMSURL.DefaultValue });
            }
            else if (config.AccessMode == SpeechAirControlAccessMode.PRDMUpdaterClientMode)
            {
                // Address
                ProcessSimpleSetting(
                    config.PRDMServerAddress,
                    root,
                    "PRDMServerAddress"
                    , new[] { config.PRDMServerAddress.DefaultValue });

                // Poll interval

                ProcessSimpleSetting(
                    config.PRDMServerPollInterval,
                    root,
                    "PRDMServerPollInterval"
                    , new[] { config.PRDMServerPollInterval.DefaultValue });

                // EMSURL
                ProcessSimpleSetting(
                    config.EMSURL,
                    root,
                    "EMSURL", new[] { config.EMSURL.DefaultValue });
            }

            // DataListAuthorColumn
            ProcessSimpleSetting(
                config.DataListAuthorColumn,
                root,
                "DataListAuthorColumn", GetIOSDefaultValue((int)config.DataListAuthorColumn.DefaultValue));

            // DataListRefreshInterval
            ProcessSimpleSetting(
                config.DataListRefreshInterval,
                root,
                "DataListRefreshInterval", GetIOSDefaultValue(config.DataListRefreshInterval.DefaultValue));

            // DataListURL
            ProcessSimpleSetting(
                config.DataListURL,
                root,
                "DataListURL", GetIOSDefaultValue(config.DataListURL.DefaultValue));

            // DataListVisibleColumn1
            ProcessSimpleSetting(
                config.DataListVisibleColumn1,
                root,
                "DataListVisibleColumn1", GetIOSDefaultValue(config.DataListVisibleColumn1.DefaultValue));

            // DataListVisibleColumn2
            ProcessSimpleSetting(
                config.DataListVisibleColumn2,
                root,
                "DataListVisibleColumn2", GetIOSDefaultValue(config.DataListVisibleColumn2.DefaultValue));

            // DefaultAuthorIndex
            ProcessSimpleSetting(
                config.DefaultAuthorIndex,
                root,
                "DefaultAuthor");

            // DefaultCategoryIndex
            ProcessSimpleSetting(
                config.DefaultCategoryIndex,
                root,
                "DefaultCategory");

            // DefaultWorktypeIndex
            ProcessSimpleSetting(
                config.DefaultWorktypeIndex,
                root,
                "DefaultWorktype");

            // DeleteDictations
            if (ConfigurationType == ConfigurationType.iOSPVR)
            {
                // In iOSPVR mode the same DeleteDictations id is loaded into the separate
                // DeleteDictationsIOS property. Every other type uses DeleteDictations.
                ProcessSimpleSetting(
                    config.DeleteDictationsIOS,
                    root,
                    "DeleteDictations");
            }
            else
            {
                ProcessSimpleSetting(
                    config.DeleteDictations,
                    root,
                    "DeleteDictations");
            }

            // DictationHubEnabled
            ProcessSimpleSetting(
                config.DictationHubEnabled,
                root,
                "DictationHub");

            // EditMode
            if (ConfigurationType == ConfigurationType.SpeechAirPDR)
            {
                // EditMode also maps to two properties: EditMode for SpeechAirPDR, and
                // EditModeAndroid for any other type, iOSPVR included.
                ProcessSimpleSetting(
                    config.EditMode,
                    root,
                    "EditMode");
            }
            else
            {
                ProcessSimpleSetting(
                    config.EditModeAndroid,
                    root,
                    "EditMode");
            }

            // EmailSendingEnabled
            ProcessSimpleSetting(
                config.EmailSendingEnabled,
                root,
                "EmailSending");

            // EncryptionKey
            ProcessSimpleSetting(
                config.EncryptionKey,
                root,
                "EncryptionKey");

            // SpeechLiveEnabled
            ProcessSimpleSetting(
                config.SpeechLiveEnabled,
                root,
                "SpeechLive");

            // This block holds the mandatory-field, default delivery, audio, playback and button
            // settings that only the PDR layout reads. In other modes the matching config
            // properties stay untouched and nothing is emitted for them.
            if (ConfigurationType == ConfigurationType.SpeechAirPDR)
            {
                // MandatoryDataListEnabled
                ProcessSimpleSetting(
                    config.MandatoryDataListEnabled,
                    root,
                    "MandatoryDataList");

                // MandatoryDeliveryEnabled
                ProcessSimpleSetting(
                    config.MandatoryDeliveryEnabled,
                    root,
                    "MandatoryDelivery");

                // MandatoryAuthorEnabled
                ProcessSimpleSetting(
                    config.MandatoryAuthorEnabled,
                    root,
                    "MandatoryAuthor");

                // MandatoryBarcodeEnabled
                ProcessSimpleSetting(
                    config.MandatoryBarcodeEnabled,
                    root,
                    "MandatoryBarcode");

                // MandatoryCategoryEnabled
                ProcessSimpleSetting(
                    config.MandatoryCategoryEnabled,
                    root,
                    "MandatoryCategory");

                // MandatoryWorktypeEnabled
                ProcessSimpleSetting(
                    config.MandatoryWorktypeEnabled,
                    root,
                    "MandatoryWorktype");

                // DefaultDeliveryIndex
                ProcessSimpleSetting(
                    config.DefaultDeliveryIndex,
                    root,
                    "DefaultDelivery");

                // AudioFormat
                ProcessSimpleSetting(
                    config.AudioFormat,
                    root,
                    "AudioFormat");

                // JumpBackTime
                ProcessSimpleSetting(
                    config.JumpBackTime,
                    root,
                    "JumpBackTime");

                // RecordNotificationBeepEnabled
                ProcessSimpleSetting(
                    config.RecordNotificationBeepEnabled,
                    root,
                    "RecordNotificationBeep");

                // SendAfterEOLEnabled
                ProcessSimpleSetting(
                    config.SendAfterEOLEnabled,
                    root,
                    "SendAfterEOL");

                // SliderConfiguration
                ProcessSimpleSetting(
                    config.SliderConfiguration,
                    root,
                    "SliderConfiguration");

                // SmartButton
                ProcessSimpleSetting(
                    config.SmartButton,
                    root,
                    "SmartButton");
            }

            // VoiceActivation is shared by PDR and iOSPVR and skipped for every other type.
            if ((ConfigurationType == ConfigurationType.SpeechAirPDR) || (ConfigurationType == ConfigurationType.iOSPVR))
            {
                // VoiceActivationEnabled
                ProcessSimpleSetting(
                    config.VoiceActivationEnabled,
                    root,
                    "VoiceActivation");
            }

            // Microphone, encryption and the four record screen texts are PDR only. The texts use
            // indexes 1 to 4 to match RecordScreenText1 to RecordScreenText4.
            if (ConfigurationType == ConfigurationType.SpeechAirPDR)
            {
                // MicrophoneSensitivity
                ProcessSimpleSetting(
                    config.MicrophoneSensitivity,
                    root,
                    "MicrophoneSensitivity");

                // MicrophoneDirectivityInHand
                ProcessSimpleSetting(
                    config.MicrophoneDirectivityInHand,
                    root,
                    "MicrophoneDirectivityInHand");

                // MicrophoneDirectivityOnDesk
                ProcessSimpleSetting(
                    config.MicrophoneDirectivityOnDesk,
                    root,
                    "MicrophoneDirectivityOnDesk");

                // UseEncryption
                ProcessSimpleSetting(
                    config.UseEncryption,
                    root,
                    "UseEncryption");

                // RecordScreenText1
                ProcessSimpleSetting(
                    config.RecordScreenTexts[1],
                    root,
                    "RecordScreenText1");

                // RecordScreenText2
                ProcessSimpleSetting(
                    config.RecordScreenTexts[2],
                    root,
                    "RecordScreenText2");

                // RecordScreenText3
                ProcessSimpleSetting(
                    config.RecordScreenTexts[3],
                    root,
                    "RecordScreenText3");

                // RecordScreenText4
                ProcessSimpleSetting(
                    config.RecordScreenTexts[4],
                    root,
                    "RecordScreenText4");
            }

            // AudioQuality, PushToTalk and ApplicationCode are read only in iOSPVR mode.
            if (ConfigurationType == ConfigurationType.iOSPVR)
            {
                // AudioQuality
                ProcessSimpleSetting(
                    config.AudioQuality,
                    root,
                    "AudioQuality");

                // PushToTalkEnabled
                ProcessSimpleSetting(
                    config.PushToTalkEnabled,
                    root,
                    "PushToTalk");

                // ApplicationCode
                ProcessSimpleSetting(
                    config.ApplicationCode,
                    root,
                    "ApplicationCode");
            }
        }

        /// <summary>
        /// Returns the value in a one-element array in iOSPVR mode and an empty array in any other.
        /// For example, the DataListRefreshInterval default is passed as a single item on iOS and
        /// as zero items on PDR.
        /// </summary>
        private T[] GetIOSDefaultValue<T>(T value) =>
            ConfigurationType == ConfigurationType.iOSPVR
            ? new[] { value }
            : Array.Empty<T>();

        /// <summary>Process Zentevik Dictation Recorder configuration fixed size string list setting.</summary>
        /// <param name="setting">Container of the setting to process.</param>
        /// <param name="root">Root XML element.</param>
        /// <param name="settingId">Id of the setting to process.</param>
        protected void ProcessFixedSizeStringListSetting(
            CompositeSetting<IList<string>> setting,
            XElement root,
            string settingId)
        {
            // Handles one twenty-item string list. It parses the file's element into a scratch
            // setting, then either copies it into setting or, in in-XML mode, writes the full list
            // when the lock or any item differs.
            SDKLog.Enter(logger, nameof(ProcessFixedSizeStringListSetting), null, Array.Empty<object>());

            // The element lookup sits outside the try, so a lookup failure is not turned into an
            // InvalidSettingException here, only wrapped later by Process.
            var settingElem = GetSettingElementWithId(root, settingId, true);
            // A separate setting with the same property id and default receives the parsed state,
            // so setting keeps its current lock and list for the comparisons below.
            var parsedSetting = new CompositeSetting<IList<string>>(
                    setting.PropertyId, setting.DefaultValue, null);
            try
            {
                // Becomes true when at least one of the twenty parsed items differs from the
                // configuration's item at the same index. It stays false whenever setting.Value is
                // null.
                var settingOverwritten = false;
                ParseSettingBase(parsedSetting, settingElem);

                // The list is built around setting and the shared DefaultStringArray. Items are
                // then placed at positions 1 to 20, matching the attribute names.
                var settingValue = new FixedSize1BasedValidatedList<string>(
                    setting, ZentevikDictationRecorderConfiguration.DefaultStringArray);
                for (var i = 1; i <= 20; ++i)
                {
                    // Reads attribute ItemN for each position, e.g. Item7 when i is 7, and stores
                    // it at that position.
                    var listItem = ParseAttribute<string>(settingElem, $"Item{i}");
                    settingValue.SetItem(i, listItem);
                    // Strings compare by value here. A single differing item is enough to mark the
                    // whole list for output.
                    if ((setting.Value != null) && (settingValue[i] != setting.Value[i]))
                    {
                        settingOverwritten = true;
                    }
                }

                // The parsed list is stored on the scratch setting so both branches below read it
                // from one place.
                parsedSetting.Value = settingValue;

                // Stream-less mode treats the file as the source: its XML id, lock state and list
                // replace those on setting, and nothing is written.
                if (_DestinationInStream == null)
                {
                    // from OutXML
                    setting.XmlId = parsedSetting.XmlId;
                    // The lock goes through SetLocked, while the XML id and value are plain
                    // assignments.
                    setting.SetLocked(parsedSetting.Locked);
                    setting.Value = parsedSetting.Value;
                }
                else if ((parsedSetting.Locked != setting.Locked) || settingOverwritten)
                {
                    // from InXML
                    var elem = new XElement(
                        "Setting",
                        new XAttribute("ID", parsedSetting.XmlId));
                    // Reached only in in-XML mode when the lock or an item changed. The Locked
                    // attribute is added only in MasterLockEnabled mode, so elsewhere a lock-only
                    // change yields an element with just the ID and items.
                    if (setting.Context.Mode == SpeechAirControlMode.MasterLockEnabled)
                    {
                        // The lock text is lower-cased, so a boolean True is written as true.
                        elem.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                    }

                    // All twenty items are written even if only one differed, so the element
                    // always carries the complete list.
                    for (var i = 1; i <= 20; ++i)
                    {
                        // The values written come from config when it holds a list, otherwise from
                        // the file, so the document carries what the device should take on.
                        elem.Add(
                            new XAttribute(
                                $"Item{i}",
                                (setting.Value ?? parsedSetting.Value)[i].ToString()));
                    }

                    var destinationInRoot = _DestinationInXml.Root;
                    // Elements are appended in processing order to the document created in
                    // Process. This line is never reached without a destination stream.
                    destinationInRoot.Add(elem);
                }
            }
            catch (Exception ex)
            {
                // The setting id is attached to the failure, which Process then wraps once more.
                throw InvalidSettingException.CreateFromSettingId(settingId, ex);
            }
        }

        /// <summary>Process Zentevik Dictation Recorder configuration dictation/voice command network share setting.</summary>
        /// <param name="setting">Container of the setting to process.</param>
        /// <param name="root">Root XML element.</param>
        protected void ProcessNetworkShareSetting(CompositeSetting<NetworkShare> setting, XElement root)
        {
            // Follows the same two-mode pattern as the list handler, for the single NetworkShare
            // element with password, path, subfolder type and username attributes.
            SDKLog.Enter(logger, nameof(ProcessNetworkShareSetting), null, Array.Empty<object>());

            // The id is fixed because only one network share element is read.
            var settingId = "NetworkShare";
            var settingElem = GetSettingElementWithId(root, settingId, true);
            var parsedSetting = new CompositeSetting<NetworkShare>(setting.PropertyId, setting.DefaultValue, null);
            try
            {
                ParseSettingBase(parsedSetting, settingElem);

                // The parsed share is built from the four attributes of the file's element.
                // SubfolderType is parsed straight into the NetworkShareSubfolderType enum.
                parsedSetting.Value = new NetworkShare(
                    parsedSetting,
                    ParseAttribute<string>(settingElem, "Password"),
                    ParseAttribute<string>(settingElem, "Path"),
                    ParseAttribute<NetworkShareSubfolderType>(settingElem, "SubfolderType"),
                    ParseAttribute<string>(settingElem, "Username"));

                // In stream-less mode a new NetworkShare is built with setting as its owner,
                // rather than reusing the parsed object that belongs to the scratch setting.
                if (_DestinationInStream == null)
                {
                    // from OutXML
                    setting.XmlId = parsedSetting.XmlId;
                    setting.SetLocked(parsedSetting.Locked);
                    setting.Value = new NetworkShare(
                        setting,
                        parsedSetting.Value.Password,
                        parsedSetting.Value.Path,
                        parsedSetting.Value.SubfolderType,
                        parsedSetting.Value.Username);
                }

                // Both comparisons run in either mode. After the copy above the four value fields
                // match, so valueModified is false in stream-less mode.
                var lockedModified = parsedSetting.Locked != setting.Locked;
                var valueModified =
                    (parsedSetting.Value.Password != setting.Value.Password) ||
                    (parsedSetting.Value.Path != setting.Value.Path) ||
                    (parsedSetting.Value.SubfolderType != setting.Value.SubfolderType) ||
                    (parsedSetting.Value.Username != setting.Value.Username);

                // Returning here means an unchanged share emits no element at all.
                if (!lockedModified && !valueModified)
                {
                    // no modification due to the new configuration
                    return;
                }

                // Insert the new configuration
                var elem = new XElement("Setting", new XAttribute("ID", parsedSetting.XmlId));
                if (setting.Context.Mode == SpeechAirControlMode.MasterLockEnabled)
                {
                    elem.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                }

                // The written values come from setting, the configuration side, not from the file.
                // SubfolderType is written as its enum name.
                elem.Add(new XAttribute("Password", setting.Value.Password));
                elem.Add(new XAttribute("Path", setting.Value.Path));
                elem.Add(new XAttribute("SubfolderType", setting.Value.SubfolderType.ToString()));
                elem.Add(new XAttribute("Username", setting.Value.Username));

                var destinationInRoot = _DestinationInXml.Root;
                destinationInRoot.Add(elem);
            }
            catch (Exception ex)
            {
                throw InvalidSettingException.CreateFromSettingId(settingId, ex);
            }
        }

        /// <summary>Process Zentevik Dictation Recorder configuration mobile server settings.</summary>
        /// <param name="setting">Container of the setting to process.</param>
        /// <param name="root">Root XML element.</param>
        /// <param name="settingId">Id of the setting to process.</param>
        protected void ProcessMobileServerSetting(
            CompositeSetting<MobileServer> setting,
            XElement root,
            string settingId)
        {
            // Follows the same flow as the network share handler for one numbered mobile server,
            // with password, URL and username attributes.
            SDKLog.Enter(logger, nameof(ProcessMobileServerSetting), null, Array.Empty<object>());

            var settingElem = GetSettingElementWithId(root, settingId, true);
            var parsedSetting = new CompositeSetting<MobileServer>(setting.PropertyId, setting.DefaultValue, null);
            try
            {
                ParseSettingBase(parsedSetting, settingElem);

                // Unlike the network share, the parsed server is built with setting as its owner,
                // while its values still come from the file.
                parsedSetting.Value = new MobileServer(
                    setting,
                    ParseAttribute<string>(settingElem, "Password"),
                    ParseAttribute<string>(settingElem, "URL"),
                    ParseAttribute<string>(settingElem, "Username"));

                // Stream-less mode replaces the configuration's server with a fresh copy of the
                // parsed values.
                if (_DestinationInStream == null)
                {
                    // from OutXML
                    setting.XmlId = parsedSetting.XmlId;
                    setting.SetLocked(parsedSetting.Locked);
                    setting.Value = new MobileServer(
                        setting,
                        parsedSetting.Value.Password,
                        parsedSetting.Value.URL,
                        parsedSetting.Value.Username);
                }

                // The lock and the three value fields are compared. Any single difference is
                // enough to write the element.
                var lockedModified = parsedSetting.Locked != setting.Locked;
                var valueModified =
                    (parsedSetting.Value.Password != setting.Value.Password) ||
                    (parsedSetting.Value.URL != setting.Value.URL) ||
                    (parsedSetting.Value.Username != setting.Value.Username);

                if (!lockedModified && !valueModified)
                {
                    // no modification due to the new configuration
                    return;
                }

                // The element takes the XML id parsed from the file's element.
                var elem = new XElement("Setting", new XAttribute("ID", parsedSetting.XmlId));
                if (setting.Context.Mode == SpeechAirControlMode.MasterLockEnabled)
                {
                    elem.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                }

                // The written values come from the configuration. A server whose values match the
                // file but whose lock differs is still written in full.
                elem.Add(new XAttribute("Password", setting.Value.Password));
                elem.Add(new XAttribute("URL", setting.Value.URL));
                elem.Add(new XAttribute("Username", setting.Value.Username));

                var destinationInRoot = _DestinationInXml.Root;
                destinationInRoot.Add(elem);
            }
            catch (Exception ex)
            {
                throw InvalidSettingException.CreateFromSettingId(settingId, ex);
            }
        }

        /// <summary>Create an XDocument representing an empty in config.</summary>
        /// <param name="id">Id of the configuration.</param>
        /// <returns>Document root.</returns>
        private static XDocument CreateDestinationInXmlRoot(string id)
        {
            // Builds only the header: a Configuration root marked as an in-direction document with
            // the given ID and file version 1, and no Setting children.
            var ret = new XDocument(new XElement("Configuration"));
            // Type is the literal SpeechAirPDR in every case, since this static method has no
            // access to ConfigurationType.
            ret.Root.Add(new XAttribute("Type", "SpeechAirPDR"));
            ret.Root.Add(new XAttribute("Direction", "in"));
            ret.Root.Add(new XAttribute("ID", id));
            ret.Root.Add(new XAttribute("FileVersion", "1"));
            return ret;
        }

        /// <summary>
        /// Writes a header-only in-configuration for the given id straight to destination, without
        /// parsing any source.
        /// </summary>
        internal static void CreateEmptyInConfig(Stream destination, string id)
        {
            // The id is passed to the log entry as its only argument.
            SDKLog.Enter(logger, nameof(CreateEmptyInConfig), null, new object[] { id });
            // The saved document holds only the root element and its four attributes.
            CreateDestinationInXmlRoot(id).Save(destination);
        }
    }
}
