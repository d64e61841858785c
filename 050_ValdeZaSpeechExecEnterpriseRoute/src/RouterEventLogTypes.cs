namespace ValdeZa.SpeechExec.Enterprise.Router
{
        /// <summary>
        /// Class of event types to be logged to Event Log
        /// </summary>
        internal enum RouterEventLogTypes
        {
            /// <summary>
            /// Values are distinct bit flags, so new entries should keep to powers of two.
            /// </summary>
            LicenseRequestFailed = 0x0001,
            TaskExecutionStopped = 0x0002
        }
}
