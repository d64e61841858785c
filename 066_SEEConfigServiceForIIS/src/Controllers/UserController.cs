/*
 * Serves per-role user configuration: GET returns the SEE root files the user needs as a package,
 * and POST takes an uploaded settings document and synchronizes it into the user's central
 * configuration. Both actions wrap their work in a lambda run through the base class AD gate. A
 * UserNotAuthorizedToStartApplication raised inside becomes 410 Gone, and any other exception
 * becomes 500. The private workers check the SEE root with TestHelper and pass a non-OK result
 * through unchanged. They then build a GroupSettingsManager for the Windows user and the SEERoot
 * app setting and hand off to UserHelper.
 */
using Enterprise.ServiceCommon.Authentication;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;
using SEEConfigServiceForIIS.Helpers;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace SEEConfigServiceForIIS.Controllers
{
    public class UserController : ConfigServiceControllerBase
    {
        [HttpGet]
        public HttpResponseMessage Get([FromUri] int userRole)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("UserController", "Get", "userRole: {0}", userRole);

            // The lambda captures userRole and defers the work, so nothing is read or built unless
            // authentication succeeds.
            Func<HttpResponseMessage> action = () => GetUserConfiguration(userRole);

            try
            {
                return DoActionAfterADAuthentication(action);
            }
            catch (Exception e)
            {
                ValdeZa.SpeechExec.Trace.LogError(e);

                // UserNotAuthorizedToStartApplication()
                if (e is UserNotAuthorizedToStartApplication)
                {
                    // This 410 shares its reason text with UserHelper's replies for a user with no
                    // central configuration, so clients see one answer for both cases.
                    return new HttpResponseMessage(HttpStatusCode.Gone) { ReasonPhrase = Properties.Resources.UserNotBelongToGroupReason };
                }

                // 500
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }
        }

        [HttpPost]
        public HttpResponseMessage Post([FromUri] int userRole)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("UserController", "Post", "userRole: {0}", userRole);

            Func<HttpResponseMessage> action = () => SetUserConfiguration(userRole);

            try
            {
                return DoActionAfterADAuthentication(action);
            }
            catch (Exception e)
            {
                ValdeZa.SpeechExec.Trace.LogError(e);

                // UserNotAuthorizedToStartApplication()
                if (e is UserNotAuthorizedToStartApplication)
                {
                    return new HttpResponseMessage(HttpStatusCode.Gone) { ReasonPhrase = Properties.Resources.UserNotBelongToGroupReason };
                }

                // 500
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }

        }

        private HttpResponseMessage GetUserConfiguration(int userRole)
        {
            var validateSeeInRootResponse = new TestHelper().ValidateSEERoot(); 

            if (validateSeeInRootResponse.StatusCode != HttpStatusCode.OK)
            {
                return validateSeeInRootResponse;
            }

            var userHelper = new UserHelper();

            var userName = new ADAuthenticationHelper().GetWindowsUserName();
            // Read from the application settings; a missing key yields null, which is passed on as
            // the root directory.
            var seeRootDir = ConfigurationManager.AppSettings["SEERoot"];
            GroupSettingsManager groupSettingsManager = userHelper.SetupGroupSettingsManager(userRole, userName, seeRootDir);
            return userHelper.ZipNeededSEERootFiles(userRole, userName, groupSettingsManager);
        }

        private HttpResponseMessage SetUserConfiguration(int userRole)
        {
            Stream requestStream;
            // The body is read and validated before the SEE root check, so a malformed upload gets
            // 400 even when the root is not usable; the bare catch maps any failure here,
            // including a failed read, to 400.
            try
            {
                requestStream = ReadRequestStream();

                ValdeZa.SpeechExec.Common.SystemSettings.SettingsValidator.validateStreamWithExceptions(requestStream); 
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest) { ReasonPhrase = Properties.Resources.UserXmlContentInvalidReason };
            }

            var validateSeeInRootResponse = new TestHelper().ValidateSEERoot();
            if (validateSeeInRootResponse.StatusCode != HttpStatusCode.OK)
            {
                return validateSeeInRootResponse;
            }

            var userHelper = new UserHelper();

            var userName = new ADAuthenticationHelper().GetWindowsUserName();
            var seeRootDir = ConfigurationManager.AppSettings["SEERoot"];
            GroupSettingsManager groupSettingsManager = userHelper.SetupGroupSettingsManager(userRole, userName, seeRootDir);
            return userHelper.SynchronizeToRemote(userRole, userName, seeRootDir, groupSettingsManager, requestStream);
        }

        private Stream ReadRequestStream()
        {
            // Blocks until the content stream is available; a failure surfaces when Wait throws
            // and is turned into 400 by the caller.
            var task = Request.Content.ReadAsStreamAsync();
            task.Wait();
            return task.Result;
        }
    }
}
