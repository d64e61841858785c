/*
 * Signals that a dictation file already exists, with a flag telling whether the conflict concerns
 * a server-side copy; the flag defaults to false.
 */
using System;

namespace EMS.Impl.Exceptions
{
    public class DictationFileAlreadyExistsException : ApplicationException
    {
        public bool IsServerSideCopy { get; private set; }

        public DictationFileAlreadyExistsException(bool isServerSideCopy = false)
        {
            IsServerSideCopy = isServerSideCopy;
        }

        public DictationFileAlreadyExistsException(Exception innerException, bool isServerSideCopy = false)
            : base(innerException != null ? innerException.Message : "", innerException)
        {
            IsServerSideCopy = isServerSideCopy;
        }
    }
}
