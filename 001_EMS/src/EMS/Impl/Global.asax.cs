using System;
using System.Web.Http;
using EMS.Impl.Authentication;
using EMS.Impl.Controllers.BackEnd;
using EMS.Impl.Helpers;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory;
using ValdeZa.SpeechExec.Core;

namespace EMS.Impl
{
    /// <summary>
    /// The mobile service's web application: the WCF services come from their .svc files, the blob
    /// storage and health controllers from WebApiConfig.
    /// </summary>
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // One tracker of the clients' devices and one history folder for the whole service.
            ObjectFactory.GetInstance<ClientSessionTracker>(true);
            ObjectFactory.RegisterInstance<IHistoryPathStrategy>(new EMSTempRootHistoryPathStrategy());
            try
            {
                ObjectFactory.GetInstance<ConfigurationHelper>(true);
            }
            catch (Exception ex)
            {
                // Each call reads web.config again and reports the invalid setting to its client.
                ValdeZa.SpeechExec.Trace.LogError(ex);
            }

            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
