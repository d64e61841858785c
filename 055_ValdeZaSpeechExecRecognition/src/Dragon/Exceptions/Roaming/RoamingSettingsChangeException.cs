/*
 * Sets up the roaming layer of the Dragon exception tree: an abstract base that the export and
 * settings-change errors derive from, and a sealed exception for failed roaming-settings changes.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming
{
    using ValdeZa.SpeechExec.Recognition.Resources;
    using System;

    public abstract class DragonRoamingException : DragonBaseException
    {
        public DragonRoamingException(string message, string localizedMessage) : base(message, localizedMessage) { }

        public DragonRoamingException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }
    }

    public sealed class RoamingSettingsChangeException : DragonRoamingException
    {
        public RoamingSettingsChangeException() : base("Some error occured during changing roaming settings.",
            RecognitionErrorStrings.ERROR_OCCURED_DURING_CHANGING_ROAMING)
        {
        }

        /// <summary>
        /// Lets callers replace the default wording; no constructor here takes an inner exception.
        /// </summary>
        public RoamingSettingsChangeException(string message, string localizedMessage) : base(message, localizedMessage) { }
    }
}
