/*
 * Validates settings XML files against the schema of the DSSYSSETT data set. The static
 * constructor generates that schema once and builds shared reader settings whose handler turns the
 * first validation event into an exception. validateStreamWithExceptions reads a whole stream
 * through a validating reader. The other methods open a file and either let the exception pass,
 * turn it into a bool, or wrap it in a SettingsValidationResult. isValidCfgFile also checks the
 * file's settings type.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using ValdeZa.SpeechExec.Common.Enums;


namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <since>3.0.3.14</since>
	public sealed class SettingsValidator
	{	
		private SettingsValidator() 
		{
			Trace.LogEnter("SettingsValidator", "SettingsValidator");
		}

		static SettingsValidator()
		{
			// The schema is taken from the typed data set itself, so it matches what DSSYSSETT
			// reads and writes.
			DSSYSSETT ds = new DSSYSSETT();
			MemoryStream strm = new MemoryStream();
			StreamWriter sw = new StreamWriter(strm);
			ds.WriteXmlSchema(sw);
			sw.Flush();
			// Writing leaves the position at the end. Without rewinding, XmlSchema.Read would find
			// nothing to read.
			strm.Seek(0, SeekOrigin.Begin);
			m_settingsXMLSchema = XmlSchema.Read(strm, null);
			// Closing the writer also closes the memory stream, which happens only after the
			// schema has been read.
			sw.Close();

			m_SettingsXMLReaderSett = new XmlReaderSettings();
			m_SettingsXMLReaderSett.ValidationType = ValidationType.Schema;
			// The handler receives warnings as well as errors and throws for both, so a schema
			// warning also fails validation.
			m_SettingsXMLReaderSett.ValidationEventHandler +=
				new ValidationEventHandler(_vr_ValidationEventHandler);
			m_SettingsXMLReaderSett.Schemas.Add(m_settingsXMLSchema);
		}


        /// <since>3.0.3.22</since>
		public static bool validateFile(String sFileSpec)
		{
			Trace.LogEnter("SettingsValidator",
				"validateFile",	"{0}", new object[] { sFileSpec });
			try
			{
				// Any exception, including a missing file or malformed XML, yields false.
				validateFileWithExceptions(sFileSpec);
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}


		static readonly XmlSchema m_settingsXMLSchema;
		static readonly XmlReaderSettings m_SettingsXMLReaderSett;
        
		/// <summary>
		/// Validates a given file according to Settings schema.
		/// </summary>
		/// <since>3.0.3.14</since>
        public static SettingsValidationResult validateFileValRes(String sFileSpec)
        {
            Trace.LogEnter("SettingsValidator",
				"validateFileValRes", "{0}", new object[] { sFileSpec });
            try
            {
                validateFileWithExceptions(sFileSpec);
                return new SettingsValidationResult(true, null, 0, 0);
            }
            catch (Exception ex)
            {
				Trace.LogError(ex);
                // Only schema errors carry a line and position. Other errors, such as I/O or
                // well-formedness errors, report 0, 0, so CreatedMessage omits the location.
                XmlSchemaValidationException schemaEx = ex as XmlSchemaValidationException;
                if (schemaEx != null)
                {
                    return new SettingsValidationResult(false, schemaEx.Message, schemaEx.LineNumber, schemaEx.LinePosition);
                }
                else
                {
                    return new SettingsValidationResult(false, ex.Message, 0, 0);
                }
            }
        }

		
        /// <summary>
        /// Check if the xml file is a valid settings file of the given settings type
        /// </summary>
        /// <since>3.0.3.14</since>
        public static bool isValidCfgFile(string sFileSpec, SettingsType properType)
        {
			Trace.LogEnter("SettingsValidator",
				"isValidUserCfgFile", "{0}", new object[] { "{1}", sFileSpec, properType });
            
            try
            {
                // The file is opened twice: once for validation and again to read the settings
                // type.
                if (validateFile(sFileSpec))
                {
                    // If another handle holds the file with FileShare.None, as
                    // SettingDSFileWrapper does, this open throws and the method returns false.
                    FileStream fs = new FileStream(sFileSpec, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (fs)
                    {
                        // An untyped DataSet infers its tables from the XML, so SETTINGSTYPE
                        // exists only if the file contains such elements.
                        DataSet ds = new DataSet();
                        ds.ReadXml(fs);

                        DataTable settingsTypeTable = ds.Tables["SETTINGSTYPE"];
                        if (settingsTypeTable != null && settingsTypeTable.Rows.Count > 0)
                        {
                            // Only the first SETTINGSTYPE row is checked. For example, TYPE 2
                            // matches only a properType whose numeric value is 2. A missing TYPE
                            // column throws, and the catch returns false.
                            int iType = Convert.ToInt32(settingsTypeTable.Rows[0]["TYPE"]);
                            if ((int)properType == iType)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }

            return false;
        }


		/// <summary>
		///	validates the <paramref name="sFileSpec"/> against the XML schema
		/// </summary>
        public static void validateFileWithExceptions(string sFileSpec)
		{
		    Trace.LogEnter("SettingsValidator",
				"validateFileWithExceptions", "{0}", new object[] { sFileSpec });

            FileStream fs = new FileStream(sFileSpec, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using (fs)
            {
				validateStreamWithExceptions(fs);
			}
		}

        public static void validateStreamWithExceptions(Stream fileStream)
        {
            XmlReader vr = XmlReader.Create(fileStream, m_SettingsXMLReaderSett);
            // Reading to the end is what drives validation. The first error surfaces as an
            // exception from Read, thrown by the handler.
            do {} while (vr.Read());
            vr.Close();
        }

        private static void _vr_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
			Trace.LogEnter("SettingsValidator", "_vr_ValidationEventHandler");

            // Throwing here aborts the current Read call and ends validation at the first event.
            throw e.Exception;
        }
	}
}
