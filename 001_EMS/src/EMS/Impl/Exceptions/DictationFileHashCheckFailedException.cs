/*
 * Signals that a dictation file's hash check failed; it carries no further data.
 */
using System;

namespace EMS.Impl.Exceptions
{
	public class DictationFileHashCheckFailedException : ApplicationException
	{
        public DictationFileHashCheckFailedException()
        {
        }
    }
};
