using GALNENIA.ConfigurationEditor.Configuration;
using static GALNENIA.ConfigurationEditor.Configuration.Cells.FirmwarePathCellEditor;
using GALNENIA.SpeechAir.Common;
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;


namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// Provides access to settings stored in a XDocument
    /// </summary>
    class XDocumentRepository : IConfigurationRepository
    {
        /// <summary>
        /// Settings are flat Setting elements under one root element whose Version attribute must
        /// be "1".
        /// </summary>
        XDocument _XML;
        RepositoryType _RepositoryType;

        /// <summary>
        /// Defines if the device setting or the configuration file setting is read
        /// </summary>
        public enum RepositoryType
        {
            /// <summary>
            /// configuration file
            /// </summary>
            ConfigurationFile,
            /// <summary>
            /// device settings (EEPROM buffer)
            /// </summary>
            DeviceConfigurationBuffer
        };

        /// <summary>
        /// Initializes a new xml document for saving settings.
        /// </summary>
        public XDocumentRepository(RepositoryType repositoryType)
        {
            logger.Enter("XDocumentRepository", null, repositoryType);
            _RepositoryType = repositoryType;
            _XML = new XDocument(
                new XElement("SpeechAirManagementConfiguration", new XAttribute("Version", "1"))
                );
        }


        /// <summary>
        /// Initializes a new xml document stream source.
        /// </summary>
        /// <param name="source">xml configuration stream</param>
        public XDocumentRepository(Stream source, RepositoryType repositoryType)
        {
            // Only the stream's runtime type is logged, not its content.
            logger.Enter("XDocumentRepository", null, source.GetType(), repositoryType);
            _RepositoryType = repositoryType;
            XDocument xml = XDocument.Load(source);

            // The path is absolute, so the root must be named SpeechAirManagementConfiguration and
            // carry Version exactly "1". Any other well-formed document is rejected here;
            // malformed XML already throws in Load.
            if (xml.Root.XPathSelectElement("/SpeechAirManagementConfiguration[@Version='1']") == null)
            {
                throw new InvalidDataException("Invalid XML content");
            }
            _XML = xml;
        }


        /// <summary>
        /// Writes the currently known xml to a destination
        /// </summary>
        /// <param name="destination"></param>
        public void WriteXmlTo(Stream destination)
        {
            logger.Enter("WriteXmlTo");
            _XML.Save(destination);
        }

        /// <summary>
        /// Loads a specific property value from xml
        /// </summary>
        /// <typeparam name="DATATYPE"></typeparam>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        DATATYPE LoadValueFromXML<DATATYPE>(string propertyName)
        {
            logger.Enter("LoadValueFromXML", null, typeof(DATATYPE), propertyName);

            // All four attributes are required. If a name occurs twice, the first Setting in
            // document order wins.
            string selectstring = "//Setting[@Name='" + propertyName + "' and @Type and @Assembly and @Value]";

            XElement element = _XML.Root.XPathSelectElement(selectstring);

            if (element == null)
            {
                throw new InvalidOperationException("INTERNAL ERROR: property not found '" + propertyName + "'");
            }

            // The type comes from the file, so it is only accepted if it resolves to DATATYPE or a
            // type assignable to it.
            Type t = ResolveSettingType<DATATYPE>(element.Attribute("Type").Value, element.Attribute("Assembly").Value);

            object ret;
            if (t.IsEnum)
            {
                // Enum values are stored by name, for example "High". Enum.Parse also accepts a
                // numeric string.
                ret = Enum.Parse(t, element.Attribute("Value").Value);
            }
            else
            {
                // The target type must be IConvertible; for example "42" with t = int gives 42.
                ret = Convert.ChangeType(element.Attribute("Value").Value, t);
            }

            return (DATATYPE)ret;
        }


        /// <summary>
        /// Resolves the type named in a setting among the already loaded assemblies;
        /// the type must be assignable to the requested data type.
        /// </summary>
        private static Type ResolveSettingType<DATATYPE>(string typeName, string assemblyName)
        {
            // A type is looked up only in assemblies already loaded into the AppDomain; nothing is
            // loaded by a name read from the file.
            Type requested = typeof(DATATYPE);
            // This is the fast path when the file names exactly the requested type.
            if (requested.FullName == typeName && requested.Assembly.GetName().Name == assemblyName)
            {
                return requested;
            }

            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.GetName().Name != assemblyName)
                {
                    continue;
                }

                Type candidate = assembly.GetType(typeName, false);
                if (candidate != null && requested.IsAssignableFrom(candidate))
                {
                    return candidate;
                }
            }

            throw new InvalidDataException("Invalid XML content");
        }


        /// <summary>
        /// Adds a specific property value to xml
        /// </summary>
        /// <typeparam name="DATATYPE"></typeparam>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        void AddSettingToXML<DATATYPE>(string propertyName, DATATYPE value)
        {
            logger.Enter("AddSettingToXML", null, typeof(DATATYPE), propertyName);

            // Type and Assembly are taken from the runtime type of value, not DATATYPE, so a
            // derived value passes the assignability check on load. The value must not be null,
            // because GetType is called on it.
            _XML.Root.Add(
                new XElement("Setting",
                    new XAttribute("Name", propertyName),
                    new XAttribute("Type", value.GetType().FullName),
                    new XAttribute("Assembly", value.GetType().Assembly.GetName().Name),
                    new XAttribute("Value", value)
                    )
                );
        }



        /// <summary>
        /// This repository keeps no last-known or group values, so callers get false and never
        /// reach the two loaders below.
        /// </summary>
        public bool HasLastKnownValue(string propertyName)
        {
            return false;
        }

        public bool IsLockedInGroup(string propertyName)
        {
            return false;
        }

        public DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName)
        {
            throw new NotImplementedException("INTERNAL ERROR: should not be called");
        }

        public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName)
        {
            throw new NotImplementedException("INTERNAL ERROR: should not be called");
        }

        public bool LoadLocked(string propertyName)
        {
            // we want all settings from a configuration file to be readonly
            return true;
        }

        /// <summary>
        /// Firmware is not stored as one Setting. It is built from a single field, and which field
        /// depends on whether this holds a file or a device buffer.
        /// </summary>
        public DATATYPE LoadValue<DATATYPE>(string propertyName)
        {
            // Firmware:
            if (propertyName == "Firmware")
            {
                switch (_RepositoryType)
                {
                    case RepositoryType.ConfigurationFile:
                        return (DATATYPE)(object)new Firmware()
                        {
                            Path = LoadValueFromXML<string>("FirmwarePath")
                        };
                    case RepositoryType.DeviceConfigurationBuffer:
                        return (DATATYPE)(object)new Firmware()
                        {
                            DeviceFirmwareVersion = LoadValueFromXML<string>("DeviceFirmwareVersion"),
                        };
                    default:
                        throw new NotImplementedException(string.Format("unknown repository type: {0}", _RepositoryType));
                }
            }

            return LoadValueFromXML<DATATYPE>(propertyName);
        }

        /// <summary>
        /// Stores a setting; the firmware is stored as the one field that LoadValue reads back for this repository type.
        /// The lock flag is not stored, since LoadLocked reports every setting as locked.
        /// </summary>
        public void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
            if (value is Firmware firmware)
            {
                if (_RepositoryType == RepositoryType.ConfigurationFile)
                    AddSettingToXML("FirmwarePath", firmware.Path ?? "");
                else
                    AddSettingToXML("DeviceFirmwareVersion", firmware.DeviceFirmwareVersion ?? "");
                return;
            }

            AddSettingToXML(propertyName, value);
        }

        private static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    }
}
