/*
 * Wraps a failed SpeechLive service call in a localized exception, built either from a plain
 * reason text or from a parsed service result, and keeps the service's own text in Reason.
 */
using SpeechService.Common.Data;
using System;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Common.Resources;
using SpeechService.Common.Enums;

namespace SpeechService.Common.Exceptions
{
    public class SpeechLiveServiceConnectionException : SpeechExecLocalizedException
    {
        public String Reason { get; private set; }

        /// <summary>
        /// The first base argument is a plain message and the second is filled from the localized
        /// resource format; both receive the reason and the URL.
        /// </summary>
        public SpeechLiveServiceConnectionException(String url, string reason)
            : base(string.Format("{0}. SpeechLive service URL: {1}", reason, url)
                    , string.Format(CommonErrorStrings.ERROR_SPEECHLIVE_SERVICE_CONNECTION_FAILED, reason, url))
        {
            Reason = reason;
        }

        public SpeechLiveServiceConnectionException(String url, SpeechServiceDictationResult response)
            : base(string.Format("{0}. Error code: {1}.{2}. Incident number: {3}. SpeechLive service URL: {4}"
                        , response.ResultText, response.ResultCode, response.ResultSubCode, response.IncidentNumber, url))
        {
            String errorDescription = "";

            // Get error description from the Properties
            if (response.ResultSubCode == 0)
            {
                errorDescription = response.ResultText;
            }
            else
            {
                // A non-zero sub code is cast to SpeechServiceDictationErrorCode, and its name
                // prefixed with "Error" is the resource key; a value with no enum member yields
                // its number instead, as in "Error7".
                errorDescription = CommonErrorStrings.ResourceManager.GetString("Error" + ((SpeechServiceDictationErrorCode)response.ResultSubCode).ToString());
            }

            // Only one message went to the base constructor, so the localized text is set here
            // from the detailed format.
            LocalizedMessage = string.Format(CommonErrorStrings.ERROR_SPEECHLIVE_SERVICE_CONNECTION_FAILED_DETAILED
                                            , errorDescription, response.ResultCode, response.ResultSubCode, response.IncidentNumber, url);
            Reason = response.ResultText;
        }

    }
}
