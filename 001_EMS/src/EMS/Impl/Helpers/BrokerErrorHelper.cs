/*
 * Converts exceptions raised in the broker into typed WCF faults that clients can catch by fault
 * type. CreateFaultForException checks for two known exception types, and anything else falls
 * through to a generic unexpected-error fault with a fixed reason text. The exception's own
 * message is never copied into any of these faults.
 */
using System;
using System.ServiceModel;

using ValdeZa.SpeechExec;
using SELive.SELiveBroker.Service;
using SELive.SELiveBroker.Service.Faults;

using EMS.Impl.Exceptions;

namespace EMS.Impl.Helpers
{
    /// <summary>
    /// Helper for mapping exceptions to WCF faults.
    /// </summary>
    class BrokerErrorHelper
    {
        public static FaultException CreateFaultForException(Exception ex)
        {
            Trace.LogEnter("BrokerErrorHelper", "CreateFaultForException");

            UserValidationException userValidationException = (ex as UserValidationException);
            if (userValidationException != null)
            {
                // Only the EmsLicenseInvalid reason gets the license-specific error code; every
                // other validation reason produces a default AuthenticationFault.
                return new FaultException<AuthenticationFault>((userValidationException.ValidationErrorReason == ValidationErrorReason.EmsLicenseInvalid) ? new AuthenticationFault(AuthenticationErrors.EMSLicenseAuthenticationFailed) : new AuthenticationFault());
            }

            if (ex is System.Configuration.ConfigurationErrorsException)
            {
                return new FaultException<NoSuitableServiceFoundFault>(new NoSuitableServiceFoundFault());
            }

            // we know nothing about the exception - no client can handle it like this
            return CreateFaultForUnexpectedException(ex);
        }

        /// <summary>
        /// Used for any exception not recognised above, so clients get one uniform fault type and a
        /// fixed reason.
        /// </summary>
        static FaultException CreateFaultForUnexpectedException(Exception ex)
        {
            Trace.LogEnter("RegionalErrorHelper", "CreateFaultForUnexpectedException");

            return new FaultException<UnexpectedFault>(new UnexpectedFault(), new FaultReason("An unexpected error occurred."));
        }
    }
}
