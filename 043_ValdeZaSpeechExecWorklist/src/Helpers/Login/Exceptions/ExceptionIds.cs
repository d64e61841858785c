/*
 * Defines login failure exceptions built on LoginBaseException, each passing a plain message and a
 * localized one to the base; the Guid attributes give each type a fixed identity.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Worklist.Helpers.Login.Exceptions
{
#region BadUsernameOrPasswordException

    [Guid("169573B1-F416-46d9-8B60-CE846CC03A61")]
    internal class LoginBadUsernameOrPasswordException : LoginBaseException
    {
        /// <summary>
        /// The parameterless form supplies a default English message, paired with its localized
        /// text from the WLStrings resources.
        /// </summary>
        internal LoginBadUsernameOrPasswordException():base("Unknown user name or bad password.",Resources.WLStrings.MESSAGE_ERROR_BAD_USER_NAME_OR_PASSWORD)
        {
        }
        internal LoginBadUsernameOrPasswordException(string message, string localizedMessage):base(message, localizedMessage)
        {
        }
    }

    #endregion

    #region LoginServerNotFoundException

    [Guid("970297DD-DAAE-49fc-A305-23EB8B11BCE5")]
    internal class LoginServerNotFoundException : LoginBaseException
    {
        /// <summary>
        /// Callers must supply both texts; unlike the bad-credentials exception, this type has no
        /// default.
        /// </summary>
        internal LoginServerNotFoundException(string message, string localizedMessage):base(message, localizedMessage)
        {
        }
    }
    #endregion

    [Guid("A42F9BFA-CEFE-4c92-8DC3-A929B8501823")]
    internal class LoginUserNotFoundInGroupException : LoginBaseException
    {
        internal LoginUserNotFoundInGroupException(string message, string localizedMessage):base(message, localizedMessage)
        {
        }

    }
}
