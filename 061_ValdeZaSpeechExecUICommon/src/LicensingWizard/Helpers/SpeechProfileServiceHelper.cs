/*
 * Wraps the speech profile web service. Each public method logs its entry and, in most cases, the
 * request's CRI at debug level. It then builds an endpoint URL from SpeechProfileServiceUrl plus
 * one path segment and hands that URL, with a delegate that performs the HTTP call, to
 * ConnectToSpeechProfileServiceAndProcessResponse from ServiceHelperBase. Most calls POST a JSON
 * body and deserialize a typed JSON reply. CheckEmailVerification uses GET with a query parameter,
 * LoginFeedback uses PUT, and ResetPassword keeps only the status code. The class holds no state
 * of its own.
 */
using Flurl;
using Flurl.Http;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class SpeechProfileServiceHelper : ServiceHelperBase
    {
        /// <summary>
        /// Read from registry settings on every access, so a changed setting applies to the next
        /// request. Trailing slashes are trimmed before path segments are appended, and a null or
        /// empty setting falls back to the built-in default address.
        /// </summary>
        private string SpeechProfileServiceUrl
        {
            get
            {
                string configSpeechProfileServiceUrl = CommonRegistrySettings.CommonInstance.SpeechProfileServiceUrl;
                if (!string.IsNullOrEmpty(configSpeechProfileServiceUrl))
                {
                    return configSpeechProfileServiceUrl.TrimEnd('/');
                }
                //default value
                return "https://licensing.example";
            }
        }

        public SpeechProfileServiceHelper()
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(SpeechProfileServiceHelper));
        }

        public async Task<SpeechProfilesResponse> CreateAccountAndActivateLicense(SpeechProfileCreateAccountData createAccountData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(CreateAccountAndActivateLicense));
            Trace.LogDebug($"{nameof(CreateAccountAndActivateLicense)} CRI: {createAccountData.CRI}");
            // POSTs the account data as JSON to the speechprofiles segment and deserializes the
            // reply as a SpeechProfilesResponse.
            return await ConnectToSpeechProfileServiceAndProcessResponse<SpeechProfilesResponse>(SpeechProfileServiceUrl.AppendPathSegment("speechprofiles"),
                async request => await request.PostJsonAsync(createAccountData).ReceiveJson<SpeechProfilesResponse>());
        }

        public async Task<ValidationStatusResponse> CheckEmailVerification(System.Guid pendingVerificationID)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(CheckEmailVerification));
            // No body is sent; the pending ID travels only in the query string, as
            // checkverificationstatus?PendingVerificationID=<guid>.
            return await ConnectToSpeechProfileServiceAndProcessResponse<ValidationStatusResponse>(SpeechProfileServiceUrl.AppendPathSegment("checkverificationstatus").SetQueryParam("PendingVerificationID", pendingVerificationID),
                async request => await request.GetAsync().ReceiveJson<ValidationStatusResponse>());
        }

        public async Task<AppMessagesResponse> GetExpirationWarningMessage(AppMessagesData appMessagesData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(GetExpirationWarningMessage));
            Trace.LogDebug($"{nameof(GetExpirationWarningMessage)} CRI: {appMessagesData.CRI}");
            // Same POST-and-deserialize pattern as account creation, aimed at the appmessages
            // segment.
            return await ConnectToSpeechProfileServiceAndProcessResponse<AppMessagesResponse>(SpeechProfileServiceUrl.AppendPathSegment("appmessages"),
                async request => await request.PostJsonAsync(appMessagesData).ReceiveJson<AppMessagesResponse>());
        }

        public async Task<LoginResponse> Login(SpeechProfileLoginData loginData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(Login));
            Trace.LogDebug($"{nameof(Login)} CRI: {loginData.CRI}");
            return await ConnectToSpeechProfileServiceAndProcessResponse<LoginResponse>(SpeechProfileServiceUrl.AppendPathSegment("login"),
                async request => await request.PostJsonAsync(loginData).ReceiveJson<LoginResponse>());
        }

        public async Task<CommonServiceResult> Ping(SpeechProfilePingData pingData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(Ping));
            Trace.LogDebug($"{nameof(Ping)} CRI: {pingData.CRI}");
            // The delegate replaces a null deserialized body with an empty CommonServiceResult, so
            // the request step itself yields an object rather than null.
            var retVal = await ConnectToSpeechProfileServiceAndProcessResponse<CommonServiceResult>(SpeechProfileServiceUrl.AppendPathSegment("ping"),
                async request => await request.PostJsonAsync(pingData).ReceiveJson<CommonServiceResult>() ?? new CommonServiceResult());
            Trace.Log($"Ping response status code: {retVal.StatusCode}");
            return retVal;
        }

        public async Task<LicenseTransferResponse> TransferLicense(SpeechProfileLoginData transferLicenseData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(TransferLicense));
            Trace.LogDebug($"{nameof(TransferLicense)} CRI: {transferLicenseData.CRI}");
            // Sends the same SpeechProfileLoginData shape that Login uses, but to the
            // licensetransfer segment, and expects a LicenseTransferResponse.
            return await ConnectToSpeechProfileServiceAndProcessResponse<LicenseTransferResponse>(SpeechProfileServiceUrl.AppendPathSegment("licensetransfer"),
                async request => await request.PostJsonAsync(transferLicenseData).ReceiveJson<LicenseTransferResponse>());
        }

        public async Task<CommonServiceResult> ResetPassword(SpeechProfileResetPasswordData resetPasswordData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(ResetPassword));
            Trace.LogDebug($"{nameof(ResetPassword)} CRI: {resetPasswordData.CRI}");
            return await ConnectToSpeechProfileServiceAndProcessResponse<CommonServiceResult>(SpeechProfileServiceUrl.AppendPathSegment("passwordrecovery"),
                async request =>
                {
                    // The response body is never read; the result carries only the HTTP status
                    // code of the POST.
                    var result = await request.PostJsonAsync(resetPasswordData);
                    return new CommonServiceResult() { StatusCode = result.StatusCode };
                });
        }

        public async Task<UserDemographicInfoQueryResponse> UserDemographicInfoQuery(UserDemographicInfoQueryData queryData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(UserDemographicInfoQuery));
            Trace.LogDebug($"{nameof(UserDemographicInfoQuery)} CRI: {queryData.CRI}");
            // Query and update use separate segments; the query returns demographic data, while
            // the update below returns only a CommonServiceResult.
            return await ConnectToSpeechProfileServiceAndProcessResponse<UserDemographicInfoQueryResponse>(SpeechProfileServiceUrl.AppendPathSegment("userdemographicinfoquery"),
                async request => await request.PostJsonAsync(queryData).ReceiveJson<UserDemographicInfoQueryResponse>());
        }

        public async Task<CommonServiceResult> UserDemographicInfoUpdate(UserDemographicInfoUpdateData updateData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(UserDemographicInfoUpdate));
            Trace.LogDebug($"{nameof(UserDemographicInfoUpdate)} CRI: {updateData.CRI}");
            return await ConnectToSpeechProfileServiceAndProcessResponse<CommonServiceResult>(SpeechProfileServiceUrl.AppendPathSegment("userdemographicinfoupdate"),
               async request => await request.PostJsonAsync(updateData).ReceiveJson<CommonServiceResult>());
        }

        public async Task<CommonServiceResult> LoginFeedback(SpeechProfileLoginFeedbackData loginFeedbackData)
        {
            Trace.LogEnter(nameof(SpeechProfileServiceHelper), nameof(LoginFeedback));
            Trace.LogDebug($"{nameof(LoginFeedback)} CRI: {loginFeedbackData.CRI}");
            // Feedback is the only call sent with PUT; the reply is still deserialized as a
            // CommonServiceResult.
            return await ConnectToSpeechProfileServiceAndProcessResponse<CommonServiceResult>(SpeechProfileServiceUrl.AppendPathSegment("loginfeedback"),
               async request => await request.PutJsonAsync(loginFeedbackData).ReceiveJson<CommonServiceResult>());
        }
    }
}
