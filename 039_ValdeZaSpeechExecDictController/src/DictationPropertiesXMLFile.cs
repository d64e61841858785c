/*
 * Stores named string properties in an XML file through a DataSet holding one table whose rows
 * pair an identifier with a value. An Initialize overload must run first: it records the path,
 * then either loads the file or starts an empty table, and sets IsXmlFileValid from whether the
 * loaded data forms that table. The string indexer then reads and changes rows in memory. GetIndex
 * gives a position in an identifier-sorted view, and GetValue and UpdateValue look that position
 * up again in a view sorted the same way. WriteXMLFile or GetXmlFileContent turn the table back
 * into XML, and the factory at the end picks which class callers get.
 */
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Core.Extensions;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.Data;

namespace ValdeZa.SpeechExec.DictController
{
    [ComVisible(false)]
    public class DictationPropertiesXMLFile
    {
        private const string CLASS_NAME = "DictationPropertiesXMLFile";
		
		protected const string PROPERTY_TABLE_NAME = "DictationProperties";
		protected const string PROPERTY_COLUMN_IDENTIFIER = "PropertyIdentifier";
		protected const string PROPERTY_COLUMN_VALUE = "PropertyValue";
		/// <summary>
		/// Matches the -1 that DataView.Find returns when no row has the key, so GetIndex results
		/// compare against it directly.
		/// </summary>
		protected const int INVALID_INDEX = -1;
		
		/// <summary>
		/// Path set by innerInitialize; it is the file that ReadXMLFile, WriteXMLFile and
		/// LastWriteDateTimeUTC use.
		/// </summary>
		protected String m_sXMLFileName;
        /// <summary>
        /// Null until an Initialize overload, CreateSchema or the indexer setter creates it; being
        /// private, derived classes cannot touch it.
        /// </summary>
        private DataSet m_DataSet;

        #region properties

        public string FullPath
        {
            get
            {
                return m_sXMLFileName;
            }

        }

        public DateTime LastWriteDateTimeUTC
        {
            get
            {
                // Reads the timestamp from disk on each call, not from the loaded data.
                return File.GetLastWriteTimeUtc(m_sXMLFileName);
            }

        }

        public virtual string this[string sIdentifier]
        {

            get
            {
                // Reading before any Initialize call throws, whereas the setter below creates an
                // empty table instead.
                if (m_DataSet == null)
                {
					ExNotInitialized exInput = new ExNotInitialized("Dataset not available.");
                    Trace.LogError(exInput);
                    throw exInput;
                }
				
				int idx = GetIndex(sIdentifier);
                // An unknown identifier reads as an empty string, so callers cannot tell a missing
                // property from one stored as empty.
                if ( idx == INVALID_INDEX)
				{
					return String.Empty;
				}
                else
                {                
                    return GetValue(idx);
                }
			}
            set
            {
                if (m_DataSet == null)
                {
                    // Writing before Initialize is allowed: an empty table is created, though the
                    // path is still the empty string from the constructor.
                    CreateSchema();
                }

                int idx = GetIndex(sIdentifier);
                // Existing identifiers are overwritten in place and new ones are added, so the
                // primary key on the identifier column never sees a duplicate from here.
                if ( idx != INVALID_INDEX)
				{
					UpdateValue(idx, value);
				}
				else
				{
					AddRow(sIdentifier, value);
				}

            }
        }

        public virtual bool IsDataSetValid
        {
            get
            {
                // The table name is the test: a readable XML file whose data does not form a
                // DictationProperties table counts as invalid and is replaced by an empty schema.
                return m_DataSet != null && m_DataSet.Tables.Contains(PROPERTY_TABLE_NAME);
            }
        }
        /// <summary>
        /// Set by the load paths; the CreateSchema branch of innerInitialize, taken for a missing
        /// file, leaves it at its previous value, false on a fresh instance.
        /// </summary>
        public bool IsXmlFileValid { get; protected set; }

        /// <summary>
        /// Set true after a successful read in ReadXMLFile; loading from a byte array leaves it
        /// untouched.
        /// </summary>
        public bool IsXmlFileAlreadyLoaded { get; protected set; }

        #endregion

        #region constructor, destructor
	
        /// <summary>
        /// CTOR
        /// </summary>
        public DictationPropertiesXMLFile()
        {
            Trace.LogEnter(CLASS_NAME, "ctor");
            m_sXMLFileName = "";
            m_DataSet = null;
        }
		
		#endregion

        #region methods

        public void Initialize(string sXMLFileName)
        {
            Trace.LogEnterC(sXMLFileName??"", CLASS_NAME, "Initialize");
            // Passing true with no flag makes innerInitialize ask the file system whether the file
            // exists.
            innerInitialize(sXMLFileName, true, null);
        }
		
		public void Initialize(string sXMLFileName, bool fileExists)
		{
            Trace.LogEnterC($"{sXMLFileName} {"fileExists"}:{fileExists}", CLASS_NAME, "Initialize");
			// Passing false with the caller's flag skips the disk check and relies on fileExists.
			innerInitialize(sXMLFileName, false, fileExists);		
		}

		protected void innerInitialize(string sXMLFileName, bool performFileExistsCheck, bool? fileExists)
		{
            Trace.LogEnterC($"{sXMLFileName} {performFileExistsCheck} {fileExists}", "", "innerInitialize");
            m_sXMLFileName = sXMLFileName;

			// The ?: applies to the whole || expression: with the check requested or no flag
			// given, the disk is queried; otherwise the flag decides. Example: (path, false,
			// false) goes straight to CreateSchema without touching the disk, even if the file is
			// present.
			if (performFileExistsCheck || !fileExists.HasValue ? DirectoryHelper.CommonFastFileExists(m_sXMLFileName, FileExistsCheckMethod.GetAttributes) : fileExists.Value)
            {
				ReadXMLFileOrCreateSchema();
			}
			else
			{
				CreateSchema();
			}
		}

        /// <summary>
        /// m_DataSet is created here when none exists yet, so a fresh instance loads the supplied
        /// content. Content that cannot be read gives an empty schema with IsXmlFileValid false.
        /// </summary>
        public virtual void Initialize(byte[] xmlFileContent)
        {
            Trace.LogEnterC("", CLASS_NAME, "Initialize");
            try
            {
                // A null array makes the MemoryStream constructor throw ArgumentNullException,
                // which lands in the catch below.
                MemoryStream mstream = new MemoryStream(xmlFileContent);
                // An existing DataSet is reused, so the read goes into it together with whatever
                // it already holds.
                if (m_DataSet == null)
                {
                    m_DataSet = new DataSet();
                }
                m_DataSet.ReadXml(mstream);
                if (!IsDataSetValid)
                {
                    IsXmlFileValid = false;
                    CreateSchema();
                }
                else
                {
                    IsXmlFileValid = true;
                }
            }
            catch
            {
                IsXmlFileValid = false;
                CreateSchema();
            }
        }

        /// <summary>
        /// This function reads a XML file or creates a new XML Schema when not existing
        /// </summary>
        internal virtual void ReadXMLFileOrCreateSchema()
        {
            Trace.LogEnterC("", CLASS_NAME, "ReadXMLFileOrCreateSchema");
            try
            {
                // ReadXMLFile throws once its retries run out or on a non-retryable error; both
                // end in the catch below.
                ReadXMLFile();
                if (!IsDataSetValid) // If DataSet structure doesn't looks like it should, create new structure
                {
                    IsXmlFileValid = false;
                    CreateSchema();
                }
                else
                {
                    IsXmlFileValid = true;
                }
            }
            catch (Exception e)
            {
                // Any load failure is logged and swallowed: the caller gets an empty table and
                // IsXmlFileValid false instead of an exception.
                Trace.LogError("Couldn't load XML file: " + FullPath, e);
                IsXmlFileValid = false;
                CreateSchema();
            }
        }

        /// <summary>
        /// Retrieve the XML file from disk
        /// </summary>
        public virtual void ReadXMLFile()
        {
            Trace.LogEnterC("", CLASS_NAME, "ReadXMLFile");

            // The previous DataSet is cleared and disposed before a new one is made, so a reload
            // never mixes old rows with the file's contents.
            if (m_DataSet != null)
            {
                using (m_DataSet)
                {
                    m_DataSet.Clear();
                }

                m_DataSet = null;
            }

            m_DataSet = new DataSet();
            // Delays grow by 10 percent with integer truncation: 50, 55, 60, 66, 72, 79 ms and so
            // on.
            int retryCount = 0, retryDelay = 50; // loop until we get a valid result
            while (true)
            {
                try
                {
                    // The new DataSet has no schema, so ReadXml infers tables and columns from the
                    // file itself, which is why IsDataSetValid is checked afterwards.
                    m_DataSet.ReadXml(m_sXMLFileName);
                    IsXmlFileAlreadyLoaded = true;
                    break;
                }
                catch (Exception ex)
                {
					// Only errors that DirectoryHelper classes as retryable are retried; others
					// propagate at once.
					if (!DirectoryHelper.isRetryableException(ex))
                    {
						throw;
					}
					retryCount++;
                    Trace.LogError($"DictationPropertiesXMLFile.ReadXMLFile - {retryCount}. retry");
                    Thread.Sleep(retryDelay);
                    retryDelay = (int)(retryDelay * 1.1f); // increase sleep after each retry...
                    // The count is checked after sleeping, so the 21st failure still sleeps before
                    // rethrowing, giving 21 read attempts in all.
                    if (retryCount > 20)
                    {
                        Trace.LogError($"DictationPropertiesXMLFile.ReadXMLFile: file read failed after {retryCount} retries!");
                        throw;
                    }
				}
			}
		}

        public virtual string GetXmlFileContent()
        {
            Trace.LogEnterC("", CLASS_NAME, "GetXmlFileContent");

			// Needs m_DataSet to exist; before any Initialize or indexer write it is null and the
			// WriteXml call throws NullReferenceException.
			using (var ms = new MemoryStream()) {
				// IgnoreSchema writes only the rows, with no inline XSD, in the same form
				// WriteXMLFile produces.
				m_DataSet.WriteXml(ms, XmlWriteMode.IgnoreSchema);
				// Rewinding is needed because WriteXml leaves the position at the end; without it
				// ReadToEnd would return an empty string.
				ms.Position = 0;
				return new StreamReader(ms).ReadToEnd();
			}
		}

        /// <summary>
        /// Save the data in XML file
        /// </summary>
        public virtual void WriteXMLFile()
		{
            Trace.LogEnterC("", CLASS_NAME, "WriteXMLFile");
			// With no DataSet yet, nothing is written and the file on disk is left as it is.
			if (m_DataSet != null)
            {
                // The write itself happens inside the callback that DirectoryHelper.WriteXMLFile
                // receives along with the path.
                DirectoryHelper.WriteXMLFile(m_sXMLFileName, () => 
                {
                    m_DataSet.WriteXml(m_sXMLFileName, System.Data.XmlWriteMode.IgnoreSchema); 
                });
            }
        }
		
		public virtual void ClearKnownProperties(CommonDeclarations.PropertyConfigInfo[] arrDictPropsConfig)
		{
            Trace.LogEnterC($"{arrDictPropsConfig?.Length}", CLASS_NAME, "ClearKnownProperties");

			// Sorting the view by identifier is what lets Find locate rows by that key.
			DataView dataView = m_DataSet.DefaultViewManager.CreateDataView(m_DataSet.Tables[PROPERTY_TABLE_NAME]);
			dataView.Sort = PROPERTY_COLUMN_IDENTIFIER;
			
			int index = -1;
			foreach (CommonDeclarations.PropertyConfigInfo prop in arrDictPropsConfig)
			{
				// Each identifier is looked up anew, since deleting a row shifts the positions
				// after it in the view; identifiers not present return -1 and are skipped.
				index = dataView.Find(prop.sIdentifier);
				if (index > -1)
				{
					dataView.Delete(index);
				}
			}
		}
        #endregion

        #region private methods

        /// <summary>
        /// Discards any loaded data: the DataSet is replaced by one holding a single empty table.
        /// </summary>
        protected virtual void CreateSchema()
        {
            Trace.LogEnter(CLASS_NAME, "CreateSchema");

            m_DataSet = null;
            m_DataSet = new DataSet();
			DataTable propTable = new DataTable(PROPERTY_TABLE_NAME);
			
			propTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_IDENTIFIER, System.Type.GetType("System.String")));
			propTable.Columns.Add(new DataColumn(PROPERTY_COLUMN_VALUE, System.Type.GetType("System.String")));
			
			DataColumn[] keys = new DataColumn[1];
			keys[0] = propTable.Columns[PROPERTY_COLUMN_IDENTIFIER];
			
			// The primary key makes the table reject a second row with the same identifier when it
			// is added.
			propTable.PrimaryKey = keys;
			
			m_DataSet.Tables.Add(propTable);
        }
		
		protected int GetIndex(string sIdentifier)
		{
            Trace.LogEnter(CLASS_NAME, "GetIndex", "{0}", sIdentifier);

            if (m_DataSet == null)
            {
                return INVALID_INDEX;
            }

			// Find returns a position in this sorted view, not a table row index. Example: rows
			// added as B then A sit at view positions A=0 and B=1, so GetIndex("B") returns 1
			// while Rows[1] is A.
			DataView dataView = m_DataSet.DefaultViewManager.CreateDataView(m_DataSet.Tables[PROPERTY_TABLE_NAME]);
			dataView.Sort = PROPERTY_COLUMN_IDENTIFIER;
			
			int idx = dataView.Find(sIdentifier);
			
			if (idx == INVALID_INDEX)
			{
				return INVALID_INDEX;
			}
			else
			{
				return idx;
			}
		}
		
		protected void AddRow(string sIdentifier, string sValue)
		{
            Trace.LogEnter(CLASS_NAME, "AddRow", "{0}, {1}", sIdentifier, sValue);

            if (m_DataSet == null)
            {
				ExNotInitialized exInput = new ExNotInitialized("No data set available.");
				Trace.LogError(exInput);
				throw exInput;
			}

			// NewRow gives a detached row with the table's columns; it joins the table only at
			// Rows.Add, where the primary key is checked.
			DataRow newRow = m_DataSet.Tables[PROPERTY_TABLE_NAME].NewRow();

			newRow[PROPERTY_COLUMN_IDENTIFIER] = sIdentifier;
			newRow[PROPERTY_COLUMN_VALUE] = sValue;

			m_DataSet.Tables[PROPERTY_TABLE_NAME].Rows.Add( newRow );
		}
		
		protected void UpdateValue(int iIndex, string sNewValue)
		{
            Trace.LogEnter(CLASS_NAME, "UpdateValue", "{0}, {1}", iIndex, sNewValue);

            if (m_DataSet == null)
            {
				ExNotInitialized exInput = new ExNotInitialized("No data set available.");
				Trace.LogError(exInput);
				throw exInput;
			}
            DataView dataView = m_DataSet.DefaultViewManager.CreateDataView(m_DataSet.Tables[PROPERTY_TABLE_NAME]);
			dataView.Sort = PROPERTY_COLUMN_IDENTIFIER;
			
			// The index means something only in a view sorted as in GetIndex, hence the identical
			// rebuild here; changing the table between the two calls can shift it.
			DataRowView rowView = dataView[iIndex];
			rowView.BeginEdit();
			rowView.Row[PROPERTY_COLUMN_VALUE] = sNewValue;
			rowView.EndEdit();
		}
		
		protected string GetValue(int iIndex)
		{
            Trace.LogEnter(CLASS_NAME, "GetValue", "{0}", iIndex);

            if (m_DataSet == null)
            {
				ExNotInitialized exInput = new ExNotInitialized("No data set available.");
				Trace.LogError(exInput);
				throw exInput;
			}
			DataView dataView = m_DataSet.DefaultViewManager.CreateDataView(m_DataSet.Tables[PROPERTY_TABLE_NAME]);
			dataView.Sort = PROPERTY_COLUMN_IDENTIFIER;
			
			// Mirrors UpdateValue's lookup by sorted position; a DBNull value comes back as an
			// empty string through ToString.
			DataRowView rowView = dataView[iIndex];
			return rowView.Row[PROPERTY_COLUMN_VALUE].ToString();
		}
		
        #endregion
    }

    public class DictationPropertiesXMLFileFactory
    {
        /// <summary>
        /// Static and shared by every caller of Create; changing it affects only instances created
        /// afterwards.
        /// </summary>
        public static DictPropXmlFileDSType DSType { get; set; } = DictPropXmlFileDSType.TYPED_DATASET;

        public static DictationPropertiesXMLFile Create()
        {
            // TYPED_DATASET and any unlisted value give the dictionary-backed subclass, while
            // GENERIC_DICTIONARY gives the DataSet-backed base class.
            switch (DSType)
            {
                case DictPropXmlFileDSType.TYPED_DATASET:
                default: return new DictationPropertiesXMLFileNew();
                case DictPropXmlFileDSType.GENERIC_DICTIONARY: return new DictationPropertiesXMLFile();
            }
        }
    }
}
