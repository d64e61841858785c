using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;

using static ValdeZa.SpeechExec.DictController.CommonDeclarations;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// This class is used whenever there is no corrsponding sound file to a XML file.
    /// </summary>
    [ComVisible(false)]
    internal class NativeDictWOSound : ValdeZa.SpeechExec.DictController.DictationTypes.NativeDictBase
    {
        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public NativeDictWOSound()
        {
            Trace.LogEnter("NativeDictWOSound", "NativeDictWOSound");
        }
        #endregion constructor

        /// <summary>
        /// Returns the path to the directory
        /// </summary>
        public override string DirectoryName
        {
            get
            {
                // Without an initialized XML object the directory is reported as an empty string
                // rather than throwing.
                if (m_XMLFile == null)
                {
                    return "";
                }
                else
                {
                    return Path.GetDirectoryName(m_XMLFile.FullPath);
                }
            }
        }

        /// <summary>
        /// Initializes the XML file/object and reads the dictation properties if specified.
        /// </summary>
        /// <param name="sFullSoundFilePath">Full path to the sound file.</param>
        /// <param name="bReadDictPropsImmediately">If true, the dictation properties are read immediately.</param>
        /// <param name="DictPropConfig">The dictation property configuration.</param>
        public override void Initialize(string sFullSoundFilePath, ref DictationPropertyConfiguration DictPropConfig, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately)
        {
            Trace.LogEnter("NativeDictWOSound", "Initialize", "{0}, {1}", sFullSoundFilePath, bReadDictPropsImmediately);
            // A null configuration is rejected before any state is changed.
            if (DictPropConfig == null)
            {
                var ex = new ExArgumentNull("No dictation property information has been specified.");
                Trace.LogError(ex);
                throw ex;
            }

            m_XMLFile = DictationPropertiesXMLFileFactory.Create();
            // Here the path given is the XML file itself, since there is no sound file.
            m_XMLFile.Initialize(sFullSoundFilePath);
            m_DictPropConfig = DictPropConfig;
            m_DictationProperties = new Hashtable();
            if (bReadDictPropsImmediately)
            {
                ReadProperties();
            }
        }

        /// <summary>
        /// Returns true.
        /// </summary>
        /// <returns>True.</returns>
        public override bool IsNative()
        {
            Trace.LogEnter("NativeDictWOSound", "IsNative");
            return true;
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        /// <returns>Empty string.</returns>
        public override String SpecialInsFileName()
        {
            Trace.LogEnter("NativeDictWOSound", "SpecialInsFileName");
            return "";
        }

        /// <summary>
        /// Returns the path to the XML file.
        /// </summary>
        /// <returns>Path to the XML file.</returns>
        public override String XMLFileName()
        {
            Trace.LogEnter("NativeDictWOSound", "XMLFileName");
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
        public override void ReadProperties(bool bClearNotExistingAttachments)
        {
            Trace.LogEnter("NativeDictWOSound", "ReadProperties", "{0}", bClearNotExistingAttachments);

            // If the XML file has gone, the read is skipped silently and the hashtable keeps its
            // earlier contents.
            if (!Common.Utility.DirectoryHelper.CommonFastFileExists(m_XMLFile.FullPath, Common.Enums.FileExistsCheckMethod.FileExists))
            {
                return;
            }

            ReadPropertiesFromXML(bClearNotExistingAttachments);
        }

        /// <summary>
        /// Returns the name of the sound file and all corresponding files.
        /// </summary>
        /// <returns>Array of file nodes.</returns>
        public override FileNode[] GetFilenames()
        {
            Trace.LogEnter("NativeDictWOSound", "GetFilenames");
            ArrayList vFiles = new ArrayList();

            // Only the XML file belongs to this dictation; it has no sound file, instruction file
            // or attachments.
            vFiles.Add(new FileNode(m_XMLFile.FullPath, false, false));

            return vFiles.ToArray(typeof(FileNode)) as FileNode[];
        }

        /// <summary>
        /// Returns all the renamed filenames. This method is needed for renaming dictations.
        /// </summary>
        /// <param name="sNewSoundFilename">The soundfile name after renaming.</param>
        /// <returns>Array of file nodes.</returns>
        public override FileNode[] GetFilenamesAfterRename(String sNewSoundFilename)
        {
            Trace.LogEnter("NativeDictWOSound", "GetFilenamesAfterRename", "{0}", sNewSoundFilename);
            ArrayList vFiles = new ArrayList();

            // The new name is used as given, with no ".xml" appended, because the XML file is the
            // only file of this dictation.
            vFiles.Add(new FileNode(sNewSoundFilename, false, false));

            return vFiles.ToArray(typeof(FileNode)) as FileNode[];
        }

        /// <summary>
        /// Saves the dictation properties to the XML file.
        /// </summary>
        /// <param name="saveMode">How the properties have to be saved.</param>
        public override void SaveProperties(enPropertySaveMode saveMode)
        {
            Trace.LogEnter("NativeDictWOSound", "SaveProperties");
            SavePropertiesToXML(saveMode);
        }

        /// <summary>
        /// Does nothing as there is no sound file available.
        /// </summary>
        public override void ReadFileProperties()
        {
            Trace.LogEnter("NativeDictWOSound", "ReadFileProperties");
        }

        /// <summary>
        /// Does nothing as there is no sound file available.
        /// </summary>
        public override void ReadAudioProperties()
        {
            Trace.LogEnter("NativeDictWOSound", "ReadAudioProperties");
        }

        /// <summary>
        /// An empty SAudioProperties structure.
        /// </summary>
        public override SAudioProperties AudioProperties
        {
            get
            {
                return SAudioProperties.Empty;
            }
        }

        /// <summary>
        /// An empty SFileProperties structure.
        /// </summary>
        public override SFileProperties FileProperties
        {
            get
            {
                return SFileProperties.Empty;
            }
        }

        /// <summary>
        /// Throws an ExInternalError.
        /// </summary>
        /// <returns>Nothing (Exception thrown).</returns>
        public override NativeDictation MakeNative()
        {
            Trace.LogEnter("NativeDictWOSound", "MakeNative");
            // There is no sound file to build a native dictation from, so conversion always
            // throws.
            var ex = new ExInternalError("Cannot convert XML file only to native dictation.");
            Trace.LogError(ex);
            throw ex;
        }
    }
}
