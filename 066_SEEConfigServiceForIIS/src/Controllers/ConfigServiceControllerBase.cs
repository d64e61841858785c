/*
 * Base for the service's Web API controllers. Both GET actions log their entry and forward to
 * virtual AfterGet overloads, which reply 405 Method Not Allowed unless a subclass overrides the
 * one matching its route. DoActionAfterADAuthentication is the gate that subclasses wrap their
 * work in: it asks the AD helper whether the current user authenticates, runs the supplied
 * delegate only if so, and otherwise replies 401 with a resource reason text.
 */
using ValdeZa.SpeechExec;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace SEEConfigServiceForIIS.Controllers
{
    public abstract class ConfigServiceControllerBase : ApiController
    {
        /// <summary>
        /// Filled by subclass constructors; the master-data controllers add GET here.
        /// </summary>
        protected List<HttpMethod> _AllowedHTTPMethods = new List<HttpMethod>();

        [HttpGet]
        public HttpResponseMessage BaseGet(string id)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("ConfigServiceControllerBase", "BaseGet");

            return AfterGet(id);
        }

        [HttpGet]
        public HttpResponseMessage BaseGet()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("ConfigServiceControllerBase", "BaseGet");

            return AfterGet();
        }

        protected virtual HttpResponseMessage AfterGet()
        {
            return CreateMethodNotAllowedResponse();
        }

        protected virtual HttpResponseMessage AfterGet(string data)
        {
            return CreateMethodNotAllowedResponse();
        }

        internal HttpResponseMessage CreateMethodNotAllowedResponse()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("ConfigServiceControllerBase", "CreateMethodNotAllowedResponse");
            return new HttpResponseMessage(HttpStatusCode.MethodNotAllowed) { ReasonPhrase = "Service: HTTP Method not allowed!" };
        }

        internal HttpResponseMessage DoActionAfterADAuthentication(Func<HttpResponseMessage> action)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("ConfigServiceControllerBase", "DoActionAfterADAuthentication");

            // Authorization using AD
            var adHelper = new Enterprise.ServiceCommon.Authentication.ADAuthenticationHelper();
            // Checked on every call; when it fails the delegate is not invoked at all, so none of
            // its work or exceptions happen for an unauthenticated caller.
            bool userIsAuthorized = adHelper.AuthenticateUser();
            if (!userIsAuthorized)
            {
                return new HttpResponseMessage(HttpStatusCode.Unauthorized) { ReasonPhrase = Properties.Resources.ClientUnauthorizedReason };
            }

            // Perform the requested action
            return action.Invoke();
        }
    }
}
