/*
 * Defines the export branch of the Dragon roaming exceptions: an abstract base with a generic
 * export-failure text, and a subclass for missing permission on the destination folder. Each
 * constructor pairs a fixed English message with its RecognitionErrorStrings counterpart and
 * passes both up to DragonRoamingException, optionally with an inner exception.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export
{
    using System;
    using ValdeZa.SpeechExec.Recognition.Resources;

    public abstract class ExportBaseException : DragonRoamingException
    {
        /// <summary>
        /// DragonRoamingException has no parameterless constructor, so this one supplies both texts
        /// itself.
        /// </summary>
        public ExportBaseException() : base("Some error occured during exporting the Dragon profile",
            RecognitionErrorStrings.ERROR_DURING_EXPORTING_DRAGON_PROFILE) { }

        public ExportBaseException(string message, string localizedMessage) : base(message, localizedMessage) {}

        public ExportBaseException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }
    }

    public class NoPermissionToExportException : ExportBaseException
    {
        /// <summary>
        /// Protected so derived types can supply their own wording; outside callers get only the
        /// fixed permission text below.
        /// </summary>
        protected NoPermissionToExportException(string message, string localizedMessage) : base(message, localizedMessage) { }

        protected NoPermissionToExportException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }

        public NoPermissionToExportException() : base("The current user has no permission to export the profile to the destination folder",
            RecognitionErrorStrings.ERROR_THE_USER_HASNT_PERMISSION)
        {
        }

        public NoPermissionToExportException(Exception innerException) : base("The current user has no permission to export the profile to the destination folder",
            RecognitionErrorStrings.ERROR_THE_USER_HASNT_PERMISSION, innerException)
        {
        }
    }
}
