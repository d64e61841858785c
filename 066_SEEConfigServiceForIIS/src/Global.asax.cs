/*
 * Registers the Web API configuration from WebApiConfig once, when the application starts.
 */
using System.Web.Http;

namespace SEEConfigServiceForIIS
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
