using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using System.Globalization;

//Application specific
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;


namespace ValdeZa.SpeechExec.DictController
{
   // File
    // -----------
    //
    // Name: DictationPropertiesConfigurationFile
    //
    // Descriptions: This class is used to manage accesses to the XML
    // files for storing dictation property configuration information.
    // Clients can read and modify the configuration.

    [ComVisible(false)]
    public class DictationPropertiesConfigurationFile
    {
        // Constants used for document propety configuration
        // -------------------------------------------------
        //
        // This data table holds general information about the
        // properties: Label, type, input required...
        public const string PROPERTY_CONFIGURATION_TABLE =
            "tblPropertyConfigInfo";

        public const string PROPERTY_COLUMN_IDENTIFIER =
            "colIdentifier";

        public const string PROPERTY_COLUMN_LABEL = "colLabel";

        public const string PROPERTY_COLUMN_TYPE = "colType";

        public const string PROPERTY_COLUMN_AUTHOR_INPUT_REQUIRED =
            "colAuthorInputRequired";

        public const string PROPERTY_COLUMN_TRANS_INPUT_REQUIRED =
            "colTransInputRequired";

        public const string PROPERTY_COLUMN_EDITABLE_FOR_AUTHOR =
            "colEditableForAuthor";

        public const string PROPERTY_COLUMN_EDITABLE_FOR_TRANS =
            "colEditableForTrans";

        public const string PROPERTY_COLUMN_CUSTOM_PROPERTY =
            "colCustomProperty";

        public const string PROPERTY_COLUMN_DISPLAYED_DIRECTLY =
            "colDisplayedDirectly";

        public const string PROPERTY_COLUMN_IS_DPM2_PROPERTY =
            "colDPM2Property";

        public const string PROPERTY_COLUMN_STRING_SIMPLE_EDIT =
            "colStringSimpleEdit";

        public const string PROPERTY_COLUMN_ENUM_IDENTIFIER =
            "colEnumIdentifier";

        public const string PROPERTY_COLUMN_MIN =
            "colMin";

        public const string PROPERTY_COLUMN_MAX =
            "colMax";

        // This data table holds the property mapping between
        // OLD and DPM2 properties.
        public const string DPM2_MAPPING_TABLE =
            "tblDPM2Mapping";

        public const string PROPERTY_COLUMN_NON_DPM2_PROPERTY =
            "colNonDPM2Prop";

        public const string PROPERTY_COLUMN_DPM2_PROPERTY =
            "colCPM2Prop";

        // Constants used for user defined enums
        // -------------------------------------

        // This data table holds the names of the user defined enums.
        public const string USER_DEFINED_ENUM_TYPES_TABLE =
            "tblUserDefinedEnums";

        public const string ENUM_COLUMN_IDENTIFIER =
            "colEnumIdentifier";

        public const string ENUM_COLUMN_IS_MULTISELECTION =
            "colEnumIsMultiSelection";

        // This data table holds the items of the user defined enums.
        public const string USER_DEFINED_ENUM_ITEMS_TABLE =
            "tblUserDefinedEnumItems";

        public const string IDENTIFIER_COLUMN_ENUM_IDENTIFIER =
            "colEnumIdentifier";

        public const string IDENTIFIER_COLUMN_ITEM =
            "colItem";

        public const string IDENTIFIER_COLUMN_VALUE =
            "colItemValue";

        // This data table holds the version information for file
        public const string PROPERTY_CONFIG_FILE_INFO_TABLE =
            "tblPropertyConfigFileInfo";

        // Column holding the version.
        public const string PROPERTY_FILE_VERSION =
            "colVersion";

        /// <summary>
        /// Full name of XML file that holds the configuration data.
        /// </summary>
        private string m_sFullPath;

        /// <summary>
        /// The dataset that is used to hold configuration data.
        /// </summary>
        private DataSet m_DataSet;


        /// <summary>
        /// Constructor of the object.
        /// </summary>
        public DictationPropertiesConfigurationFile()
        {
            // The constructor sets no state. Initialialize and then either
            // ReadPropertyConfiguration or CreateShema must be called before any other member.
            Trace.LogEnter("DictationPropertiesConfigurationFile", "DictationPropertiesConfigurationFile");
        }


        /// <summary>
        /// Full path of configuration file
        /// </summary>
        public string FullPath
        {
            get
            {
                return m_sFullPath;
            }
        }


        /// <summary>
        /// Each new configuration file to be used must be initialized using this function.
        /// </summary>
        /// <param name="sFullPath">The full name (including drive and path) of the XML file holding
        /// the configuration information.</param>
        public void Initialialize(string sFullPath)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "Initialialize", "{0}", sFullPath);

            // This only stores the path. The file is opened later, in ReadXMLFile and
            // WriteXMLFile.
            m_sFullPath = sFullPath;
        }


        /// <summary>
        /// Reads property related configuration from the file.
        /// </summary>
        public void ReadPropertyConfiguration()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "ReadPropertyConfiguration");

            // Read the content of the XML file
            ReadXMLFile();
        }


        /// <summary>
        /// Returns the mapped DPM2 property identifiers for the specified non DPM2 property
        /// </summary>
        /// <param name="sNonDPM2PropertyIdentifier">Identifier of non DPM2 property</param>
        /// <returns>Array wuth DPM2 property identifiers. Array can be empty, if nothing
        /// is configured.</returns>
        public string[] GetMappedDPM2Properties(string sNonDPM2PropertyIdentifier)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetMappedDPM2Properties", "{0}",
                sNonDPM2PropertyIdentifier);

            // Create a view to search for particular properties
            DataView View = m_DataSet.DefaultViewManager.CreateDataView(m_DataSet.
                Tables[DPM2_MAPPING_TABLE]);
            if(View == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not create view for scanning mappings.");
                Trace.LogError(e);
                throw e;
            }

            // Allocate an array for the mapped identifiers
            ArrayList Mapped = new ArrayList();

            // Find the corresponding property.
            View.Sort = PROPERTY_COLUMN_NON_DPM2_PROPERTY;
            // View.Find and FindRows need Sort to be set first. One non-DPM2 identifier can map to
            // several DPM2 identifiers, so all matches are collected. If there are none, the
            // result is an empty array.
            foreach(DataRowView rv in View.FindRows(sNonDPM2PropertyIdentifier))
            {
                // Determine res. value as string.
                string sRes =(string) rv.Row[PROPERTY_COLUMN_DPM2_PROPERTY];

                // Add the string
                Mapped.Add(sRes);
            }

            return Mapped.ToArray(typeof(string)) as string[];
        }


        /// <summary>
        /// Discards information about the DPM2 property mapping that has previously been read.
        /// </summary>
        public void DiscardDPM2MappingInfo()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "DiscardDPM2MappingInfo");

            if (m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }

            // This assumes the mapping table exists in the DataSet. If it does not, indexing
            // returns null and Clear throws.
            m_DataSet.Tables[DPM2_MAPPING_TABLE].Clear();
        }

        /// <summary>
        /// Discards the dictation property information that has previously been read.
        /// </summary>
        public void DiscardDictationPropertyInformation()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "DiscardDictationPropertyInformation");

            if (m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }

            m_DataSet.Tables[PROPERTY_CONFIGURATION_TABLE].Clear();
        }

        /// <summary>
        /// Returns the complete DPM2 mapping.
        /// </summary>
        /// <returns>Mapping information.</returns>
        public CommonDeclarations.DPM2MappingInfo[] GetCompleteDPM2MappingInfo()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetCompleteDPM2MappingInfo");

            Trace.Log("Create table for accessing mapping info.");
            // This line dereferences m_DataSet without a null check, so a call before any read or
            // CreateShema throws NullReferenceException.
            DataTable PropertyInfoTable = m_DataSet.Tables[DPM2_MAPPING_TABLE];
            if(PropertyInfoTable == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not find mapping table: " +
                    "tblDPM2Mapping");
                Trace.LogError(e);
                throw e;
            }

            Trace.Log("Read the mappings.");
            ArrayList   MappingInfo     = new ArrayList();
            for(int i = 0; i < PropertyInfoTable.Rows.Count; i++)
            {
                // Create new structure.
                CommonDeclarations.DPM2MappingInfo Info = new
                    CommonDeclarations.DPM2MappingInfo();


                // Copy the info from the database.
                Info.sNonDPM2Indentifier = (string) PropertyInfoTable.Rows[i][PROPERTY_COLUMN_NON_DPM2_PROPERTY];
                Info.sDPM2Indentifier = (string) PropertyInfoTable.Rows[i][PROPERTY_COLUMN_DPM2_PROPERTY];


                // Add to the array.
                MappingInfo.Add(Info);
            }

            // Convert array list into array.
            return MappingInfo.ToArray(typeof(CommonDeclarations.DPM2MappingInfo)) as
                                            CommonDeclarations.DPM2MappingInfo[];
        }

        /// <summary>
        /// Returns the complete property configuration for the specified property.
        /// </summary>
        /// <param name="sPropertyIdentifier">Identifier of the property in question</param>
        /// <returns>Property configuration</returns>
        public CommonDeclarations.PropertyConfigInfo GetPropertyConfigurationInformation(string sPropertyIdentifier)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetPropertyConfigurationInformation", "{0}",
                sPropertyIdentifier);

            // Allocate data structure.
            CommonDeclarations.PropertyConfigInfo Info = new CommonDeclarations.PropertyConfigInfo();

            // Init.
            Info.sIdentifier = "";

            // Create a view to search for particular properties
            Trace.Log("Create view for scanning property configuration.");
            // This assumes m_DataSet is set. An identifier that is not in the table is reported as
            // ExArgument, not as a null result.
            DataView View = m_DataSet.DefaultViewManager.CreateDataView(m_DataSet.
                Tables[PROPERTY_CONFIGURATION_TABLE]);
            if(View == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not create view for scanning " +
                    "property configuration.");
                Trace.LogError(e);
                throw e;
            }


            // Search for the property in question
            View.Sort = PROPERTY_COLUMN_IDENTIFIER;
            // Find returns -1 when no row matches, and that is turned into ExArgument below.
            int                 iIndex      = View.Find(sPropertyIdentifier);
            if(iIndex < 0)
            {
                ExArgument e = new ExArgument("Unknown Property: " + sPropertyIdentifier);
                Trace.LogError(e);
                throw e;
            }

            // Pick the data row
            DataRowView DataView = View[iIndex];

            // Transfer the properties
            GetPropertyInfoFromDataRow(ref Info, DataView.Row);


            // Return the info
            return Info;
        }

        /// <summary>
        /// Returns the prpoperty identifiers for all known properties.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<string> GetPropertyIdentifiers()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetPropertyIdentifiers");

            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("Dictation property configuration: DataSet not initialized.");
                Trace.LogError(e);
                throw(e);
            }

            // Create table for proper access
            DataTable PropertyInfoTable = m_DataSet.Tables[PROPERTY_CONFIGURATION_TABLE];
            if(PropertyInfoTable == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not find property config. table: " +
                    "tblPropertyConfigInfo");
                Trace.LogError(e);
                throw e;
            }


            List<string> ids = new List<string>();
            for(int i = 0; i < PropertyInfoTable.Rows.Count; i++)
            {
                string id = (string)PropertyInfoTable.Rows[i][PROPERTY_COLUMN_IDENTIFIER];

                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Returns the complete property configuration for all known properties.
        /// </summary>
        /// <returns>Property configurations.</returns>
        public System.Collections.Generic.List<CommonDeclarations.PropertyConfigInfo> GetPropertyConfigurationInformationForAll()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetPropertyConfigurationInformationForAll");

            Trace.Log("Access property configuration table.");
            // Rows are returned in table order. An empty table gives an empty list.
            DataTable PropertyInfoTable = m_DataSet.Tables[PROPERTY_CONFIGURATION_TABLE];
            if(PropertyInfoTable == null)
            {
                ExNotInitialized e = new ExNotInitialized("Error accessing property configuration table.");
                Trace.LogError(e);
                throw e;
            }

            // Read the properties.
            Trace.Log("Read property configuration table.");
            System.Collections.Generic.List<CommonDeclarations.PropertyConfigInfo> Infos =
                new System.Collections.Generic.List<CommonDeclarations.PropertyConfigInfo>();
            for(int i = 0; i < PropertyInfoTable.Rows.Count; i++)
            {
                CommonDeclarations.PropertyConfigInfo Info = new CommonDeclarations.PropertyConfigInfo();

                GetPropertyInfoFromDataRow(ref Info, PropertyInfoTable.Rows[i]);


                // Add to the array.
                Infos.Add(Info);
            }

            return Infos;
        }


        /// <summary>
        /// Returns the property configuration file version
        /// </summary>
        /// <returns>The property configuration file version</returns>
        public string DictationPropertyConfigurationFileVersion
        {
            get
            {
                Trace.LogDebug("DictationPropertiesConfigurationFile.get_DictationPropertyConfigurationFileVersion");

                // Access property configuration file version table.
                Trace.Log("Access property configuration table.");
                // The getter has no null check on m_DataSet. If the table is absent or empty, the
                // result is null, and a non-string cell also gives null.
                DataTable PropertyInfoTable = m_DataSet.Tables[PROPERTY_CONFIG_FILE_INFO_TABLE];
                
                if( (PropertyInfoTable != null) && (PropertyInfoTable.Rows.Count > 0) )
                {
                    return PropertyInfoTable.Rows[0][PROPERTY_FILE_VERSION] as string;
                }
                else{
                    return null;
                }
                
            }


            set
            {
                // Check prerequisites
                if(m_DataSet == null)
                {
                    ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                    Trace.LogError(e);
                    throw e;
                }

                // Existing tables are moved into a new DataSet after the file info table. This
                // keeps that table first, which is the same order CreateShema uses. The order
                // matters for WriteXml output.
                if(!m_DataSet.Tables.Contains(PROPERTY_CONFIG_FILE_INFO_TABLE))
                {
                    Trace.Log("Create the property file information table.");
                    DataSet newDataSet  = new DataSet();
                    DataTable FileInfoTable = new DataTable(PROPERTY_CONFIG_FILE_INFO_TABLE);
                    FileInfoTable.Columns.Add(new DataColumn(PROPERTY_FILE_VERSION, typeof(string)));
                    newDataSet.Tables.Add(FileInfoTable);

                    // A DataTable can belong to only one DataSet, so each table must be removed
                    // before it can be added to newDataSet.
                    while(m_DataSet.Tables.Count > 0)
                    {
                        DataTable T = m_DataSet.Tables[0];
                        m_DataSet.Tables.RemoveAt(0);
                        newDataSet.Tables.Add(T);
                    }


                    m_DataSet = newDataSet;
                }

                // Get the (only) row. 
                DataRow Row = null;
                // The file info table holds at most one row. The setter creates the row on first
                // use and overwrites it afterwards.
                if(m_DataSet.Tables[PROPERTY_CONFIG_FILE_INFO_TABLE].Rows.Count == 0)
                {
                    // Still nothing available: Create new row.
                    Row = m_DataSet.Tables[PROPERTY_CONFIG_FILE_INFO_TABLE].NewRow();
                    m_DataSet.Tables[PROPERTY_CONFIG_FILE_INFO_TABLE].Rows.Add(Row);

                }
                else{
                    // Take exisitng row
                    Row = m_DataSet.Tables[PROPERTY_CONFIG_FILE_INFO_TABLE].Rows[0];
                }
                
                // Configure the row
                Row[PROPERTY_FILE_VERSION] = value;
            }
        }


        /// <summary>
        /// Prepares a new, empty dataset.
        /// </summary>
        public void CreateShema()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "CreateShema");

            // Allocate new dataset
            Trace.Log("Create new datat set.");
            // This replaces any data that was already loaded. Everything read before is lost.
            m_DataSet       = null;
            m_DataSet       = new DataSet();

            // Configure the single row.
            Trace.Log("Create the property file information table.");
            DataTable FileInfoTable = new DataTable(PROPERTY_CONFIG_FILE_INFO_TABLE);
            FileInfoTable.Columns.Add(new DataColumn(PROPERTY_FILE_VERSION, typeof(string)));
            m_DataSet.Tables.Add(FileInfoTable);


            // Configure tables data strucutres.
            Trace.Log("Create the property configuration table.");
            DataTable PropertyInfoTable = new DataTable(PROPERTY_CONFIGURATION_TABLE);
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_IDENTIFIER, typeof(string)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_LABEL, typeof(string)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_TYPE, typeof(int)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_AUTHOR_INPUT_REQUIRED,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_TRANS_INPUT_REQUIRED,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_EDITABLE_FOR_AUTHOR,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_EDITABLE_FOR_TRANS,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_CUSTOM_PROPERTY,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_DISPLAYED_DIRECTLY,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_IS_DPM2_PROPERTY,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_STRING_SIMPLE_EDIT,
                typeof(bool)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_ENUM_IDENTIFIER, typeof(string)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_MIN, typeof(double)));
            PropertyInfoTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_MAX, typeof(double)));

            // Specify PK
            DataColumn[]    key     = new DataColumn[1];
            // Duplicate property identifiers are rejected when a row is added, through
            // ConstraintException.
            key[0]  = PropertyInfoTable.Columns[PROPERTY_COLUMN_IDENTIFIER];
            PropertyInfoTable.PrimaryKey   = key;


            // Add the property info table to the dataset
            m_DataSet.Tables.Add(PropertyInfoTable);


            // Configure table for DPM2 mapping.
            Trace.Log("Create the DPM2 mapping table.");
            DataTable MappingTable = new DataTable(DPM2_MAPPING_TABLE);
            MappingTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_NON_DPM2_PROPERTY, typeof(string)));
            MappingTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_DPM2_PROPERTY, typeof(string)));


            // Specify PK
            Trace.Log("Specify PK.");
            // The key is the pair, so one property can map to several DPM2 properties, but the
            // same pair cannot be added twice.
            key     = new DataColumn[2];
            key[0]  = MappingTable.Columns[PROPERTY_COLUMN_NON_DPM2_PROPERTY];
            key[1]  = MappingTable.Columns[PROPERTY_COLUMN_DPM2_PROPERTY];
            MappingTable.PrimaryKey   = key;


            // Add the table to the dataset.
            Trace.Log("Add the table to the dataset.");
            m_DataSet.Tables.Add(MappingTable);


            // Configure table for user defined enums
            Trace.Log("Create table for user defined enums.");
            DataTable UserDefinedEnumsTable = new DataTable(USER_DEFINED_ENUM_TYPES_TABLE);
            UserDefinedEnumsTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_ENUM_IDENTIFIER,
                typeof(string)));
            UserDefinedEnumsTable.Columns.Add(new DataColumn(ENUM_COLUMN_IS_MULTISELECTION,
                typeof(bool)));

            // Specify PK
            Trace.Log("Create PK for user defined enums.");
            key     = new DataColumn[1];
            key[0]  = UserDefinedEnumsTable.Columns[PROPERTY_COLUMN_ENUM_IDENTIFIER];
            UserDefinedEnumsTable.PrimaryKey   = key;

            // Add the table to the data set.
            Trace.Log("Add user defined enum table to datat set.");
            m_DataSet.Tables.Add(UserDefinedEnumsTable);



            // Configure the table for the items of the user defined enums.
            Trace.Log("Create table for items of user defined enums.");
            DataTable UserDefinedEnumItemsTable = new DataTable(USER_DEFINED_ENUM_ITEMS_TABLE);
            // The literal is the same text as ENUM_COLUMN_IDENTIFIER and
            // PROPERTY_COLUMN_ENUM_IDENTIFIER. Key lookups below rely on these names being equal.
            UserDefinedEnumItemsTable.Columns.Add(new DataColumn("colEnumIdentifier", typeof(string)));
            UserDefinedEnumItemsTable.Columns.Add(new DataColumn(IDENTIFIER_COLUMN_ITEM, typeof(string)));
            UserDefinedEnumItemsTable.Columns.Add(new DataColumn(IDENTIFIER_COLUMN_VALUE, typeof(int)));


            Trace.Log("Create the PK for the items table");
            key     = new DataColumn[2];
            // Item names are unique per enum. Uniqueness of values per enum is checked only in
            // code by EnumItemExists.
            key[0]  = UserDefinedEnumItemsTable.Columns[PROPERTY_COLUMN_ENUM_IDENTIFIER];
            key[1]  = UserDefinedEnumItemsTable.Columns[IDENTIFIER_COLUMN_ITEM];
            UserDefinedEnumItemsTable.PrimaryKey    = key;


            // Add the enum items table to the dataset.
            Trace.Log("Add the user defined enum items table to the data set.");
            m_DataSet.Tables.Add(UserDefinedEnumItemsTable);
        }


        /// <summary>
        /// Adds information about a dictation properties to the config. xml file.
        /// </summary>
        /// <param name="Info">Configuration data for the property</param>
        public void AddPropertyConfiguration(CommonDeclarations.PropertyConfigInfo Info)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "AddPropertyConfiguration");

            // Check attribute
            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Create new row.
            DataRow DataRow = m_DataSet.Tables[PROPERTY_CONFIGURATION_TABLE].NewRow();

            DataRow[PROPERTY_COLUMN_IDENTIFIER]                              = Info.sIdentifier;
            DataRow[PROPERTY_COLUMN_LABEL]                                   = Info.sLabel;
            DataRow[PROPERTY_COLUMN_TYPE]                                    = (int) Info.nType;
            DataRow[PROPERTY_COLUMN_AUTHOR_INPUT_REQUIRED]                   = Info.bAuthorInputRequired;
            DataRow[PROPERTY_COLUMN_TRANS_INPUT_REQUIRED]                    = Info.bTranscriptionistInputRequired;
            DataRow[PROPERTY_COLUMN_EDITABLE_FOR_AUTHOR]                     = Info.bEditableForAuthor;
            DataRow[PROPERTY_COLUMN_EDITABLE_FOR_TRANS]                      = Info.bEditableForTranscriptionist;
            DataRow[PROPERTY_COLUMN_CUSTOM_PROPERTY]                         = Info.bCustomProperty;
            DataRow[PROPERTY_COLUMN_DISPLAYED_DIRECTLY]                      = Info.bDisplayedDirectly;
            DataRow[PROPERTY_COLUMN_IS_DPM2_PROPERTY]                        = Info.bIsDPM2Property;
            // When the column has to be added, the row was created before the column existed. The
            // new column gets true in any case, and Info.nStringSimpleEdit is ignored.
            if(DataRow.Table.Columns.Contains(PROPERTY_COLUMN_STRING_SIMPLE_EDIT))
            {
                DataRow[PROPERTY_COLUMN_STRING_SIMPLE_EDIT]                  = Info.nStringSimpleEdit ==
                    enStringEditTypes.Simple;
            }
            else{
                DataRow.Table.Columns.Add(new DataColumn(PROPERTY_COLUMN_STRING_SIMPLE_EDIT, typeof(bool)));

                // Default is for simple edit.
                DataRow[PROPERTY_COLUMN_STRING_SIMPLE_EDIT]                  = true;
            }
            DataRow[DictationPropertiesConfigurationFile.PROPERTY_COLUMN_ENUM_IDENTIFIER]
                                                                        = Info.sEnumIdentifier;
            // NaN is stored as it is, and it is written as "NaN" in the XML.
            DataRow[PROPERTY_COLUMN_MIN]                                     = Info.dfMin;
            DataRow[PROPERTY_COLUMN_MAX]                                     = Info.dfMax;

            // Add the new row.
            m_DataSet.Tables[PROPERTY_CONFIGURATION_TABLE].Rows.Add(DataRow);
        }

        /// <summary>
        /// Adds information about a dictation properties DPM2 mapping to the config. xml file.
        /// </summary>
        /// <param name="Info">Mapping data for the property</param>
        public void AddDPM2Mapping(CommonDeclarations.DPM2MappingInfo Info)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "AddDPM2Mapping");

            // Check attribute
            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Create new row.
            DataRow     DataRow     = m_DataSet.Tables[DPM2_MAPPING_TABLE].NewRow();

            DataRow[PROPERTY_COLUMN_NON_DPM2_PROPERTY]                       = Info.sNonDPM2Indentifier;
            DataRow[PROPERTY_COLUMN_DPM2_PROPERTY]                           = Info.sDPM2Indentifier;
           

            // Add the new row.
            m_DataSet.Tables[DPM2_MAPPING_TABLE].Rows.Add(DataRow);
        }


        /// <summary>
        /// Discards information about the enums that has previously been read.
        /// </summary>
        public void DiscardEnumInformation()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "DiscardEnumInformation");

            if (m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }

            // Items are cleared before the types, matching their parent and child relation by
            // identifier.
            m_DataSet.Tables[USER_DEFINED_ENUM_ITEMS_TABLE].Clear();
            m_DataSet.Tables[USER_DEFINED_ENUM_TYPES_TABLE].Clear();
        }


        /// <summary>
        /// Adds the information about a user defined emun.
        /// </summary>
        /// <param name="sIdentifier">The name of the enum type.</param>
        /// <param name="bIsMultiSelectEnum">Indicates whether it is a multi selection enum or
        /// a blocking one.</param>
        public void AddUserDefinedEnum(string sIdentifier, bool bIsMultiSelectEnum)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "AddUserDefinedEnum", "{0}, {1}",
                sIdentifier, bIsMultiSelectEnum);


            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }

            // First check whether the specified enum exists.
            Trace.Log("Check whether enum already exists.");
            // This check runs before the insert, so a duplicate is reported as ExArgument and not
            // as a wrapped ConstraintException.
            if(EnumExists(sIdentifier))
            {
                ExArgument e = new ExArgument(string.Format("Enum {0} already exists, can't add it.", sIdentifier));
                Trace.LogDebug(e);
                throw(e);
            }
            Trace.Log("Enum does not exist yet. Add it.");  

            // Not exists: Allocate a new row and fill in.
            try
            {
                DataRow DataRow = m_DataSet.Tables[USER_DEFINED_ENUM_TYPES_TABLE].NewRow();
                DataRow[PROPERTY_COLUMN_ENUM_IDENTIFIER]                         = sIdentifier;
                DataRow[ENUM_COLUMN_IS_MULTISELECTION]                           = bIsMultiSelectEnum;

                // Add the new row.
                m_DataSet.Tables[USER_DEFINED_ENUM_TYPES_TABLE].Rows.Add(DataRow);
            }
            catch(System.Exception e)
            {
                ExNotInitialized ExInf = new ExNotInitialized("Add row to table has failed.", e);
                Trace.LogError(ExInf);
                throw ExInf;
            }
        }



        /// <summary>
        /// Adds the item to an enum
        /// </summary>
        /// <param name="sEnumIdentifier">The enum identifier in question.</param>
        /// <param name="sItem">The label (string) of the item.</param>
        /// <param name="iValue">Its value (integer)</param>
        public void AddUserDefinedEnumItem(string sEnumIdentifier, string sItem, int iValue)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "AddUserDefinedEnumItem", 
                "{0}, {1}, {2}", sEnumIdentifier, sItem, iValue);


            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }

            // First check whether the enum exists
            Trace.Log("Check whether the enum exists.");
            if(!EnumExists(sEnumIdentifier))
            {
                ExArgument e = new ExArgument("Enum does not exist");
                Trace.LogDebug(e);
                throw e;
            }

            // Now check whether the item exists.
            if(EnumItemExists(sEnumIdentifier, sItem, iValue))
            {
                // Not allowed: Item already exists.
                ExArgument e = new ExArgument("Item already exists: " + sItem);
                Trace.LogDebug(e);
                throw e;
            }

            // Enum exists: Add the item.
            Trace.Log("Add the item.");
            try
            {
                DataRow DataRow = m_DataSet.Tables[USER_DEFINED_ENUM_ITEMS_TABLE].NewRow();
                DataRow[ENUM_COLUMN_IDENTIFIER]                                  = sEnumIdentifier;
                DataRow[IDENTIFIER_COLUMN_ITEM]                                  = sItem;
                DataRow[IDENTIFIER_COLUMN_VALUE]                                 = iValue;

                // Add the new row.
                m_DataSet.Tables[USER_DEFINED_ENUM_ITEMS_TABLE].Rows.Add(DataRow);
            }
            catch(System.Exception e)
            {
                ExNotInitialized ExInf = new ExNotInitialized("Add row to table has failed.", e);
                Trace.LogError(ExInf);
                throw ExInf;
            }
        }


        /// <summary>
        /// Determines all the enum identifiers.
        /// </summary>
        /// <returns>All enum identifiers. If no enums are configured, an array will be returned.</returns>
        public string[] GetAllEnumIdentifiers()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetAllEnumIdentifiers");

            // Create table for accessing items.
            DataTable EnumInfoTable = m_DataSet.Tables[USER_DEFINED_ENUM_TYPES_TABLE];
            if(EnumInfoTable == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not find enum table: " +
                    "tblUserDefinedEnums");
                    Trace.LogError(e);
                throw e;
            }


            Trace.Log("Read the enums.");    
            ArrayList   Enums     = new ArrayList();
            for(int i = 0; i < EnumInfoTable.Rows.Count; i++)
            {
                string sEnum = null;
                // ENUM_COLUMN_IDENTIFIER has the same text as PROPERTY_COLUMN_ENUM_IDENTIFIER,
                // which is the key column of this table.
                sEnum = (string) EnumInfoTable.Rows[i][ENUM_COLUMN_IDENTIFIER];

                Enums.Add(sEnum);
            }

                
            // Terminate string.
            return Enums.ToArray(typeof(string)) as string[];
        }


        /// <summary>
        /// Determines whether the specified enum exists.
        /// </summary>
        /// <param name="sIdentifier">The identifier in question.</param>
        /// <returns>True if it exists, false if not.</returns>
        public bool EnumExists(string sIdentifier)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "EnumExists", "{0}",
                sIdentifier);


            // First check pre-requisites
            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Create  view for searching
            Trace.Log("Create view for scanning user defined enums.");
            DataView View = m_DataSet.DefaultViewManager.CreateDataView(
                m_DataSet.Tables[USER_DEFINED_ENUM_TYPES_TABLE]);
            if(View == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not create view for scanning " +
                    "user defined enums.");
                Trace.LogError(e);
                throw e;
            }


            // Search for the identifier.
            Trace.Log("Search for the identifier.");
            // The identifier is the primary key, so at most one row can be found.
            View.Sort = ENUM_COLUMN_IDENTIFIER;
            int iIndex = View.Find(sIdentifier);
            if(iIndex >= 0)
            {
                Trace.Log("Identifier has been located. Index: " + iIndex.ToString());
                return true;
            }
            else
            {
                Trace.Log("Identifier has not been found.");
                return false;
            }
        }


        /// <summary>
        /// Gets the identifier information for a particular dictation property.
        /// </summary>
        /// <param name="sIdentifier">Identifier of enum.</param>
        /// <param name="bIsMultiSelectEnum">Indicates whether it is a multi selection enum or a blocking
        /// one.</param>
        /// <param name="arrItemInfo">Returns the item information.</param>
        public void GetEnumInformation(string sIdentifier, ref bool bIsMultiSelectEnum, 
            ref SEnumInfo[] arrItemInfo)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetEnumInformation", 
                "{0}, {1}", sIdentifier, bIsMultiSelectEnum);


            if (m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Create view for searching
            Trace.Log("Create view for scanning user defined enums.");
            DataView View = m_DataSet.DefaultViewManager.CreateDataView(
                m_DataSet.Tables[USER_DEFINED_ENUM_TYPES_TABLE]);
            if(View == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not create view for scanning " +
                    "user defined enums.");
                Trace.LogError(e);
                throw e;
            }


            // Search for the identifier.
            Trace.Log("Search for the identifier.");
            View.Sort = ENUM_COLUMN_IDENTIFIER;
            int iIndex = View.Find(sIdentifier);
            // The trace text below says "found" on this path, but the path actually handles the
            // case where the identifier was not found.
            if(iIndex < 0)
            {
                Trace.Log("Identifier has been found.");
                ExArgument e = new ExArgument("Identifier not found");
                Trace.LogError(e);
                throw e;
            }
            Trace.Log("Identifier has been found. Index: " + iIndex.ToString());

            

            // Determine whether it is a multi selection enum.
            // -----------------------------------------------
            try
            {
                // Pick the data row
		        DataRowView DataView = View[iIndex];

                // The cell holds a string when read from XML and a bool when added by
                // AddUserDefinedEnum. A failure is re-thrown as ExNotInitialized.
                bIsMultiSelectEnum =
                    Convert.ToBoolean(DataView.Row[ENUM_COLUMN_IS_MULTISELECTION]);
            }
            catch(System.Exception e)
            {
                ExNotInitialized ExInf = new ExNotInitialized("Accessing User Defined enums table has failed.", e);
                Trace.LogError(ExInf);
                throw ExInf;
            }
            // -----------------------------------------------


            // Determine all the items.
            // ------------------------
            arrItemInfo = GetUserDefinedEnumItems(sIdentifier);
            // ------------------------
        }



        /// <summary>
        /// Gets the value for a particular enum and a particular label.
        /// </summary>
        /// <param name="sEnumIdentifier">Identifier of the enum.</param>
        /// <param name="sItem">Label of the item in question.</param>
        /// <returns>The value.</returns>
        public int GetEnumValue(string sEnumIdentifier, string sItem)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetEnumValue", "{0}, {1}",
                sEnumIdentifier, sItem);


            if (m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Check whether the enum exists.
            Trace.Log("Check whether the enum exists.");
            if(!EnumExists(sEnumIdentifier))
            {
                ExArgument e = new ExArgument("Enum does not exist.");
                Trace.LogError(e);
                throw e;
            }

            // Check whether the item exists
            Trace.Log("Check whether the item exists.");
            if(!EnumItemExists(sEnumIdentifier, sItem))
            {
                ExArgument e = new ExArgument("Item does not exist.");
                Trace.LogError(e);
                throw e;
            }


            // Create view for accessing the item
            Trace.Log("Fetch the value");
            DataView            View        = m_DataSet.DefaultViewManager.CreateDataView(
                                                    m_DataSet.Tables[USER_DEFINED_ENUM_ITEMS_TABLE]);
            // The two sort columns must match the order of the key array given to FindRows below.
            View.Sort                       = ENUM_COLUMN_IDENTIFIER + ", " + IDENTIFIER_COLUMN_ITEM;


            // Search for the item.
            Trace.Log("Search according row.");
            DataRowView[] dataViews = null;
            try
            {
                // Exactly one row is expected, because the enum identifier and item name form the
                // primary key of the items table built in CreateShema.
                dataViews = View.FindRows(new string[] { sEnumIdentifier, sItem });
            }
            catch(System.Exception e)
            {
                ExNotInitialized ExInf = new ExNotInitialized("Error scanning item.", e);
                Trace.LogError(ExInf);
                throw ExInf;
            }

            // Check whether item was found exacltly one time
            if(dataViews.Length != 1)
            {
                ExInternalError e = new ExInternalError("(Enum/Item) not unique!");
                Trace.LogError(e);
                throw e;
            }


            // else: Found. Access the value.
            Trace.Log("Value determined.");
            // The cell holds an int when written by AddUserDefinedEnumItem and a string when the
            // DataSet was loaded from XML without a schema. Both are converted.
            return Convert.ToInt32(dataViews[0].Row[IDENTIFIER_COLUMN_VALUE], CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Gets all user defined enum items directly.
        /// </summary>
        /// <param name="sIdentifier">The item in question.</param>
        /// <returns>Information about each item of the enum. Note, that array will always be
        /// allocated, even if nothing is configured at all.</returns>
        public SEnumInfo[] GetUserDefinedEnumItems(string sIdentifier)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetUserDefinedEnumItems", "{0}",
                sIdentifier);


            if (m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Create view for accessing items.
            Trace.Log("Create view for accessing enum items");
            DataView View = m_DataSet.DefaultViewManager.CreateDataView(
                m_DataSet.Tables[USER_DEFINED_ENUM_ITEMS_TABLE]);
            if(View == null)
            {
                ExNotInitialized e = new ExNotInitialized("Could not create view for scanning " +
                    "enum items.");
                Trace.LogError(e);
                throw e;
            }




            // Search for the enum identifier.
            Trace.Log("Fetch the items of the specified property");
            ArrayList arrResItems = new ArrayList();
            // FindRows on the single identifier column returns every item of that enum. If there
            // are none, it returns an empty array, and an empty result is returned.
            View.Sort = ENUM_COLUMN_IDENTIFIER;
            DataRowView[] dataViews = null;
            try
            {
                dataViews = View.FindRows(sIdentifier);
            }
            catch(System.Exception)
            {
                ExNotInitialized e = new ExNotInitialized("Could not find items for enum");
                Trace.LogError(e);
                throw e;
            }


            // Add each item found.
            Trace.Log("Add the items to data structure.");
            foreach (DataRowView tmpDataView in dataViews)
            {
                SEnumInfo item;
                item.sItem = (string)tmpDataView.Row[IDENTIFIER_COLUMN_ITEM];
                // The value is a string on a DataSet loaded from XML and an int for items added
                // in memory. Both are converted.
                item.iValue = Convert.ToInt32(tmpDataView.Row[IDENTIFIER_COLUMN_VALUE], CultureInfo.InvariantCulture);
                Trace.Log("Add item: " + item.sItem);

                arrResItems.Add(item);
            }

            return arrResItems.ToArray(typeof(SEnumInfo)) as SEnumInfo[];
        }



        /// <summary>
        /// Writes the XML file, that has been modified for changes.
        /// </summary>
        public void WriteXMLFile()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "WriteXMLFile");

            // Check attribute
            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }

            try
            {
                // Avoid exception.
                if(m_sFullPath != String.Empty && m_DataSet != null)
                {
                    m_DataSet.WriteXml(m_sFullPath);
                }
            }
            catch(System.Exception e)
            {
                // A write failure is passed on to the caller as ExIOError.
                throw new ExIOError("Writing XML file has failed.", m_sFullPath, e);
            }
        }


        /// <summary>
        /// Reads the content of the XML file.
        /// </summary>
        protected void ReadXMLFile()
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "ReadXMLFile");


            // Start off with initializations.
            try
            {
                m_DataSet          = null;
                // A fresh DataSet is created before reading. If ReadXml fails, the error is only
                // traced and m_DataSet is left empty or partly filled, with no tables or fewer
                // tables than expected.
                m_DataSet          = new DataSet();


                // Now read the file.
                    m_DataSet.ReadXml(m_sFullPath);

                // That's it.
            }
            catch(System.Exception e)
            {
                // Just trace.
                Trace.LogError(e);
            }
        }


        /// <summary>
        /// Determines whether the specified item exists in the specified enum.
        /// </summary>
        /// <param name="sEnumIdentifier">The enum in question.</param>
        /// <param name="sItem">The item in question.</param>
        /// <returns>True if it exists, else false.</returns>
        protected bool EnumItemExists(string sEnumIdentifier, string sItem)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "EnumItemExists", "{0}, {1}",
                sEnumIdentifier, sItem);

            // This passes the marker value so that only the item name is compared.
            return EnumItemExists(sEnumIdentifier, sItem, Int32.MinValue);
        }


        /// <summary>
        /// Determines whether the specified item exists in the specified enum.
        /// </summary>
        /// <param name="sEnumIdentifier">The enum in question.</param>
        /// <param name="sItem">The item in question.</param>
        /// <param name="iValue">Identifier of the value.</param>
        /// <returns>True if it exists, else false.</returns>
        protected bool EnumItemExists(string sEnumIdentifier, string sItem, int iValue)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "EnumItemExists", "{0}, {1}, {2}",
                sEnumIdentifier, sItem, iValue);


            // First check pre-requisites
            if(m_DataSet == null)
            {
                ExNotInitialized e = new ExNotInitialized("DataSet not available.");
                Trace.LogError(e);
                throw e;
            }


            // Create view for searching
            Trace.Log("Create data view.");
            DataView View = m_DataSet.DefaultViewManager.CreateDataView(
                m_DataSet.Tables[USER_DEFINED_ENUM_ITEMS_TABLE]);



            // Search for the enum/value combination.
            // --------------------------------------
            DataRowView[]   dataViews   = null;

            // Int32.MinValue is the marker for "no value given", so a real item value of
            // Int32.MinValue is never matched by value.
            if(iValue != Int32.MinValue)
            {
                Trace.Log("Search according row by value.");
                // The value column is compared through its string form. For example, 7 is searched
                // as "7", which matches string cells loaded from XML.
                View.Sort = ENUM_COLUMN_IDENTIFIER + ", " + IDENTIFIER_COLUMN_VALUE;
                try
                {
                    // An item counts as existing if either its value or its name is already used
                    // in the enum. One match by value returns true without checking the name.
                    dataViews           = View.FindRows(new string[] {sEnumIdentifier,
                        iValue.ToString()});
                }
                catch(System.Exception e)
                {
                    ExNotInitialized ExInf = new ExNotInitialized("Error scanning item.", e);
                    Trace.LogError(ExInf);
                    throw ExInf;
                }

                // Check whether item was found exacltly one time
                if(dataViews.Length == 1)
                {
                    return true;
                }
                else if(dataViews.Length > 1)
                {
                    // Oops!
                    ExInternalError e = new ExInternalError(String.Format( 
                        "Enum-value must be unique. ({0}/{1}/{2})",
                        sEnumIdentifier, sItem, iValue));
                    Trace.LogError(e);
                    throw e;
                }
            }
            // --------------------------------------

            Trace.Log("Search according row by name.");
            View.Sort = ENUM_COLUMN_IDENTIFIER + ", " + IDENTIFIER_COLUMN_ITEM;
            try
            {
                dataViews           = View.FindRows(new string[] { sEnumIdentifier, sItem });
            }
            catch(System.Exception e)
            {
                ExNotInitialized ExInf = new ExNotInitialized("Error scanning item.", e);
                Trace.LogError(ExInf);
                throw ExInf;
            }


            // Check whether item was found exacltly one time.
            switch(dataViews.Length)
            {
                // Zero matches by name, after no match by value, means the pair is free. More than
                // one match breaks the uniqueness the primary key is meant to guarantee.
                case 0:
                    return false;
                case 1:
                    return true;
                default:

                    // Oops!
                    ExInternalError e = new ExInternalError(String.Format( 
                        "Enum-item must be unique. ({0}/{1})",
                        sEnumIdentifier, sItem));
                    Trace.LogError(e);
                    throw e;
            }
        }


        /// <summary>
        /// Extracts the property info from a data row.
        /// </summary>
        /// <param name="propConfigInfo">Return value: The property configuration data.</param>
        /// <param name="dataRow">Data row</param>
        /// <exception cref="ExInternalError">Wrong format of data.</exception>
        protected void GetPropertyInfoFromDataRow(ref CommonDeclarations.PropertyConfigInfo propConfigInfo,
            DataRow dataRow)
        {
            Trace.LogEnter("DictationPropertiesConfigurationFile", "GetPropertyInfoFromDataRow");


            // Determine the property info on the stack.
            // -----------------------------
            propConfigInfo.sIdentifier                      = (string) dataRow[PROPERTY_COLUMN_IDENTIFIER];
            propConfigInfo.sLabel                           = (string) dataRow[PROPERTY_COLUMN_LABEL];
            // Values are read back as strings and parsed, because a DataSet loaded by ReadXml
            // without a schema types every column as string. A row built in memory by
            // AddPropertyConfiguration holds an int here, which is converted as well.
            propConfigInfo.nType                            =
                    (enBasicTypes)Convert.ToInt32(dataRow[PROPERTY_COLUMN_TYPE], CultureInfo.InvariantCulture);
            // Convert.ToBoolean on a string accepts only "True" or "False" in any letter case,
            // which is the form WriteXml uses for bool columns. Any other text throws
            // FormatException, and a missing column throws ArgumentException.
            propConfigInfo.bAuthorInputRequired             = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_AUTHOR_INPUT_REQUIRED]);
            propConfigInfo.bTranscriptionistInputRequired   = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_TRANS_INPUT_REQUIRED]);
            propConfigInfo.bEditableForAuthor               = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_EDITABLE_FOR_AUTHOR]);
            propConfigInfo.bEditableForTranscriptionist     = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_EDITABLE_FOR_TRANS]);
            propConfigInfo.bCustomProperty                  = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_CUSTOM_PROPERTY]);
            propConfigInfo.bDisplayedDirectly               = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_DISPLAYED_DIRECTLY]);
            propConfigInfo.bIsDPM2Property                    = Convert.ToBoolean(
                                                                    dataRow[PROPERTY_COLUMN_IS_DPM2_PROPERTY]);
            // Some cleint installations don't know the column.
            try
            {
                // If the column is missing, empty, or cannot be parsed, the catch below falls back
                // to Simple. So only an explicit false gives EditableList.
                propConfigInfo.nStringSimpleEdit            =
                    Convert.ToBoolean(dataRow[PROPERTY_COLUMN_STRING_SIMPLE_EDIT]) ?
                                        enStringEditTypes.Simple :
                                        enStringEditTypes.EditableList;
            }
            catch
            {
                // Default is simple edit.
                propConfigInfo.nStringSimpleEdit            =
                    enStringEditTypes.Simple;
            }

            // Configure the enum identifier (if table was extended)
            if(dataRow.Table.Columns.Contains(DictationPropertiesConfigurationFile.PROPERTY_COLUMN_ENUM_IDENTIFIER))
            {
                // If the column exists but this row has no value, the cell is DBNull and an
                // empty string is used, as when the whole column is absent.
                propConfigInfo.sEnumIdentifier              =
                    dataRow[DictationPropertiesConfigurationFile.PROPERTY_COLUMN_ENUM_IDENTIFIER] as string ?? string.Empty;
            }
            else{
                // Avoid retrival of null.
                propConfigInfo.sEnumIdentifier              = string.Empty;
            }
            

            // Determine the min.
            // --------------------------
            try
            {
                // dfMin stays NaN when the cell is absent, not a string, or not parsable as a
                // double. For example, "12.5" gives 12.5, and "abc" gives NaN.
                propConfigInfo.dfMin = Double.NaN;
                int iMin = Int32.MinValue;
                System.Double dblOffset = Double.NaN;
                if (System.Double.TryParse(dataRow[DictationPropertiesConfigurationFile.PROPERTY_COLUMN_MIN] as string,
                    NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dblOffset))
                {
                    propConfigInfo.dfMin = dblOffset;
                    // The cast to int is unchecked. Values far below the int range, or infinity,
                    // come out as Int32.MinValue and so also end up as NaN.
                    iMin = (int)System.Math.Floor(propConfigInfo.dfMin);
                }

                // If the floor of the parsed value is Int32.MinValue, the result is treated the
                // same as no minimum and becomes NaN. For example, "-2147483648" gives NaN, while
                // "-5.5" gives -5.5 because its floor is -6.
                if(iMin == Int32.MinValue)
                {
                    propConfigInfo.dfMin = Double.NaN;
                }
            }
            catch(System.Exception)
            {
                propConfigInfo.dfMin = Double.NaN;
            }
            // --------------------------


            // Determine the max.
            // --------------------------
            try
            {
                propConfigInfo.dfMax = Double.NaN;
                int iMax = Int32.MinValue;
                System.Double dblNumeric = Double.NaN;
                if (System.Double.TryParse(dataRow[DictationPropertiesConfigurationFile.PROPERTY_COLUMN_MAX] as string,
                    NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dblNumeric))
                {
                    propConfigInfo.dfMax = dblNumeric;
                    // This uses the same rule as the minimum. A value whose floor is
                    // Int32.MinValue, or an unparsable value, leaves dfMax as NaN.
                    iMax = (int)System.Math.Floor(propConfigInfo.dfMax);
                }

                if(iMax == Int32.MinValue)
                {
                    propConfigInfo.dfMax = Double.NaN;
                }
            }
            catch(System.Exception)
            {
                propConfigInfo.dfMax = Double.NaN;
            }
        }


        // Public structures
        // -----------------
        /// <summary>
        /// Holds information about an enum item.
        /// </summary>
        public struct SEnumInfo
        {
            public string sItem;
            public int iValue;
        }
    }
}
