using System;
using System.Collections.Generic;
using System.Linq;

using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;

using SpeechExec.Core.UI.WinForms.Forms;

using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Forms;

using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing
{
    /// <summary>
    /// Helper class for operations concerning mobile service licensing info.
    /// </summary>
    public class MobileServiceLicenseManager
    {
        #region Private members

        /// <summary>
        /// License client
        /// </summary>
        private MobileServiceLicenseClient _licenseClient;

        /// <summary>
        /// Actual license info version
        /// </summary>
        private string _clientLicenseInfoVersion;

        /// <summary>
        /// Valid password for license server.
        /// </summary>
        private Dictionary<string, string> _validLicenseServerPasswords;

        #endregion Private members


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serverName">License server name</param>
        /// <param name="serverPort">License server port</param>
        public MobileServiceLicenseManager(string serverName, int serverPort)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(MobileServiceLicenseManager), "{0}, {1}", serverName, serverPort);

            // The password cache is created after the client, so reinitializing for another server
            // keeps earlier passwords keyed by address.
            ReinitializeLicensingInterface(serverName, serverPort);
            _validLicenseServerPasswords = new Dictionary<string, string>();
        }

        #endregion Construction


        #region Public interface

        /// <summary>
        /// Reinitializes the licensing interface.
        /// </summary>
        public void ReinitializeLicensingInterface(string serverName, int serverPort)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(ReinitializeLicensingInterface), "{0}, {1}", serverName, serverPort);

            ServerAddress = serverName;
            ServerPort = serverPort;

            // Replacing the client drops the user list and the dirty flag, so unsaved additions or
            // removals are lost.
            _licenseClient = new MobileServiceLicenseClient(serverName, serverPort, new TaskTimeoutProvider());
            CurrentUserList = new List<string>();
            IsDirty = false;
        }

        /// <summary>
        /// Retrieves license info from the license server.
        /// </summary>
        /// <param name="updateCurrentUserList">If true, updates current user list</param>
        public void GetEMSLicenseInfo(bool updateCurrentUserList = true)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(GetEMSLicenseInfo));

            EMSLicenseInfo licenseInfo = null;
            try
            {
                // Reset first so a throwing call leaves the flag false; the finally block then
                // clears the version, list and limit before the exception propagates.
                IsLicenseServerConnectionSucceeded = false;
                licenseInfo = _licenseClient.GetEMSLicenseInfo();
                IsLicenseServerConnectionSucceeded = true;
            }
            finally
            {
                if (licenseInfo != null)
                {
                    // This version is sent back on save, so the server can compare it with what it
                    // currently holds.
                    _clientLicenseInfoVersion = licenseInfo.LicenseInfoVersion;
                    if (updateCurrentUserList)
                    {
                        CurrentUserList = licenseInfo.CurrentUserList.ToList();
                    }
                    MaxUserCount = licenseInfo.MaxUserCount;
                }
                else
                {
                    _clientLicenseInfoVersion = null;
                    if (updateCurrentUserList)
                    {
                        CurrentUserList = new List<string>();
                    }
                    // Zero is also the documented value for an unlimited license, so a failed
                    // query and an unlimited license look the same here.
                    MaxUserCount = 0;
                }

            }
        }

        /// <summary>
        /// Retrieves license info from the license server with a 'Querying license info' caption in a progress window
        /// </summary>
        /// <param name="parentForm">Parent form</param>
        /// <param name="updateCurrentUserList">If true, updates current user list</param>
        public void GetEMSLicenseInfoWithProgress(FrmBase parentForm = null, bool updateCurrentUserList = true)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(GetEMSLicenseInfoWithProgress));

            using (var progress = new FrmProgressWindow())
            {
                progress.Text = EMStrings.MESSAGE_CAPTION;
                progress.ProgressBarStyle = ProgressBarStyle.Marquee;
                progress.CancelButtonEnabled = false;
                progress.StartPosition = FormStartPosition.CenterParent;
                // The task runs on a pool thread while ShowDialog blocks the UI thread;
                // progress.End in the finally is what lets the dialog close.
                var task = new System.Threading.Tasks.Task(() =>
                {
                    progress.SetProgressLabel(EMStrings.TEXT_QUERYING_MOBILE_ACCESS_LICENSE_INFO);
                    try
                    {
                        progress.Begin();
                        GetEMSLicenseInfo(updateCurrentUserList);
                    }
                    finally
                    {
                        progress.End();
                    }
                });

                // Faults are only logged here, so callers must check
                // IsLicenseServerConnectionSucceeded to detect a failed query.
                task.ContinueWith(t2 =>
                {
                    if (t2.IsFaulted)
                    {
                        t2.Exception.Handle(ex =>
                        {
                            Trace.LogError(ex);
                            return true; // Exception handled
                        });
                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                task.Start();
                progress.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Saves actual license info to the license server.
        /// </summary>
        /// <returns>Operation result</returns>
        public EMSLicenseResult SetEMSLicenseInfo()
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(SetEMSLicenseInfo));

            // Null, not a result object, means nothing was sent because nothing changed.
            if (IsDirty == false)
            {
                return null;
            }

            AdminLoginToLicenseServer();
            return DoSetEMSLicenseInfo();
        }

        /// <summary>
        /// Saves actual license info to the license server with a 'Saving license info' caption in a progress window
        /// </summary>
        /// <param name="parentForm">Parent form</param>
        public void SetEMSLicenseInfoWithProgress(FrmBase parentForm)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(SetEMSLicenseInfoWithProgress));

            if (IsDirty == false)
            {
                return;
            }

            // Login runs on the calling thread before the progress window, because it may show a
            // password dialog.
            AdminLoginToLicenseServer();
            using (var progress = new FrmProgressWindow())
            {
                progress.Text = EMStrings.MESSAGE_CAPTION;
                progress.ProgressBarStyle = ProgressBarStyle.Marquee;
                progress.CancelButtonEnabled = false;
                var task = new System.Threading.Tasks.Task(() =>
                {
                    progress.SetProgressLabel(EMStrings.TEXT_SAVING_MOBILE_ACCESS_CHANGES);
                    try
                    {
                        progress.Begin();
                        // Other non-success status codes are not reported to the user here.
                        if (DoSetEMSLicenseInfo().StatusCode == EMSLicenseStatusCode.Failure)
                        {
                            ShowErrorMessage(parentForm, EMStrings.ERROR_NO_EMS_LICENSE_FOUND);
                        }
                    }
                    finally
                    {
                        progress.End();
                    }
                });

                task.ContinueWith(t2 =>
                {
                    if (t2.IsFaulted)
                    {
                        t2.Exception.Handle(ex =>
                        {
                            Trace.LogError(ex);
                            // ShowErrorMessage marshals to the UI thread itself, so calling it
                            // from this continuation or the worker is both allowed.
                            ShowErrorMessage(parentForm, ex.Message);
                            return true; // Exception handled
                        });
                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                task.Start();
                progress.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Actual SetEMSLicenseInfo implementation
        /// </summary>
        /// <returns>Operation result</returns>
        private EMSLicenseResult DoSetEMSLicenseInfo()
        {
            var result = _licenseClient.SetEMSLicenseInfo(CurrentUserList.ToArray(), _clientLicenseInfoVersion);
            if (result.StatusCode == EMSLicenseStatusCode.Success)
            {
                // The dirty flag and version are only updated on success, so a failed save can be
                // retried with the same version.
                IsDirty = false;
                _clientLicenseInfoVersion = result.LicenseInfoVersion;
            }

            return result;
        }

        /// <summary>
        /// Performs login to the license server.
        ///
        /// If the server requires password to administer actual registry based configuration,
        /// the user will be asked for the server's password, except if the user successfully
        /// logged in to the license server using the currently entered password.
        /// </summary>
        private void AdminLoginToLicenseServer()
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(AdminLoginToLicenseServer));
            var password = "";
            // An empty password is tried first when none is cached for this server.
            if (_validLicenseServerPasswords.ContainsKey(ServerAddress))
            {
                password = _validLicenseServerPasswords[ServerAddress];
            };

            try
            {
                AdminLogin(password);
            }
            catch
            {
                using (var licForm = new LicenceRequestFrm(true))
                {
                    licForm.IsLoginTypeSelectable = false;
                    licForm.IsPasswordRequiredForLicenseServer = true;
                    licForm.LoginAutomatically = false;

                    // On cancel the original login exception is rethrown; a failure with the
                    // entered password propagates from AdminLogin.
                    if (licForm.ShowDialog(Program.I.MainForm) != DialogResult.Cancel)
                    {
                        password = licForm.Password;
                        AdminLogin(password);
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // The password is cached only after a successful login; an existing entry is never
            // replaced, even when a new password was entered.
            if (_validLicenseServerPasswords.ContainsKey(ServerAddress) == false)
            {
                _validLicenseServerPasswords.Add(ServerAddress, password);
            }
        }

        /// <summary>
        /// Performs admin login to the license server.
        /// </summary>
        /// <param name="password">
        /// Password to administer actual registry based configuration.
        /// If no password is required, set to empty string.
        /// </param>
        private void AdminLogin(string password)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(AdminLogin));

            var res = _licenseClient.AdminLogin(password);
            // The session exists only to prove the password, so it is freed immediately; this
            // assumes at least one ClientInfo entry.
            _licenseClient.FreeSession(res.ClientInfo[0].SessionId);
        }

        /// <summary>
        /// Displays Error message box from another thread
        /// </summary>
        /// <param name="parentForm">Parent form</param>
        /// <param name="errorMessage">Error message</param>
        private void ShowErrorMessage(FrmBase parentForm, string errorMessage)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(ShowErrorMessage));

            if (parentForm.InvokeRequired)
            {
                parentForm.Invoke(new Action<FrmBase, string>(ShowErrorMessage), parentForm, errorMessage);
            }
            else if (parentForm.IsDisposed)
            {
                // A disposed parent cannot own the box, so it is shown without an owner.
                MessageBox.Show(errorMessage, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(parentForm, errorMessage, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds users to the list.
        /// </summary>
        public void AddUsers(string[] users)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(AddUsers));

            var countBefore = CurrentUserList.Count;
            // Union with a case-insensitive comparer drops duplicates, so adding "Anna" when
            // "ANNA" exists leaves the count unchanged and the list clean.
            CurrentUserList = CurrentUserList.Union(users, StringComparer.InvariantCultureIgnoreCase).ToList();
            if (countBefore < CurrentUserList.Count)
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// Removes users from the list.
        /// </summary>
        public void RemoveUsers(string[] users)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseManager), nameof(RemoveUsers));

            if (CurrentUserList.RemoveAll(delegate (string x)
            {
                // Matching is case-insensitive, the same rule AddUsers uses.
                return users.Contains(x, StringComparer.InvariantCultureIgnoreCase);
            }) > 0)
            {
                IsDirty = true;
            }
        }
        #endregion Public interface

        #region Public properties

        /// <summary>
        /// License server connection could be made successfully
        /// </summary>
        public bool IsLicenseServerConnectionSucceeded { get; private set; }

        /// <summary>
        /// License server address
        /// </summary>
        public string ServerAddress { get; private set; }

        /// <summary>
        /// License server port
        /// </summary>
        public int ServerPort { get; private set; }

        /// <summary>
        /// Current user list
        /// </summary>
        public List<string> CurrentUserList { get; private set; }

        /// <summary>
        /// Maximum count of users.
        ///
        /// The value of 0 is returned if an unlimited EMS license is available.
        /// </summary>
        public int MaxUserCount { get; private set; }

        /// <summary>
        /// True if the current user list is modified
        /// </summary>
        public bool IsDirty { get; private set; }

        #endregion Public properties
    }
}
