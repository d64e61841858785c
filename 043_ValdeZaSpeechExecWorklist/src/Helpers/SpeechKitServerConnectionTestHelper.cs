/*
 * Parses a "server:port" address, with or without a scheme prefix, and opens a plain TCP
 * connection, waiting at most ten seconds. The result code tells whether the connection came up,
 * the address or the socket failed, or the wait ran out. Nothing is sent to the server, and Status
 * is set only on success.
 */
using System;
using System.Net.Sockets;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal enum SpeechKitServerConnectionTestResultCode
    {
        Success,
        Error,
        Exception
    }

    /// <summary>
    /// Outcome of a SpeechKit server test: the server's status, or why it could not be reached.
    /// </summary>
    internal class SpeechKitServerConnectionTestResult
    {
        internal SpeechKitServerConnectionTestResultCode ResultCode { get; set; }

        internal string Status { get; set; }

        internal string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Tests whether the SpeechKit recognition server of the settings ("server:port") accepts connections.
    /// </summary>
    internal class SpeechKitServerConnectionTestHelper
    {
        private const int TIMEOUT_MS = 10000;

        /// <summary>How the server is tested (written to the log).</summary>
        internal string AvailabilityTestProp
        {
            // Built from TIMEOUT_MS, so it always matches the wait used below.
            get { return "TCP connection, " + TIMEOUT_MS + " ms"; }
        }

        internal SpeechKitServerConnectionTestResult CheckServerStatus(string fullServerAddress)
        {
            Trace.LogEnter("SpeechKitServerConnectionTestHelper", "CheckServerStatus", "{0}", fullServerAddress);

            string address = fullServerAddress;
            int schemeEnd = address.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0)
            {
                address = address.Substring(schemeEnd + 3);
            }
            // Splitting at the last colon keeps earlier colons in the host part. A colon at index
            // 0 means no host and counts as invalid.
            int colon = address.LastIndexOf(':');
            int port;
            if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port))
            {
                return new SpeechKitServerConnectionTestResult { ResultCode = SpeechKitServerConnectionTestResultCode.Error, ErrorMessage = "Invalid server address: " + fullServerAddress };
            }

            try
            {
                using (var client = new TcpClient())
                {
                    // Wait returns false when the connection has not finished in time; that case
                    // gives the Exception code, with no message.
                    if (!client.ConnectAsync(address.Substring(0, colon), port).Wait(TIMEOUT_MS))
                    {
                        return new SpeechKitServerConnectionTestResult { ResultCode = SpeechKitServerConnectionTestResultCode.Exception };
                    }
                    return new SpeechKitServerConnectionTestResult { ResultCode = SpeechKitServerConnectionTestResultCode.Success, Status = "Running" };
                }
            }
            catch (AggregateException ex) when (ex.InnerException is SocketException)
            {
                // Wait wraps the socket error in an AggregateException; only that case is turned
                // into an Error result, and any other exception reaches the caller.
                return new SpeechKitServerConnectionTestResult { ResultCode = SpeechKitServerConnectionTestResultCode.Error, ErrorMessage = ex.InnerException.Message };
            }
        }
    }
}
