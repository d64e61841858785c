/*
 * Provides the shared login flow for the login dialogs that derive from it. Derived forms supply
 * the credentials and the real authentication work through virtual members. authenticateUser
 * checks the input, then runs doAuthenticationInThread on a worker thread while a modal marquee
 * progress window blocks this form. When the server cannot be found, it can instead accept
 * credentials stored from an earlier login. On success it sets DialogResult to OK; on failure it
 * shows an error box and leaves the form open.
 */
using System;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Worklist.Helpers.Login;
using ValdeZa.SpeechExec.Worklist.Helpers.Login.Exceptions;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms.Login
{
    /// <summary>
    /// Base login dialog
    /// </summary>
    internal class LoginForm : FrmBase
    {
        /// <summary>
        /// Created fresh for each login attempt; performLoginProgress fills it and
        /// authenticationFinish reads it to reach the progress window.
        /// </summary>
        private ValdeZa.SpeechExec.Worklist.Helpers.LoginThreadParam m_threadParam;


        /// <summary>
        /// User name property. Overrided in derived classes. Need only for getter.
        /// </summary>
        public virtual string UserName
        {
            // The base returns an empty string, which passes the slash checks in authenticateUser,
            // so each real login form must override this.
            get { return ""; }
        }

        /// <summary>
        /// User password property. Overrided in derived classes. Need only for getter.
        /// </summary>
        public virtual string Password
        {
            // Passed together with UserName to the stored-login check when the server is
            // unreachable.
            get { return ""; }
        }

        
        
        
        
        /// <summary>
        /// Check active directory for user in specific group
        /// </summary>
        /// <param name="sGroupName">Group name</param>
        protected virtual void findUserInSpecificGroup(string sGroupName)
        {
            Trace.LogEnter("LoginForm", "findUserInSpecificGroup", "{0}", sGroupName);
        }

        /// <summary>
        /// Performs user authentication in worker thread
        /// </summary>
        protected virtual void doAuthenticationInThread(object threadParam)
        {
            // The base does nothing except trace, so the worker finishes at once; overrides
            // receive the LoginThreadParam holding the progress window.
            Trace.LogEnter("LoginForm", "doAuthenticationInThread");
        }

        /// <summary>
        /// Callback function from authentication biginvoke method. When user authentication has finished, 
        /// close progress window dialog and return login result
        /// </summary>
        /// <param name="ar"></param>
        private void authenticationFinish(IAsyncResult ar)
        {
            // Runs on the worker thread after doAuthenticationInThread returns and calls End on
            // the progress window so that the blocking ShowDialog call can return.
            Trace.LogEnter("LoginForm", "authenticationFinish");
            ((IBeginEndCallback)m_threadParam.ProgressCallback).End();
        }

        /// <summary>
        /// Show login window progress dialog and start authentication thread
        /// </summary>
        private void performLoginProgress()
        {
            Trace.LogEnter("LoginForm", "performLoginProgress");

            // ProgressCallback is set before BeginInvoke so the completion callback can always
            // reach the window. ShowDialog blocks until End is called, and EndInvoke then rethrows
            // any exception from the worker on this thread, where authenticateUser catches it.
            m_threadParam = new ValdeZa.SpeechExec.Worklist.Helpers.LoginThreadParam();
            using (FrmProgressWindow fp = new FrmProgressWindow())
            {
                fp.Text = WLStrings.FORM_TITLE_LOGIN_PROGRESS;
                fp.CancelButtonEnabled = false;
                fp.ProgressBarStyle = ProgressBarStyle.Marquee;
                m_threadParam.ProgressCallback = fp;
                TemplatedVoidDelegate<object> del = new TemplatedVoidDelegate<object>(doAuthenticationInThread);
                IAsyncResult asyncResult = del.BeginInvoke(m_threadParam, authenticationFinish, null);
                fp.ShowDialog(this);
                del.EndInvoke(asyncResult);
            }
        }
        
        /// <summary>
        /// Checks if user config file exists
        /// </summary>
        /// <param name="sUserName">User name</param>
       private bool userConfigFileExists(string sUserName)
        {
            Trace.LogEnter("LoginForm", "userConfigFileExists", "{0}", sUserName);

            // We will check user existence on remote drive
            if (GroupSettingsManager.I != null
                && DirectoryHelper.CommonFastFileExists(
                    (DirectoryHelper.addMissingBackslash(GroupSettingsManager.I.CentralUserConfigDirectoryPath) + sUserName
                        + StringConstants.SETTINGS_FILE_EXTENSION).ToLower()
                    , Common.Enums.FileExistsCheckMethod.FileExists
                )
               )
            {
                return true;
            }

            // We will check user existence on local drive
            if (DirectoryHelper.CommonFastFileExists(
                    (DirectoryHelper.addMissingBackslash(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))
                    + DirectoryHelper.addMissingBackslash("Zentevik Speech\\SpeechExec") + sUserName
                    + StringConstants.SETTINGS_FILE_EXTENSION).ToLower()
                    , Common.Enums.FileExistsCheckMethod.FileExists
                )
               )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Authenticates user
        /// </summary>
        protected void authenticateUser()
        {
            Trace.LogEnter("LoginForm", "authenticateUser");

            string sUserName = UserName;
            
            try
            {
                try
                {
                    // An LDAP form with an empty server name is rejected before any progress
                    // window opens.
                    if (this is FrmLDAPLogin && (this as FrmLDAPLogin).Server == "")
                    {
                        throw new LoginLDAPServerNotSpecifiedException();
                    }

                    // Check for not allowed characters
                    if (sUserName.Contains("\\") || sUserName.Contains("/"))
                    {
                        throw new LoginBadUsernameOrPasswordException();
                    }

                    performLoginProgress();
                }
                catch (LoginServerNotFoundException ex)
                {
                    // Only a server-not-found failure gets the offline fallback; anything this
                    // fallback throws goes to the outer handlers.
                    TryToAuthenticatePreviouslyLoggedInUser(sUserName, ex);
                }
            }
            catch (LoginBaseException ex)
            {
                // Login exceptions show their localized text; any other exception shows its raw
                // message and is also logged. In both cases the form stays open.
                FormManager.MsgBoxError(ex.LocalizedMessage);
                return;
            }
            catch (Exception ex)
            {
                FormManager.MsgBoxError(ex.Message);
                Trace.LogError(ex);
                return;
            }

            // This is reached only when no exception was thrown, and setting DialogResult closes
            // the modal login form.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The offline fallback applies only under standard security, when the user's config file
        /// exists and LoginInformation is available. It loads the stored login data and accepts the
        /// user when a matching entry exists. A missing match or any load error becomes
        /// LoginUserHashNotFoundException.
        /// </summary>
        private void TryToAuthenticatePreviouslyLoggedInUser(string sUserName, LoginServerNotFoundException exSourceException)
        {
            Trace.LogEnter("LoginForm", "TryToAuthenticatePreviouslyLoggedInUser", "{0}", sUserName);

            if (GroupSettingsManager.I != null && GroupSettingsManager.I.SecurityLevel == Common.GroupSettings.Datasets.enSecurityLevel.STANDARD_SECURITY)
            {
                if (userConfigFileExists(sUserName) && LoginInformation.I != null)
                {
                    try
                    {
                        LoginInformation.I.Load(Helpers.Login.LoginInformation.TEMP_STORAGE_PATH);
                        if (LoginInformation.I.IsLoginInformationStored(sUserName, Password))
                        {
                            return;
                        }
                        else
                        {
                            throw new LoginUserHashNotFoundException();
                        }
                    }
                    catch
                    {
                        throw new LoginUserHashNotFoundException();
                    }
                }
            }

            // In every other case the original server-not-found exception is thrown again, so the
            // outer handler reports it.
            throw exSourceException;
        }
    }
}
