/*
 * Signals an account suspended for too many devices and carries an expiration interval; Message
 * stays the default.
 */
using System;

namespace EMS.Impl.Exceptions
{ 
    public class AccountSuspendedTooManyDevicesException : ApplicationException
    {
        public TimeSpan ExpirationInterval {get; private set;}
        public AccountSuspendedTooManyDevicesException(TimeSpan expirationInterval) { ExpirationInterval = expirationInterval; }

        
    }
}
