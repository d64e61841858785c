using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;

using static ValdeZa.SpeechExec.DictController.CommonDeclarations;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.DictController.FileTypes;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Main class for a native dictation.
    /// </summary>
    [ComVisible(false)]
    public class NativeDictation : ValdeZa.SpeechExec.DictController.DictationTypes.NativeDictBase
    {
        #region fields

        private string m_sSpecialInsFileName;

        /// <summary>
        /// If true, we support mixed environments where we can have SpeechExec encrypted and non encrypted dictations and we can have MP3 dictation with and without djsp v1.0 & mp3 dictations with djsp v2.0 
        /// </summary>
        private bool m_bMixedEnvironment;
        #endregion fields

        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public NativeDictation()
        {
            Trace.LogEnter("NativeDictation", "NativeDictation");
            m_XMLFile = null;
            m_sSpecialInsFileName = "";
            m_bMixedEnvironment = false;
        }
        #endregion constructor

        #region public properties

        /// <summary>
        /// Returns true if we have a DPMv2 file
        /// </summary>
        public bool IsDpm2DSSFile
        {
            get
            {
                DSSFile dssFile = m_SoundFile as DSSFile;
                if (dssFile != null)
                {
                    return (dssFile.IsDPM2File && !dssFile.IsSpecialInstruction);
                }
                return false;
            }
        }
        #endregion public properties

        #region public methods
        /// <summary>
        /// Initializes the dictation and reads the dictation properties if specified.
        /// </summary>
        /// <param name="sFullSoundFilePath">Full path to the sound file.</param>
        /// <param name="bReadDictPropsImmediately">If true, the dictation properties are read immediately.</param>
        /// <param name="DictPropConfig">Mapping/Conversion info for dictation properties of dictations of forexample the old trio media recorder (trio connector) and SpeechMike Recorder 2.
        public override void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately)
        {
            Trace.LogEnter("NativeDictation", "Initialize", "{0}, {1}", sFullSoundFilePath, bReadDictPropsImmediately);
            Initialize(sFullSoundFilePath, ref DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, false);
        }

        /// <summary>
        /// Initializes the dictation and reads the dictation properties if specified.
        /// </summary>
        /// <param name="sFullSoundFilePath">Full path to the sound file.</param>
        /// <param name="DictPropConfig">Mapping/Conversion info for dictation properties of dictations of forexample the old trio media recorder (trio connector) and SpeechMike Recorder 2.
        /// <param name="htLowerFileNames">hashtable to check whether file exist quick.nly supported when bSupportMixedEnvironment = true</param>
        /// <param name="bReadDictPropsImmediately">If true, the dictation properties are read immediately.</param>
        /// <param name="bSupportMixedEnvironment">If true, we support mixed environments where we can have SpeechExec encrypted and non encrypted dictations and we can have MP3 dictation with and without djsp v1.0 & mp3 dictations with djsp v2.0  </param>
        public void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately, bool bSupportMixedEnvironment)
        {
            Trace.LogEnter("NativeDictation", "Initialize", "{0}, {1}, {2}", sFullSoundFilePath, bReadDictPropsImmediately, bSupportMixedEnvironment);
            // The bSupportMixedEnvironment argument is passed on; SpeechExec encryption is
            // always off on this path.
            Initialize(sFullSoundFilePath, ref DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bSupportMixedEnvironment, false);
        }

        /// <summary>
        /// Initializes the dictation and reads the dictation properties if specified.
        /// </summary>
        /// <param name="sFullSoundFilePath">Full path to the sound file.</param>
        /// <param name="bReadDictPropsImmediately">If false, dictation info won't be read NOT READ ANY MORE!!!</param>
        /// <param name="DictPropConfig">Mapping/Conversion info for dictation properties of dictations of forexample the old trio media recorder (trio connector) and SpeechMike Recorder 2.
        /// <param name="htLowerFileNames">hashtable to check whether file exist quick.</param>
        /// <param name="bSupportMixedEnvironment">If true, we support mixed environments where we can have SpeechExec encrypted and non encrypted dictations and we can have MP3 dictation with and without djsp v1.0 & mp3 dictations with djsp v2.0  </param>
        /// <param name="bSpeechExecEncrypted">indicate whether or not the file is encrypted. supported only for mp3 files.</param>

        public void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately, bool bSupportMixedEnvironment, bool bSpeechExecEncrypted)
        {
            Trace.LogEnter("NativeDictation", "Initialize", "{0}, {1}, {2}, {3}", sFullSoundFilePath, bReadDictPropsImmediately, bSupportMixedEnvironment, bSpeechExecEncrypted);

            // 0) Double check whether all files exist
            Trace.Log("Check whether sound file exists: " + sFullSoundFilePath);
            // Both the sound file and its XML file must exist before any object is created, so a
            // failed check leaves m_XMLFile and m_SoundFile as they were.
            if (!Utilities.FileExists(sFullSoundFilePath, htLowerFileNames))
            {
                var ex = new ExFileNotFound("Sound file not found.", sFullSoundFilePath);
                Trace.LogError(ex);
                throw ex;
            }

            // The XML file name is the full sound file name with ".xml" appended, so "a.dss" pairs
            // with "a.dss.xml".
            string sXMLFilePath = GetXMLFileName(sFullSoundFilePath);
            Trace.Log("Check whether XML file exists: " + sXMLFilePath);
            if (!Utilities.FileExists(sXMLFilePath, htLowerFileNames))
            {
                var ex = new ExFileNotFound("XML file not found.", sXMLFilePath);
                Trace.LogError(ex);
                throw ex;
            }

            Trace.Log("Create XML file object: " + sXMLFilePath);
            m_XMLFile = DictationPropertiesXMLFileFactory.Create();
            // The XML object is created before the properties hashtable and configuration are set,
            // so ReadProperties further down can rely on all three.
            m_XMLFile.Initialize(sXMLFilePath, true);

            Trace.Log("Create data structures for dictation properties.");
            m_DictationProperties = new Hashtable();
            m_DictPropConfig = DictPropConfig;
            m_bMixedEnvironment = bSupportMixedEnvironment;

            // 1) Audio file initialisation
            string ext = Path.GetExtension(sFullSoundFilePath);
            // Extensions are compared case-insensitively, so ".DSS" and ".dss" select the same
            // file type.
            if (String.Compare(ext, ".dss", true) == 0 || String.Compare(ext, ".ds2", true) == 0)
            {
                Trace.Log("Create dss file object.");
                m_SoundFile = new DSSFile();
            }
            else if (String.Compare(ext, ".wav", true) == 0)
            {
                Trace.Log("Create wav file object.");
                m_SoundFile = new WAVFile();
            }
            else if (String.Compare(ext, ".mp3", true) == 0)
            {
                // Only MP3 files go through the factory, because the encryption flag decides which
                // MP3 object is built.
                m_SoundFile = FileFactory.I.createMP3FileObject(sFullSoundFilePath, bSpeechExecEncrypted);
            }
            else if (String.Compare(ext, ".wma", true) == 0)
            {
                Trace.Log("Create wma file object.");
                m_SoundFile = new WMAFile();
            }
            else if (String.Compare(ext, ".dra", true) == 0)
            {
                Trace.Log("Create dra file object.");
                m_SoundFile = new DRAFile();
            }
            else if (String.Compare(ext, ".m4a", true) == 0)
            {
                Trace.Log("Create m4a file object.");
                m_SoundFile = new M4AFile();
            }
            else
            {
                // Any extension not listed above is rejected, and the sound file object stays
                // unset.
                var ex = new ExArgument("Unsupported file type.");
                Trace.LogError(ex);
                throw ex;
            }

            Trace.Log("Initialize sound file object.");
            // The sound file must be initialized before ReadProperties, which reads from it.
            m_SoundFile.Initialize(sFullSoundFilePath);

            // 2) Dictation property initialisation
            if (bReadDictPropsImmediately)
            {
                ReadProperties();
            }

            // Instruction recordings are looked up only for WAV, DSS and DS2 dictations; every
            // other format ends with an empty instruction file name.
            if (String.Compare(ext, ".wav", true) == 0 || String.Compare(ext, ".dss", true) == 0 || String.Compare(ext, ".ds2", true) == 0)
            {
                // -1 means "no length known"; a stored length of 0 or more counts as present.
                int iSpecialInsLengthMs = -1;
                if (bReadDictPropsImmediately)
                {
                    DictationPropertyType dptSpecialInsLengthMs = GetDictationProperty("SpecialInstructionsLength");
                    if (dptSpecialInsLengthMs is IntegerType)
                    {
                        iSpecialInsLengthMs = ((IntegerType)dptSpecialInsLengthMs).Value;
                    }
                }

                bool bHasSpecialIns = false;
                // If the properties were not read, the length is unknown, so the instruction file
                // is looked for on disk anyway.
                if (!bReadDictPropsImmediately)
                {
                    bHasSpecialIns = true;
                }
                else
                {
                    bHasSpecialIns = (iSpecialInsLengthMs > -1);
                }

                if (bHasSpecialIns)
                {
                    string sSpecialInsFileName = NativeDictation.GetSpecialInsFileName(sFullSoundFilePath);
                    Trace.Log("Special ins. file name: " + sSpecialInsFileName);

                    // A candidate that has its own ".xml" file is a separate dictation and not an
                    // instruction recording, so it is not claimed here.
                    if (Utilities.FileExists(sSpecialInsFileName, htLowerFileNames) && !Utilities.FileExists(sSpecialInsFileName + ".xml", htLowerFileNames))
                    {
                        Trace.Log("Special ins. file exists: " + sSpecialInsFileName);
                        m_sSpecialInsFileName = sSpecialInsFileName;
                    }
                    else
                    {
                        Trace.Log("Special ins. file does not exist: " + sSpecialInsFileName);
                        m_sSpecialInsFileName = "";
                    }
                }
                else
                {
                    Trace.Log("No special ins file available.");
                    m_sSpecialInsFileName = "";
                }
            }
            else
            {
                Trace.Log("No special ins. files for non wav/dss files.");
                m_sSpecialInsFileName = "";
            }
        }

        /// <summary>
        /// Returns true.
        /// </summary>
        /// <returns>True.</returns>
        public override bool IsNative()
        {
            Trace.LogEnter("NativeDictation", "IsNative");
            return true;
        }

        /// <summary>
        /// Returns name of special instructions sound file.
        /// </summary>
        /// <returns>Name of special instructions sound file.</returns>
        public override String SpecialInsFileName()
        {
            Trace.LogEnter("NativeDictation", "SpecialInsFileName");
            return m_sSpecialInsFileName;
        }

        /// <summary>
        /// Returns the full path to the XML file.
        /// </summary>
        /// <returns>Full path to the XML file.</returns>
        public override String XMLFileName()
        {
            Trace.LogEnter("NativeDictation", "XMLFileName");
            if (m_XMLFile == null)
            {
                return "";
            }
            else
            {
                return m_XMLFile.FullPath;
            }
        }

        /// <summary>
        /// Refreshes the dictation properties hashtable, makes the properties persistent in the XML file and optionally deletes comments from the XML file.
        /// </summary>
        /// <param name="bClearNotExistingAttachments">Clear attachments that do not exist.</param>
        public override void ReadProperties(bool bClearNotExistingAttachments)
        {
            Trace.LogEnter("NativeDictation", "ReadProperties", "{0}", bClearNotExistingAttachments);
            // 1) Read audio file settings:
            m_SoundFile.ReadFileProperties();
            // Audio properties are read only from unencrypted files; the file properties are
            // always read.
            if (!m_SoundFile.Encrypted)
            {
                m_SoundFile.ReadAudioProperties();
            }

            // 2) Read XML file settings:
            ReadPropertiesFromXML(bClearNotExistingAttachments);

            // 3) Copy embedded dictation properties to the dictation:
            if (m_bMixedEnvironment)
            {

                // The Encrypted flag is copied from the sound file only when the file is not
                // SpeechExec encrypted and carries embedded properties.
                if (m_SoundFile != null && !m_SoundFile.IsSpeechExecEncrypted)
                {
                    if (m_SoundFile.ContainsDictationProperties)
                    {
                        m_DictationProperties["Encrypted"] = new BoolType("Encrypted", m_SoundFile.Encrypted);
                    }

                }
                // sync xml file with sound file, only if the xml file is corrupted
                if (m_XMLFile != null && (!m_XMLFile.IsXmlFileValid))
                {
                    // write new xml file with corrected settings.
                    ReadDictationPropertiesFromSoundFile(true);
                    // An invalid XML file is rebuilt from the sound file with full mapping and
                    // then saved straight away, so the repair is persisted.
                    SavePropertiesToXML(enPropertySaveMode.Save_Normal);
                }
                else
                {

                    // small differences between the timestamps of both files are ignored
                    var dateDifference = (m_SoundFile.LastWriteDateTimeUTC - m_XMLFile.LastWriteDateTimeUTC);
                    // read dictation properties from the DPM sound file only when it is clearly newer than the XML file
                    if ((dateDifference.Ticks > 0) && (dateDifference.Ticks > 1000000000) && (m_SoundFile != null && !m_SoundFile.IsSpeechExecEncrypted && m_SoundFile.ContainsDictationProperties))
                    {
                        // 1000000000 ticks is 100 seconds, so the sound file must be more than 100
                        // seconds newer than the XML file; smaller gaps keep the XML values.
                        ReadDictationPropertiesFromSoundFile(false);
                    }
                }

            }
        }

        /// <summary>
        /// Copies the embedded DPM properties into the hashtable and overwrites existing entries.
        /// When readAllAvailableInfoWithMapping is true, the device details are also copied and
        /// mapped to their non-DPM names.
        /// </summary>
        private void ReadDictationPropertiesFromSoundFile(bool readAllAvailableInfoWithMapping)
        {
            Trace.LogEnter("NativeDictation", "ReadDictationPropertiesFromSoundFile");
            // Only DPM2 files carry these properties; for any other file this returns without
            // changing anything.
            if (!m_SoundFile.IsDPM2File)
                return;// do not read from DSS file.
            if (!m_SoundFile.DictationPropertiesInitialized)
            {
                m_SoundFile.ReadDictationProperties();
            }

            SSoundFileDictationProperties sDictProps = m_SoundFile.DictationProperties;

            // Unsigned header values are cast to Int32; a value above Int32.MaxValue wraps to a
            // negative number.
            m_DictationProperties["LicenseId"] = new IntegerType("LicenseId", (Int32)sDictProps.ulLicenseeId);
            m_DictationProperties["JobNumber"] = new IntegerType("JobNumber", (Int32)sDictProps.ulJobNumber);
            m_DictationProperties["IsDictation"] = new BoolType("IsDictation", sDictProps.bIsDictation);
            m_DictationProperties["EOL"] = new BoolType("EOL", sDictProps.bEOL);
            m_DictationProperties["CreationDateTime"] = new DateTimeType("CreationDateTime", sDictProps.DictationStartDateTime);
            m_DictationProperties["DictationEndDateTime"] = new DateTimeType("DictationEndDateTime", sDictProps.DictationEndDateTime);
            m_DictationProperties["DictationLength"] = new IntegerType("DictationLength", (Int32)sDictProps.ulLengthOfDictationInMSec);

            // special instruction length:
            int iSpecialInsLength = NativeDictation.DetermineSpecialInsFileLengthInMs(m_sSpecialInsFileName);
            m_DictationProperties["SpecialInstructionsLength"] = new IntegerType("SpecialInstructionsLength", iSpecialInsLength);


            m_DictationProperties["Priority"] = new IntegerType("Priority", (Int32)sDictProps.byPriorityLevel);

            // Worktype is only overwritten when the header has one, so a null value keeps the XML
            // value.
            if (sDictProps.sWorktype != null)
            {
                m_DictationProperties["Worktype"] = new StringType("Worktype", sDictProps.sWorktype);
            }

            m_DictationProperties["DPMKeywordContent1"] = new StringType("DPMKeywordContent1", sDictProps.sKeyword1String);
            m_DictationProperties["DPMKeywordContent2"] = new StringType("DPMKeywordContent2", sDictProps.sKeyword2String);
            m_DictationProperties["DPMKeywordContent3"] = new StringType("DPMKeywordContent3", sDictProps.sKeyword3String);
            m_DictationProperties["DPMKeywordContent4"] = new StringType("DPMKeywordContent4", sDictProps.sKeyword4String);
            m_DictationProperties["DPMKeywordContent5"] = new StringType("DPMKeywordContent5", sDictProps.sKeyword5String);

            if (readAllAvailableInfoWithMapping)
            {
                m_DictationProperties["Author"] = new StringType("Author", sDictProps.sAuthorId);
                m_DictationProperties["LastModified"] = new DateTimeType("LastModified", sDictProps.DictationEndDateTime);
                m_DictationProperties["Header2VersionId"] = new IntegerType("Header2VersionId", (Int32)sDictProps.usHeader2VersionID);
                m_DictationProperties["USBProductId"] = new IntegerType("USBProductId", (Int32)sDictProps.usUSBProductID);
                m_DictationProperties["MacAddress"] = new StringType("MacAddress", sDictProps.sMACAddress);
                m_DictationProperties["FirmwareVersion"] = new StringType("FirmwareVersion", sDictProps.sFirmwareVersion);
                m_DictationProperties["CompressionMode"] = new IntegerType("CompressionMode", (Int32)sDictProps.usCompressionMode);
                m_DictationProperties["ExactDictLength"] = new IntegerType("ExactDictLength", (Int32)sDictProps.ulLengthOfDictationInMSec);

                m_DictationProperties["DPMDownloadDate"] = new DateTimeType("DPMDownloadDate", sDictProps.DownloadDateTime);
                m_DictationProperties["DPMBarcode"] = new StringType("DPMBarcode", sDictProps.sBarcodeString);
                m_DictationProperties["DPMKeywordUsage1"] = new StringType("DPMKeywordUsage1", sDictProps.sKeyword1Usage);
                m_DictationProperties["DPMKeywordUsage2"] = new StringType("DPMKeywordUsage2", sDictProps.sKeyword2Usage);
                m_DictationProperties["DPMKeywordUsage3"] = new StringType("DPMKeywordUsage3", sDictProps.sKeyword3Usage);
                m_DictationProperties["DPMKeywordUsage4"] = new StringType("DPMKeywordUsage4", sDictProps.sKeyword4Usage);
                m_DictationProperties["DPMKeywordUsage5"] = new StringType("DPMKeywordUsage5", sDictProps.sKeyword5Usage);
                m_DictationProperties["DPMLabel1"] = new StringType("DPMLabel1", sDictProps.sUserString1);
                m_DictationProperties["DPMLabel2"] = new StringType("DPMLabel2", sDictProps.sUserString2);

                // Map the DPM info to the Non-DPM Dict Props
                foreach (DPM2MappingInfo mapInfo in m_DictPropConfig.GetCompleteDPM2MappingInfo())
                {
                    // EOL is left out of the mapping, so the non-DPM counterpart of EOL is never
                    // overwritten here.
                    if (mapInfo.sDPM2Indentifier != "EOL")
                    {
                        // Identifiers that are missing from the hashtable are skipped. The mapped
                        // entry shares the same property object and is not a copy of it.
                        if (m_DictationProperties.ContainsKey(mapInfo.sDPM2Indentifier))
                        {
                            m_DictationProperties[mapInfo.sNonDPM2Indentifier] = m_DictationProperties[mapInfo.sDPM2Indentifier];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the dictation properties to the XML file and updates the sound file.
        /// </summary>
        /// <param name="saveMode">How the properties have to be saved.</param>
        public override void SaveProperties(enPropertySaveMode saveMode)
        {
            Trace.LogEnter("NativeDictation", "SaveProperties");
            // 1) Save properties to XML file:
            SavePropertiesToXML(saveMode);

            // 2) Update legacy header
            Trace.Log("Update legacy header.");

            try
            {
                // A failed header update is only logged as a warning; the XML file stays the
                // authoritative copy.
                m_SoundFile.UpdateLegacyHeader(ref m_DictationProperties);
            }
            catch (Exception e)
            {
                Trace.LogWarning("UpdateLegacyHeader() has failed. Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Returns null.
        /// </summary>
        /// <returns>Returns null.</returns>
        public override NativeDictation MakeNative()
        {
            Trace.LogEnter("NativeDictation", "MakeNative");
            return null;
        }

        /// <summary>
        /// Returns the name of the sound file and all corresponding files.
        /// </summary>
        /// <returns>Array of file nodes.</returns>
        public override FileNode[] GetFilenames()
        {
            Trace.LogEnter("NativeDictation", "GetFilenames");
            ArrayList vFiles = new ArrayList();

            // The sound file always comes first in the list, followed by the instruction file, the
            // XML file and the attachments.
            vFiles.Add(new FileNode(m_SoundFile.FullPath, true, false));

            if (m_sSpecialInsFileName != "")
            {
                vFiles.Add(new FileNode(m_sSpecialInsFileName, true, true));
            }

            // This needs an initialized m_XMLFile; on an uninitialized object it throws.
            vFiles.Add(new FileNode(m_XMLFile.FullPath, false, false));

            foreach (String sAttFile in LinkedDocuments)
            {
                // Empty attachment entries are skipped, so blank slots add no file nodes.
                if (sAttFile != "")
                {
                    // An attachment path is the sound file path plus the attachment's extension,
                    // so "a.dss" with "x.doc" gives "a.dss.doc".
                    vFiles.Add(new FileNode(GetDocumentFileName(m_SoundFile.FullPath, sAttFile), false, false));
                }
            }

            return vFiles.ToArray(typeof(FileNode)) as FileNode[];
        }

        /// <summary>
        /// Returns all the renamed filenames. This method is needed for renaming dictations.
        /// </summary>
        /// <param name="sNewSoundFilename">The soundfile name after renaming.</param>
        /// <returns>Array of file nodes.</returns>
        public override FileNode[] GetFilenamesAfterRename(String sNewSoundFilename)
        {
            Trace.LogEnter("NativeDictation", "GetFilenamesAfterRename", "{0}", sNewSoundFilename);
            ArrayList vFiles = new ArrayList();

            String sPath = Path.GetDirectoryName(m_SoundFile.FullPath);

            // Names follow the same order as GetFilenames, so the entries at each position match
            // as old/new pairs.
            vFiles.Add(new FileNode(sNewSoundFilename, true, false));

            if (m_sSpecialInsFileName != "")
            {
                // The instruction file is listed only if one was found at initialization; its new
                // name is derived from the new sound file name.
                vFiles.Add(new FileNode(GetSpecialInsFileName(sNewSoundFilename), true, true));
            }

            vFiles.Add(new FileNode(GetXMLFileName(sNewSoundFilename), false, false));

            foreach (String sAttFile in LinkedDocuments)
            {
                if (sAttFile != "")
                {
                    vFiles.Add(new FileNode(GetDocumentFileName(sNewSoundFilename, sAttFile), false, false));
                }
            }

            return vFiles.ToArray(typeof(FileNode)) as FileNode[];
        }
        #endregion public methods

        #region static methods
        /// <summary>
        /// Returns the path to the XML file given the full path to the corresponding sound file.
        /// </summary>
        /// <param name="sSoundFilePath">Path to the corresponding sound file.</param>
        /// <returns>Path to the XML file.</returns>
        public static String GetXMLFileName(String sSoundFilePath)
        {
            Trace.LogEnter("NativeDictation", "GetXMLFileName", "{0}", sSoundFilePath);
            return sSoundFilePath + ".xml";
        }

        /// <summary>
        /// Returns the path to the Special Instructions file given the full path to the corresponding sound file.
        /// </summary>
        /// <param name="sSoundFilePath">Path to the corresponding sound file.</param>
        /// <returns>Path to the Special Instructions file.</returns>
        public static String GetSpecialInsFileName(String sSoundFilePath)
        {
            Trace.LogEnter("NativeDictation", "GetSpecialInsFileName", "{0}", sSoundFilePath);
            // Inserts "i" before the extension, so "c:\d\a.dss" gives "c:\d\ai.dss"; the extension
            // of the sound file is kept.
            return DirectoryHelper.getDirectory(sSoundFilePath, true) + Path.GetFileNameWithoutExtension(sSoundFilePath) + "i" + Path.GetExtension(sSoundFilePath);
        }

        /// <summary>
        /// Returns the path to the attachment file given the full path to the corresponding sound file.
        /// </summary>
        /// <param name="sSoundFilePath">Path to the corresponding sound file.</param>
        /// <param name="sDocumentFileName">File name of the attachment including extension.</param>
        /// <returns>Path to the attachment file.</returns>
        public static String GetDocumentFileName(String sSoundFilePath, String sDocumentFileName)
        {
            Trace.LogEnter("NativeDictation", "GetDocumentFileName", "{0}, {1}", sSoundFilePath, sDocumentFileName);
            // Only the extension of sDocumentFileName is used; its base name is dropped.
            return sSoundFilePath + Path.GetExtension(sDocumentFileName);
        }

        /// <summary>
        /// Determines the length of the special instructions.
        /// </summary>
        /// <param name="sSpecialInsFileName">The full path of the special instructions file name.</param>
        /// <returns>The special instructions file length or 0 if no special instructions are available.</returns>
        public static int DetermineSpecialInsFileLengthInMs(String sSpecialInsFileName)
        {
            Trace.LogEnter("NativeDictation", "DetermineSpecialInsFileLengthInMs", "{0}", sSpecialInsFileName);

            // 1) Check if path has non zero length
            if (sSpecialInsFileName.Length <= 0)
            {
                // An empty path means there is no instruction file and gives 0; a null path
                // throws.
                return 0;
            }

            // 2) Check if file exists
            if (!Common.Utility.DirectoryHelper.CommonFastFileExists(sSpecialInsFileName, Common.Enums.FileExistsCheckMethod.FileExists))
            {
                return 0;
            }

            // 3) Load the file properly depending on the file format:
            SoundFile sf = null;
            // Only WAV, DSS and DS2 instruction files are measured; any other extension gives 0.
            String sExt = Path.GetExtension(sSpecialInsFileName).ToLower();
            if (sExt == ".wav")
            {
                WAVFile wf = new WAVFile();
                wf.Initialize(sSpecialInsFileName);
                wf.ReadDictationProperties();
                sf = wf;
            }
            else if (sExt == ".dss" || sExt == ".ds2")
            {
                DSSFile df = new DSSFile();
                df.Initialize(sSpecialInsFileName);
                df.ReadDictationProperties();
                sf = df;
            }
            else
            {
                return 0;
            }

            // 4) Return file length
            return (int)Math.Max(sf.DictationProperties.ulLengthOfDictationInMSec, 0);
        }
        #endregion static methods
    }
}
