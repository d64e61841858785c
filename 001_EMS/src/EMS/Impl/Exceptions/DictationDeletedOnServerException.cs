/*
 * Signals that a dictation was deleted on the server; it carries no data.
 */
using System;

namespace EMS.Impl.Exceptions
{
	public class DictationDeletedOnServerException : ApplicationException
	{
        public DictationDeletedOnServerException()
        {
        }			
	}
};
