/*
 * Turns exceptions from EMS operations into typed WCF FaultException instances so that clients
 * receive a fault contract. CreateFaultForException tests the exception against known types in a
 * fixed order, and the first match sets the fault detail and reason, plus the fault code for
 * corrupt authentication headers. Anything unmatched becomes an UnexpectedFault with a generic
 * reason. CreateDictationChangedOnServerFault builds its fault from explicit identifiers and the
 * exception's file lists.
 */
using System;

using ValdeZa.SpeechExec.Common.Helpers;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.WebRole.Service.Faults;

using System.ServiceModel;
using SELive.SELiveBroker.Service;
using EMS.Impl.Exceptions;
using EMS.Impl.RegionalService.Faults;
using Trace = ValdeZa.SpeechExec.Trace;

namespace EMS.Impl.Helpers
{
    class RegionalErrorHelper
    {
        /// <summary>
        /// The download and delete lists are copied from the exception into the detail, so the
        /// client learns which files differ; the exception message is not used.
        /// </summary>
        public static FaultException CreateDictationChangedOnServerFault(Guid dictationId, Guid folderId, DictationChangedOnServerException ex)
        {
            Trace.LogEnter("RegionalErrorHelper", "CreateDictationChangedOnServerFault", "dictationId: {0}, folderId: {1}",
                dictationId, folderId);

            return new FaultException<DictationChangedOnServerFault>(new DictationChangedOnServerFault()
                                                                     {
                                                                         DictationId = dictationId,
                                                                         FolderId = folderId,
                                                                         FilesChangedOnServer = ex.FilesToDownload,
                                                                         FilesDeletedOnServer = ex.FilesToDelete
                                                                     },
                                                                     new FaultReason("DictationChangedOnServerFault"));
        }

        /// <summary>
        /// The detail is a default-constructed T holding nothing from the exception; only the
        /// message reaches the client, as the fault reason.
        /// </summary>
        private static FaultException<T> CreateFaultForAnyException<T>(Exception ex) where T : class, new()
        {
            Trace.LogEnter("RegionalErrorHelper", "CreateFaultForAnyException");

            return new FaultException<T>(new T(), new FaultReason(ex.Message));
        }

        public static FaultException CreateFaultForException(Exception ex)
        {
            Trace.LogEnter("RegionalErrorHelper", "CreateFaultForException");

            // The is checks also match subclasses, so a derived exception takes the first branch
            // whose type it derives from.
            if (ex is AuthenticationHeaderCorruptException)
            {
                // The exception's own FaultCode string becomes the WCF fault code, alongside a
                // fixed reason.
                string FaultCode = ((AuthenticationHeaderCorruptException)ex).FaultCode;
                return new FaultException<AuthenticationHeaderCorruptFault>(new AuthenticationHeaderCorruptFault(), new FaultReason("Authentication header is corrupt."), new FaultCode(FaultCode));
            }
            if (ex is DictationDeletedOnServerException)
            {
                return CreateFaultForAnyException<DictationDeletedOnServerFault>(ex);
            }
            if (ex is DictationFileAlreadyExistsException)
            {
                DictationFileAlreadyExistsException dfae = ex as DictationFileAlreadyExistsException;
                return new FaultException<DictationFileAlreadyExistsFault>(new DictationFileAlreadyExistsFault()
                {
                    IsServerSideCopy = dfae.IsServerSideCopy
                }, ex.Message);
            }
            if (ex is FolderNotFoundException)
            {
                return CreateFaultForAnyException<FolderNotFoundFault>(ex);
            }
            if (ex is DictationFileNotFoundException)
            {
                return CreateFaultForAnyException<DictationFileNotFoundFault>(ex);
            }
            if (ex is UserValidationException)
            {
                // A license failure sets the detail's error to EMSLicenseAuthenticationFailed,
                // while every other validation reason sends a default detail; no reason text is
                // given in either case.
                return new FaultException<UserDoesNotExistOrPasswordIsInvalidFault>(((UserValidationException)ex).ValidationErrorReason == ValidationErrorReason.EmsLicenseInvalid
                    ? new UserDoesNotExistOrPasswordIsInvalidFault(AuthenticationErrors.EMSLicenseAuthenticationFailed)
                    : new UserDoesNotExistOrPasswordIsInvalidFault());
            }

            if (ex is AccountSuspendedTooManyDevicesException)
            {
                AccountSuspendedTooManyDevicesException asex = ex as AccountSuspendedTooManyDevicesException;
                // AccountID is fixed at -1 rather than taken from the exception; only
                // ExpirationInterval is copied.
                return new FaultException<AccountSuspendedTooManyDevicesFault>(new AccountSuspendedTooManyDevicesFault()
                {
                    AccountID = -1,
                    ExpirationInterval = asex.ExpirationInterval
                }, ex.Message);
            }

            return CreateFaultForUnexpectedException(ex);
        }


        /// <summary>
        /// The original message is not passed on, so clients see only the fixed reason.
        /// </summary>
        private static FaultException CreateFaultForUnexpectedException(Exception ex)
        {
            Trace.LogEnter("RegionalErrorHelper", "CreateFaultForUnexpectedException");

            return new FaultException<UnexpectedFault>(new UnexpectedFault(), new FaultReason("An unexpected error occurred."));
        }

    }
}
