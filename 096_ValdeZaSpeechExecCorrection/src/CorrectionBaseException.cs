using System;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Correction
{
    /// <summary>
    /// Base of the errors of the correction of a recognized document: a log message and the message shown to the user.
    /// </summary>
    [Serializable]
    public abstract class CorrectionBaseException : SpeechExecLocalizedException
    {
        protected CorrectionBaseException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        protected CorrectionBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// An RTF document of the correction that is not a valid RTF file.
    /// </summary>
    [Serializable]
    public abstract class RtfDocumentNotValidBaseException : CorrectionBaseException
    {
        protected RtfDocumentNotValidBaseException(string rtfFilePath, string localizedMessage)
            : base(string.Format("{0} is no valid rtf document.", rtfFilePath), localizedMessage)
        {
        }

        protected RtfDocumentNotValidBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
