/*
 * Holds the fixed subscription name and session info that the broker returns for its single
 * subscription.
 */
using ValdeZa.SpeechExec.Core.External.Settings;

namespace EMS.Impl
{
    public static class StringConstants
    {
        public static string SESSION_INFO_32 = "SESSION_INFO_PLACEHOLDER_32CHARS";
        public static string SUBSCRIPTION_NAME = "SpeechExec Enterprise Mobile Service";
    }
}
