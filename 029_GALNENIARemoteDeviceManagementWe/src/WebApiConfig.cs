/*
 * Registers the global filters and attribute routing for every controller. Global action filters
 * run their pre-action hooks in the order added here, so a blocked request waits before the
 * communication logger writes its request line.
 */
using System.Web.Http;
using GALNENIA.RemoteDeviceManagement.WebService.WebCommon;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;


namespace GALNENIA.RemoteDeviceManagement.WebService
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Filters.Add(new BlockIncomingRequestFilterAttribute());
            config.Filters.Add(new AddServerInfoActionFilterAttribute());
            config.Filters.Add(new ExceptionResponseConverterFilterAttribute());
            config.Filters.Add(new HttpCommunicationLoggerFilterAttribute());

            // Web API routes
            config.MapHttpAttributeRoutes();
        }
    }
}
