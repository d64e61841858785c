/*
 * Keeps an editable, in-memory copy of the dictation property definitions and DPM2 mappings read
 * from a configuration file through DictController. Load must run first, because it fills the
 * configuration interface and both arrays that the other members dereference. Reorder, delete and
 * create only replace the local property array. Nothing reaches the configuration until Save
 * discards its stored properties and enums and writes the array back in order. Mapping changes
 * instead go straight to the configuration object and refresh the local Mappings copy right away.
 */
using System.Linq;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Types
{
	
	public class PropertyConfigurationData
	{
        #region Attributes
        /// <summary>
        /// Created once in the constructor and reinitialized by every Load.
        /// </summary>
        private DictController.DictationPropertyControl m_oDictationPropertyControl;
		private DictController.IDictationPropertyConfiguration m_IDictationPropertyConfiguration;
		/// <summary>
		/// Working copy of the properties. Each edit method replaces the array reference rather
		/// than changing it in place, and its order is the order Save writes.
		/// </summary>
		private DictController.IDictationPropertyInformation[] m_oPropertyArray;
		private DictController.IDPM2MappingInfo[] m_oMappingInfo;
		private bool m_loaded;
		/// <summary>
		/// No method here sets this to true; callers mark changes through IsDirty, while Load and
		/// Save clear it.
		/// </summary>
		private bool m_dirty;
		private string m_dictConfigFile = "";
        #endregion

        #region Properties
        public DictController.IDictationPropertyInformation[] Properties
		{
			get { return m_oPropertyArray; }
		}

		public DictController.IDPM2MappingInfo[] Mappings
		{
			get { return m_oMappingInfo; }
		}

		public bool Loaded
		{
			get { return m_loaded; }
		}

		public bool IsDirty
		{
			get { return m_dirty; }
			set { m_dirty = value; }
		}

		public string DictationConfigurationFile
		{
            get { return m_dictConfigFile; }
		}
        #endregion

        #region Constructor
        public PropertyConfigurationData()
        {
            Trace.LogEnter("PropertyConfigurationData", "PropertyConfigurationData");
            m_oDictationPropertyControl = new DictController.DictationPropertyControl();
            m_IDictationPropertyConfiguration = null;
        }
        #endregion

        #region Load & Save
        public void Load(string a_sConfigurationFile)
        {
            Trace.LogEnter("PropertyConfigurationData", "Load", "{0}", a_sConfigurationFile);
            // Cleared first, so that if initialization or either fetch throws, Loaded reports
            // false. The file name is recorded only after every step succeeds.
            m_loaded = false;
            
            // Load data
            m_oDictationPropertyControl.Initialize(a_sConfigurationFile);
            m_oDictationPropertyControl.GetDictationPropertyConfiguration(ref m_IDictationPropertyConfiguration);
			m_IDictationPropertyConfiguration.GetDictationPropertyInformationForAll(ref m_oPropertyArray);
			m_IDictationPropertyConfiguration.GetCompleteDPM2MappingInfo(ref m_oMappingInfo);
			
			m_loaded = true;
			m_dirty = false;

            m_dictConfigFile = a_sConfigurationFile;
        }

		public void Save()
		{
            Trace.LogEnter("PropertyConfigurationData", "Save");
            // Delete all items
            m_IDictationPropertyConfiguration.DiscardDictationPropertyInformation();
            m_IDictationPropertyConfiguration.DiscardEnumInformation();

			// Store all items
            foreach (DictController.IDictationPropertyInformation item in m_oPropertyArray)
			{
				m_IDictationPropertyConfiguration.AddPropertyInformation(item);
					
				// Also store local information to get more secure data (compilation of changes)
				switch (item.Type)
				{                  
					case Shared.enBasicTypes.ENUM:
					case Shared.enBasicTypes.MULTIENUM:
                        {
                            // Any exception while writing the enum list is caught and ignored; the
                            // property added above stays, and the loop goes on to the next item.
                            try
                            {
                                // The flag marks the list of a multi enum.
                                bool postDefaultValue = item.Type == Shared.enBasicTypes.MULTIENUM;
                                m_IDictationPropertyConfiguration.AddEnumIdentifier(item.EnumIdentifier, postDefaultValue);
                                foreach (DictController.IEnumDescription description in item.EnumValues)
                                {
                                    m_IDictationPropertyConfiguration.AddEnumItem(item.EnumIdentifier, description.Identifier, description.Value);
                                }
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case Shared.enBasicTypes.STRING:
                        {
                            // Only strings with a non-simple edit type get a value list; simple
                            // strings store just the property information.
                            if (item.StringSimpleEdit != Shared.enStringEditTypes.Simple)
                            {
                                try
                                {
                                    m_IDictationPropertyConfiguration.AddEnumIdentifier(item.EnumIdentifier, false); //always pre-default value
                                    // list items whose name consists of white space only are stored once, after all other items
                                    DictController.IEnumDescription firstEmptyValueListItem = null;
                                    // A null value list is treated as empty. Example: for items A,
                                    // X, B, Y where X and Y pass the whitespace check, the stored
                                    // order is A, B, X, and Y is dropped.
                                    foreach (DictController.IEnumDescription description in item.EnumValues ?? Enumerable.Empty<DictController.IEnumDescription>())
                                    {
                                        if (!StringHelper.IsStringNotEmptyButConsistsOfWhiteSpaceCharsOnly(description.Identifier))
                                        {
                                            m_IDictationPropertyConfiguration.AddEnumItem(item.EnumIdentifier, description.Identifier, description.Value);
                                        }
                                        else if (firstEmptyValueListItem == null)
                                        {
                                            firstEmptyValueListItem = description;
                                        }
                                    }
                                    if (firstEmptyValueListItem != null)
                                    {
                                        m_IDictationPropertyConfiguration.AddEnumItem(item.EnumIdentifier, firstEmptyValueListItem.Identifier, firstEmptyValueListItem.Value);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        }
                }
			}

            m_IDictationPropertyConfiguration.SavePropertyConfiguration();

            // Reached only when saving did not throw, so a failed save leaves the dirty flag as it
            // was.
            m_dirty = false;
		}
        #endregion

        #region Property Control
        public DictController.IDictationPropertyInformation GetProperty(string a_sPropertyId)
		{
            Trace.LogEnter("PropertyConfigurationData", "GetProperty", "{0}", a_sPropertyId);
            // Linear search using case-sensitive string equality; the first match wins, and null
            // means no match. Throws if called before Load, because the array is still null.
            foreach (DictController.IDictationPropertyInformation item in m_oPropertyArray)
			{
				if (item.PropertyIdentifier == a_sPropertyId)
				{
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// The list must hold only property information objects, since ToArray with a type throws
		/// InvalidCastException otherwise.
		/// </summary>
		public void ReorderProperties(System.Collections.ArrayList alNewOrder)
		{
            Trace.LogEnter("PropertyConfigurationData", "ReorderProperties");
            // Reset local order
            m_oPropertyArray = (DictController.IDictationPropertyInformation[])alNewOrder.ToArray(typeof(DictController.IDictationPropertyInformation));
		}

		public void ClearCustomProperties()
		{
            Trace.LogEnter("PropertyConfigurationData", "ClearCustomProperties");
            System.Collections.ArrayList alTmp = new System.Collections.ArrayList();
			foreach (DictController.IDictationPropertyInformation item in m_oPropertyArray)
			{
				// Keeps only non-custom properties, in their existing order; the configuration
				// object is untouched until Save.
				if (!item.CustomProperty)
				{
					alTmp.Add(item);
				}
			}
			m_oPropertyArray = (DictController.IDictationPropertyInformation[])alTmp.ToArray(typeof(DictController.IDictationPropertyInformation));
		}

		public void DeleteCustomProperty(string a_sPropertyId)
		{
            Trace.LogEnter("PropertyConfigurationData", "DeleteCustomProperty", "{0}", a_sPropertyId);
            System.Collections.ArrayList alTmp = new System.Collections.ArrayList(m_oPropertyArray.Length);
			foreach (DictController.IDictationPropertyInformation item in m_oPropertyArray)
			{
				// Keeps an item unless it both has the given id and is custom, so a built-in
				// property with the same id survives.
				if (!(item.PropertyIdentifier == a_sPropertyId) || !item.CustomProperty)
				{
					alTmp.Add(item);
				}
			}
			m_oPropertyArray = (DictController.IDictationPropertyInformation[])alTmp.ToArray(typeof(DictController.IDictationPropertyInformation));
		}

		public DictController.IDictationPropertyInformation CreateCustomProperty(string a_sPropertyId)
		{
            Trace.LogEnter("PropertyConfigurationData", "CreateCustomProperty", "{0}", a_sPropertyId);
            System.Collections.ArrayList alTmp = new System.Collections.ArrayList(m_oPropertyArray);
			
			DictController.IDictationPropertyInformation newitem = null;
			// The configuration object creates the blank item. Only its identifier is set here, so
			// other fields, including the custom flag, keep whatever values the configuration
			// object gave them.
			m_IDictationPropertyConfiguration.CreateDictationPropertyInformationItem(ref newitem);
			newitem.PropertyIdentifier = a_sPropertyId;
			alTmp.Add(newitem);

            m_oPropertyArray = (DictController.IDictationPropertyInformation[])alTmp.ToArray(typeof(DictController.IDictationPropertyInformation));

			// Looks the new item up by id, so if an earlier property already has this id, that
			// earlier one is returned instead of the new item.
			return GetProperty(a_sPropertyId);
		}
        #endregion

        #region DPM 2

        public void ClearDPM2Mappings()
		{
            Trace.LogEnter("PropertyConfigurationData", "ClearDPM2Mappings");
            // Delete all items - to be saved with SaveConfiguration
            m_IDictationPropertyConfiguration.DiscardDPM2MappingInfo();
            // Refetching right after the discard keeps Mappings in step with the configuration
            // object.
            m_IDictationPropertyConfiguration.GetCompleteDPM2MappingInfo(ref m_oMappingInfo);
        }

		public void CreateDPM2Map(string a_sNonDPM2PropertyId, string a_sDPM2PropertyId)
		{
            Trace.LogEnter("PropertyConfigurationData", "CreateDPM2Map", "{0}, {1}", a_sNonDPM2PropertyId, a_sDPM2PropertyId);
            m_IDictationPropertyConfiguration.AddDPM2Mapping(a_sNonDPM2PropertyId, a_sDPM2PropertyId);
			m_IDictationPropertyConfiguration.GetCompleteDPM2MappingInfo(ref m_oMappingInfo);
        }
        #endregion
    }
}
