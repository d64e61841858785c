/*
 * Exposes a parameterless GET that runs TestHelper's master-data settings validation. Access is
 * gated twice: by the class attribute, which takes from the named settings the allowed AD groups
 * and a switch that can turn that check off, and by the base class AD authentication. Any
 * exception is logged and becomes a 500.
 */
using Enterprise.ServiceCommon.Authentication;
using ValdeZa.SpeechExec;
using SEEConfigServiceForIIS.Helpers;
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace SEEConfigServiceForIIS.Controllers.MasterData
{
    [AuthorizeWithGroupNamesWithDisableOption("MasterData.TestingRoutes.AuthorizedADGroups", "MasterData.TestingRoutes.DisableAuthorization")]
    public class MasterDataTestController : ConfigServiceControllerBase
    {
        public MasterDataTestController()
        {
            _AllowedHTTPMethods.Add(HttpMethod.Get);
        }

        protected override HttpResponseMessage AfterGet()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("MasterDataTestController", "AfterGet");
            try
            {
                return DoActionAfterADAuthentication(new TestHelper().ValidateMasterDataSettings);
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }
        }
    }
}
