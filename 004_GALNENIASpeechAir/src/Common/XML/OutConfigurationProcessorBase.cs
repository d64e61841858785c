/*
 * Reads an XML configuration whose root is a Configuration element marked as direction "out",
 * converting attributes to typed values and locating Setting elements by ID. A derived processor
 * loads the root with GetRootElement, checks the header with ParseConfigurationBase, then calls
 * ProcessSimpleSetting for each setting. Without a destination stream, parsed values are copied
 * into the existing setting object. With one, only settings whose value or locked flag differ from
 * that object are appended as new Setting elements to _DestinationInXml, which must be loaded
 * before that call. Errors surface as the configuration exception types, usually wrapping the
 * cause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.SDK;
using NLog;

namespace GALNENIA.SpeechAir.Common.XML
{
    internal abstract class OutConfigurationProcessorBase
    {
        private static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();


        /// <summary>
        /// A null stream selects the mode where parsed values update the setting objects in place;
        /// any other stream selects the XML-destination mode in ProcessSimpleSetting.
        /// </summary>
        protected OutConfigurationProcessorBase(Stream destinationInStream = null)
        {
            _DestinationInStream = destinationInStream;
        }

        protected XElement GetRootElement(Stream stream)
        {
            SDKLog.Enter(logger, "GetRootElement");

            XDocument doc;
            try
            {
                // Any exception from loading, not only malformed XML, is rethrown as
                // ConfigurationParseException with the original as inner exception.
                doc = XDocument.Load(stream);
            }
            catch (Exception ex)
            {
                throw new ConfigurationParseException("Configuration parsing failed. XML is invalid.", ex);
            }

            return doc.Root;
        }

        /// <summary>
        /// A missing attribute yields the first default, or MissingAttributeException when no
        /// default is given; later defaults are ignored. Every conversion failure is wrapped as
        /// InvalidAttributeException carrying the raw text.
        /// </summary>
        protected T ParseAttribute<T>(XElement xml, string attributeName, params T[] defaultValues)
        {
            SDKLog.Enter(logger, "ParseAttribute");
            XAttribute attribute = xml.Attribute(attributeName);
            if (attribute == null)
            {
                if (defaultValues.Length == 0)
                {
                    throw new MissingAttributeException(xml.Name.ToString(), attributeName);
                }
                return defaultValues[0];
            }

            T retVal;
            try
            {
                if (typeof(T).IsEnum)
                {
                    string attributeValue = attribute.Value;
                    // These three enums are stored as their numbers: "5" is accepted only if 5 is
                    // a defined member, and Enum.Parse then takes the numeric string. Non-numeric
                    // text makes int.Parse throw, which is caught below.
                    if (typeof(T) == typeof(TimeInterval) ||
                        typeof(T) == typeof(RefreshInterval) ||
                        typeof(T) == typeof(PowerSaving))
                    {
                        if (!Enum.IsDefined(typeof(T), int.Parse(attribute.Value)))
                        {
                            throw new InvalidAttributeException();
                        }
                    }
                    else
                    {
                        // prepend underscores to all enum elements that start with numbers since C# enum elements cannot start with numbers
                        // and replace dashes and spaces with underscores
                        attributeValue = char.IsNumber(attribute.Value.FirstOrDefault()) ? attribute.Value.Insert(0, "_") : attribute.Value;
                        // Example: "2-pass mode" becomes "_2-pass mode" and then "_2_pass_mode",
                        // which is matched against member names ignoring case.
                        attributeValue = attributeValue.Replace('-', '_').Replace(' ', '_');
                    }
                    retVal = (T)Enum.Parse(typeof(T), attributeValue, true);
                }
                else
                {
                    // Non-enum types such as string and bool go through Convert; for bool, "true"
                    // and "false" are accepted in any letter case.
                    retVal = (T)Convert.ChangeType(attribute.Value, typeof(T));
                }
            }
            catch (Exception e)
            {
                throw new InvalidAttributeException(xml.Name.ToString(), attributeName, typeof(T), attribute.Value, e);
            }

            return retVal;
        }

        protected void ParseConfigurationBase(ConfigurationBase configurationBase, XElement xml, ConfigurationType configurationType)
        {
            SDKLog.Enter(logger, "ParseConfigurationBase");
            // The element passed in must be the Configuration root itself, not its document or a
            // child.
            if (xml.Name != "Configuration")
            {
                throw new ConfigurationParseException("Configuration parsing failed. Configuration root element is not found.");
            }

            try
            {
                // All five header attributes are required, because no defaults are passed; any
                // missing or unparsable one becomes a single ConfigurationParseException.
                configurationBase.Type = ParseAttribute<ConfigurationType>(xml, "Type");
                configurationBase.Direction = ParseAttribute<ConfigurationDirection>(xml, "Direction");
                configurationBase.Id = ParseAttribute<string>(xml, "ID");
                configurationBase.Version = ParseAttribute<string>(xml, "Version");
                configurationBase.FileVersion = ParseAttribute<string>(xml, "FileVersion");
            }
            catch (Exception e)
            {
                throw new ConfigurationParseException("Configuration parsing failed. Configuration is invalid.", e);
            }

            // These checks run after parsing, so a well-formed header of the wrong type or
            // direction gets its own message.
            if (configurationBase.Type != configurationType)
            {
                throw new ConfigurationParseException(string.Format("Configuration parsing failed. Configuration type mismatch. Expected: {0}; actual: {1}.",
                    configurationType, configurationBase.Type));
            }

            if (configurationBase.Direction != ConfigurationDirection.Out)
            {
                throw new ConfigurationParseException("Configuration parsing failed. Configuration direction is not \"out\".");
            }
        }

        protected XElement GetSettingElementWithId(XElement root, string settingId, bool throwErrorIfNotFound = true)
        {
            SDKLog.Enter(logger, "GetSettingElementWithId");
            // Only direct Setting children are searched; elements without an ID never match, and
            // the first match wins if IDs repeat.
            var settingElement = root.Elements("Setting").Where(e => e.Attribute("ID")?.Value == settingId).FirstOrDefault();
            if (settingElement == null && throwErrorIfNotFound)
            {
                throw MissingSettingException.CreateFromSettingId(true, settingId);
            }

            return settingElement;
        }

        /// <summary>
        /// Looks up by element name rather than by ID attribute; the false argument tells the
        /// exception factory that the key is a name.
        /// </summary>
        public XElement GetSettingElementWithName(XElement root, string settingName)
        {
            SDKLog.Enter(logger, "GetSettingElementWithName");
            var settingElement = root.Elements(settingName).FirstOrDefault();
            if (settingElement == null)
            {
                throw MissingSettingException.CreateFromSettingId(false, settingName);
            }

            return settingElement;
        }

        protected void ParseSettingBase<T>(SettingBase<T> settingBase, XElement settingElement)
        {
            SDKLog.Enter(logger, "ParseSettingBase");
            settingBase.XmlId = ParseAttribute<string>(settingElement, "ID");
            // Locked is required on every parsed Setting element, and so are ID and Value.
            settingBase.SetLocked(ParseAttribute<bool>(settingElement, "Locked"));
        }

        protected void ProcessSimpleSetting<T>(ISimpleSetting<T> setting, XElement root, string settingId, params T[] defaultValues)
        {
            SDKLog.Enter(logger, "ProcessSimpleSetting");
            // The setting is treated as mandatory only when no defaults are supplied; otherwise a
            // missing element returns null and the default branch below runs.
            var settingElement = GetSettingElementWithId(root, settingId, defaultValues.Length == 0);

            // The interface is cast to the concrete SimpleSetting<T>; this cast is outside the
            // try, so a failure here is not wrapped as InvalidSettingException.
            var clone = (SimpleSetting<T>)setting;
            // Parsing fills a separate object, so the target setting is not touched unless the
            // element parses completely.
            var newSetting = new SimpleSetting<T>(clone.PropertyId, clone.DefaultValue, null);

            try
            {
                // An absent element with defaults gives an unlocked setting with the first default
                // value.
                if (settingElement == null)
                {
                    newSetting.SetLocked(false);
                    newSetting.XmlId = settingId;
                    newSetting.SetValue(defaultValues[0]);
                }
                else
                {
                    ParseSettingBase(newSetting, settingElement);
                    newSetting.SetValue(ParseAttribute<T>(settingElement, "Value"));
                }

                if (_DestinationInStream == null)
                {
                    // target object is configuration
                    clone.XmlId = newSetting.XmlId;
                    clone.SetLocked(newSetting.Locked);
                    clone.SetValue(newSetting.Value);
                }
                else
                {
                    // target object is also a XML document
                    bool lockedValueChanged = newSetting.Locked != clone.Locked;
                    // Comparer<T>.Default needs T to be comparable, which holds for strings, bool
                    // and enums.
                    bool valueChanged = Comparer<T>.Default.Compare(newSetting.Value, clone.Value) != 0;
                    if (lockedValueChanged || valueChanged)
                    {
                        // parsed setting different from setting in destination
                        // => add to destination
                        var newSettingElement = new XElement("Setting",
                                new XAttribute("ID", newSetting.XmlId));

                        // Locked is written only when the context mode is the enum's default
                        // value.
                        if (clone.Context.Mode == default(SpeechAirControlMode))
                        {
                            newSettingElement.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                        }
                        newSettingElement.Add(new XAttribute("Value", setting.Value.ToString()));
                        if (typeof(T) == typeof(Language))
                        {
                            // Language values are stored with underscores, so they are turned back
                            // into the dash form that parsing replaced.
                            newSettingElement.Attribute("Value").Value = newSettingElement.Attribute("Value").Value.Replace('_', '-');
                        }

                        if (typeof(T) == typeof(GALNENIA.SpeechAir.SDK.DeleteDictations) ||
                            typeof(T) == typeof(GALNENIA.SpeechAir.Common.Configuration.DeleteDictationsIOS))
                        {
                            // Example: an enum name "_30_days" becomes " 30 days" and then "30
                            // days" after trimming.
                            newSettingElement.Attribute("Value").Value = newSettingElement.Attribute("Value").Value.Replace('_', ' ').TrimStart(' ');
                        }

                        if (typeof(T) == typeof(TimeInterval) ||
                            typeof(T) == typeof(RefreshInterval) ||
                            typeof(T) == typeof(PowerSaving))
                        {
                            // Written as the underlying integer, matching the numeric form that
                            // ParseAttribute expects for these enums.
                            newSettingElement.Attribute("Value").Value = Convert.ToInt32(setting.Value).ToString();
                        }

                        if (typeof(T) == typeof(bool))
                        {
                            // bool.ToString gives "True" or "False", so the value is lowercased to
                            // "true" or "false".
                            newSettingElement.Attribute("Value").Value = newSettingElement.Attribute("Value").Value.ToLower();
                        }

                        _DestinationInXml.Root.Add(newSettingElement);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure from parsing or from building the destination element is reported
                // against the setting ID.
                throw InvalidSettingException.CreateFromSettingId(settingId, ex);
            }
        }

        protected byte[] ParseHashAttribute(XElement settingElement, string settingName, params byte[][] defaultValue)
        {
            // Passing a single null default turns a missing attribute into null, so missing (null)
            // can be told apart from present but empty ("").
            string hashBase64 = ParseAttribute<string>(settingElement, settingName, new string[] { null });
            if (hashBase64 == null)
            {
                if (defaultValue.Length != 0)
                {
                    return defaultValue[0];
                }

                throw new MissingAttributeException(settingElement.Name.ToString(), settingName);
            }

            if (hashBase64 == "")
            {
                // An empty attribute means no hash is set, and this returns null rather than an
                // empty array.
                return null;
            }

            byte[] hash;
            try
            {
                hash = Convert.FromBase64String(hashBase64);
            }
            catch (Exception ex)
            {
                throw new InvalidAttributeException(settingElement.Name.ToString(), settingName, typeof(string), hashBase64, ex);
            }
            // The decoded hash must be 32 bytes (256 bits); a 44-character Base64 string ending in
            // one '=' decodes to exactly that length.
            if (hash.Length != (256 / 8))
            {
                throw new InvalidAttributeException("Hash length is invalid.");
            }

            return hash;
        }

        protected static bool AnySettingLocked(XElement doc)
        {
            // XPath 1.0 has no lower-case function, so translate folds ASCII capitals and matches
            // "true", "TRUE" or "True". The absolute // path searches the whole tree containing
            // doc, and it checks elements of any name that carry Locked, not only Setting
            // elements.
            return doc.XPathSelectElements("//*[translate(@Locked, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='true']").Any();
        }

        // optional stream for out direction XML processors
        protected Stream _DestinationInStream;

        // optional XML for out direction XML processors
        protected XDocument _DestinationInXml;
    }
}
