/*
 * Reads a dictation recorder configuration from an XML source stream into a
 * ZentevikDictationRecorderConfiguration. When a destination stream is given, it also writes an
 * "in" document holding only the settings whose lock or value in the config object differs from
 * the source. Process drives each run: it reads the root and base data, creates the destination
 * document if needed, then calls the simple, string-list, network-share and mobile-server
 * handlers. Each handler either copies parsed values into the config or appends a Setting element.
 * The ConfigurationType property, SpeechAirPDR unless changed, decides which settings are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.LibHelper.Logging;

namespace GALNENIA.SpeechAir.Common.XML
{
    /// <summary>
    /// The handlers share two base fields: _DestinationInStream chooses copy mode (null) or compare
    /// mode (set), and _DestinationInXml is the document they append to in compare mode.
    /// </summary>
    internal class ZentevikDictationRecorderConfigurationProcessor : OutConfigurationProcessorBase
    {

        /// <summary>
        /// With a null destination every handler runs in copy mode, so parsed values go into the
        /// config and nothing is written.
        /// </summary>
        public ZentevikDictationRecorderConfigurationProcessor(Stream destinationInStream = null)
            : base(destinationInStream)
        {
            // Process uses SpeechAirPDR unless the ConfigurationType property is assigned before
            // the call.
            _StorageOf_ConfigurationType = ConfigurationType.SpeechAirPDR;
        }

        internal ConfigurationType ConfigurationType
        {
            get
            {
                return _StorageOf_ConfigurationType;
            }

            set
            {
                // Only NotSet is rejected, with a plain Exception; every other enum value is
                // stored as given.
                if (value == ConfigurationType.NotSet)
                {
                    throw new Exception("TODO invalid PDR config type!");
                }

                _StorageOf_ConfigurationType = value;
            }
        }

        public bool Process(ZentevikDictationRecorderConfiguration config, Stream sourceStream)
        {
            SDKLog.Enter(logger);

            try
            {
                var rootElement = GetRootElement(sourceStream);
                // Computed over the whole source root, before any single setting is handled.
                config.AnySettingLocked = OutConfigurationProcessorBase.AnySettingLocked(rootElement);
                // The same ConfigurationType that later picks the individual settings is handed to
                // the base parse.
                ParseConfigurationBase(config, rootElement, ConfigurationType);

                if (_DestinationInStream != null)
                {
                    // Must exist before the handlers run, because in compare mode they append
                    // their Setting elements to this document's Root.
                    _DestinationInXml = CreateDestinationInXmlRoot(config.Id);
                }

                this.ProcessSimpleSettings(config, rootElement);

                // Each list is read as exactly twenty attributes, Item1 to Item20.
                this.ProcessFixedSizeStringListSetting(config.Authors, rootElement, "Authors");
                this.ProcessFixedSizeStringListSetting(config.Categories, rootElement, "Categories");
                this.ProcessFixedSizeStringListSetting(config.Worktypes, rootElement, "Worktypes");

                // The Delivery list and the network share are read only for SpeechAirPDR, so other
                // types leave those config members untouched.
                if (ConfigurationType == ConfigurationType.SpeechAirPDR)
                {
                    this.ProcessFixedSizeStringListSetting(config.Deliveries, rootElement, "Delivery");
                }

                if (ConfigurationType == ConfigurationType.SpeechAirPDR)
                {
                    this.ProcessNetworkShareSetting(config.NetworkShare, rootElement);
                }

                // All five mobile servers are read for every type, each XML id mapped to the
                // matching one-based context id.
                this.ProcessMobileServerSetting(config.MobileServers[OneBasedContextId._1], rootElement, "MobileServer1");
                this.ProcessMobileServerSetting(config.MobileServers[OneBasedContextId._2], rootElement, "MobileServer2");
                this.ProcessMobileServerSetting(config.MobileServers[OneBasedContextId._3], rootElement, "MobileServer3");
                this.ProcessMobileServerSetting(config.MobileServers[OneBasedContextId._4], rootElement, "MobileServer4");
                this.ProcessMobileServerSetting(config.MobileServers[OneBasedContextId._5], rootElement, "MobileServer5");

                // save the out - filtered config

                if (_DestinationInStream != null)
                {
                    _DestinationInXml.Save(_DestinationInStream);
                }
                // Root attributes are not counted, only child elements. For example, if two
                // settings differed the root has two children and this returns true. If nothing
                // differed, the document is still saved but the result is false, as it always is
                // without a destination.
                return _DestinationInStream != null && _DestinationInXml.Root.Elements().Count() > 0;
            }
            catch (Exception e)
            {
                // Also wraps the InvalidSettingException from the handlers and any failure from
                // GetSettingElementWithId, which the handlers call outside their own try blocks.
                throw new ConfigurationParseException("Zentevik Dictation Recorder configuration parse failed.", e);
            }
        }

        /// <summary>
        /// Reads the single-value settings, choosing members and XML ids from AccessMode and
        /// ConfigurationType; settings not picked for the current combination are not read at all.
        /// </summary>
        private void ProcessSimpleSettings(ZentevikDictationRecorderConfiguration config, XElement root)
        {
            SDKLog.Enter(logger);

            // Server-related settings.
            if (config.AccessMode == SpeechAirControlAccessMode.PRDMServerMode)
            {
                // In server mode the address and poll interval are read without a fourth argument,
                // while EMSURL gets its own DefaultValue; modes other than the two listed read
                // none of the three.
                this.ProcessSimpleSetting(config.PRDMServerAddress, root, "PRDMServerAddress");
                this.ProcessSimpleSetting(config.PRDMServerPollInterval, root, "PRDMServerPollInterval");
                this.ProcessSimpleSetting(config.EMSURL, root, "EMSURL", config.EMSURL.DefaultValue);
            }
            else if (config.AccessMode == SpeechAirControlAccessMode.PRDMUpdaterClientMode)
            {
                // Updater client mode passes each setting's own DefaultValue for all three.
                this.ProcessSimpleSetting(config.PRDMServerAddress, root, "PRDMServerAddress", config.PRDMServerAddress.DefaultValue);
                this.ProcessSimpleSetting(config.PRDMServerPollInterval, root, "PRDMServerPollInterval", config.PRDMServerPollInterval.DefaultValue);
                this.ProcessSimpleSetting(config.EMSURL, root, "EMSURL", config.EMSURL.DefaultValue);
            }

            // The fourth argument holds the default for iOSPVR and is an empty array for the other
            // types.
            this.ProcessSimpleSetting(config.DataListAuthorColumn, root, "DataListAuthorColumn", GetIOSDefaultValue(config.DataListAuthorColumn.DefaultValue));
            this.ProcessSimpleSetting(config.DataListRefreshInterval, root, "DataListRefreshInterval", GetIOSDefaultValue(config.DataListRefreshInterval.DefaultValue));
            this.ProcessSimpleSetting(config.DataListURL, root, "DataListURL", GetIOSDefaultValue(config.DataListURL.DefaultValue));
            this.ProcessSimpleSetting(config.DataListVisibleColumn1, root, "DataListVisibleColumn1", GetIOSDefaultValue(config.DataListVisibleColumn1.DefaultValue));
            this.ProcessSimpleSetting(config.DataListVisibleColumn2, root, "DataListVisibleColumn2", GetIOSDefaultValue(config.DataListVisibleColumn2.DefaultValue));
            this.ProcessSimpleSetting(config.DefaultAuthorIndex, root, "DefaultAuthor");
            this.ProcessSimpleSetting(config.DefaultCategoryIndex, root, "DefaultCategory");
            this.ProcessSimpleSetting(config.DefaultWorktypeIndex, root, "DefaultWorktype");

            if (ConfigurationType == ConfigurationType.iOSPVR)
            {
                // Both branches read the XML id "DeleteDictations" but fill different config
                // members, chosen by type.
                this.ProcessSimpleSetting(config.DeleteDictationsIOS, root, "DeleteDictations");
            }
            else
            {
                this.ProcessSimpleSetting(config.DeleteDictations, root, "DeleteDictations");
            }

            this.ProcessSimpleSetting(config.DictationHubEnabled, root, "DictationHub");
            if (ConfigurationType == ConfigurationType.SpeechAirPDR)
            {
                // SpeechAirPDR fills EditMode; every other type fills EditModeAndroid from the
                // same "EditMode" id.
                this.ProcessSimpleSetting(config.EditMode, root, "EditMode");
            }
            else
            {
                this.ProcessSimpleSetting(config.EditModeAndroid, root, "EditMode");
            }

            this.ProcessSimpleSetting(config.EmailSendingEnabled, root, "EmailSending");
            this.ProcessSimpleSetting(config.EncryptionKey, root, "EncryptionKey");
            this.ProcessSimpleSetting(config.SpeechLiveEnabled, root, "SpeechLive");

            if (ConfigurationType == ConfigurationType.SpeechAirPDR)
            {
                // Mandatory flags, delivery default, audio, slider, button and microphone settings
                // are read only for SpeechAirPDR.
                this.ProcessSimpleSetting(config.MandatoryDataListEnabled, root, "MandatoryDataList");
                this.ProcessSimpleSetting(config.MandatoryDeliveryEnabled, root, "MandatoryDelivery");
                this.ProcessSimpleSetting(config.MandatoryAuthorEnabled, root, "MandatoryAuthor");
                this.ProcessSimpleSetting(config.MandatoryBarcodeEnabled, root, "MandatoryBarcode");
                this.ProcessSimpleSetting(config.MandatoryCategoryEnabled, root, "MandatoryCategory");
                this.ProcessSimpleSetting(config.MandatoryWorktypeEnabled, root, "MandatoryWorktype");

                this.ProcessSimpleSetting(config.DefaultDeliveryIndex, root, "DefaultDelivery");

                this.ProcessSimpleSetting(config.AudioFormat, root, "AudioFormat");
                this.ProcessSimpleSetting(config.JumpBackTime, root, "JumpBackTime");
                this.ProcessSimpleSetting(config.RecordNotificationBeepEnabled, root, "RecordNotificationBeep");
                this.ProcessSimpleSetting(config.SendAfterEOLEnabled, root, "SendAfterEOL");
                this.ProcessSimpleSetting(config.SliderConfiguration, root, "SliderConfiguration");
                this.ProcessSimpleSetting(config.SmartButton, root, "SmartButton");
            }

            if (ConfigurationType == ConfigurationType.SpeechAirPDR || ConfigurationType == ConfigurationType.iOSPVR)
            {
                // Voice activation applies to SpeechAirPDR and iOSPVR but not to any other type.
                this.ProcessSimpleSetting(config.VoiceActivationEnabled, root, "VoiceActivation");
            }

            if (ConfigurationType == ConfigurationType.SpeechAirPDR)
            {
                this.ProcessSimpleSetting(config.MicrophoneSensitivity, root, "MicrophoneSensitivity");
                this.ProcessSimpleSetting(config.MicrophoneDirectivityInHand, root, "MicrophoneDirectivityInHand");
                this.ProcessSimpleSetting(config.MicrophoneDirectivityOnDesk, root, "MicrophoneDirectivityOnDesk");
                this.ProcessSimpleSetting(config.UseEncryption, root, "UseEncryption");
                this.ProcessSimpleSetting(config.RecordScreenTexts[OneBasedContextId._1], root, "RecordScreenText1");
                this.ProcessSimpleSetting(config.RecordScreenTexts[OneBasedContextId._2], root, "RecordScreenText2");
                this.ProcessSimpleSetting(config.RecordScreenTexts[OneBasedContextId._3], root, "RecordScreenText3");
                this.ProcessSimpleSetting(config.RecordScreenTexts[OneBasedContextId._4], root, "RecordScreenText4");
            }

            if (ConfigurationType == ConfigurationType.iOSPVR)
            {
                // Audio quality, push-to-talk and application code are read only for iOSPVR.
                this.ProcessSimpleSetting(config.AudioQuality, root, "AudioQuality");
                this.ProcessSimpleSetting(config.PushToTalkEnabled, root, "PushToTalk");
                this.ProcessSimpleSetting(config.ApplicationCode, root, "ApplicationCode");
            }
        }

        private T[] GetIOSDefaultValue<T>(T value)
        {
            // For example, with iOSPVR and a default of 30 this returns { 30 }; with SpeechAirPDR
            // it returns an empty array.
            return (ConfigurationType == ConfigurationType.iOSPVR ? new T[] { value } : new T[0]);
        }

        /// <summary>
        /// Parses a twenty-item list setting. In copy mode it stores the parsed lock and items in
        /// the config. In compare mode it writes the config's lock and items only when the lock or
        /// any item differs from the source.
        /// </summary>
        protected void ProcessFixedSizeStringListSetting(CompositeSetting<IList<string>> setting, XElement root, string settingId)
        {
            SDKLog.Enter(logger);

            // The source must contain this setting; the lookup sits outside the try, so its
            // failure is not wrapped per setting.
            var settingElement = GetSettingElementWithId(root, settingId, sourceRequired: true);

            // A temporary setting with the same property id and default receives the parsed data,
            // so the config setting stays unchanged until copy mode assigns it.
            var currentSetting = new CompositeSetting<IList<string>>(setting.PropertyId, setting.DefaultValue);
            try
            {
                bool settingChanged = false;

                ParseSettingBase(currentSetting, settingElement);

                var stringList = new FixedSize1BasedValidatedList<string>(setting, ZentevikDictationRecorderConfiguration.DefaultStringArray);

                // Indexes run from 1 to 20 because the list is one-based.
                for (int i = 1; i <= 20; i++)
                {
                    stringList.SetItem(i, ParseAttribute<string>(settingElement, String.Format("Item{0}", i)));

                    // A null config value is never counted as a change, so in that case only a
                    // lock difference can trigger output.
                    if (setting.Value != null && stringList[i] != setting.Value[i])
                    {
                        settingChanged = true;
                    }
                }

                currentSetting.Value = stringList;

                // Copy mode returns here, before any comparison, because no destination document
                // exists.
                if (_DestinationInStream == null)
                {
                    setting.XmlId = currentSetting.XmlId;
                    setting.SetLocked(currentSetting.Locked);
                    setting.Value = currentSetting.Value;
                    return;
                }

                // Nothing is written when both the lock and all twenty items match the source.
                if (
                    currentSetting.Locked == setting.Locked
                    && !settingChanged
                    )
                {
                    return;
                }

                var element = new XElement("Setting", new XAttribute("ID", currentSetting.XmlId));

                // The Locked attribute is added only when the config setting's context mode is In.
                if (setting.Context.Mode == Setting.ConfigurationContext.ContextMode.In)
                {
                    element.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                }

                // The items come from the config, not the source, so the output records the
                // config's side of each difference; with a null config value no items are written.
                for (int i = 1; setting.Value != null && i <= 20; i++)
                {
                    element.Add(new XAttribute(String.Format("Item{0}", i), setting.Value[i].ToString()));
                }

                _DestinationInXml.Root.Add(element);
            }
            catch (Exception e)
            {
                throw InvalidSettingException.CreateFromSettingId(settingId, e);
            }
        }

        /// <summary>
        /// Same copy-or-compare flow as the list handler, for the four network share fields.
        /// </summary>
        protected void ProcessNetworkShareSetting(CompositeSetting<NetworkShare> setting, XElement root)
        {
            SDKLog.Enter(logger);

            var settingElement = GetSettingElementWithId(root, "NetworkShare", sourceRequired: true);

            var currentSetting = new CompositeSetting<NetworkShare>(setting.PropertyId, setting.DefaultValue);
            try
            {
                ParseSettingBase(currentSetting, settingElement);
                // The parsed share is owned by the temporary setting.
                currentSetting.Value = new NetworkShare(
                    currentSetting, 
                    ParseAttribute<string>(settingElement, "Password"),
                    ParseAttribute<string>(settingElement, "Path"),
                    ParseAttribute<NetworkShareSubfolderType>(settingElement, "SubfolderType"),
                    ParseAttribute<string>(settingElement, "Username")
                    );

                // Copy mode builds a fresh NetworkShare owned by the config setting; unlike the
                // list handler it does not return, so control falls through to the comparison
                // below.
                if (_DestinationInStream == null)
                {
                    setting.XmlId = currentSetting.XmlId;
                    setting.SetLocked(currentSetting.Locked);
                    setting.Value = new NetworkShare(
                        setting,
                        currentSetting.Value.Password,
                        currentSetting.Value.Path,
                        currentSetting.Value.SubfolderType,
                        currentSetting.Value.Username
                        );
                }

                // Strings compare by value and SubfolderType as an enum; any single difference, or
                // a lock change, produces a Setting element.
                bool lockChanged = currentSetting.Locked != setting.Locked;
                bool valueChanged =
                    currentSetting.Value.Password != setting.Value.Password
                    || currentSetting.Value.Path != setting.Value.Path
                    || currentSetting.Value.SubfolderType != setting.Value.SubfolderType
                    || currentSetting.Value.Username != setting.Value.Username
                    ;

                if (!lockChanged && !valueChanged)
                {
                    return;
                }

                var element = new XElement("Setting", new XAttribute("ID", currentSetting.XmlId));
                if (setting.Context.Mode == Setting.ConfigurationContext.ContextMode.In)
                {
                    element.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                }
                // Written values come from the config, and the enum is stored by name through
                // ToString.
                element.Add(new XAttribute("Password", setting.Value.Password));
                element.Add(new XAttribute("Path", setting.Value.Path));
                element.Add(new XAttribute("SubfolderType", setting.Value.SubfolderType.ToString()));
                element.Add(new XAttribute("Username", setting.Value.Username));

                _DestinationInXml.Root.Add(element);
            }
            catch (Exception e)
            {
                throw InvalidSettingException.CreateFromSettingId("NetworkShare", e);
            }
        }

        /// <summary>
        /// Same copy-or-compare flow for one mobile server's password, URL and username, reported
        /// under the given settingId.
        /// </summary>
        protected void ProcessMobileServerSetting(CompositeSetting<MobileServer> setting, XElement root, string settingId)
        {
            SDKLog.Enter(logger);

            var settingElement = GetSettingElementWithId(root, settingId, sourceRequired: true);

            var currentSetting = new CompositeSetting<MobileServer>(setting.PropertyId, setting.DefaultValue);
            try
            {
                ParseSettingBase(currentSetting, settingElement);
                // Here the parsed server is already owned by the config setting rather than the
                // temporary one.
                currentSetting.Value = new MobileServer(
                    setting,
                    ParseAttribute<string>(settingElement, "Password"),
                    ParseAttribute<string>(settingElement, "URL"),
                    ParseAttribute<string>(settingElement, "Username")
                    );

                if (_DestinationInStream == null)
                {
                    setting.XmlId = currentSetting.XmlId;
                    setting.SetLocked(currentSetting.Locked);
                    setting.Value = new MobileServer(
                        setting,
                        currentSetting.Value.Password,
                        currentSetting.Value.URL,
                        currentSetting.Value.Username
                        );
                }

                // A lock change alone is enough to write the full element with all three fields.
                bool lockChanged = currentSetting.Locked != setting.Locked;
                bool valueChanged =
                    currentSetting.Value.Password != setting.Value.Password
                    || currentSetting.Value.URL != setting.Value.URL
                    || currentSetting.Value.Username != setting.Value.Username
                    ;

                if (!lockChanged && !valueChanged)
                {
                    return;
                }

                var element = new XElement("Setting", new XAttribute("ID", currentSetting.XmlId));
                if (setting.Context.Mode == Setting.ConfigurationContext.ContextMode.In)
                {
                    element.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                }
                element.Add(new XAttribute("Password", setting.Value.Password));
                element.Add(new XAttribute("URL", setting.Value.URL));
                element.Add(new XAttribute("Username", setting.Value.Username));

                _DestinationInXml.Root.Add(element);
            }
            catch (Exception e)
            {
                throw InvalidSettingException.CreateFromSettingId(settingId, e);
            }
        }

        /// <summary>
        /// The root always carries Type "SpeechAirPDR", Direction "in" and FileVersion "1",
        /// whatever ConfigurationType is, plus the given id.
        /// </summary>
        private static XDocument CreateDestinationInXmlRoot(string id)
        {
            var destinationXml = new XDocument
            (
            new XElement("Configuration")
            );

            destinationXml.Root.Add(new XAttribute("Type", "SpeechAirPDR"));
            destinationXml.Root.Add(new XAttribute("Direction", "in"));
            destinationXml.Root.Add(new XAttribute("ID", id));
            destinationXml.Root.Add(new XAttribute("FileVersion", "1"));
            return destinationXml;
        }

        internal static void CreateEmptyInConfig(Stream destination, string id)
        {
            SDKLog.Enter(logger, id);
            // Writes a document that has the root attributes but no Setting children.
            CreateDestinationInXmlRoot(id).Save(destination);
        }

        /// <summary>
        /// Backing field for ConfigurationType, set by the constructor and the setter.
        /// </summary>
        private ConfigurationType _StorageOf_ConfigurationType;

        /// <summary>
        /// One logger is shared by all instances; it is used for entry logging in every handler.
        /// </summary>
        private static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
    }
}
