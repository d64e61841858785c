/*
 * Wraps a failure while copying a Dragon profile to the roaming directory. It pairs a fixed
 * English message with a localized resource string and keeps the original exception as the inner
 * exception.
 */
using System;
using ValdeZa.SpeechExec.Recognition.Resources;
namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export
{
    public sealed class ExportCopyException : ExportBaseException
    {
        public ExportCopyException(System.Exception innerException) : base("Some error occured during exporting the Dragon profile to the destination roaming directory. Please check whether the roaming directory is still available.", RecognitionErrorStrings.ERROR_DURING_EXPORT_DRAGON_PROFILE_CHECKDIRAVAILABILITY_OR_NOTENOUGHFREESPACE, innerException)
        {
        }
    }
}
