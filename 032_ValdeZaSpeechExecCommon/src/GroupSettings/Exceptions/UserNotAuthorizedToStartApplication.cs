using System;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Exceptions
{
    public class UserNotAuthorizedToStartApplication : SpeechExecLocalizedException
    {
        /// <summary>
        /// Passes two messages to the base: a fixed English text and a localized one built from the
        /// resource format with the program and the user name.
        /// </summary>
        public UserNotAuthorizedToStartApplication(string username)
            : base(
                $"The user '{username}' is not authorized to start this application.",
                string.Format(
                    Resources.CommonStrings.MESSAGE_ERROR_USER_CANNOT_START_THIS_APPLICATION,
                    AppDomain.CurrentDomain.FriendlyName, username))
        {
        }

        /// <summary>
        /// Same messages as above, keeping the underlying failure as the inner exception.
        /// </summary>
        public UserNotAuthorizedToStartApplication(string username, Exception innerException)
            : base(
                $"The user '{username}' is not authorized to start this application.",
                string.Format(
                    Resources.CommonStrings.MESSAGE_ERROR_USER_CANNOT_START_THIS_APPLICATION,
                    AppDomain.CurrentDomain.FriendlyName, username),
                innerException)
        {
        }
    }    
}
