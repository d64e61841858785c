using ValdeZa.SpeechExec.Common.SystemSettings;
using System;
using System.Globalization;
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Represents the email related registry settings
    /// </summary>
    public class MailRegistrySettings
    {
        /// <summary>
        /// The global instance
        /// </summary>
        static private MailRegistrySettings _instance;

        /// <summary>
        /// The AdminEmails key
        /// </summary>
        public const string AdminEmailsKey = "AdminEmails";

        /// <summary>
        /// The CommunicationLanguageCode key
        /// </summary>
        public const string CommunicationLanguageCodeKey = "CommunicationLanguageCode";

        /// <summary>
        /// The default communication language code
        /// </summary>
        public const string DefaultCommunicationLanguageCode = "en-US";

        /// <summary>
        /// The new-line delimited or comma delimited, or semicolon delimited string of the Administrator email addresses.
        /// </summary>
        /// <remarks>ALWAYS use a Tokenizer to parse thils</remarks>
        public string AdminEmails;

        /// <summary>
        /// The communication language as recorded in the workstations registry
        /// </summary>
        public string CommunicationLanguageCode;

        /// <summary>
        /// This starts as en-US and is replaced only when the registry holds a code that
        /// CultureInfo accepts.
        /// </summary>
        private CultureInfo _cultureInfoFromCommunicationLanguageCodeKey;

        /// <summary>
        /// The only instance
        /// </summary>
        static public MailRegistrySettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MailRegistrySettings();
                }
                return _instance;
            }

            // Setting null makes the next get create a fresh instance with default values.
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Gets the CultureInfo object from the CommunicationLanguageCodeKey string value
        /// </summary>
        public CultureInfo CultureFromCommunicationLanguageCode
        {
            get { return _cultureInfoFromCommunicationLanguageCodeKey;}
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private MailRegistrySettings()
        {
            // The default culture means CultureFromCommunicationLanguageCode is never null, even
            // before Read runs.
            _cultureInfoFromCommunicationLanguageCodeKey = new CultureInfo(MailRegistrySettings.DefaultCommunicationLanguageCode);
        }

        /// <summary>
        /// Reads the expected values from the registry
        /// </summary>
        /// <returns>success</returns>
        public bool Read()
        {
            try
            {
                using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
                {
                    if (rootKey != null)
                    {
                        // A value that is absent, or stored as a non-string type such as a DWORD
                        // or multi-string, yields null.
                        this.AdminEmails = rootKey.GetValue(AdminEmailsKey) as string;
                        this.CommunicationLanguageCode = rootKey.GetValue(CommunicationLanguageCodeKey) as string;

                        // If the code is blank or fails to parse, the culture from an earlier Read
                        // or the en-US default is kept. The failure is only logged.
                        if (!string.IsNullOrWhiteSpace(this.CommunicationLanguageCode))
                        {
                            try
                            {
                                _cultureInfoFromCommunicationLanguageCodeKey = new CultureInfo(CommunicationLanguageCode);
                            }
                            catch (Exception ex)
                            {
                                Trace.LogError(ex);
                            }
                        }

                        // True means only that the key was opened. Values may still be null or the
                        // culture unchanged. False means the key is missing or an exception
                        // occurred.
                        return true;
                    }
                    else
                    {
                        Trace.LogError(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY + " not found in registry", null);
                    }
                }              
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            return false;
        }
    }
}
