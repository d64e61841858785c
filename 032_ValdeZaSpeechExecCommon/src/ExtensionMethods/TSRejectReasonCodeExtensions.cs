/*
 * Formats a reject reason code as its numeric value in parentheses with a leading space, e.g. code
 * 3 gives " (3)".
 */
namespace ValdeZa.SpeechExec.Common.ExtensionMethods
{
    using ValdeZa.SpeechExec.Common.Enums;

    public static class TSRejectReasonCodeExtensions
    {
        public static string ToStringInParentheses(this SpeechLiveServiceRejectReasonCode rejectReasonCode) => $" ({(int)rejectReasonCode})";
    }
}
