using System;
using System.Runtime.InteropServices;
using System.Text;

using ValdeZa.SpeechExec.Shared.Exceptions;
using Shared = ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.DictController
{
    internal class INIFileWrapper
    {
        const int INI_VALUE_MAX_LENGTH = 1000;
        /// <summary>
        /// The field is static, so setting INIFileName on any instance changes the file read by
        /// every instance.
        /// </summary>
        static string m_sINIFIleName;

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string sbSectionName, string sbKey, string sbDefault, StringBuilder sbReturnedValue, int iInputSizeOfRetValBuffer, string sIniFileName);

        public INIFileWrapper()
        {
            Trace.LogEnter("INIFileWrapper", "INIFileWrapper");
        }

        public string INIFileName
        {
            get
            {
                return m_sINIFIleName;
            }
            set
            {
                m_sINIFIleName = value;
            }
        }

        /// <summary>
        /// This function returns config value for the given section and key
        /// if not found return default value passed in call
        /// </summary>
        /// <param name="sSection">Section Name</param>
        /// <param name="sKey">Key Name</param>
        /// <param name="sDefaultValue">Default value in case key not found</param>
        /// <returns>value for <paramref name="sKey"/></returns>
        public string GetConfigValue(string sSection, string sKey, string sDefaultValue)
        {
            Trace.LogEnter("INIFileWrapper", "GetConfigValue", "{0}, {1}, {2}",
                           new object[] { sSection, sKey, sDefaultValue });
            // Capacity and maximum are both 1000, and the API reserves one slot for the null, so
            // values longer than 999 characters come back cut to 999.
            StringBuilder returnBuff = new StringBuilder(INI_VALUE_MAX_LENGTH, INI_VALUE_MAX_LENGTH); 
            int returnSize = 0;
            try
            {
                returnSize = GetPrivateProfileString(sSection, sKey, sDefaultValue, returnBuff, INI_VALUE_MAX_LENGTH, m_sINIFIleName);
            }
            catch (Exception exc)
            {
                ExIOError exIoErr = new ExIOError("GetPrivateProfileString has failed", m_sINIFIleName, exc);
                Trace.LogError(exIoErr);
                throw exIoErr;
            }
            // The API returns the number of characters copied, excluding the terminating null, so
            // 0 means an empty value or a missing key with an empty default; both return
            // sDefaultValue.
            if (returnSize > 0) //return buffer size
            {
                return returnBuff.ToString().Substring(0, returnSize);
            }
            return sDefaultValue;
        }

        /// <summary>
        /// This function returns config value for the given section and key,
        /// or an empty string if not found
        /// </summary>
        /// <param name="sSection">Section Name</param>
        /// <param name="sKey">Key Name</param>
        /// <returns>value for <paramref name="sKey"/></returns>
        public string GetConfigValue(string sSection, string sKey)
        {
            Trace.LogEnter("INIFileWrapper", "GetConfigValue", "{0}, {1}",
                           new object[] { sSection, sKey });
            // An empty default makes a missing key come back as an empty string.
            return GetConfigValue(sSection, sKey, "");
        }
    }
}
