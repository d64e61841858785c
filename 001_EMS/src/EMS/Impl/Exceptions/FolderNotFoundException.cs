/*
 * Signals a missing folder and reuses the message of the wrapped cause; a null cause leaves the
 * default message.
 */
using System;
using SELive.SELiveBroker.Service.Faults;

namespace EMS.Impl.Exceptions
{
	public class FolderNotFoundException : ApplicationException
	{
		public FolderNotFoundException(Exception ex) : base(ex == null ? null : ex.Message, ex)
		{
		}
    }
}
