/*
 * Reads and writes an XML file that maps dictation property names to MasterDataTypes values. The
 * file has a root element MasterDataAssociations with MasterDataAssociation children, each
 * carrying DictationProperty and MasterDataField attributes. Reading parses each field name into
 * the enum and returns an empty dictionary when the file is absent. Writing builds a fresh
 * document in memory from a string-to-string dictionary and replaces the whole file. Separate
 * methods check the root element, rename a bad file aside and write an empty file, all against the
 * single path given at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace ValdeZa.SpeechExec.Common.Utility
{
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Shared;
    /// <summary>
    /// This class enables access to the data contained in the MasterDataAssociations file
    /// </summary>
    public class MasterDataAssignmentHelper
    {
        /// <summary>
        /// Set once in the constructor; every read, write, check and rename works on this one path.
        /// </summary>
        private string _masterDataAssignmentsFilePath;

        public MasterDataAssignmentHelper(string masterDataAssignmentsFile)
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "MasterDataAssignmentHelper");
            _masterDataAssignmentsFilePath = masterDataAssignmentsFile;
        }

        /// <summary>
        /// Returns a dictionary of assignmentsFile name and MasterData key type
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, MasterDataTypes> ReadMasterDataAssignmentsFile()
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "ReadMasterDataAssignmentsFile");
            var xmlDocument = new XmlDocument();
            // A missing file yields an empty dictionary, but an exception from Load on malformed
            // XML is not caught here and reaches the caller.
            if (IsMasterDataAssignmentsFileExist())
            {
                xmlDocument.Load(_masterDataAssignmentsFilePath);
                return GetMasterDataAssignmentsContent(xmlDocument);
            }

            return new Dictionary<string, MasterDataTypes>();
        }

        /// <summary>
        /// Writes a dictionary of assignment name and MasterData key type
        /// </summary>
        /// <param name="assignments"></param>
        public void WriteMasterDataAssignmentsFile(Dictionary<string, string> assignments)
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "WriteMasterDataAssignmentsFile");
            var xmlDocument = new XmlDocument();
            // The document is built completely in memory before the file is opened for writing.
            SetMasterDataAssignmentsContent(xmlDocument, assignments);
            WriteXmlWithRetry(_masterDataAssignmentsFilePath, xmlDocument);
        }

        public bool IsMasterDataAssignmentsFileExist()
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "IsMasterDataAssignmentsFileExist");
            return DirectoryHelper.CommonFastFileExists(_masterDataAssignmentsFilePath, FileExistsCheckMethod.GetAttributes);
        }

        public void CreateEmptyMasterDataAssignmentsFile()
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "CreateEmptyMasterDataAssignmentsFile");
            // Produces a root element with no children, which reads back as an empty dictionary.
            WriteMasterDataAssignmentsFile(new Dictionary<string, string>());
        }

        public void RenameCorruptMasterDataAssignmentsFile()
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "RenameCorruptMasterDataAssignmentsFile");
            // The new name appends the local time to the second plus ".corrupt", following the
            // pattern path.yyyyMMddHHmmss.corrupt.
            DirectoryHelper.moveFile(_masterDataAssignmentsFilePath, _masterDataAssignmentsFilePath + "." + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".corrupt");
        }

        public bool IsMasterDataAssignmentsFileStructureCorrect()
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "IsMasterDataAssignmentsFileStructureCorrect");
            try
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(_masterDataAssignmentsFilePath);
                var nav = xmlDocument.CreateNavigator();
                // Only the name of the root element is checked; children and attributes are not
                // validated. A missing file or unreadable XML raises an exception, which is logged
                // and turned into false.
                if( nav.Select("MasterDataAssociations").MoveNext())
                {
                    return true;
                }                
            }
            catch(Exception e)
            {
                Trace.LogError(e);
                return false;
            }
            return false;
        }

        public static MasterDataTypes ParseMasterDataStringValue(string masterDataAsString)
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "ParseMasterDataStringValue");
            var masterDataType = MasterDataTypes.Unassigned;
            if (!string.IsNullOrEmpty(masterDataAsString))
            {
                // Enum.Parse is case-sensitive here and throws on a name that is not a
                // MasterDataTypes member; null or empty maps to Unassigned.
                masterDataType = (MasterDataTypes)Enum.Parse(typeof(MasterDataTypes), masterDataAsString);
            }
            return masterDataType;
        }


        private void WriteXmlWithRetry(string masterDataAssignmentsFilePath, XmlDocument xmlDocument)
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "WriteXmlWithRetry");
            // The write is passed as a delegate to DirectoryHelper.WriteXMLFile instead of running
            // directly here.
            DirectoryHelper.WriteXMLFile(masterDataAssignmentsFilePath, () =>
            {
                // FileMode.Create truncates an existing file, so the previous content is replaced
                // rather than appended to.
                using (var fs = File.Open(masterDataAssignmentsFilePath, FileMode.Create))
                {
                    using (TextWriter writer = GetStreamWriterWithUTF8Encoding(fs))
                    {
                        xmlDocument.Save(writer);
                    }
                }                                
            });
        }

        private StreamWriter GetStreamWriterWithUTF8Encoding(Stream fileStream)
        {
            // Encoding.UTF8 makes the writer emit a byte order mark at the start of the file.
            return new StreamWriter(fileStream, Encoding.UTF8);
        }

        private Dictionary<string, MasterDataTypes> GetMasterDataAssignmentsContent(XmlDocument xmlDocument)
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "GetMasterDataAssignmentsContent");
            var masterDataAssignments = new Dictionary<string, MasterDataTypes>();

            var nav = xmlDocument.CreateNavigator();
            // Only MasterDataAssociation elements directly under the root are read; other elements
            // are ignored.
            var iterator = nav.Select("MasterDataAssociations/MasterDataAssociation");

            while (iterator.MoveNext())
            {
                // GetAttribute returns an empty string for a missing attribute, so a missing
                // MasterDataField parses to Unassigned and a missing DictationProperty becomes the
                // key "".
                var dictionaryProperty = iterator.Current.GetAttribute("DictationProperty", "");
                var masterDataField = iterator.Current.GetAttribute("MasterDataField", "");
                // A duplicate DictationProperty makes Add throw, and an unknown field name makes
                // Enum.Parse throw; either aborts the whole read without returning a partial
                // result.
                masterDataAssignments.Add(dictionaryProperty, ParseMasterDataStringValue(masterDataField));
            }

            return masterDataAssignments;
        }

        private void SetMasterDataAssignmentsContent(XmlDocument xmlDocument, Dictionary<string, string> assignments)
        {
            Trace.LogEnter("MasterDataAssignmentHelper", "SetMasterDataAssignmentsContent");
            // Empty prefix and namespace give the same unqualified names that the reader's XPath
            // selects.
            var rootElement = xmlDocument.CreateElement("", "MasterDataAssociations", "");
                        
            // Values are written exactly as given, without checking them against MasterDataTypes,
            // so a value that is not an enum name makes a later read throw.
            foreach (KeyValuePair<string, string> kvp in assignments)
            {
                var element = xmlDocument.CreateElement("", "MasterDataAssociation", "");
                element.SetAttribute("DictationProperty", kvp.Key);
                element.SetAttribute("MasterDataField", kvp.Value);
                rootElement.AppendChild(element);
            }

            xmlDocument.AppendChild(rootElement);
        }
    }
}
