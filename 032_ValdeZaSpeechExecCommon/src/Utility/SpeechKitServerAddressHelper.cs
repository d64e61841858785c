/*
 * Joins a configured server name and port into a "host:port" string, after trimming whitespace and
 * any trailing slashes or backslashes; for example, " srv/ " and 8080 give "srv:8080".
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    public class SpeechKitServerAddressHelper
    {
        public static string GetServerAddress(string serverNameFromUserSetting, int serverPortFromUserSetting)
        {
            Trace.LogEnter("SpeechKitServerAddressHelper", "GetServerAddress");

            string server = serverNameFromUserSetting.Trim().TrimEnd(new char[] { '\\', '/' });
            int port = serverPortFromUserSetting;

            return server + ":" + port.ToString();
        }
    }
}
