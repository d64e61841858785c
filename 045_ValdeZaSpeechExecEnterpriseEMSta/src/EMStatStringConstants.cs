/*
 * Holds a single internal string constant meant to be used as a name prefix.
 */
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics
{
    class EMStatStringConstants
    {
        internal static readonly string DB_VALUE_DICTATIONSUBTYPE_PREFIX = "DB_VALUE_DICTATIONSUBTYPE_";
    }
}
