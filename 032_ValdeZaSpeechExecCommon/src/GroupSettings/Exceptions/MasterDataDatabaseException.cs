/*
 * Reports a failed read of the master data SQL database, passing an English message and a
 * localized resource text to the base.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Exceptions
{
    public class MasterDataDatabaseException : SpeechExecLocalizedException
    {
        public string Reason { get; private set; }

        public MasterDataDatabaseException(string reason)
            : base($"Could not read the Master data SQL database.\nReason: {reason}",
                   Resources.CommonStrings.MESSAGE_ERROR_CANNOT_READ_MASTER_DATA_DB)
        {
            // Keeps the bare reason apart from the message it was formatted into.
            Reason = reason;
        }
    }
}
