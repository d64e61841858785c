using System;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Exceptions
{
    /// <summary>
    /// The statistics server could not be reached; the user sees the failed connection test's text.
    /// </summary>
    [Serializable]
    public class ConnectionFailedException : SpeechExecLocalizedException
    {
        public ConnectionFailedException(string message)
            : base(message, EMStatisticsStrings.TEST_CONNECTION_UNSUCCESSFUL)
        {
        }
    }
}
