/*
 * Signals an export refused for lack of permission or free space on the destination drive. Because
 * it derives from NoPermissionToExportException, handlers catching that base also catch it. Both
 * constructors pass the same English and localized messages, and one also keeps the inner
 * exception.
 */
using System;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export
{
    public sealed class NoPermissionOrNotEnoughFreeSpaceException: NoPermissionToExportException
    {
        public NoPermissionOrNotEnoughFreeSpaceException() : base("The current user has no permission or there is not enough space on the destination drive to export the profile to the destination folder", RecognitionErrorStrings.ERROR_COULDNT_EXPORT_NOPERMISSION_OR_NOTENOUGHSPACE)
        {
        }

        public NoPermissionOrNotEnoughFreeSpaceException(System.Exception innerException) : base("The current user has no permission or there is not enough space on the destination drive to export the profile to the destination folder", RecognitionErrorStrings.ERROR_COULDNT_EXPORT_NOPERMISSION_OR_NOTENOUGHSPACE, innerException)
        {
        }
    }
}
