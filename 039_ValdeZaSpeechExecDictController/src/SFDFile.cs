using System;
using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.Shared.Exceptions;


namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Represents an SFD file (typically found on either a DSS or a DSX file)
    /// Note: currently, the SFD file is an INI file, and therefore this class is implemented
    /// using an INI file wrapper.
    /// </summary>
    internal class SFDFile
    {
        /// <summary>
        /// Set only by Initialize, after the file has been found, or through the FullPath setter,
        /// which skips that check.
        /// </summary>
        protected string m_sFullPath;
        /// <summary>
        /// True only after Initialize has found the file; ReadDictationProperties refuses to run
        /// until then.
        /// </summary>
        private bool m_bIsInitialized;
        /// <summary>
        /// Set only after every key has been read, so a failed read leaves it false even if some
        /// fields were already filled.
        /// </summary>
        private bool m_bDictationPropertiesInitialized;

        // INI file section names
        private const string SECTION_General = "General";
        /// <summary>
        /// Section and key names must match the file text; the INI wrapper looks them up by these
        /// exact strings.
        /// </summary>
        private const string SECTION_Description = "Description";
        /// <summary>
        /// The Comment key is read from both this section and the Description section, into
        /// separate fields.
        /// </summary>
        private const string SECTION_SR = "SpeechRecognition";
        // INI file key names
        private const string KEY_Filepath = "Filepath";
        private const string KEY_Filename = "Filename";
        private const string KEY_SpeechFileFormat = "SpeechFileFormat";
        /// <summary>
        /// The _time_t keys and the plain Created/Revised keys are kept as raw strings; no
        /// conversion to dates is done here.
        /// </summary>
        private const string KEY_Created_time_t = "Created_time_t";
        private const string KEY_Created = "Created";
        private const string KEY_Revised_time_t = "Revised_time_t";
        private const string KEY_Revised = "Revised";
        private const string KEY_AuthorName = "AuthorName";
        private const string KEY_RevisedBy = "RevisedBy";
        private const string KEY_Length = "Length";
        private const string KEY_Contiguous = "Contiguous";
        private const string KEY_Worktype = "Worktype";
        private const string KEY_Priority = "Priority";
        private const string KEY_TransPos = "TransPos";
        private const string KEY_DictPos = "DictPos";
        private const string KEY_Title = "Title";
        private const string KEY_ReferenceID = "ReferenceID";
        private const string KEY_Comment = "Comment";
        private const string KEY_Context = "Context";
        // Dictation properties fetched from SFD file
        private string m_sGeneralFilepath;
        private string m_sGeneralFilename;
        private string m_sGeneralSpeechFileFormat;
        private string m_sGeneralCreated_time_t;
        private string m_sGeneralCreated;
        private string m_sGeneralRevised_time_t;
        private string m_sGeneralRevised;
        private string m_sGeneralAuthorName;
        private string m_sGeneralRevisedBy;
        private string m_sGeneralLength;
        private string m_sGeneralContiguous;
        private string m_sGeneralWorktype;
        private string m_sGeneralPriority;
        private string m_sGeneralTransPos;
        private string m_sGeneralDictPos;
        private string m_sDescriptionTitle;
        private string m_sDescriptionReferenceID;
        private string m_sDescriptionComment;
        private string m_sSRContext;
        private string m_sSRComment;


        /// <summary>
        /// Constructor. Does not perform any actions.
        /// </summary>
        public SFDFile() 
		{
			// Fields start empty and unflagged, so callers must call Initialize and then
			// ReadDictationProperties before using any values.
			Trace.LogEnter("SFDFile", "SFDFile");

            m_sFullPath = "";
            m_bIsInitialized = false;
            m_bDictationPropertiesInitialized = false;
        }


        /// <summary>
        /// Returns the full path with which this object has been initialized.
        /// </summary>
        public string FullPath
        {
            // The setter changes the path without checking the file or resetting the flags, so
            // values read earlier stay in place.
            get { return m_sFullPath; }
            set { m_sFullPath = value; }
        }
        /// <summary>
        /// Returns the directory part of the file-path.
        /// </summary>
        public string Directory
        {
            // All three path parts are worked out from FullPath on each call; with the empty
            // starting path they give empty results.
            get { return DirectoryHelper.getDirectory(FullPath); }
        }
        /// <summary>
        /// Returns the filename part of the file-path.
        /// </summary>
        public string FileName
        {
            get { return System.IO.Path.GetFileName(FullPath); }
        }
        /// <summary>
        /// Returns the filename-extension part of the file-path.
        /// </summary>
        public string Extension
        {
            get { return System.IO.Path.GetExtension(FullPath); }
        }
        /// <summary>
        /// Returns true if object has been found.
        /// Returns false if object is not found. 
        /// </summary>
        public bool IsInitialized
        {
            get { return m_bIsInitialized; }
        }

        /// <summary>
        /// Returns true if dictation properties have been fetched from SFD file.
        /// </summary>
        public bool DictationPropertiesInitialized
        {
            get { return m_bDictationPropertiesInitialized;}
        }


        #region Properties
        /// <returns>General section, FILEPATH key</returns>
        public string GeneralFilePath
        {
            // All property getters return null until ReadDictationProperties has run, and an empty
            // string for a key missing from the file.
            get { return m_sGeneralFilepath; }
        }

        /// <returns>General section, FILENAME key</returns>
        public string GeneralFileName
        {
            get { return m_sGeneralFilename; }
        }

        /// <returns>General section, SpeechFileFormat key</returns>
        public string GeneralSpeechFileFormat
        {
            get { return m_sGeneralSpeechFileFormat; }
        }

        /// <returns>General section, Created_time_t key</returns>
        public string GeneralCreatedTime_t
        {
            get { return m_sGeneralCreated_time_t; }
        }

        /// <returns>General section, Created key</returns>
        public string GeneralCreated
        {
            get { return m_sGeneralCreated; }
        }

        /// <returns>General section, Revised_time_t key</returns>
        public string GeneralRevisedTime_t
        {
            get { return m_sGeneralRevised_time_t; }
        }

        /// <returns>General section, Revised key</returns>
        public string GeneralRevised
        {
            get { return m_sGeneralRevised; }
        }

        /// <returns>General section, AuthorName key</returns>
        public string GeneralAuthorName
        {
            get { return m_sGeneralAuthorName; }
        }

        /// <returns>General section, RevisedBy key</returns>
        public string GeneralRevisedBy
        {
            get { return m_sGeneralRevisedBy; }
        }

        /// <returns>General section, Length key</returns>
        public string GeneralLength
        {
            get { return m_sGeneralLength; }
        }

        /// <returns>General section, Contiguous key</returns>
        public string GeneralContiguous
        {
            get { return m_sGeneralContiguous; }
        }

        /// <returns>General section, Worktype key</returns>
        public string GeneralWorktype
        {
            get { return m_sGeneralWorktype; }
        }

        /// <returns>General section, Priority key</returns>
        public string GeneralPriority
        {
            get { return m_sGeneralPriority; }
        }

        /// <returns>General section, TransPos key</returns>
        public string GeneralTransPos
        {
            get { return m_sGeneralTransPos; }
        }

        /// <returns>General section, DictPos key</returns>
        public string GeneralDictPos
        {
            get { return m_sGeneralDictPos; }
        }

        // ----- Description section

        /// <returns>Description section, Title key</returns>
        public string DescriptionTitle
        {
            get { return m_sDescriptionTitle; }
        }

        /// <returns>Description section, ReferenceID key</returns>
        public string DescriptionReferenceID
        {
            get { return m_sDescriptionReferenceID; }
        }

        /// <returns>Description section, Comment key</returns>
        public string DescriptionComment
        {
            get { return m_sDescriptionComment; }
        }


        // ----- SpeechRecognition section

        /// <returns>SpeechRecognition section, Context key</returns>
        public string SRContext
        {
            get { return m_sSRContext; }
        }

        /// <returns>SpeechRecognition section, Comment key</returns>
        public string SRComment
        {
            get { return m_sSRComment; }
        }

        #endregion

        
        /// <summary>
        /// Verifies the existence of specified file and sets m_sFullPath and m_bIsInitialized member variables.
        /// 
        /// Note: must call first.
        /// </summary>
        /// <param name="sFilePath"> Full pathname of the SFD file. </param>
        public void Initialize(string sFilePath)
        {
			Trace.LogEnter("SFDFile", "Initialize", "{0}", sFilePath);

            // The existence check happens before any state changes, so a missing file leaves the
            // path and flag as they were.
            if (!DirectoryHelper.CommonFastFileExists(sFilePath, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound e = new ExFileNotFound("SFD file not found --> can't init.", sFilePath);
                Trace.LogError(e);
                throw e;
            }

            // The path is stored only after the check passes; ReadDictationProperties later reads
            // from this stored path.
            FullPath = sFilePath;
            m_bIsInitialized = true;
        }

        /// <summary>
        /// Fetch dictation properties from the SFD file.
        /// </summary>
        public void ReadDictationProperties()
        {
			Trace.LogEnter("SFDFile", "ReadDictationProperties");

            // Without Initialize there is no checked path, so reading is refused rather than run
            // against an empty file name.
            if (!m_bIsInitialized)
            {
                ExNotInitialized e = new ExNotInitialized("Object not initialized-->can't fetch dictation properties.");
                Trace.LogError(e);
                throw e;
            }


            Trace.Log("Create INI file wrapper for: " + m_sFullPath);
            INIFileWrapper oINIFile = new INIFileWrapper();
            // The wrapper is created fresh for each call and is not kept, so every call reads the
            // file again.
            oINIFile.INIFileName = m_sFullPath;

            try
            {
                // General
                m_sGeneralFilepath = oINIFile.GetConfigValue(SECTION_General, KEY_Filepath, "");
                m_sGeneralFilename = oINIFile.GetConfigValue(SECTION_General, KEY_Filename, "");
                m_sGeneralSpeechFileFormat = oINIFile.GetConfigValue(SECTION_General, KEY_SpeechFileFormat, "");
                m_sGeneralCreated_time_t = oINIFile.GetConfigValue(SECTION_General, KEY_Created_time_t, "");
                m_sGeneralCreated = oINIFile.GetConfigValue(SECTION_General, KEY_Created, "");
                m_sGeneralRevised_time_t = oINIFile.GetConfigValue(SECTION_General, KEY_Revised_time_t, "");
                m_sGeneralRevised = oINIFile.GetConfigValue(SECTION_General, KEY_Revised, "");
                m_sGeneralAuthorName = oINIFile.GetConfigValue(SECTION_General, KEY_AuthorName, "");
                m_sGeneralRevisedBy = oINIFile.GetConfigValue(SECTION_General, KEY_RevisedBy, "");
                m_sGeneralLength = oINIFile.GetConfigValue(SECTION_General, KEY_Length, "");
                m_sGeneralContiguous = oINIFile.GetConfigValue(SECTION_General, KEY_Contiguous, "");
                m_sGeneralWorktype = oINIFile.GetConfigValue(SECTION_General, KEY_Worktype, "");
                m_sGeneralPriority = oINIFile.GetConfigValue(SECTION_General, KEY_Priority, "");
                m_sGeneralTransPos = oINIFile.GetConfigValue(SECTION_General, KEY_TransPos, "");
                m_sGeneralDictPos = oINIFile.GetConfigValue(SECTION_General, KEY_DictPos, "");

                // Description
                m_sDescriptionTitle = oINIFile.GetConfigValue(SECTION_Description, KEY_Title, "");
                m_sDescriptionReferenceID = oINIFile.GetConfigValue(SECTION_Description, KEY_ReferenceID, "");
                m_sDescriptionComment = oINIFile.GetConfigValue(SECTION_Description, KEY_Comment, "");

                // SpeechRecognition 
                m_sSRContext = oINIFile.GetConfigValue(SECTION_SR, KEY_Context, "");
                m_sSRComment = oINIFile.GetConfigValue(SECTION_SR, KEY_Comment, "");
            }
            catch(Exception)
            {
                // Any failure from the wrapper is rethrown as an I/O error naming the file, and
                // the original exception is dropped; fields set before the failure keep their new
                // values.
                ExIOError eIO = new ExIOError("Error fetching dictation properties from INI/SFD file", m_sFullPath);
                Trace.LogError(eIO);
                throw eIO;
            }

            Trace.Log("Dictation properties have been fetched from SFD file.");
            // Set last, so it is true only when the whole try block has finished.
            m_bDictationPropertiesInitialized = true;
        }

    }
}
