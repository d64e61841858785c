using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
	/// <summary>
	/// This class does the validation for the group definition files
	/// </summary>
	public class GroupDefinitionXMLValidator
	{
        #region Fields

        private static readonly XmlSchema m_groupSettingsXMLSchema;
        private static readonly XmlReaderSettings m_groupSettingsXMLReaderSettings;

        #endregion
        #region Constructor, destructor

        /// <summary>
		/// Constructor
		/// </summary>
		public GroupDefinitionXMLValidator()
		{
			Trace.LogEnter("GroupDefinitionXMLValidator", "GroupDefinitionXMLValidator");
		}

        /// <summary>
        /// Static constructor for this class, initializes static fields
        /// </summary>
        static GroupDefinitionXMLValidator()
        {
            // The schema is produced from the typed dataset, so files are checked against the same
            // structure the dataset loads.
            DSGROUPSETT dsProfile = new DSGROUPSETT();
            MemoryStream ms = new MemoryStream();
            StreamWriter writer = new StreamWriter(ms);
            dsProfile.WriteXmlSchema(writer);
            writer.Flush();
            // Rewind after flushing, or XmlSchema.Read would start at the end of the stream and
            // read nothing.
            ms.Seek(0, SeekOrigin.Begin);
            m_groupSettingsXMLSchema = XmlSchema.Read(ms, null);

            writer.Close();

            m_groupSettingsXMLReaderSettings = new XmlReaderSettings();

            m_groupSettingsXMLReaderSettings.ValidationType = ValidationType.Schema;
            // A handler is attached so that warnings and errors throw. Without one, only errors
            // throw and warnings are ignored.
            m_groupSettingsXMLReaderSettings.ValidationEventHandler += new ValidationEventHandler(groupSettingsXMLValidationEventHandler);
            m_groupSettingsXMLReaderSettings.Schemas.Add(m_groupSettingsXMLSchema);
        }

		#endregion

		#region Public methods

		/// <summary>
		/// Validate the given file
		/// </summary>
		/// <param name="sFileSpec">File to validate</param>
		/// <returns>Result</returns>
		public virtual SettingsValidationResult ValidateFile(string sFileSpec)
		{
			Trace.LogEnter("GroupDefinitionXMLValidator", "ValidateFile", "{0}", sFileSpec);

            try
            {
                ValidateFileWithExceptions(sFileSpec);

                return new SettingsValidationResult(true, null, 0, 0);
            }
            catch (Exception e)
            {
                XmlSchemaValidationException xmlEx = e as XmlSchemaValidationException;
                if (xmlEx != null)
                {
                    // Schema errors carry a line and position. Any other failure reports 0, 0.
                    return new SettingsValidationResult(false, xmlEx.Message, xmlEx.LineNumber, xmlEx.LinePosition);
                }

                return new SettingsValidationResult(false, e.Message, 0, 0);
            }
		}

		#endregion

		#region Private members

        /// <summary>
        /// Validate the given File
        /// An exception is thrown in case of validation failure
        /// If no exception is thrown, validation is successful
        /// </summary>
        /// <param name="sFileSpec"></param>
        private void ValidateFileWithExceptions(string sFileSpec)
        {
            Trace.LogEnter("GroupDefinitionXMLValidator", "ValidateFileWithExceptions", "{0}", sFileSpec);
            // FileShare.ReadWrite lets the file be validated while another process has it open for
            // writing.
            FileStream inputFile = new FileStream(sFileSpec, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using (inputFile)
            {
                XmlReader xmlReader = XmlReader.Create(inputFile, m_groupSettingsXMLReaderSettings);

                //Do additional namespace check, because XmlReader doesn't do it automatically
                while (xmlReader.Read())
                {
                    // Any element or attribute in a namespace is rejected, even when it is
                    // otherwise allowed by the schema.
                    if ((xmlReader.NamespaceURI != null) && (xmlReader.NamespaceURI != ""))
                    {
                        IXmlLineInfo xmlLineInfo = xmlReader as IXmlLineInfo;

                        Exception ex = null;

                        if (xmlLineInfo != null)
                        {
                            ex = new XmlSchemaValidationException(CommonErrorStrings.ERROR_NAMESPACE_TAG_FOUND_IN_GROUP_DEFINITION_FILE,
                                null, xmlLineInfo.LineNumber, xmlLineInfo.LinePosition);
                        }
                        else
                        {
                            ex = new Exception(CommonErrorStrings.ERROR_NAMESPACE_TAG_FOUND_IN_GROUP_DEFINITION_FILE);
                        }

                        throw ex;
                    }
                }

                // Runs only on success. On a throw, the reader is left unclosed and only the file
                // stream is disposed by using.
                xmlReader.Close();
            }            
            // No exception thrown is considered as validation successful
        }

        /// <summary>
        /// Handles XML validation event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void groupSettingsXMLValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Static handler shared by all instances through the static reader settings.
            Trace.LogEnter("GroupDefinitionXMLValidator", "groupSettingsXMLValidationEventHandler");
            // Throwing the exception ensures that the xml loading fails.
            throw e.Exception;
        }

        #endregion
    }
}
