/*
 * Signals an unsupported dictation and uses the given reason text as the exception message.
 */
using System;

namespace EMS.Impl.Exceptions
{
    public class DictationNotSupportedException : ApplicationException
    {
        public DictationNotSupportedException(string whyNotSupported)
            : base(whyNotSupported)
        {
        }
    }
}
