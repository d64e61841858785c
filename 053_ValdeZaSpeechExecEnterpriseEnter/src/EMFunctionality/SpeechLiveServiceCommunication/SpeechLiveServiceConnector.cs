/*
 * Fetches the SpeechLive service's server settings over HTTP while a modal progress window is
 * shown. QuerySpeechLiveServicesWithProgress runs the private query on a background task, passing
 * it through TaskHelper.DoActionWithRetry, and shows the progress dialog until that task ends. The
 * query builds the config URL, sets no-cache headers and credentials, maps unauthorised replies to
 * a readable error, and unwraps a JSON envelope into ESSSettings. The four fields are assigned
 * only by the constructor and are read by the query on the worker thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Forms;
using Newtonsoft.Json;
using SpeechService.Common.Communication.Requests;
using SpeechService.Common.Communication.Responses;
using SpeechService.Common.Settings;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.SpeechLiveServiceCommunication
{
    public class SpeechLiveServiceConnector
    {
        /// <summary>
        /// Base address of the service; trailing slashes are trimmed before "/config" is appended.
        /// </summary>
        private string _serviceUrl;
        /// <summary>
        /// When true, the stored user name and password are not used, and the user name shown in
        /// errors comes from the default network credentials instead.
        /// </summary>
        private bool _useWindowsUserForAuthentication;
        private string _authenticationUserName;
        private string _authenticationPassword;

        public SpeechLiveServiceConnector(string serviceUrl, bool useWindowsUserForAuthentication, string authenticationUserName, string authenticationPassword)
        {
            // Only the URL and the flag go into the trace entry; the user name and password are
            // not logged.
            Trace.LogEnter("SpeechLiveServiceConnector", "SpeechLiveServiceConnector", "serviceUrl: {0}, useWindowsUserForAuthentication: {1}", serviceUrl, useWindowsUserForAuthentication);
            _serviceUrl = serviceUrl;
            _useWindowsUserForAuthentication = useWindowsUserForAuthentication;
            _authenticationUserName = authenticationUserName;
            _authenticationPassword = authenticationPassword;
        }

        /// <summary>
        /// Returns the settings, or null when the query fails; failures are shown in a message box
        /// owned by parentForm rather than thrown. It needs a current synchronization context,
        /// since TaskScheduler.FromCurrentSynchronizationContext throws without one.
        /// </summary>
        public ESSSettings QuerySpeechLiveServicesWithProgress(FrmBase parentForm)
        {
            Trace.LogEnter("SpeechLiveServiceConnector", "QuerySpeechLiveServicesWithProgress");

            // Written by the background task and read only after ShowDialog returns; stays null if
            // the query throws.
            ESSSettings speechLiveServiceConfig = null;

            using(FrmProgressWindow progress = new FrmProgressWindow())
            {
                progress.Text = EMStrings.TitleProgressConnecting;
                progress.ProgressBarStyle = ProgressBarStyle.Marquee;
                // The task body never checks for cancellation, so no cancel button is offered.
                progress.CancelButtonEnabled = false;
                progress.StartPosition = FormStartPosition.CenterParent;

                Task task = new Task(() =>
                {
                    progress.SetProgressLabel(string.Format(EMStrings.TextTryingToConnectTo, _serviceUrl));

                    try
                    {
                        progress.Begin();
                        // The query goes through DoActionWithRetry with a ten-second span; a
                        // TimeoutException that reaches the continuation gets its own message
                        // below.
                        TaskHelper helper = new TaskHelper(null, TimeSpan.FromSeconds(10));

                        speechLiveServiceConfig = helper.DoActionWithRetry(QuerySpeechLiveServiceConfiguration, "QuerySpeechLiveServiceConfiguration");
                    }
                    finally
                    {
                        // End sits in finally so it is called whether the query returns or throws.
                        progress.End();
                    }
                });

                // Runs on the UI context captured here, so the message box is shown on the UI
                // thread while the dialog's message loop is running.
                task.ContinueWith(t =>
                {
                    if(t.IsFaulted)
                    {
                        // t.Exception is an AggregateException; each inner exception is logged and
                        // shown in turn, and returning true marks all of them handled so nothing
                        // is rethrown.
                        t.Exception.Handle(ex =>
                        {
                            Trace.LogError(ex);
                            string message = ex.Message;
                            if(ex is TimeoutException)
                            {
                                message = EMStrings.TextErrorSpeechLiveServiceConnectionTimeout;
                            }
                            MessageBox.Show(parentForm, message, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return true;
                        });
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // The continuation is registered before Start, and ShowDialog blocks here until
                // the window closes.
                task.Start();
                progress.ShowDialog(parentForm);
            }

            return speechLiveServiceConfig;
        }

        /// <summary>
        /// Runs on the worker thread; fills speechLiveServiceConfig through the response callback
        /// and returns it, or throws.
        /// </summary>
        private ESSSettings QuerySpeechLiveServiceConfiguration()
        {
            Trace.LogEnter("SpeechLiveServiceConnector", "QuerySpeechLiveServiceConfiguration");

            // The default of 5 seconds is replaced by the configured value when one is set, so a
            // setting of "12" gives 12.
            int connectionTimeoutSeconds = 5;
            string connectionTimeout = ConfigurationManager.Instance.GetConfigValue(ConfigurationManager.CONFIG_ESS_CONNECTION_TIMEOUT_SECONDS);

            if(!string.IsNullOrEmpty(connectionTimeout))
            {
                int.TryParse(connectionTimeout, out connectionTimeoutSeconds);
            }

            ESSSettings speechLiveServiceConfig = null;
            // Used for the explicit credentials and in the authentication-failure message.
            var authUserName = _useWindowsUserForAuthentication ? CredentialCache.DefaultNetworkCredentials.UserName : _authenticationUserName;

            // TrimEnd removes every trailing slash first, so a base of "svc//" becomes
            // "svc/config".
            WebApiHelper.Get(_serviceUrl.TrimEnd(new[] { '/' }) + "/config",
                connectionTimeoutSeconds,
                _useWindowsUserForAuthentication,
                (request) =>
                {
                    // Both headers ask that the configuration not be served from a cache.
                    request.Headers.Add("Pragma: no-cache");
                    request.Headers.Add("Cache-Control: no-cache");

                    // With Windows authentication no credentials are set here; the flag passed to
                    // WebApiHelper above covers that case.
                    if(!_useWindowsUserForAuthentication)
                    {
                        request.Credentials = new NetworkCredential(authUserName, _authenticationPassword);
                    }

                },
                (ex) =>
                {
                    // A 401 carried by a WebException becomes the authentication-failure message;
                    // every other exception, including other WebExceptions, is rethrown.
                    if(ex is WebException)
                    {
                        WebException we = ex as WebException;
                        if(we.Response != null)
                        {
                            HttpWebResponse response = we.Response as HttpWebResponse;
                            if(response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                throw new Exception(string.Format(EMStrings.TextErrorUserAuthenticationFailure, authUserName));
                            }
                        }
                    }

                    throw ex;
                },
                (response) =>
                {
                    // Any status other than 200 throws, with 401 mapped to the same authentication
                    // message as the error path.
                    if(response.StatusCode != HttpStatusCode.OK)
                    {
                        if(response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new Exception(string.Format(EMStrings.TextErrorUserAuthenticationFailure, authUserName));
                        }
                        else
                        {
                            throw new Exception(string.Format("Failed to query server configuration from the SpeechLive service. Response status code: {0}", response.StatusCode));
                        }
                    }
                    else
                    {
                        using(StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                        {
                            // The body is an envelope whose JsonPayload holds the settings as a
                            // JSON string, so the text is deserialised twice.
                            SpeechServiceResponse r = JsonConvert.DeserializeObject<SpeechServiceResponse>(streamReader.ReadToEnd());

                            speechLiveServiceConfig = JsonConvert.DeserializeObject<ESSSettings>(r.JsonPayload);
                        }
                    }
                }, null);

            return speechLiveServiceConfig;
        }
    }
}
