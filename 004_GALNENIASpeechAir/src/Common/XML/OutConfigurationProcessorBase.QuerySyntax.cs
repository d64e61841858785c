/*
 * Reads "out"-direction configuration XML and either loads the values into setting objects or
 * writes changed settings into a destination document. GetRootElement loads the XML, and
 * ParseConfigurationBase checks the root Configuration element. ProcessSimpleSetting finds a
 * Setting element by ID, parses it into a scratch copy through ParseSettingBase and
 * ParseAttribute, then branches on _DestinationInStream. When that stream is set,
 * _DestinationInXml must already hold a document with a root, because changed settings are
 * appended to that root. ParseHashAttribute and AnySettingLocked are separate helpers for Base64
 * hash attributes and for detecting locked elements.
 */
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.SDK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using NLog;

namespace GALNENIA.SpeechAir.Common.XML
{
    abstract class OutConfigurationProcessorBase
    {
        /// <summary>
        /// One static logger shared by all instances, used only to trace entry into each method.
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// Null means read mode (settings are updated in place); non-null switches
        /// ProcessSimpleSetting to write mode.
        /// </summary>
        protected Stream _DestinationInStream;
        /// <summary>
        /// Write-mode target; this class only reads it and appends Setting elements to its Root.
        /// </summary>
        protected XDocument _DestinationInXml;

        /// <summary>
        /// Omitting the stream gives read mode.
        /// </summary>
        protected OutConfigurationProcessorBase(Stream destinationInStream = null)
        {
            this._DestinationInStream = destinationInStream;
        }

        /// <summary>
        /// Any load failure, whether malformed XML or a stream error, is rethrown as
        /// ConfigurationParseException with the original as inner exception.
        /// </summary>
        protected XElement GetRootElement(Stream stream)
        {
            SDKLog.Enter(logger, "GetRootElement");
            try
            {
                var doc = XDocument.Load(stream);
                return doc.Root;
            }
            catch (Exception e)
            {
                throw new ConfigurationParseException("Configuration parsing failed. XML is invalid.", e);
            }
        }

        /// <summary>
        /// A missing attribute returns the first default or, with none supplied, throws
        /// MissingAttributeException outside the try, so it is not rewrapped. A present value is
        /// converted; every conversion failure, including int.Parse and Enum.IsDefined errors,
        /// becomes an InvalidAttributeException carrying element, attribute, type and raw text.
        /// </summary>
        protected T ParseAttribute<T>(XElement xml, String attributeName, params T[] defaultValues)
        {
            SDKLog.Enter(logger, "ParseAttribute");

            var attr = xml.Attribute(attributeName);
            if (attr == null)
            {
                if (defaultValues.Length == 0)
                {
                    throw new MissingAttributeException(xml.Name.ToString(), attributeName);
                }
                else
                {
                    return defaultValues[0];
                }
            }
            else
            {
                try
                {
                    if (typeof(T).IsEnum)
                    {
                        var strValue = attr.Value;
                        // These three enums are stored as integers, so the text must parse as an
                        // int that the enum defines; a non-numeric string makes int.Parse throw.
                        if (typeof(T) == typeof(TimeInterval) || typeof(T) == typeof(RefreshInterval) || typeof(T) == typeof(PowerSaving))
                        {
                            // If T is one of the above enums, check if its a valid value
                            if (!Enum.IsDefined(typeof(T), int.Parse(attr.Value)))
                            {
                                throw new InvalidAttributeException();
                            }
                        }
                        else
                        {
                            // Other enums map text to member names: a leading digit gets an
                            // underscore prefix, and hyphens and spaces become underscores, e.g.
                            // "7 days" becomes "_7_days" and "en-US" becomes "en_US".
                            strValue = char.IsNumber(attr.Value.FirstOrDefault()) ? attr.Value.Insert(0, "_") : attr.Value;
                            strValue = strValue.Replace('-', '_');
                            strValue = strValue.Replace(' ', '_');
                        }
                        // Case-insensitive parse; for the integer enums the numeric string parses
                        // straight to that value.
                        return (T)Enum.Parse(typeof(T), strValue, true);
                    }
                    else
                    {
                        // Non-enum types go through Convert.ChangeType, so a Boolean accepts
                        // "true" or "false" in any case.
                        return (T)Convert.ChangeType(attr.Value, typeof(T));
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidAttributeException(xml.Name.ToString(), attributeName, typeof(T), attr.Value, e);
                }
            }
        }

        protected void ParseConfigurationBase(ConfigurationBase configurationBase, XElement xml, ConfigurationType configurationType)
        {
            SDKLog.Enter(logger, "ParseConfigurationBase");

            // The name is checked before any attribute is read, so a wrong root fails with a
            // distinct message.
            if (xml.Name != "Configuration")
            {
                throw new ConfigurationParseException("Configuration parsing failed. Configuration root element is not found.");
            }

            try
            {
                // All five attributes are required (no defaults), and any failure is wrapped
                // below.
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

            if (configurationBase.Type != configurationType)
            {
                throw new ConfigurationParseException(string.Format("Configuration parsing failed. Configuration type mismatch. Expected: {0}; actual: {1}.", configurationType, configurationBase.Type));
            }

            // Only outgoing configurations are accepted here.
            if (configurationBase.Direction != ConfigurationDirection.Out)
            {
                throw new ConfigurationParseException("Configuration parsing failed. Configuration direction is not \"out\".");
            }
        }

        /// <summary>
        /// Searches only direct Setting children and returns the first whose ID matches exactly,
        /// case-sensitively; elements without an ID are skipped. When throwErrorIfNotFound is
        /// false, a miss returns null.
        /// </summary>
        protected XElement GetSettingElementWithId(XElement root, String settingId, Boolean throwErrorIfNotFound = true)
        {
            SDKLog.Enter(logger, "GetSettingElementWithId");

            XElement result = (from e in root.Elements("Setting")
                               where (e.Attribute("ID") != null) ? e.Attribute("ID").Value == settingId : false
                               select e).FirstOrDefault();

            if (result == null && throwErrorIfNotFound)
            {
                throw MissingSettingException.CreateFromSettingId(true, settingId);
            }

            return result;
        }

        /// <summary>
        /// Matches by element name instead of the ID attribute and always throws on a miss, passing
        /// false where the ID lookup passes true.
        /// </summary>
        public XElement GetSettingElementWithName(XElement root, String settingName)
        {
            SDKLog.Enter(logger, "GetSettingElementWithName");

            XElement result = (from e in root.Elements(settingName)
                               select e).FirstOrDefault();

            if (result == null)
            {
                throw MissingSettingException.CreateFromSettingId(false, settingName);
            }

            return result;
        }

        protected void ParseSettingBase<T>(SettingBase<T> settingBase, XElement settingElement)
        {
            SDKLog.Enter(logger, "ParseSettingBase");
            // ID and Locked are both required on a Setting element.
            settingBase.XmlId = this.ParseAttribute<string>(settingElement, "ID");
            settingBase.SetLocked(this.ParseAttribute<Boolean>(settingElement, "Locked"));
        }

        protected void ProcessSimpleSetting<T>(ISimpleSetting<T> setting, XElement root, String settingId, params T[] defaultValues)
        {
            SDKLog.Enter(logger, "ProcessSimpleSetting");
            // Supplying defaults makes a missing element acceptable and yields null here.
            XElement settingElement = GetSettingElementWithId(root, settingId, defaultValues.Length == 0);

            // The cast is outside the try, so a setting that is not a SimpleSetting<T> throws
            // InvalidCastException unwrapped.
            SimpleSetting<T> currentSetting = (SimpleSetting<T>)setting;

            // The scratch copy keeps parsing from touching the live setting until read mode
            // commits it.
            SimpleSetting<T> loadedSetting = new SimpleSetting<T>(currentSetting.PropertyId, currentSetting.DefaultValue, null);

            try
            {
                // populate a setting objet with values read from the XML

                if (settingElement == null)
                {
                    // no values in this config for this setting so use default values

                    loadedSetting.SetLocked(false);                 // if there is no xml config for this setting we will assume its not locked.
                    loadedSetting.XmlId = settingId;                // use the setting id value as the default xml name
                    // Reached only when defaults exist, since otherwise the lookup already threw.
                    loadedSetting.SetValue(defaultValues[0]);       // use the first supplied default value
                }
                else
                {
                    ParseSettingBase(loadedSetting, settingElement);
                    loadedSetting.SetValue(ParseAttribute<T>(settingElement, "Value"));
                }

                if (_DestinationInStream == null)
                {

                    // we dont have a destination document so we are just changing the values in the setting object to what has been read from the XML

                    currentSetting.XmlId = loadedSetting.XmlId;
                    currentSetting.SetLocked(loadedSetting.Locked);
                    currentSetting.SetValue(loadedSetting.Value);
                }
                else
                {
                    // we need to write the setting to the out xml

                    // Compare the values (using comparer class which uses the IComparable inteface) - we can compare types which implement this.
                    Boolean lockStatesDifferent = (loadedSetting.Locked != currentSetting.Locked) ? true : false;
                    // Comparer<T>.Default throws when T has no comparison interface; that
                    // exception is wrapped by the catch below.
                    Boolean valuesDifferent = (Comparer<T>.Default.Compare(loadedSetting.Value, currentSetting.Value) == 0) ? false : true;

                    // if the values are the same dont write out
                    if (!lockStatesDifferent && !valuesDifferent) return;

                    // build the xml

                    XElement newElement = new XElement("Setting", new XAttribute("ID", loadedSetting.XmlId));

                    // The Locked attribute is written only in Backup mode.
                    if (currentSetting.Context.Mode == ConfigurationMode.Backup)
                    {
                        newElement.Add(new XAttribute("Locked", setting.Locked.ToString().ToLower()));
                    }

                    // Written values come from the live setting, with enums rendered through
                    // ToString as member names.
                    newElement.Add(new XAttribute("Value", setting.Value.ToString()));

                    // manipulate the string value to comply with the config expectations

                    if (typeof(T) == typeof(Language))
                    {
                        // replace underscores with hyphens
                        newElement.Attribute("Value").Value = newElement.Attribute("Value").Value.Replace('_', '-');
                    }

                    if ((typeof(T) == typeof(DeleteDictations)) || (typeof(T) == typeof(DeleteDictationsIOS)))
                    {
                        // Reverses the enum-name mapping: "_7_days" becomes " 7 days", then the
                        // trim gives "7 days".
                        newElement.Attribute("Value").Value = newElement.Attribute("Value").Value.Replace('_', ' ').TrimStart(' ');
                    }

                    if ((typeof(T) == typeof(TimeInterval)) || (typeof(T) == typeof(RefreshInterval)) || (typeof(T) == typeof(PowerSaving)))
                    {
                        // Integer-backed enums are written as their number, matching how
                        // ParseAttribute reads them.
                        newElement.Attribute("Value").Value = Convert.ToInt32(setting.Value).ToString();
                    }

                    if (typeof(T) == typeof(Boolean))
                    {
                        // Boolean.ToString gives "True"/"False"; the XML uses lower case.
                        newElement.Attribute("Value").Value = newElement.Attribute("Value").Value.ToLower();
                    }

                    // add it to the doc

                    _DestinationInXml.Root.Add(newElement);
                }
            }
            catch (Exception e)
            {
                // Any failure in parsing, comparing or building the element surfaces as
                // InvalidSettingException for this setting ID.
                throw InvalidSettingException.CreateFromSettingId(settingId, e);
            }
        }

        protected byte[] ParseHashAttribute(XElement settingElement, String settingName, params byte[][] defaultValue)
        {
            // Passing null as the default makes a missing attribute return null instead of
            // throwing, so this method can apply its own default.
            var temp = ParseAttribute<string>(settingElement, settingName, (string)null);

            if (temp == null)
            {
                if (defaultValue.Length != 0)
                {
                    return defaultValue[0];
                }
                throw new MissingAttributeException(settingElement.Name.ToString(), settingName);
            }

            // An empty attribute means no hash and yields null, not an empty array.
            if (temp == "")
            {
                return null;
            }

            byte[] returnValue;
            try
            {
                // A 32-byte hash is 44 Base64 characters with one '=' pad.
                returnValue = Convert.FromBase64String(temp);
            }
            catch (Exception e)
            {
                throw new InvalidAttributeException(settingElement.Name.ToString(), settingName, typeof(string), temp, e);
            }

            // This check is outside the try, so its InvalidAttributeException is not rewrapped.
            if (returnValue.Length != 32)
            {
                throw new InvalidAttributeException("Hash length is invalid.");
            }

            return returnValue;
        }

        protected static bool AnySettingLocked(XElement doc)
        {
            // Matches any element at any depth whose Locked attribute equals "true" ignoring ASCII
            // case; translate is used because XPath 1.0 has no lower-case function.
            return doc.XPathSelectElements("//*[translate(@Locked, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='true']").Any();
        }
    }
}
