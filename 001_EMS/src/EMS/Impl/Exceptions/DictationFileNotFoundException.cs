/*
 * Signals that a dictation file was not found; it carries no message or data.
 */
using System;

namespace EMS.Impl.Exceptions
{
	public class DictationFileNotFoundException : ApplicationException
	{
		public DictationFileNotFoundException()
		{
		}
	}
};
