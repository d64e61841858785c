using System;
using System.IO;
using System.Collections;

using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.DictController.PropTypes;

namespace ValdeZa.SpeechExec.DictController
{
	/// <summary>
	/// Abstract base class for the dictation classes derived from dictations of:
	/// - Native file format (saved as .dct by SpeechExec Pro version using
	///   native file format)
	/// - dpm2 format (saved as .dss by SpeechExec Enterprise version using
	///   dpm2 format)
	/// 
	/// Note, that class dictation wraps a soundfile.
	/// In the end, a dictation is a special type of soundfile that contains
	/// information about the content of the file.
	/// The exact internal implementation of dictation objects is hidden
	/// from the users via this abstract class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class Dictation
	{
		#region Protected members
		/// <summary>
		/// Null until a derived Initialize() creates it. Members that use it without a null check
		/// throw NullReferenceException when called before initialization, while others throw
		/// ExNotInitialized.
		/// </summary>
		protected SoundFile                       m_SoundFile;             //!< Wrapped up soundfile, created in Initialize()
		/// <summary>
		/// Keys are configuration identifiers and, for mapped properties, the DPM2 header
		/// identifiers as well. Values are DictationPropertyType objects, and callers receive
		/// clones of them.
		/// </summary>
		protected Hashtable                       m_DictationProperties;   //!< Dictation properties information
		/// <summary>
		/// Held by reference, so changes to the configuration object are seen here. MakeNative
		/// passes it on by ref to the new native dictation.
		/// </summary>
		protected DictationPropertyConfiguration  m_DictPropConfig;        //!< Configuration used for this dictation object
        #endregion

		#region Abstract interface
		/// <summary>
		/// Initializes the dictation from file.
		/// </summary>
		/// <param name="sFullSoundFilePath">Filename of the file to access (complete path)</param>
		/// <param name="DictPropConfig">Initialized dictation property configuration</param>
		/// <param name="htLowerFileNames"><see cref="T:ValdeZa.SpeechExec.DictController.FileInfoHashtable"/> object with stored file infos</param>
		/// <param name="bReadDictPropsImmediately">Shall all dictation properties be read in immediately</param>
		public abstract void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately);

		/// <summary>
		/// Method to check whether the dictation is native or not.
		/// </summary>
		/// <returns>true, if dictation is in native format; otherwise false</returns>
		public abstract bool IsNative();

		/// <summary>
		/// Returns the filename of the special instruction file.
		/// </summary>
		/// <returns>Filename of special instruction file; empty string if none exists.</returns>
		public abstract string SpecialInsFileName();

		/// <summary>
		/// Returns the filename of the corresponding XML file.
		/// </summary>
		/// <returns>Filename of corresponding XML file; empty string if
		/// dictation is not native.</returns>
		public abstract string XMLFileName();

		/// <summary>
		/// Reads all properties.
		/// </summary>
		/// <param name="bClearNotExistingAttachments">If true, attached objects which don't exists physically anymore have their remarks cleared</param>
		public abstract void ReadProperties(bool bClearNotExistingAttachments);

		/// <summary>
		/// Saves all properties.
		/// </summary>
		/// <param name="saveMode">Mode used for saving the properties</param>
		public abstract void SaveProperties(enPropertySaveMode saveMode);

		/// <summary>
		/// Returns an array of all files belonging to the dictation.
		/// </summary>
		/// <returns>Array of file nodes.</returns>
		public abstract FileNode[] GetFilenames();

		/// <summary>
		/// Returns an array of all files belonging to the dictation after the sound filename is changed.
		/// </summary>
		/// <param name="sNewSoundFilename">New sound file filename</param>
		/// <returns>Array of file nodes.</returns>
		public abstract FileNode[] GetFilenamesAfterRename(string sNewSoundFilename);
		#endregion
		
		/// <summary>
		/// Constructor of abstract base class.
		/// </summary>
		public Dictation()
		{
			Trace.LogEnter("Dictation","Dictation");
			m_SoundFile = null;
			m_DictationProperties = null;
			m_DictPropConfig = null;
		}

		// ---------------------- Public interface --------------------------
        
		/// <summary>
		/// Flag to indicate whether the dictation was exported from Olympus.
		/// </summary>
		public bool IsOlympusFile
		{
			get
			{
				if (m_SoundFile == null)
				{
					ExNotInitialized ex = new ExNotInitialized("No sound file set.");
					Trace.LogError(ex);
					throw ex;
				}
				return m_SoundFile.IsOlympusFile;
			}
		}

		/// <summary>
		/// Flag to indicate whether the dictation is locked.
		/// Locked dictations are dictations which are currently recorded
		/// or downloaded.
		/// </summary>
		public bool Locked
		{
			get
			{
				// A dictation counts as locked while its status is in progress or while another
				// process holds the ".dir" marker file. CheckExclusiveFileAccess is also false
				// when no sound file is set or on any error, so an uninitialized dictation reports
				// itself as locked.
				return InProgress || !CheckExclusiveFileAccess();
			}
		}

		/// <summary>
		/// Flag to indicate whether the dictation is partial, i.e. return
		/// true if status is 'Recording', 'Downloading', 'Downloaded partially',
		/// or 'Downloaded partially cleared'.
		/// </summary>
		protected virtual bool InProgress
		{
			get
			{
				bool inProgress = false;
				// This uses the unmapped lookup, so a Status that exists only through the EOL
				// mapping is not seen here and InProgress stays false.
				EnumerationType enumProperty = GetDictationPropertyWithoutMapping( "Status" ) as EnumerationType;

				if ( enumProperty != null )
				{
					// A Status value that is not an EnumerationType (or is absent) leaves the
					// result false instead of throwing.
					inProgress = Utilities.isDictationInProgress( (enDictationState)enumProperty.Value );
				}
				return inProgress;
			}
		}

		/// <summary>
		/// Returns the full path of the wrapped up soundfile.
		/// </summary>
		public virtual string SoundFileName
		{
			get
			{
				// Returns an empty string rather than throwing, so callers can read the name
				// before initialization.
				return m_SoundFile == null ? "" : m_SoundFile.FullPath;
			}
		}

		/// <summary>
		/// Returns the name of the home directory of the wrapped up soundfile.
		/// </summary>
		public virtual string DirectoryName
		{
			get
			{
				return m_SoundFile == null ? "" : Path.GetDirectoryName( m_SoundFile.FullPath );
			}
		}

		/// <summary>
		/// Returns as structure containing all file related properties.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public virtual SFileProperties FileProperties
		{
			get
			{
				if (m_SoundFile == null)
				{
					ExNotInitialized ex = new ExNotInitialized("No sound file set.");
					Trace.LogError(ex);
					throw ex;
				}
				return m_SoundFile.FileProperties;
			}
		}

		/// <summary>
		/// Returns as structure containing all audio related properties.
		/// </summary>
		public virtual SAudioProperties AudioProperties
		{
			get
			{
				if (m_SoundFile == null)
				{
					ExNotInitialized ex = new ExNotInitialized("No sound file set.");
					Trace.LogError(ex);
					throw ex;
				}
				return m_SoundFile.AudioProperties;
			}
		}


		/// <summary>
		/// Initializes the dictation from file.
		/// </summary>
		/// <remarks>
		/// The information of the file are read into the own internal data structures.
		/// These information can be accessed via calling GetDictationProperty().
		/// The exact steps of what to do to initialize the dictation depends
		/// on the implementation.
		/// 
		/// This implementation does the following:
		/// 1) Create the whole SoundFile object corresponding to the file
		/// based on the file extension.
		/// 2) Call SoundFile to initialize the file.
		/// 
		/// Initialize() must not be called twice for an already initialized
		/// instance! That is, an instance of Dictation can only be initialized
		/// once; after this, it can't be used for another file.
		/// </remarks>
		/// <param name="DictPropConfig">Initialized dictation property configuration</param>
		/// <param name="sFullSoundFilePath">Filename of the file to access (complete path)</param>
		public virtual void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig)
		{
			Trace.LogEnter("Dictation","Initialize","{0}",sFullSoundFilePath);
			// Passing a null file-info table makes the existence checks use their own lookup.
			// False defers reading the properties until ReadProperties() is called.
			Initialize(sFullSoundFilePath, ref DictPropConfig, (FileInfoHashtable)null, false);
		}


		/// <summary>
		/// Reads all properties from file.
		/// </summary>
		/// <remarks>
		/// After calling ReadProperties(), the properties are available for
		/// access via the GetDictationProperty().
		/// Initialize() has to be called before calling ReadProperties().
		/// </remarks>
		public void ReadProperties()
		{
			ReadProperties(true);
		}


		/// <summary>
		/// Saves all properties.
		/// </summary>
		/// <remarks>
		/// SaveProperties() should not fail if any of the properties can't
		/// be saved! Instead, the remarks should be set.
		/// </remarks>
		public void SaveProperties()
		{
			SaveProperties(enPropertySaveMode.Save_Normal);
		}

		/// <summary>
		///  Reads the file properties from the dictation file.
		/// </summary>
		public virtual void ReadFileProperties()
		{
			Trace.LogEnter("Dictation","ReadFileProperties");
			if (m_SoundFile == null)
			{
				ExNotInitialized ex = new ExNotInitialized("No sound file set.");
				Trace.LogError(ex);
				throw ex;
			}
			m_SoundFile.ReadFileProperties();
		}


		/// <summary>
		/// Reads the audio properties from the dictation file.
		/// </summary>
		public virtual void ReadAudioProperties()
		{
			Trace.LogEnter("Dictation","ReadAudioProperties");
			if (m_SoundFile == null)
			{
				ExNotInitialized ex = new ExNotInitialized("No sound file set.");
				Trace.LogError(ex);
				throw ex;
			}
			m_SoundFile.ReadAudioProperties();
		}


		/// <summary>
		/// Makes the dictation native and returns the new one.
		/// </summary>
		public virtual NativeDictation MakeNative()
		{
			Trace.LogEnter("Dictation","MakeNative");
			// Determine the filename of the corresponding XML file which will be created
			// for this native dictation.
			string sXMLFileName = NativeDictation.GetXMLFileName(m_SoundFile.FullPath);
			
			// Write all dictation properties to XML file.
			DictationPropertiesXMLFile xmlFile = DictationPropertiesXMLFileFactory.Create();
			xmlFile.Initialize(sXMLFileName);
			// Every configured identifier gets an XML entry. When a property cannot be read, or
			// reading it throws, the factory default is written instead, so the XML file never
			// misses a key.
			foreach (string sIdentifier in m_DictPropConfig.GetPropertyIdentifiers())
			{
				DictationPropertyType dictProp = null;
				try
				{
					dictProp = GetDictationProperty(sIdentifier);
				}
				catch (Exception)
				{
					dictProp = null;
				}
				if (dictProp != null)
					xmlFile[sIdentifier] = dictProp.ToString();
				else
				{
					dictProp = Utilities.GetFactoryDefault(sIdentifier, m_DictPropConfig);
					xmlFile[sIdentifier] = dictProp.ToString();
				}
			}
			// The XML file must be written to disk before the native dictation below reads it
			// back.
			xmlFile.WriteXMLFile(); xmlFile = null;

			// Note: We can't just return a new NativeDnictation instance, as the
			// XML file which was created agove has not yet its CreationDateTime,
			// because it seems that CreateDateTime is not preserved, when file
			// is closed. For that reason, first, the new native dictation object
			// is created AND then its ReadProperties() is called. In addition,
			// we apply the applied dictation property configuration to the new
			// cloned object.
			NativeDictation NatDict = new NativeDictation();
			// The same sound file path is reused. The new object finds the XML file written above,
			// which must exist at this point.
			NatDict.Initialize(m_SoundFile.FullPath, ref m_DictPropConfig);
			// Reading the properties back picks up values that only exist once the file is on
			// disk, such as the creation time.
			NatDict.ReadProperties();

			// Return the native dictation object.
			return NatDict;
		}


		/// <summary>
		/// Method to check whether the user has exclusive access to the sound file.
		/// </summary>
		/// <returns></returns>
		public virtual bool CheckExclusiveFileAccess()
		{
			Trace.LogEnter("Dictation","CheckExclusiveFileAccess");
			try
			{
				if (m_SoundFile == null)
					return false;
				// The marker name is the sound file path with its extension replaced. For example
				// "C:\\d\\a.dss" gives "C:\\d\\a.dir". The existence of this marker means another
				// user or process has the file.
				string aFilename = m_SoundFile.FullPath.Substring(0, m_SoundFile.FullPath.Length-m_SoundFile.Extension.Length) + ".dir"; // We use the same filename base like App
				bool fileExists = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.CommonFastFileExists( aFilename, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes );
				return !fileExists;
			}
			catch
			{
				// Upon any error, we consider the file as not accessable
				return false;
			}
		}

		/// <summary>
		/// Gets the file properties from the underlying file.
		/// </summary>
		/// <returns></returns>
		public virtual SFileProperties GetFileProperties()
		{
			Trace.LogEnter("Dictation","GetFileProperties");

			return m_SoundFile.FileProperties;			
		}

		/// <summary>
		/// Gets the audio properties from the underlying file.
		/// </summary>
		/// <returns></returns>
		public virtual SAudioProperties GetAudioProperties()
		{
			Trace.LogEnter("Dictation","GetAudioProperties");

			return m_SoundFile.AudioProperties;			
		}

		/// <summary>
		/// Returns a property of the dictation from its raw hashtable.
		/// The sIdentifier is checked against its range definded in the DPMT file .
		/// </summary>
		/// <remarks>
		/// GetDictationProperty() returns the internally stored
		/// information about the dictation.
		/// Initialize() and ReadProperties() must be called
		/// to make sure that the properties are correctly initialized/read.
		/// </remarks>
		/// <param name="sIdentifier">Identifier of the property</param>
		/// <returns>Property if found; otherwise null</returns>
		public virtual DictationPropertyType GetDictationPropertyWithoutMapping(string sIdentifier)
		{
			Trace.LogEnter("Dictation","GetDictationPropertyWithoutMapping","{0}", sIdentifier);
			if (m_DictPropConfig == null)
			{
				ExNotInitialized ex = new ExNotInitialized("No Dictation property configuration available.");
				Trace.LogError(ex);
				throw ex;
			}
			// Check if passed identifier actually exists in configuration
			CommonDeclarations.PropertyConfigInfo PropConfInfo = m_DictPropConfig.GetPropertyConfigurationInformation(sIdentifier);
			// Compares the identifier exactly, case included. An identifier that differs only in
			// case is treated as unknown.
			if (PropConfInfo.sIdentifier != sIdentifier)
			{
				ExArgument ex = new ExArgument("Unknown dictation property: " + sIdentifier);
				Trace.LogError(ex);
				throw ex;
			}

			// OK, see if that property has already been read via GetDictationproperty()
			if (m_DictationProperties.Contains(sIdentifier))
			{
				// The property has already been read earlier, so deliver it
				DictationPropertyType prop = (DictationPropertyType)((DictationPropertyType)m_DictationProperties[sIdentifier]).Clone();
				// Min and Max are set on the clone from the current configuration. The stored
				// object keeps whatever range it had before.
				prop.Min = PropConfInfo.dfMin;
				prop.Max = PropConfInfo.dfMax;
				return prop;
			}

			// In this case, try to determine the information via the GetFileProperties method...
			if (sIdentifier.ToLower() == "Encrypted".ToLower())
			{
				DictationPropertyType prop = new BoolType("Encrypted", m_SoundFile.Encrypted);
				prop.Min = PropConfInfo.dfMin;
				prop.Max = PropConfInfo.dfMax;
				return prop;
			}
			else
			{
				// No mapping is evaluated here, so we're reached the end here...
				return null;
			}
		}

		/// <summary>
		/// Returns a property of the dictation.
		/// The sIdentifier is checked against its range definded in the DPMT file .
		/// </summary>
		/// <remarks>
		/// GetDictationProperty() returns the internally stored
		/// information about the dictation.
		/// Initialize() and ReadProperties() must be called
		/// to make sure that the properties are correctly initialized/read.
		/// </remarks>
		/// <param name="sIdentifier">Identifier of the property</param>
		/// <returns>Property if found; otherwise null</returns>
		public virtual DictationPropertyType GetDictationProperty(string sIdentifier)
		{
			Trace.LogEnter("Dictation","GetDictationProperty","{0}", sIdentifier);
			if (m_DictPropConfig == null)
			{
				ExNotInitialized ex = new ExNotInitialized("No Dictation property configuration available.");
				Trace.LogError(ex);
				throw ex;
			}
			// Check if passed identifier actually exists in configuration
			CommonDeclarations.PropertyConfigInfo PropConfInfo = m_DictPropConfig.GetPropertyConfigurationInformation(sIdentifier);
			if (PropConfInfo.sIdentifier != sIdentifier)
			{
				ExArgument ex = new ExArgument("Unknown dictation property: " + sIdentifier);
				Trace.LogError(ex);
				throw ex;
			}

			// OK, see if that property has already been read via GetDictationproperty()
			if (m_DictationProperties.Contains(sIdentifier))
			{
				// The property has already been read earlier, so deliver it
				DictationPropertyType prop = (DictationPropertyType)((DictationPropertyType)m_DictationProperties[sIdentifier]).Clone();
				prop.Min = PropConfInfo.dfMin;
				prop.Max = PropConfInfo.dfMax;
				return prop;
			}

			// In this case, try to determine the information via the GetFileProperties method...
			if (sIdentifier.ToLower() == "Encrypted".ToLower())
			{
				DictationPropertyType prop = new BoolType("Encrypted", m_SoundFile.Encrypted);
				prop.Min = PropConfInfo.dfMin;
				prop.Max = PropConfInfo.dfMax;
				return prop;
			}
			else
			{
				// For the next search, let us see whether we have already
				// registered the property to exist in the DPM2 configuration.
				// If no, we're reached the end here...
				string[]  arrDPM2Properties = m_DictPropConfig.GetMappedDPM2Properties(sIdentifier);
				// A null or empty mapping means the property has no DPM2 counterpart, so there is
				// nothing left to look up.
				if ((arrDPM2Properties != null) && (arrDPM2Properties.GetLength(0) > 0))
				{
					// There is a mapping for the dictation property to DPM2 property(ies).
					// The method to be used to extract data instead of accessing
					// the mapped properties can be defined in the DPMT file.
					// In case we hava a mapped entry, we take the last one in the array for
					// searching our hash table of dictation properties.
					string sCurDPM2PropertyToCheck = arrDPM2Properties[arrDPM2Properties.GetLength(0)-1];
				
					// Have we actually read that property earlier?
					if (m_DictationProperties.Contains(sCurDPM2PropertyToCheck))
					{
						// The property has already been read earlier, so deliver it
						
						if ((sIdentifier == "Status")
							&& (sCurDPM2PropertyToCheck == "EOL"))
						{
							// Status is derived from the EOL flag alone. True gives TRANSCRIPTION_PENDING, false
							// gives DICTATION_SUSPENDED, so any other status stored only under EOL cannot
							// be recovered through this path.
							if (((BoolType)m_DictationProperties["EOL"]).Value)
							{
								// The status has been overwritten by the EOL status
								return new EnumerationType("TStatusItems","Status",(int)enDictationState.TRANSCRIPTION_PENDING) { Min = PropConfInfo.dfMin, Max = PropConfInfo.dfMax };
							}
							else
							{
								// The status has been overwritten by the 'unknown' status
								return new EnumerationType("TStatusItems","Status",(int)enDictationState.DICTATION_SUSPENDED) { Min = PropConfInfo.dfMin, Max = PropConfInfo.dfMax };
							}
						}
						else
						{
							// For all other cases:
							DictationPropertyType prop = (DictationPropertyType)((DictationPropertyType)m_DictationProperties[sCurDPM2PropertyToCheck]).Clone();
							// The clone is renamed to the requested identifier so the caller never
							// sees the DPM2 name.
							prop.Identifier = sIdentifier;
							prop.Min = PropConfInfo.dfMin;
							prop.Max = PropConfInfo.dfMax;
							return prop;
						}

					}
					else
					{
						// The propery has not yet been saved to the hash table,
						// so we're reached the end here...            
						return null;
					}
				}
				else
				{
					// We're reached the end here...
					return null;
				}
			}
		}


		/// <summary>
		/// Initializes a single dictation property of the dictation.
        /// The setting will be not forwarded to the DPM2 dictations !!
		/// </summary>
		/// <remarks>
		/// SetDictationProperty does the following (steps):
		/// 1) It sets the property on the internal object.
		/// 
		/// SaveProperties() can be uused to actually save the property
		/// to disk. It is possible to change multiple properties at once
		/// before SaveProperties() is called.
		/// 
		/// SetDictationProperty() does not support arbitrary identifiers, but
		/// handles a subset of identifiers which are guaranteed to be available
		/// for all derived implementations of this class. In order to get a
		/// list of the identifiers which are guaranteed to be supported,
		/// GetPropertyIdentifiers() can be used.
		/// Any attempt to call SetDictationProperty for an unknown identifier
		/// results in an ExArgument exception.
		/// </remarks>
		/// <param name="DictationProperty">Property to set</param>
		public virtual void SetDictationProperty(DictationPropertyType DictationProperty)
		{
			Trace.LogEnter("Dictation","SetDictationProperty");

			if (m_DictPropConfig == null)
			{
				ExNotInitialized ex = new ExNotInitialized("No Dictation property configuration available.");
				Trace.LogError(ex);
				throw ex;
			}

			// Check if passed identifier actually exists in configuration
			CommonDeclarations.PropertyConfigInfo PropConfInfo = m_DictPropConfig.GetPropertyConfigurationInformation(DictationProperty.Identifier);
			if (PropConfInfo.sIdentifier != DictationProperty.Identifier)
			{
				ExArgument ex = new ExArgument("Unknown dictation property: " + DictationProperty.Identifier);
				Trace.LogError(ex);
				throw ex;
			}

			// Check if the value to be set lies within the valid range
			DictationProperty.Min = PropConfInfo.dfMin;
			DictationProperty.Max = PropConfInfo.dfMax;
			if (!DictationProperty.IsValueInRange())
			{
				ExArgumentOutOfRange ex = new ExArgumentOutOfRange("The passed property is out of range.");
				Trace.LogError(ex);
				throw ex;
			}

			// Set that property as the current one
			m_DictationProperties[DictationProperty.Identifier] = DictationProperty;

			// If a mapped DPM2 property exists, set this
			// one as well
			string[] arrDPM2Properties = m_DictPropConfig.GetMappedDPM2Properties(DictationProperty.Identifier);
			if ((arrDPM2Properties != null) && (arrDPM2Properties.GetLength(0) > 0))
			{
				foreach (string sCurDPM2PropertyToCheck in arrDPM2Properties)
				{
					// See whether the property actually exists in the mapping table...
					if (m_DictationProperties.Contains(sCurDPM2PropertyToCheck))
					{
						// If this is a status update, some special handling has to be done...
						if ((DictationProperty.Identifier == "Status")
							&& (sCurDPM2PropertyToCheck == "EOL"))
						{
							// The status is mapped onto some properties in the DPM2 Header
							// We just have to update the 'EOL' identifier
							if (Convert.ToInt32(DictationProperty.ToString()) == (int)enDictationState.TRANSCRIPTION_PENDING)
								m_DictationProperties["EOL"] = new BoolType("EOL", true);
							else
								m_DictationProperties["EOL"] = new BoolType("EOL", false);
						}
						else
						{
							// For all other cases:
							DictationPropertyType prop = (DictationPropertyType)DictationProperty.Clone();
							// Each mapped DPM2 entry gets its own clone under its own name, so the
							// entries do not share one instance.
							prop.Identifier = sCurDPM2PropertyToCheck;
							m_DictationProperties[sCurDPM2PropertyToCheck] = prop;
						}
					}
				}
			}

		}


		/// <summary>
		/// Returns all identifiers available for this dictation property.
		/// </summary>
		/// <remarks>
		/// GetPropertyIdentifiers() should return exactly those identifiers
		/// for which GetDictationProperty() and SetDictationProperty() work.
		/// </remarks>
		/// <returns></returns>
		public virtual string[] GetPropertyIdentifiers()
		{
			Trace.LogEnter("Dictation","GetPropertyIdentifiers");

			if (m_DictPropConfig == null)
			{
				ExNotInitialized ex = new ExNotInitialized("No Dictation property configuration available.");
				Trace.LogError(ex);
				throw ex;
			}

			return m_DictPropConfig.GetPropertyIdentifiers();
		}

		/// <summary>
		/// Return a string value from the dictation
		/// </summary>
		/// <param name="identifier">The specified string value identifier</param>
		/// <returns>Return the string value if exists, otherwise return string empty</returns>
		public string GetRawPropertyValue( string identifier )
		{
			// This returns an empty string when the value is missing or is not a StringType. It
			// throws if the table has not been created yet.
			var stringProplerty = m_DictationProperties[identifier] as StringType;
			return null == stringProplerty ? string.Empty : stringProplerty.Value;
		}

		/// <summary>
		/// Gets the value of keyword 4 from the audio header.
		/// </summary>
		/// <remarks>
		/// If it is a dss file then only the value will be fetched.
		/// </remarks>
		/// <returns></returns>
		public string GetKeyword4UsageValueFromAudioHeader()
		{
			try
			{
				// Files under SpeechExec encryption are skipped, so the result for them is always
				// an empty string.
				if ( null != m_SoundFile && !m_SoundFile.IsSpeechExecEncrypted )
				{
					// This reads the header again from disk each time, so the value is current
					// even if the table is stale. Read errors are logged and give an empty string.
					m_SoundFile.ReadDictationProperties();

					if ( m_SoundFile.ContainsDictationProperties )
					{
						return m_SoundFile.DictationProperties.sKeyword4Usage;
					}
				}
			}
			catch ( Exception exp )
			{
				Trace.LogError( exp );
			}
			return string.Empty;
		}
	}
}
