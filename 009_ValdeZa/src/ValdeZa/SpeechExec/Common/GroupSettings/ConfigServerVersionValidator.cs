using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    public class ConfigServerVersionValidator
    {
        private static readonly string ConfigServerValidationGuid = "087234A8-360B-4EE9-A7E9-C9EAE80EC604";
        private static readonly string ConfigServerVersion = "v001";

        /*
        Version Data Structure
        ======================
        Guid (36 chars fixed) + "_" + 4 chars int version + "_"
        
        Fixed Data (Total Length: 42 Bytes)
        ==================================
        Offset  Length(bytes)       Content
        ------  -------------       -------
        0       36                  Fixed Guid to identify the version data
        36      1                   "_"
        37      4                   Version number Eg. v001
        41      1                   "_"  
        42      End of version data 

        Follows by actual File data
        */

        public static readonly int ConfigServerVersionSize = ConfigServerValidationGuid.Length + 1 + ConfigServerVersion.Length + 1;

        /// <summary>
        /// Produces the 42-byte ASCII header that ValidateVersionData accepts.
        /// </summary>
        public static byte[] GetVersionData()
        {
            Trace.LogEnter("ConfigServerManager", "GetVersionData");
            
            string version = string.Format("{0}_{1}_", ConfigServerValidationGuid, ConfigServerVersion);
            return System.Text.Encoding.ASCII.GetBytes(version);
        }

        public static bool ValidateVersionData(byte[] readVersionData)
        {
            Trace.LogEnter("ConfigServerManager", "ValidateVersionData");

            // A valid header ends in "_", so the split gives three parts with an empty last one.
            // Any extra "_" or trailing data fails the check, and comparison ignores case.
            string[] seg = System.Text.Encoding.ASCII.GetString(readVersionData).Split('_');
            //assume empty segment should be last string after split
            if (seg.Length != 3 || !StringHelper.compare(seg[0], ConfigServerValidationGuid, true) || !StringHelper.compare(seg[1], ConfigServerVersion, true) || !string.IsNullOrEmpty(seg[2]))
            {
                return false;
            }
            return true;
        }
    }
}
