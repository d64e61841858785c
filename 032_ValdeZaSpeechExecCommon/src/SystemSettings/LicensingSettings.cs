/*
 * Keeps the stored licensing mode in one static property shared by the whole process; until it is
 * assigned it holds Unset, the SpeechExecLicenseType member with value 0.
 */
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{

    #pragma warning disable 414  // CS0414  unused variable warning - these are getting serialized
    #pragma warning disable 169  // CS0169  unused variable warning - these are getting serialized
    #pragma warning disable 612  // CS0612  marked as deprecated but left here for future serialization reasons
    #pragma warning disable 618
    public class LicensingSettings
    {
        /// <summary>
        /// Stored Licensing Mode
        /// </summary>
        public static SpeechExecLicenseType StoredLicensingMode { get; set; }
    }
}
