/*
 * Base for sound files that carry a DSS (DPM2) header. It keeps the header in the m_DPM2Header
 * struct, which subclasses fill through the bool overload of ReadDictationProperties and which
 * this class writes back through the native wrapper. IsOlympusFile reads the dictation properties
 * lazily before it tests the licensee id. UpdateLegacyHeader re-reads the header without
 * initializing the dictation properties, then copies the matching hashtable entries into the
 * struct and writes the whole struct to the file. A failed write throws IOException.
 */
using System;
using System.Collections;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController.PropTypes;

namespace ValdeZa.SpeechExec.DictController.FileTypes
{
    /// <summary>
    /// Base class of the sound files carrying a DSS header.
    /// </summary>
    internal abstract class SoundFileWithDSSHeader : SoundFile
    {
        protected bool m_bCanReadDPM2Header;
        /// <summary>
        /// Passed by ref to the native read and write calls. UpdateLegacyHeader edits its fields in
        /// place, so any field without a matching hashtable entry keeps the value it had before.
        /// </summary>
        protected SPCAPIWrapper.SMSPC_DPM2_HEADER m_DPM2Header;
        protected bool m_bIsDPM2File = true;

        #region Protected
        
        /// <summary>
        /// Both flags go straight to SoundFile. No header is read here, so m_DPM2Header keeps its
        /// default value until a subclass reads the file.
        /// </summary>
        protected SoundFileWithDSSHeader(bool bIsSpeechExecEncrypted,
            bool bIsSpeechExecEncryptionDetermined)  : 
            base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
        {
        }


        /// <summary>
        /// Writes the current DSS file header from the class members to the physical file.
        /// </summary>
        protected void WriteCurrentDSSHeaderToFile()
        {
            Trace.LogEnter("SoundFileWithDSSHeader", "WriteCurrentDSSHeaderToFile");

            // A nonzero result logs a warning and throws, so callers are told that the header write
            // failed.
            if (SPCAPIWrapper.SMSPCWriteDPM2Header(FullPath, ref m_DPM2Header) != 0)
            {
                // The warning only logs the path; the native result code is dropped.
                Trace.LogWarning("SoundFileWithDSSHeader.WriteCurrentDSSHeaderToFile() has failed for file: " + FullPath);
                // Callers get a plain IOException, not an SPC-specific error, and it does not
                // carry the native result code.
                throw new System.IO.IOException("Writing the DSS header has failed for file: " + FullPath);
            }

        }
        #endregion
    
        #region Public

        /// <summary>
        /// Returns true if the sound file is an Olympus file
        /// </summary>
        public override bool IsOlympusFile
        {
            get
            {
                // After the properties are initialized, later calls test the licensee id without
                // reading the file again.
                if (!DictationPropertiesInitialized)
                {
                    ReadDictationProperties();
                }
                // licensee id of the Olympus files
                return (m_DictationProperties.ulLicenseeId == 2);
            }
        }
        
        /// <summary>
        /// Read and interpret (if needed) the DSS header. 
        /// </summary>
        internal override void ReadDictationProperties()
        {
            Trace.LogEnter("SoundFileWithDSSHeader", "ReadDictationProperties");

            // True asks the subclass to initialize the dictation properties too.
            // UpdateLegacyHeader passes false so that only the header struct is refreshed.
            ReadDictationProperties(true);
        }

        /// <summary>
        /// Read and interpret (if needed) the legacy DSS header. Possible only if DPM2 header extensions
        /// are supported by the sound file.
        /// </summary>
    
        protected virtual void ReadDictationProperties(bool bInitializeDictProps)
        {
        }
    

        /// <summary>
        /// Overwrites the original hashtable values with the (matched) SpeechExec values in the legacy headers.
        /// Only possible if DPM2 header extensions are supported by the sound file.
        /// </summary>
        internal override void UpdateLegacyHeader(ref Hashtable htDictationProperties)
        {
            // The header is re-read before any edits, so fields not set below are written back
            // with the values that read produced. The hashtable is passed by ref, but this method
            // only reads from it.
            Trace.LogEnter("SoundFileWithDSSHeader", "UpdateLegacyHeader");

            // Read actual headers
            ReadDictationProperties(false);

            // custom header properties which are legacy
            DictationPropertyType dpropCustPropLegacy = null;
            
            // Prepare and insert header settings
            if (htDictationProperties.Contains("Author"))
            {
                // Every key is handled the same way: a missing key, a null value or a value of
                // another property subtype leaves that header field unchanged. An entry that is
                // not a DictationPropertyType at all makes this cast throw InvalidCastException.
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["Author"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    // The author id is the only field converted with DPM2HEADER_AUTHOR_SIZE; the
                    // barcode, keyword and label fields below use DPM2HEADER_OTHER_SIZE.
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szAuthorId, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_AUTHOR_SIZE);
                }
            }
            if (htDictationProperties.Contains("Priority"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["Priority"];
                if (dpropCustPropLegacy is IntegerType)
                {
                    IntegerType intProp = (IntegerType)dpropCustPropLegacy;
                    // The cast keeps only the low 8 bits in an unchecked context; for example, 300
                    // becomes 44 (300 − 256).
                    m_DPM2Header.bPriorityLevel = (byte)intProp.Value;
                }
            }
            if (htDictationProperties.Contains("DPMDownloadDate"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMDownloadDate"];
                if (dpropCustPropLegacy is DateTimeType)
                {
                    DateTimeType dateTimeProp = (DateTimeType)dpropCustPropLegacy;
                    // A single DateTime fills two header fields, the download date and the
                    // download time.
                    SPCAPIWrapper.DateTime2DPM2TimeStamp(ref m_DPM2Header.szDownloadDate, 
                        ref m_DPM2Header.szDownloadTime, dateTimeProp.Value);
                }
            }
            if (htDictationProperties.Contains("DPMBarcode"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMBarcode"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    // The barcode is copied only if the value is a StringType, the same rule as
                    // for the author.
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szBarcodeString, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }
            }
            if (htDictationProperties.Contains("DPMKeywordContent1"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMKeywordContent1"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    // Each of the five keywords, DPMKeywordContent1 to DPMKeywordContent5, goes to
                    // the header field with the same number.
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szKeyword1String, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }
            }
            if (htDictationProperties.Contains("DPMKeywordContent2"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMKeywordContent2"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szKeyword2String, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }
            }
            if (htDictationProperties.Contains("DPMKeywordContent3"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMKeywordContent3"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szKeyword3String, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }
            }
            if (htDictationProperties.Contains("DPMKeywordContent4"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMKeywordContent4"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szKeyword4String, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }
            }
            if (htDictationProperties.Contains("DPMKeywordContent5"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMKeywordContent5"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szKeyword5String, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }
            }
            if (htDictationProperties.Contains("DPMLabel1"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMLabel1"];
                if (dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    // DPMLabel1 and DPMLabel2 go to the first and second user string fields.
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szUserString1, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }                        
            }
            if (htDictationProperties.Contains("DPMLabel2"))
            {
                dpropCustPropLegacy = (DictationPropertyType)htDictationProperties["DPMLabel2"];
                if(dpropCustPropLegacy is StringType)
                {
                    StringType stringProp = (StringType)dpropCustPropLegacy;
                    SPCAPIWrapper.StringToByteArray(ref m_DPM2Header.szUserString2, stringProp.ToString(), 
                        SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
                }                        
            }

            // Update sound file with the above settings.
            Trace.Log("Write the settings to the header.");
            // The write runs even when no key matched; in that case it writes back the header
            // exactly as it was just read.
            WriteCurrentDSSHeaderToFile();
            // Reached only after a successful write, because a failed write throws.
            Trace.Log("Settings have been written to the header.");
        }
        
        #endregion

    }
}
