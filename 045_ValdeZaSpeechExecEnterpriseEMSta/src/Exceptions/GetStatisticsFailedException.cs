/*
 * Reports a failed statistics retrieval by giving the base exception a fixed English message, the
 * matching resource string, and the caught exception as its inner exception.
 */
using System;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Exceptions
{
    class GetStatisticsFailedException : SpeechExecLocalizedException
    {
        /// <summary>
        /// GetStatisticsFailedException constructor
        /// </summary>
        /// <param name="innerException">an inner exception</param>
        public GetStatisticsFailedException(System.Exception innerException)
            : base("Error occured while trying to retrieve statistics information. The Backend Server you are connecting to may not be compatible with your client application.", EMStatisticsStrings.ErrorDuringRetrievingStatistics, innerException)
        {
            // Runs after the base constructor returns, and passes the class name as both
            // arguments.
            Trace.LogEnter("GetStatisticsFailedException", "GetStatisticsFailedException");
        }
    }
}
