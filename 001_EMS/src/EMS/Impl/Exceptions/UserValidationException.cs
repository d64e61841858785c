/*
 * Signals a failed user validation and carries a ValidationErrorReason that says why.
 */
using System;
using ValdeZa.SpeechExec.Core.External.Services;
using SELive.SELiveBroker.Service.Faults;

namespace EMS.Impl.Exceptions
{
    public class UserValidationException : ApplicationException
    {
        public ValidationErrorReason ValidationErrorReason { get; private set; }

        public UserValidationException()
        {
            // Without an explicit reason the exception reports AuthenticationOrAuthorizationError,
            // so callers always see a reason value.
            ValidationErrorReason = ValidationErrorReason.AuthenticationOrAuthorizationError;
        }

        public UserValidationException(ValidationErrorReason validationErrorReason)
        {
            ValidationErrorReason = validationErrorReason;
        }
    }
}
