using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;

using CommonDecl = ValdeZa.SpeechExec.DictController.CommonDeclarations;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController
{
	/// <summary>
	/// Dictation configuration info management
	/// </summary>
	[ComVisible(false)]
	public class DictationPropertyConfiguration
	{
		/// <summary>
		/// Represent Non-standard property and information for dpm2 mapping for non-standard property
		/// </summary> 
		protected struct DPM2MappingNode
		{
			public string			sNonDPM2Property;		// non-standard property identifier
			public string[]			asMappedDPM2Properties;		// mapped DPM2 mandbase properties 
		}

		/// <summary>
		/// Represents Enum and its enum items
		/// </summary>
		protected struct EnumInfoNode
		{
			public string							sEnumIdentifier;		// Enumeration identifier
			public bool								bMultiSelectEnum;		// Flag if it's a multi select enum
			public DictationPropertiesConfigurationFile.SEnumInfo[]	aEnumInfo;				// Enum Items
		}

		/// <summary>
		/// Represents the complete dictation properties configuration file with all configured properties, enum items, DPM2 mapping.
		/// </summary>
		private DictationPropertiesConfigurationFile m_DictPropConfigFile;

		/// <summary>
		/// Holds complete information about all configured dictation properties
		/// </summary>
		private CommonDeclarations.PropertyConfigInfo[] m_aPropertyConfigInfo; // see subroutine below for real use!


		/// <summary>
		/// Holds sum information about the configured dictation properties
		/// </summary>
		private string[] m_asPropertyNames;		// see subroutine below for real use!

		/// <summary>
		/// Holds information about nonDPM2 properties and the mapped standard properties
		/// </summary> 
		private Hashtable		m_DPM2MappingInfo; // see subroutine below for real use!

		/// <summary>
		/// Holds information about all enums the configurated properties and items
		/// </summary>
		private Hashtable		m_EnumInfo;	// see subroutine below for real use!

		/// <summary>
		/// Default constructor
		/// </summary>		
		public DictationPropertyConfiguration()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "DictationPropertyConfiguration");

			// deferred initialization
			m_DictPropConfigFile				=   null;
			m_aPropertyConfigInfo				=   null;
			m_asPropertyNames					=   null;
			m_DPM2MappingInfo					=   null;
			m_EnumInfo							=   null;
		}

        /// <summary>
        ///  The full path of the dictation properties configuration file
        /// </summary>
        public string PropConfigFileFullPath
        {
            get 
            {
                // This returns an empty string before Initialize instead of throwing, so it can be
                // used in messages at any time.
                if (m_DictPropConfigFile == null) { return "";  }
                else  { return m_DictPropConfigFile.FullPath; }
            }
        }


        /// <summary>
        /// Initialize the access to the dictation properties configuration file, a property can be accessed (with ReadPropertyConfiguration()) only after a successfull initialization.
        /// Allowed callers: ANY
        /// </summary>
        /// <param name="sConfigFilePath">File path to the dictation configuration file</param>
		public void Initialize (string sConfigFilePath)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "Initialize", "{0}", sConfigFilePath);            
            if (sConfigFilePath == "") { Trace.Log("Determine default config file."); }

			// Only the empty string is rejected here. Any other value is passed on to the file
			// object.
			if (sConfigFilePath == "")
			{
				ExArgument cc = new ExArgument("No config file specified.");
				Trace.LogError(cc);
				throw cc;
			}

			// A new file object replaces any previous one. The cached arrays and tables keep their
			// old content until ReadPropertyConfiguration runs again.
			m_DictPropConfigFile = new DictationPropertiesConfigurationFile();
			m_DictPropConfigFile.Initialialize(sConfigFilePath);
		}

        /// <summary>
        /// Read the complete property configuration from the configuration file
        /// Allowed callers: DASAdm, DASTest, DictService
        /// </summary>
		public void ReadPropertyConfiguration()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "ReadPropertyConfiguration");
			ReadPropertyConfiguration(true);
		}

        /// <summary>
        /// Read the complete property configuration from the configuration file
        /// Allowed callers: DASAdm, DASTest, DictService
        /// </summary>
        /// <param name="bCheckMandatoryProperties">Decides whether mandatory properties should be checked</param>        
		public void ReadPropertyConfiguration(bool bCheckMandatoryProperties)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "ReadPropertyConfiguration", "{0}", bCheckMandatoryProperties);

			// Initialize must have succeeded first. Otherwise there is no file to read.
			if (m_DictPropConfigFile == null)
			{
				ExNotInitialized ccD = new ExNotInitialized("No config file available.");
				Trace.LogError(ccD);
				throw ccD;
			}

			// Read information about the configured properties
			m_DictPropConfigFile.ReadPropertyConfiguration();

			// Retrieve and save information.
			List<CommonDecl.PropertyConfigInfo>  propertyConfigInfo  = m_DictPropConfigFile.GetPropertyConfigurationInformationForAll();
			List<string> propertyNames = m_DictPropConfigFile.GetPropertyIdentifiers();

            // *** Insert custom properties BEFORE the array is converted ***
            InjectCustomProperties?.Invoke(propertyConfigInfo, propertyNames);
            
            // These arrays are snapshots. Later AddPropertyInformation calls reach the file object
            // only and show up here after the next read.
            m_aPropertyConfigInfo  = propertyConfigInfo.ToArray();
			m_asPropertyNames = propertyNames.ToArray();

            // This set is filled only when mandatory properties are checked. With the flag false
            // it stays empty, and the missing-enum check at the end can never throw.
            StringCollection oEnumPropertiesToCheck = new StringCollection();
            			
            if (bCheckMandatoryProperties)
			{
                foreach (CommonDecl.PropertyConfigInfo pn in m_aPropertyConfigInfo)
                {
                    // Identifiers are stored in lower case and only once, so an enum used by
                    // several properties is listed a single time. An empty identifier means the
                    // property has no enum.
                    if ((pn.sEnumIdentifier != "") && (oEnumPropertiesToCheck.Contains(pn.sEnumIdentifier.ToLower()) == false))
                    {
                        oEnumPropertiesToCheck.Add(pn.sEnumIdentifier.ToLower());
                    }
                }
                string[] asInvalidProps = null;
                // Check if the property list contains all mandatory property configurations
				asInvalidProps = CheckForMandatoryPropertyInfo(m_asPropertyNames);
				// A null result means every mandatory identifier is present. Otherwise the
				// exception carries all the missing names at once.
				if (asInvalidProps != null)
				{
					throw new ExInvalidPropertyConfig("The information for at least one mandatory property is missing.", asInvalidProps, m_DictPropConfigFile.FullPath);
				}
			}

			// Save mapping information
			m_DPM2MappingInfo = new Hashtable();
			foreach (CommonDecl.PropertyConfigInfo pn in m_aPropertyConfigInfo)
			{
                // Only non-standard properties are looked up, and only those with at least one
                // mapped property get an entry.
                if (pn.bIsDPM2Property == false)
				{
					string[] asMappedDPM2Properties = m_DictPropConfigFile.GetMappedDPM2Properties(pn.sIdentifier);
					if (asMappedDPM2Properties.GetLength(0) > 0)
					{
						DPM2MappingNode dpmMapping = new DPM2MappingNode();
						dpmMapping.sNonDPM2Property = pn.sIdentifier;
						dpmMapping.asMappedDPM2Properties = asMappedDPM2Properties;

						// Hashtable.Add throws on a duplicate key, so a property identifier listed
						// twice among non-standard properties fails the read here.
						m_DPM2MappingInfo.Add(pn.sIdentifier, dpmMapping);
					}
				}
			}
			
			// Save enum information
			m_EnumInfo = new Hashtable();
			foreach (string sEnumName in m_DictPropConfigFile.GetAllEnumIdentifiers())
			{
                // The lower-case comparison lets an enum defined with different casing still
                // satisfy the properties that reference it.
                if (oEnumPropertiesToCheck.Contains(sEnumName.ToLower()))
                {
                    oEnumPropertiesToCheck.Remove(sEnumName.ToLower());
                }
				EnumInfoNode enumInfo = new EnumInfoNode();
				enumInfo.sEnumIdentifier = sEnumName;
				m_DictPropConfigFile.GetEnumInformation(enumInfo.sEnumIdentifier, ref enumInfo.bMultiSelectEnum, ref enumInfo.aEnumInfo);

				// A duplicate enum identifier makes Hashtable.Add throw.
				m_EnumInfo.Add(enumInfo.sEnumIdentifier, enumInfo);

                // This check is exact and case-sensitive, so only an enum with this exact name
                // changes the edit type. It must run after m_aPropertyConfigInfo is assigned,
                // because UpdateSimpleStringEditProperties writes into that array.
                if (sEnumName == "TReadOnlySimpleEditStrings")
                {
                    UpdateSimpleStringEditProperties(enumInfo);
                }
			}
            // Whatever remains is referenced by a property but has no enum definition in the file.
            if (oEnumPropertiesToCheck.Count > 0)
            {
                string[] asInvalidProps = new string[oEnumPropertiesToCheck.Count];
                oEnumPropertiesToCheck.CopyTo(asInvalidProps, 0);
                throw new ExInvalidPropertyConfig("The information for at least one enumeration is missing.", asInvalidProps, m_DictPropConfigFile.FullPath);
            }
		}

        /// <summary>
        /// Updates the PropertyConfiguration array in such ways that SimpleEdit-chars
        /// were set for properties which are part of the given enum
        /// </summary>
        private void UpdateSimpleStringEditProperties(EnumInfoNode enumInfo)
        {
            foreach (DictationPropertiesConfigurationFile.SEnumInfo item in enumInfo.aEnumInfo)
            {
                int idx = 0;
                bool bFound = false;
                // The loop breaks before ++idx runs, so on a match idx still points at the
                // matching entry. Without the break, idx would be one past it.
                for (; idx < this.m_aPropertyConfigInfo.Length && !bFound; ++idx)
                {
                    // The match is case-insensitive here, unlike the exact match in
                    // GetPropertyConfigurationInformation.
                    if (StringHelper.compare(m_aPropertyConfigInfo[idx].sIdentifier, item.sItem, true))
                    {
                        bFound = true;
                        break;
                    }
                }
                // Only the write-only entry without simple edit is switched to write-only.
                // Properties with any other edit type, and enum items that name no configured
                // property, are left as they are.
                if (bFound && m_aPropertyConfigInfo[idx].nStringSimpleEdit == enStringEditTypes.EditableList)
                {
                    m_aPropertyConfigInfo[idx].nStringSimpleEdit = enStringEditTypes.ReadOnlyList;
                }
            }
        }
            
        /// <summary>
        /// Discards information about dictation properties.
        /// Allowed callers: DASAdm, DASTest, DictService
        /// </summary>
		public void DiscardDictationPropertyInformation()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "DiscardDictationPropertyInformation");

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("DiscardDictationPropertyInformation(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }

             m_DictPropConfigFile.DiscardDictationPropertyInformation();
		}

        /// <summary>
        /// Adds a dictation property config information into a dictionary based on property config file
        /// Allowed callers: DASAdm, DASTest, DictService
        /// </summary>
        /// <param name="oInfo">Dictation Property Config Information object</param>
        public void AddPropertyInformation(CommonDecl.PropertyConfigInfo oInfo)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "AddPropertyInformation");

            if (m_DictPropConfigFile == null)
            {
				ExNotInitialized cc = new ExNotInitialized("AddPropertyInformation(): Dictation property configuration file object not initialized.");
				Trace.LogError(cc);
				throw cc;
			}

			m_DictPropConfigFile.AddPropertyConfiguration(oInfo);
		}

        /// <summary>
        /// Get the mapped DPM2 properties 
        /// Allowed Callers : ANY
        /// </summary>
        /// <param name="sNonDPM2PropertyIdentifier">Non-DPM2 Property Identifier</param>
        /// <returns>String array representing the mapped DPM2 properties</returns>
        public string[] GetMappedDPM2Properties(string sNonDPM2PropertyIdentifier)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "GetMappedDPM2Properties", "{0}", sNonDPM2PropertyIdentifier);

			// This stays null until ReadPropertyConfiguration has run.
			if (m_DPM2MappingInfo == null)
			{
				ExNotInitialized cc = new ExNotInitialized("Mapping info has not been read yet.");
				Trace.LogError(cc);
				throw cc;
			}

			// The lookup uses the Hashtable's default key comparison, which is case-sensitive for
			// strings.
			if (m_DPM2MappingInfo.Contains(sNonDPM2PropertyIdentifier))
			{
				DPM2MappingNode node = (DPM2MappingNode)m_DPM2MappingInfo[sNonDPM2PropertyIdentifier];
				return node.asMappedDPM2Properties;
			}
			else
			{
				// An unmapped property yields an empty array, never null, so callers can iterate
				// without a check.
				return new ArrayList().ToArray(typeof(string)) as string[];
			}
		}

        /// <summary>
        /// Gets the information about a particular property configuration
        /// </summary>
        /// <param name="sPropertyIdentifier">Dictation Property Identifier</param>
        /// <returns>Dictation Proeprty Config Information Object</returns>
        public CommonDecl.PropertyConfigInfo GetPropertyConfigurationInformation(string sPropertyIdentifier)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "GetPropertyConfigurationInformation", "{0}", sPropertyIdentifier);

			if (m_aPropertyConfigInfo == null)
			{
				ExNotInitialized cc = new ExNotInitialized("Property config info has not been read yet.");
				Trace.LogError(cc);
				throw cc;
			}

			int  idx = 0;
			bool bFound = false;
			for (; idx < m_aPropertyConfigInfo.Length && !bFound; ++idx)
			{
				// The comparison is exact and case-sensitive. An unknown identifier throws instead
				// of returning a default.
				if (m_aPropertyConfigInfo[idx].sIdentifier == sPropertyIdentifier) 
				{
					bFound = true; 
					break; 
				}
			}
			if (bFound) 
			{
				return m_aPropertyConfigInfo[idx]; 
			}
			ExArgument cc1 = new ExArgument("Property unknown: " + sPropertyIdentifier);
			Trace.LogError(cc1);
			throw cc1;
		}

        /// <summary>
        /// Returns a boolean value based on the fact if the given identifier represent a standard
        /// or custom dictation property
        /// </summary>
        /// <param name="identifier">Dictation Property Identifier</param>
        /// <returns>Bool Value</returns>
        public bool HasDictationProperty(string identifier)
        {
            Trace.LogEnter("DictationPropertyConfiguration", "HasDictationProperty", "{0}", identifier);

            // The match is exact and case-sensitive. The result is true as soon as any entry has
            // this identifier.
            return m_aPropertyConfigInfo.Where(dictProfInfo => dictProfInfo.sIdentifier == identifier).Count() != 0;
        }

        /// <summary>
        /// Gets the complete list of predefined property identifiers
        /// </summary>
        /// <returns>String Array representing the identifiers</returns>
        public string[] GetPropertyIdentifiers()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "GetPropertyIdentifiers");

			if (m_asPropertyNames == null)
			{
				ExNotInitialized cc = new ExNotInitialized("Property identifiers have not been read yet.");
				Trace.LogError(cc);
				throw cc;
			}
			return m_asPropertyNames; 
		}

        /// <summary>
        /// Gets the complete propert yconfiguration information for all identifiers
        /// </summary>
        /// <returns>Array of Dictation Property Config Information objects</returns>
        public CommonDecl.PropertyConfigInfo[] GetPropertyConfigurationInformationForAll()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "GetPropertyConfigurationInformationForAll");

			if (m_aPropertyConfigInfo == null)
			{
				ExNotInitialized cc = new ExNotInitialized("Property config info has not been read yet.");
				Trace.LogError(cc);
				throw cc;
			}

			return m_aPropertyConfigInfo; 
		}

        /// <summary>
        /// Get items for enum identifier
        /// </summary>
        /// <param name="propertyIdentifier">Current Dictation Property Identifier</param>
        /// <param name="sEnumIdentifier">Enum Identifier</param>
        /// <returns>Array of SEnumInfo objects representing an Enum</returns>
        public DictationPropertiesConfigurationFile.SEnumInfo[] GetEnumItems(string propertyIdentifier, string sEnumIdentifier)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "GetEnumItems", "{0}, {1}", propertyIdentifier, sEnumIdentifier);

			if (m_EnumInfo == null)
			{
				ExNotInitialized cc = new ExNotInitialized("Enum info has not been read yet.");
				Trace.LogError(cc);
				throw cc;
			}

			// Unknown identifiers throw, so callers get an empty array only when group settings
			// replace the items with nothing.
			if (!m_EnumInfo.Contains(sEnumIdentifier))
			{
				ExArgument cc = new ExArgument("Unknown enum identifier: " + sEnumIdentifier);
				Trace.LogError(cc);
				throw cc;
			}

			EnumInfoNode node = (EnumInfoNode)m_EnumInfo[sEnumIdentifier];

			var enumItems = new List<DictationPropertiesConfigurationFile.SEnumInfo>();
			// The cached items are copied into a new list, so the Clear and Add calls below never
			// change the enum info kept in m_EnumInfo.
			enumItems.AddRange(node.aEnumInfo.Clone() as DictationPropertiesConfigurationFile.SEnumInfo[]);

			// Group-setting values are merged only for enterprise installations that have a group
			// settings manager. Otherwise the configured items are returned unchanged.
			if (AppType.I.IsEnterprise && GroupSettingsManager.I != null)
			{
				UseCustomDictPropValue usage;
				var customItems = GroupSettingsManager.I.GetCustomizableDictationPropertyValues(propertyIdentifier, out usage);
				// Any other usage value leaves the configured items untouched. USE_GROUP_VALUES_ONLY with
				// no custom items returns an empty array.
				if (usage == UseCustomDictPropValue.USE_GROUP_AND_SYSTEM_VALUES
					|| usage == UseCustomDictPropValue.USE_GROUP_VALUES_ONLY)                    {
					if (usage == UseCustomDictPropValue.USE_GROUP_VALUES_ONLY)
					{
						enumItems.Clear();
					}
					if (customItems != null)
					{
						foreach (var item in customItems)
						{
							enumItems.Add(
								new DictationPropertiesConfigurationFile.SEnumInfo()
								{
									sItem = item,
									iValue = enumItems.Count == 0 ? 0 : enumItems.Max(x => x.iValue) + 1
								});
						}
					}
				}
			}

			return enumItems.ToArray();
		}

        /// <summary>
        /// Discards information about enums and their items.
        /// </summary>
		public void DiscardEnumInformation()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "DiscardEnumInformation");

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("DiscardEnumInformation(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }

			m_DictPropConfigFile.DiscardEnumInformation();
		}

        /// <summary>
        /// Adds an enumerator key to the list of keys, if the key is already contained then it does nothing
        /// </summary>
        /// <param name="sIdentifier">Enum Identifier</param>
        /// <param name="bIsMultiSelectEnum">True when the enum is multi select enum</param>
        public void AddEnumIdentifier(string sIdentifier, bool bIsMultiSelectEnum)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "AddEnumIdentifier", "{0}, {1}", sIdentifier, bIsMultiSelectEnum);

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("AddEndumIdentifier(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }

			m_DictPropConfigFile.AddUserDefinedEnum(sIdentifier, bIsMultiSelectEnum);
		}

        /// <summary>
        /// Adds service defined properties into the config file for existing user defined Enum. 
        /// If the enum dosen't exist then the enum will be created or adds new Enum, whatever is best for you
        /// </summary>
        /// <param name="sEnumIdentifier">Enum Identifier</param>
        /// <param name="sItem">Enum item to be added</param>
        /// <param name="iValue">Value for the enum item</param>
		public void AddEnumItem(string sEnumIdentifier, string sItem, int iValue)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "AddEnumItem", "{0}, {1}, {2}", sEnumIdentifier, sItem, iValue);

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("AddEnumItem(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }

            try
            {
                // The file object is updated first, then the enum is read back from it. This keeps
                // the cached node identical to what will be saved.
                m_DictPropConfigFile.AddUserDefinedEnumItem(sEnumIdentifier, sItem, iValue);

                EnumInfoNode enumInfo = new EnumInfoNode();
                enumInfo.sEnumIdentifier = sEnumIdentifier;
                m_DictPropConfigFile.GetEnumInformation(enumInfo.sEnumIdentifier, ref enumInfo.bMultiSelectEnum, ref enumInfo.aEnumInfo);

                // The indexer adds or overwrites, so this works both for a new enum and for an
                // existing one.
                if (m_EnumInfo != null)
                {
                    m_EnumInfo[enumInfo.sEnumIdentifier] = enumInfo;
                }
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
		}

		/// <summary>
        /// Gets a list of all information about mapping between non-dpm2 properties and mapped dpm2 properties from the configuration file
        /// including unknown mapping information.
		/// </summary>
		public CommonDecl.DPM2MappingInfo[] GetCompleteDPM2MappingInfo()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "GetCompleteDPM2MappingInfo");

            if (m_DictPropConfigFile == null)
            {
                // Without an initialized file this returns an empty array instead of throwing,
                // unlike the other members.
                return new ArrayList().ToArray(typeof(CommonDecl.DPM2MappingInfo)) as CommonDecl.DPM2MappingInfo[];
            }
			return m_DictPropConfigFile.GetCompleteDPM2MappingInfo();
		}

        /// <summary>
        /// Discards information about dpm2 mapping.
        /// Allowed callers: DASAdm, DASTest, DictService
        /// </summary>
        public void DiscardDPM2MappingInfo()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "DiscardDPM2MappingInfo");

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("SavePropertyConfiguration(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }
            m_DictPropConfigFile.DiscardDPM2MappingInfo();
		}

		/// <summary>
		/// Adds mapping information from non-dpm2 property to mapped dpm2 property.
        /// Allowed callers: DASAdm, DASTest, DictService
		/// </summary>
		/// <param name="sNonDPM2Property">Non-DPM2 property</param>
		/// <param name="sMappedProperty">Mapped DPM2 property</param>
		public void AddDPM2Mapping(string sNonDPM2Property, string sMappedProperty)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "AddDPM2Mapping", "{0}, {1}", sNonDPM2Property, sMappedProperty);

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("AddDPM2Mapping(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }

			CommonDecl.DPM2MappingInfo info = new CommonDecl.DPM2MappingInfo();

			info.sNonDPM2Indentifier = sNonDPM2Property;
			info.sDPM2Indentifier = sMappedProperty;

			// The mapping goes to the file object only. GetMappedDPM2Properties reflects it after
			// the next ReadPropertyConfiguration.
			m_DictPropConfigFile.AddDPM2Mapping(info);
		}

        /// <summary>
		/// Saves the configuration in the specified XML-file. 
        /// Allowed callers: DASAdm, DASTest
		/// </summary>
		public void SavePropertyConfiguration()
		{
			Trace.LogEnter("DictationPropertyConfiguration", "SavePropertyConfiguration");

            if (m_DictPropConfigFile == null)
            {
                ExNotInitialized cc = new ExNotInitialized("SavePropertyConfiguration(): Dictation property configuration file object not initialized.");
                Trace.LogError(cc);
                throw cc;
            }
            // Pending Add and Discard changes on the file object reach disk only through this
            // call.
            m_DictPropConfigFile.WriteXMLFile();
        }

        /// <summary>
        /// Version String of the configuration file
        /// </summary>
        public string DictationPropertyConfigurationFileVersion
		{
			get
			{
                if (m_DictPropConfigFile == null)
                {
                    ExNotInitialized cc = new ExNotInitialized("GetPropertyConfigurationFileVersion(): Dictation property configuration file object not initialized.");
                    Trace.LogError(cc);
                    throw cc;
                }
				return m_DictPropConfigFile.DictationPropertyConfigurationFileVersion; 
			}
			set
			{
                if (m_DictPropConfigFile == null)
                {
                    ExNotInitialized cc = new ExNotInitialized("GetPropertyConfigurationFileVersion(): Dictation property configuration file object not initialized.");
                    Trace.LogError(cc);
                    throw cc;
                }
                m_DictPropConfigFile.DictationPropertyConfigurationFileVersion = value; 
			}
		}

        /// <summary>
        /// Checks if the property identifiers for all mandatory properties defined are in the list.
        /// </summary>
        /// <param name="slPropertyNames">All property identifiers as specified in the property configuration file</param>
        /// <returns>Property identifiers for all missing mandatory properties. Otherwise null is returned.</returns>
		protected string[] CheckForMandatoryPropertyInfo(string[] slPropertyNames)
		{
			Trace.LogEnter("DictationPropertyConfiguration", "CheckForMandatoryPropertyInfo");

			ArrayList listInvalidProps = new ArrayList();

			// Get identifier for all mandatory properties
			string[] aAllMandatoryPropertyIdentifiers = new ArrayList() {
				"SpecialInstructionsLength",
				"DictationLength",
				"CreationDateTime",
				"LastModified",
				"Status",
				"LastUserName",
				"Encrypted",
				"Delivery",
				"SendNotifications",
				"NotificationAskForAttachments",
				"NotificationReplyToAddresses",
				"Author",
				"RevisionAuthor",
				"Title",
				"Keyword",
				"Comments",
				"Priority",
				"DPMBarcode",
				"EOL",
				"DPMKeywordContent1",
				"DPMKeywordContent2",
				"DPMKeywordContent3",
				"DPMKeywordContent4",
				"DPMKeywordContent5",
				"DPMLabel1",
				"DPMLabel2",
				"DPMDownloadDate",
				"DictationPosition",
				"TranscriptionPosition",
				"Worktype",
				"Transcriptionist",
				"DictationId",
				"Department",
				"Workstation",
				"Custom1",
				"Custom2",
				"Custom3",
				"Custom4",
				"Custom5",
				"DictationHistory",
				"MainDocumentFileName",
				"Category",
				"IsSrDictation",
				"IsQueuedForRecognition",
				"QueuedForRecognitionBy",
				"RecognitionPosition",
				"CorrectionPosition",
				"SRInformation",
				"RecordedWith",
				"WordAnalyzingDone",
                "ReadOnlySimpleEditStrings",
                "DictationType"
			}.ToArray(typeof(string)) as string[];


			// Check if property identifiers match
			for (int nIndex = 0; nIndex < aAllMandatoryPropertyIdentifiers.Length; nIndex++)
			{
				string sProp = aAllMandatoryPropertyIdentifiers[nIndex];

				// Check if identifier is contained in the specified identifiers
				int int_nProperty = 0;
				// When the inner loop runs to the end without a break, the index equals Length.
				// That means the identifier was not found. The match is exact and case-sensitive.
				for (int_nProperty = 0; int_nProperty < slPropertyNames.Length; int_nProperty++)
				{
					if (sProp == slPropertyNames[int_nProperty]) { break; }
				}

				// Don't contain the mandatory properties? 
				if (int_nProperty >= slPropertyNames.Length)
				{
					listInvalidProps.Add(sProp);
				}
			}

			if (listInvalidProps.Count > 0)
			{
				return listInvalidProps.ToArray(typeof(string)) as string[];
			}

			// Null, not an empty array, signals success. The caller tests for null.
			return null;
		}

        /// <summary>
        /// Subscribe here to add custom properties safely before ReadPropertyConfiguration() builds its arrays.
        /// Parameters: PropertyConfigInfo list, property name list.
        /// </summary>
        public event Action<List<CommonDecl.PropertyConfigInfo>, List<string>> InjectCustomProperties;
    }
}
