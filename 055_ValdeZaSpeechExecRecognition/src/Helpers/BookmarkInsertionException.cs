/*
 * An exception raised when a bookmark cannot be inserted; it forwards its plain message, localized
 * message and inner exception to RecognitionBaseException and traces its construction.
 */
using System;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public sealed class BookmarkInsertionException : RecognitionBaseException
    {
        public BookmarkInsertionException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            Trace.LogEnter("BookmarkInsertionException", "BookmarkInsertionException");
        }
    }
}
