/*
 * Sends configuration calls to a speech service over HTTP and reports each outcome through a
 * success or a failure callback instead of a return value. Each public method chooses a controller
 * path, an HTTP method, the payload, whether the reply carries a payload and the test flag, then
 * hands them to PerformRequest. PerformRequest creates a Progress<HttpResponseMessage> on the
 * calling thread and starts a Task that runs SendRequest. SendRequest joins _ServiceURL with the
 * path, sends the request, and reports either the response or an error response built from an
 * exception. The Progress handler reads the body and picks the callback, and a 401 also raises
 * UnauthorizedResponseFromServer.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using SpeechService.Common.Communication.Requests;
using SpeechService.Common.Communication.Responses;
using SpeechService.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using SpeechService.Common.Settings;
using SpeechService.Common.Communication.EventHandling;
using SpeechService.Common.Settings.Validation;

namespace SpeechService.Common.Communication
{
    public class CommunicationManager
    {
        /// <summary>
        /// Base service URL. It is not checked until a request is sent, so an empty or whitespace
        /// value ends in the failure callback with UNEXPECTED_ERROR rather than in an exception
        /// from the constructor.
        /// </summary>
        private string _ServiceURL;

        /// <summary>
        /// Raised from the response handler after the failure callback has run, each time the
        /// server answers 401 Unauthorized.
        /// </summary>
        public event EventHandler<UnauthorizedResponseFromServerEventArgs> UnauthorizedResponseFromServer;

        public CommunicationManager(string serviceURL)
        {
            this._ServiceURL = serviceURL;
        }

        #region Get Settings

        /// <summary>
        /// GET sends no body, so the new ESSSettings() only fixes the generic type. The reply's
        /// JsonPayload is deserialized into ESSSettings for the success callback.
        /// </summary>
        public void GetESSSettings(Action<ESSSettings> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.GET_ESS_CONFIGURATION_SETTINGS, HttpMethod.Get, new ESSSettings(), SuccessCallback, true, FailedCallback);
        }

        #endregion

        #region Database Settings

        /// <summary>
        /// The reply is not deserialized, so on success the callback receives
        /// default(DatabaseConnectionSettings).
        /// </summary>
        public void SaveDatabaseSettings(DatabaseConnectionSettings databseSettings, Action<DatabaseConnectionSettings> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.PUT_SAVE_DATABASE_CONNECTION_SETTINGS, HttpMethod.Put, databseSettings, SuccessCallback, false, FailedCallback);
        }

        /// <summary>
        /// testOnly true sets TestOnly in the request envelope, and the reply's payload is
        /// deserialized as a ValidationResult.
        /// </summary>
        public void TestDatabaseSettings(DatabaseConnectionSettings databseSettings, Action<ValidationResult> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.POST_TEST_DATABASE_CONNECTION_SETTINGS, HttpMethod.Post, databseSettings, SuccessCallback, true, FailedCallback, true);
        }

        #endregion

        #region Speechlive Accounts

        /// <summary>
        /// Add, edit and disconnect share one path and differ in the HTTP method used: POST, PUT
        /// and DELETE.
        /// </summary>
        public void AddSpeechLiveAccount(SpeechLiveAccount speechLiveAccount, Action<SpeechLiveAccount> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.POST_ADD_SPPECHLIVE_ACCOUNT, HttpMethod.Post, speechLiveAccount, SuccessCallback, true, FailedCallback);
        }

        public void EditSpeechLiveAccount(SpeechLiveAccount speechLiveAccount, Action<SpeechLiveAccount> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.PUT_EDIT_SPPECHLIVE_ACCOUNT, HttpMethod.Put, speechLiveAccount, SuccessCallback, true, FailedCallback);
        }

        /// <summary>
        /// DELETE still carries the serialized account as its body. No payload is expected back, so
        /// the callback gets default(SpeechLiveAccount).
        /// </summary>
        public void DisconnectSpeechLiveAccount(SpeechLiveAccount speechLiveAccount, Action<SpeechLiveAccount> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.DELETE_DISCONNECT_SPPECHLIVE_ACCOUNT, HttpMethod.Delete, speechLiveAccount, SuccessCallback, false, FailedCallback);
        }

        #endregion

        #region SEE Root Settings

        public void SaveSEERoot(SEERootSettings seeRootSettings, Action<SEERootSettings> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.PUT_SAVE_SEEROOT, HttpMethod.Put, seeRootSettings, SuccessCallback, false, FailedCallback);
        }

        #endregion

        #region Service Settings

        public void SaveServiceSettings(ServiceSettings serviceSettings, Action<ServiceSettings> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.PUT_SAVE_SERVICE_SETTINGS, HttpMethod.Put, serviceSettings, SuccessCallback, false, FailedCallback);
        }

        #endregion

        #region SMTP Settings

        /// <summary>
        /// Unlike the other save methods here, this one expects the saved settings back as a
        /// payload.
        /// </summary>
        public void SaveSMTPSettings(SMTPServerSettings smtpSettings, Action<SMTPServerSettings> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.PUT_SAVE_SMTP_SETTINGS, HttpMethod.Put, smtpSettings, SuccessCallback, true, FailedCallback);
        }

        public void TestSMTPSettings(SMTPServerSettings smtpSettings, Action<ValidationResult> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.POST_TEST_SMTP_SETTINGS, HttpMethod.Post, smtpSettings, SuccessCallback, true, FailedCallback, true);
        }

        #endregion

        #region Email Notification Settings
        public void AddNewAdminEmail(AdminEmailRecipient adminEmailRecipient, Action<AdminEmailRecipient> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.POST_ADD_NEW_EMAIL_ADDRESS, HttpMethod.Post, adminEmailRecipient, SuccessCallback, true, FailedCallback);
        }

        /// <summary>
        /// Uses the add-address path with DELETE. No payload is expected, so on success the string
        /// callback receives null.
        /// </summary>
        public void DeleteAdminEmail(AdminEmailRecipient adminEmailRecipient, Action<String> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.POST_ADD_NEW_EMAIL_ADDRESS, HttpMethod.Delete, adminEmailRecipient, SuccessCallback, false, FailedCallback);
        }

        /// <summary>
        /// No payload is read, so on success the string callback receives null.
        /// </summary>
        public void SetEmailNotificationSimpleSettings(EmailNotificationSimpleSettings settings, Action<string> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback)
        {
            PerformRequest(ControllerPathConstants.PUT_SAVE_EMAILSETTINGS, HttpMethod.Put, settings, SuccessCallback, false, FailedCallback);
        }
                  

        #endregion

        #region Private methods

        /// <summary>
        /// T is the request payload type and T2 the reply payload type. The Progress is created
        /// here, before the task starts, so its handler is posted to the synchronization context
        /// current on the caller's thread, such as a UI thread, or to the thread pool when there is
        /// none. The task is not awaited, so this returns before the request is sent. The catch
        /// covers only this setup, since SendRequest handles its own failures.
        /// </summary>
        private void PerformRequest<T, T2>(string ContollerPath, HttpMethod method, T objectForRequest, Action<T2> SuccessCallback, bool HasExpectedReturnObject, Action<SpeechServiceErrorResponse> FailedCallback, bool testOnly = false)
        {
            try
            {
                var progress = CreateProgressForResponseHandling<T2>(SuccessCallback, FailedCallback, HasExpectedReturnObject);
                Task task = new Task(() => { SendRequest<T>(ContollerPath, method, objectForRequest, progress, FailedCallback, testOnly); });
                task.Start();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }

        private Progress<HttpResponseMessage> CreateProgressForResponseHandling<T>(Action<T> SuccessCallback, Action<SpeechServiceErrorResponse> FailedCallback, bool HasExpectedReturnObject)
        {
            return new Progress<HttpResponseMessage>
                            (async (HttpResponseMessage httpResponse) =>
                            {
                                // The body is read before the status check because both branches
                                // need it.
                                string result = await httpResponse.Content.ReadAsStringAsync();

                                if (httpResponse.IsSuccessStatusCode)
                                {
                                    if (HasExpectedReturnObject == true)
                                    {
                                        // Parsing takes two steps: the body is parsed as a
                                        // SpeechServiceResponse envelope, then its JsonPayload
                                        // string is parsed into T. A payload problem goes to the
                                        // failure callback with the error from
                                        // GetDeserializedPayload.
                                        var deserializeResult = JsonConvert.DeserializeObject<SpeechServiceResponse>(result).GetDeserializedPayload<T>();

                                        if (deserializeResult.DeserializationSuccessful)
                                        {
                                            SuccessCallback?.Invoke(deserializeResult.DeserializedJsonPayload);
                                        }
                                        else
                                        {
                                            FailedCallback?.Invoke(deserializeResult.ErrorResponse);
                                        }
                                    }
                                    else
                                    {
                                        // Without an expected payload, success carries default(T),
                                        // for example null for a string callback.
                                        SuccessCallback?.Invoke(default(T));
                                    }
                                }
                                else
                                {
                                    // The request has been processed but some problem occurred (e.g validation)
                                        if ((int)httpResponse.StatusCode == (int)CustomHttpStatusCode.RequestProcessedButProblemOccurred)
                                        {
                                            // The custom status marks a body that is itself a
                                            // SpeechServiceErrorResponse. SendRequest uses the
                                            // same status for exceptions, so those arrive here
                                            // with UNEXPECTED_ERROR and the exception message.
                                            var errorResponse = JsonConvert.DeserializeObject<SpeechServiceErrorResponse>(result);
                                            if (errorResponse.ErrorCode == (int)SpeechServiceCommonConfigurationErrorCodes.VALIDATION_ERROR)
                                            {
                                                // For VALIDATION_ERROR the same text is parsed again
                                                // as the validation subtype, which keeps the
                                                // serialized ValidationResult in its JsonPayload for
                                                // the failure callback.
                                                errorResponse = JsonConvert.DeserializeObject<SpeechServiceErrorWithValidationInfoResponse>(result);
                                            }

                                           FailedCallback?.Invoke(errorResponse);
                                        }
                                        else
                                        {
                                            // Any other failing status, such as 404 or 500, has no
                                            // parsed body, so an error is built from the status
                                            // and the reason phrase alone.
                                            var errorResponse = CreateSpeechServiceErrorResponseFromHTTPResponse(httpResponse);

                                            // We had some error with the request (e.g authentication error)
                                            FailedCallback?.Invoke(errorResponse);

                                            // The event fires after the failure callback, so
                                            // handlers of both see a 401 in that order.
                                            if (httpResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                                            {
                                                UnauthorizedResponseFromServer?.Invoke(this, new UnauthorizedResponseFromServerEventArgs());
                                            }
                                        }
                                }
                            });
        }

        /// <summary>
        /// 401 maps to AUTHENTICATION_ERROR and every other status to UNKNOWN_ERROR, with the
        /// reason phrase as the text. For example, a 404 gives UNKNOWN_ERROR with the server's
        /// phrase, typically "Not Found".
        /// </summary>
        private SpeechServiceErrorResponse CreateSpeechServiceErrorResponseFromHTTPResponse(HttpResponseMessage httpResponse)
        {
            SpeechServiceCommonConfigurationErrorCodes errorCode = SpeechServiceCommonConfigurationErrorCodes.UNKNOWN_ERROR;

            if (httpResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                errorCode = SpeechServiceCommonConfigurationErrorCodes.AUTHENTICATION_ERROR;
            }

            var errorResponse = new SpeechServiceErrorResponse(errorCode, httpResponse.ReasonPhrase); 
            return errorResponse;
        }

        /// <summary>
        /// Runs inside the task started by PerformRequest. Building the URL, creating the request
        /// and the blocking send through CommunicationPerformer all sit in one try. Any exception
        /// from them, including the UriFormatException from GetFullRequestPath, is therefore
        /// reported to the progress as an error response instead of escaping the task.
        /// </summary>
        private void SendRequest<T>(string controllerPath, HttpMethod method, T content, IProgress<HttpResponseMessage> progress, Action<SpeechServiceErrorResponse> FailedCallbackForExceptionHandling, bool testOnly = false)
        {
            Trace.LogEnter("CommunicationManager", "SendRequest");

            HttpResponseMessage httpResponse = new HttpResponseMessage();

            try
            {
                HttpRequestMessage request = ObjectFactory.GetInstance<RequestFactory>(true).CreateRequest(GetFullRequestPath(controllerPath), method, content, testOnly);

                var communicationPerformer = ObjectFactory.GetInstance<CommunicationPerformer>(false);

                httpResponse= communicationPerformer.PerformRequest(request);

                // Report posts the response to the handler built in
                // CreateProgressForResponseHandling, which runs asynchronously on its captured
                // context.
                progress.Report(httpResponse);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                
                if (progress != null)
                {
                    progress.Report(CreateHttpResponseMessageForException(ex));
                }
                else
                {
                    Trace.LogError("Progress is NULL, failed to report response!");
                }
            }
        }

        private string GetFullRequestPath(string controllerPath)
        {
            // An empty or whitespace part throws here; SendRequest catches it and the failure
            // callback receives the message.
            if (string.IsNullOrWhiteSpace(this._ServiceURL) || string.IsNullOrWhiteSpace(controllerPath))
            {
                throw new UriFormatException($"Invalid request URI: BaseUri: {this._ServiceURL} ControllerPath: {controllerPath}");
            }
            else
            {
                return $"{GetTrimmedURL(_ServiceURL)}/{GetTrimmedURL(controllerPath)}";
            }
        }

        /// <summary>
        /// Whitespace is trimmed first, then every leading and trailing '/' or '\'. For example, "
        /// //config/db/ " becomes "config/db".
        /// </summary>
        private string GetTrimmedURL(string url)
        {
            char[] charsToTrim = { '\\', '/' };
            return url.Trim().TrimStart(charsToTrim).TrimEnd(charsToTrim);
        }

        /// <summary>
        /// Wraps the exception message in an UNEXPECTED_ERROR body under the custom status code, so
        /// the handler takes its deserializing error branch. Because the status is not 401, the
        /// unauthorized event is not raised.
        /// </summary>
        private HttpResponseMessage CreateHttpResponseMessageForException(Exception ex)
        {
            var errorResponse = new SpeechServiceErrorResponse(SpeechServiceCommonConfigurationErrorCodes.UNEXPECTED_ERROR, ex.Message);
            return new HttpResponseMessage((System.Net.HttpStatusCode)CustomHttpStatusCode.RequestProcessedButProblemOccurred) { Content = new StringContent(JsonConvert.SerializeObject(errorResponse)) };
        }

        #endregion
    }
}
