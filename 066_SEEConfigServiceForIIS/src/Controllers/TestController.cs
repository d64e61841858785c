/*
 * Defines TestResult, a string holder for one test step's id, result and description, and a
 * controller whose parameterless GET runs TestHelper's SEE root validation behind the base class
 * AD authentication, logging any exception and replying 500.
 */
using ValdeZa.SpeechExec;
using SEEConfigServiceForIIS.Helpers;
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace SEEConfigServiceForIIS.Controllers
{
    public class TestResult
    {
        public string StepID { get; set; }
        public string StepResult { get; set; }
        public string StepDescription { get; set; }
    }

    public class TestController : ConfigServiceControllerBase
    {
        protected override HttpResponseMessage AfterGet()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("TestController","AfterGet");
            try
            {
                return DoActionAfterADAuthentication(new TestHelper().ValidateSEERoot);
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }
        }
    }
}
