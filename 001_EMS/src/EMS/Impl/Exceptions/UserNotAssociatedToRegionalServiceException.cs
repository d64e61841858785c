/*
 * Signals that a user is not associated with a regional service; it carries nothing.
 */
using System;

namespace EMS.Impl.Exceptions
{
    public class UserNotAssociatedToRegionalServiceException : ApplicationException
    {
    }
}
