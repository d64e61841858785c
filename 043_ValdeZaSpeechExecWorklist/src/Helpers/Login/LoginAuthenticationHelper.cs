using System;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Worklist.Forms.Login;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Properties;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers.Login.Exceptions;
using System.Runtime.InteropServices;
using SpeechExec.Core.UI.WinForms.Forms;

namespace ValdeZa.SpeechExec.Worklist.Helpers.Login
{
    /// <summary>
    /// Description of LoginAuthenticationHelper.
    /// </summary>
    public sealed class LoginAuthenticationHelper
    {
        #region Constants
        /// <summary>
        /// HRESULT values wrap Win32 errors in the 0x8007 facility; unchecked is needed because
        /// these values exceed int.MaxValue as unsigned literals.
        /// </summary>
        private const int EXCEPTION_HRESULT_SERVER_NOT_FOUND            = unchecked((int)0x8007054B);
        private const int EXCEPTION_HRESULT_BAD_USERNAME_OR_PASSWORD    = unchecked((int)0x8007052E);
        #endregion

        #region Attributes
        bool m_bAuthenticationSucceeded;
        String m_sUserName = "";
        String m_sPassword = "";
        #endregion

        #region Ctor
        /// <summary>
        /// Constructor for the helper class
        /// </summary>
        /// <param name="bAuthenticationSucceeded"> Has the authentication succeeded?</param>
        public LoginAuthenticationHelper(bool bAuthenticationSucceeded)
        {
            m_bAuthenticationSucceeded = bAuthenticationSucceeded;
            // The password keeps its initializer value of an empty string with this overload.
            m_sUserName = "";
        }
        /// <summary>
        /// Constructor for the helper class
        /// </summary>
        /// <param name="bAuthenticationSucceeded"> Has the authentication succeeded?</param>
        /// <param name="sUserName">The username</param>
        public LoginAuthenticationHelper(bool bAuthenticationSucceeded, String sUserName)
        {
            m_bAuthenticationSucceeded = bAuthenticationSucceeded;
            // A null user name is stored as given; only the one-argument constructor forces an
            // empty string.
            m_sUserName = sUserName;
        }

        /// <summary>
        /// Constructor for the helper class
        /// </summary>
        /// <param name="bAuthenticationSucceeded"> Has the authentication succeeded?</param>
        /// <param name="sUserName">The username</param>
        /// <param name="sPassword">The password</param>
        public LoginAuthenticationHelper(bool bAuthenticationSucceeded, String sUserName, String sPassword)
        {
            m_bAuthenticationSucceeded = bAuthenticationSucceeded;
            m_sUserName = sUserName;
            m_sPassword = sPassword;
        }
        #endregion

        #region Access

        /// <summary>
        /// Returns whether the login was successful or not as a boolean value.
        /// </summary>
        public bool AuthenticationSucceeded
        {
            get { return m_bAuthenticationSucceeded; }
            set { m_bAuthenticationSucceeded = value; }
        }

        /// <summary>
        /// Returns the username credential as a string value.
        /// </summary>
        public string UserName
        {
            get { return m_sUserName; }
            set { m_sUserName = value; }
        }

        /// <summary>
        /// Returns the password credential as a string value.
        /// </summary>
        public string Password
        {
            get { return m_sPassword; }
            set { m_sPassword = value; }
        }

        #endregion

        #region Public Interface..
        /// <summary>
        /// Shows the LDAP login dialog to test the login and informs the user if it succeeded.
        /// </summary>
        /// <param name="sServer">The LDAP server</param>
        /// <param name="sConnectionString">The connection string</param>
        /// <param name="sParam">Additional parameter for the login dialog</param>
        /// <param name="authenticationType">The LDAP authentication type</param>
        public static void doLDAPLogin(string sServer, string sConnectionString, string sParam, LDAPAuthenticationType authenticationType)
        {
            Trace.LogEnter("LoginAuthenticationHelper", "doLDAPLogin");
            DialogResult dlgResult = DialogResult.None;

            // Dialog options are set before ShowDialog, and the using block disposes the form
            // before any message box appears.
            using (FrmLDAPLogin formLDAPLogin = new FrmLDAPLogin(sServer, sConnectionString, sParam, authenticationType))
            {
                formLDAPLogin.Icon = AppSpecificResources.AppIcon;
                formLDAPLogin.HelpButtonEnabled = false;
                formLDAPLogin.Title = WLStrings.FORM_TITLE_TESTING_SPEECHEXEC_ENTERPRISE_LOGIN;
                formLDAPLogin.UseF1Help = false;

                // Owned by the topmost form so the dialog stays modal over whatever window is
                // currently in front.
                dlgResult = formLDAPLogin.ShowDialog(FormManager.I.TopMostForm);
            }

            // inform the user that the login into LDAP was successful
            if (dlgResult == DialogResult.OK)
            {
                FormManager.MsgBox(WLStrings.TEXT_LOGIN_WAS_SUCCESSFUL,
                                   WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Converts a com exception to a login exception e.g.: Bad username or password.
        /// </summary>
        /// <param name="COMEx">The exception to convert.</param>
        /// <returns>Returns a user defined login exception or null if there was no match.</returns>
        public static LoginBaseException ConvertCOMExceptionToLoginException(System.Exception COMEx)
        {
            Trace.LogEnter("FrmADLogin", "convertCOMExceptionToLoginException");
            // GetHRForException also maps non-COM exceptions to an HRESULT, so any exception type
            // can be passed here.
            int hr = Marshal.GetHRForException(COMEx);
            switch (hr)
            {
                case EXCEPTION_HRESULT_SERVER_NOT_FOUND:
                    return new LoginServerNotFoundException(COMEx.Message, WLStrings.MESSAGE_ERROR_LOGIN_SERVER_NOT_FOUND);
                case EXCEPTION_HRESULT_BAD_USERNAME_OR_PASSWORD:
                    return new LoginBadUsernameOrPasswordException(COMEx.Message, WLStrings.MESSAGE_ERROR_BAD_USER_NAME_OR_PASSWORD);
                default:
                    // A null return tells the caller to handle or rethrow the original exception
                    // itself.
                    return null; // user code not able to handle this exception.
            }
        }
        #endregion
    }
}
