using System;
using System.Runtime.InteropServices; // GUID
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers.Login.Exceptions
{
    /// <summary>
    /// Be aware that this class was designed with COM-interop in mind - especially the GUID is important.
    /// Base class for all login related exceptions.
    /// </summary>
    [GuidAttribute("73063B22-C04B-4470-B94F-6D5B08994C74")]
    public abstract class LoginBaseException : Exception
    {        
        /// <summary>
        /// Kept apart from Exception.Message so the technical text stays unlocalized for logs while
        /// this one is shown to users.
        /// </summary>
        private string m_strLocalizedMessage = "";

        /// <summary>
        /// Default ctor.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="localizedMessage">The localized exception message that could e.g. be displayed to the user.</param>
        internal LoginBaseException(string message, string localizedMessage) : base(message)
        {
            // Stored as given; a null localized text stays null.
            m_strLocalizedMessage = localizedMessage;
        }


        /// <summary>
        /// The localized exception message.
        /// </summary>
        public string LocalizedMessage
        {
            get { return m_strLocalizedMessage;}
            set { m_strLocalizedMessage = value;}
        }
           
    }


    /// <summary>
    /// Exception that will be thrown if the user did not select a ldap server.
    /// </summary>
    [GuidAttribute("8A207BF3-E72B-4714-B60D-B03A8A7EA9C2")]
    internal class LoginLDAPServerNotSpecifiedException: LoginBaseException
    {
        /// <summary>
        /// The technical message is fixed English; only the localized text comes from resources.
        /// </summary>
        internal LoginLDAPServerNotSpecifiedException() : base("The LDAP server is not specified.",
            WLStrings.MESSAGE_ERROR_LDAP_SERVER_NOT_SPECIFIED)
        { }
    }


    /// <summary>
    /// Exception that will be thrown if no user hash could be found in the textfile.
    /// </summary>
    [GuidAttribute("8D61844B-6E00-450d-A977-062F9D760993")]
    internal class LoginUserHashNotFoundException : LoginBaseException
    {
        /// <summary>
        /// Uses the same localized text as the bad username or password mapping, so users cannot
        /// tell an unknown user from a wrong password.
        /// </summary>
        internal LoginUserHashNotFoundException() : base("Unknown user name or bad password.",
            WLStrings.MESSAGE_ERROR_BAD_USER_NAME_OR_PASSWORD)
        { }
    }



}
