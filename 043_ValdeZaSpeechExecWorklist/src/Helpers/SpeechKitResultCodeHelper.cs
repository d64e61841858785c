/*
 * Turns a numeric recognition result code into a localized message. It tries RejectionHelper
 * first, then a resource named after the code, and finally a generic error category chosen by the
 * code's numeric range. Codes that mean not rejected give an empty string.
 */
using System;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Helpers;
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    public class SpeechKitResultCodeHelper
    {
        public static string ConvertSpeechKitResultCodeToLocalizedString(
          int resultCode)
        {
            RejectionCode rejectionCode = RejectionCode.UnknownError;
            // A code that RejectionCode does not define is treated as UnknownError for the checks
            // and names below.
            if (Enum.IsDefined(typeof (RejectionCode), (object) resultCode))
                rejectionCode = (RejectionCode) resultCode;
            if (rejectionCode == RejectionCode.NotRejected)
                return "";
            // The raw resultCode is passed here, not the normalized rejectionCode.
            string str = RejectionHelper.GetReasonString((RejectionCode) resultCode);
            if (string.IsNullOrEmpty(str))
                str = (rejectionCode != RejectionCode.SpeechKitInternal_Communication ? CommonStrings.ResourceManager.GetString("SKResultCode_" + rejectionCode.ToString()) : CommonStrings.ResourceManager.GetString("SKResultCode_SpeechKitInternal_Communication")) ?? "";
            // Only reached without any text. Codes of 1000 or more use the internal-error text,
            // and codes from 100 to 999 use the executor-error text. For example, an undefined
            // 1234 gives that text followed by "(1234, UnknownError)". Codes below 100 stay empty.
            if (string.IsNullOrEmpty(str))
            {
                if (resultCode >= 1000)
                    str = string.Format("{0} ({1}, {2})", CommonStrings.SKResultCode_SpeechKitInternalError, (object) resultCode, rejectionCode.ToString());
                else if (resultCode >= 100)
                    str = string.Format("{0} ({1}, {2})", CommonStrings.SKResultCode_SpeechKitExecutorError, (object) resultCode, rejectionCode.ToString());
            }
            else if (rejectionCode != RejectionCode.NotRecognized)
                str += string.Format(" ({0})", (object) resultCode);
            return str ?? "";
        }
    }
}
