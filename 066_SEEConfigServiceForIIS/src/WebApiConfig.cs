/*
 * Registers attribute routes first, then four convention routes that are tried in the order
 * listed, with the first match winning.
 */
using System.Web.Http;

namespace SEEConfigServiceForIIS
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            // Listed before the generic routes so that masterdata/testconfig reaches
            // MasterDataTest instead of matching {controller}/testconfig with the controller
            // "masterdata".
            config.Routes.MapHttpRoute(
                name: "MasterDataTestApi",
                routeTemplate: "masterdata/testconfig",
                defaults: new { controller = "MasterDataTest"}
            );

            config.Routes.MapHttpRoute(
                name: "MasterDataItemsApi",
                routeTemplate: "masterdata/dataitems/{id}",
                defaults: new { controller = "MasterDataItems", id = RouteParameter.Optional }
            );

            config.Routes.MapHttpRoute(
                name: "UserApi",
                routeTemplate: "{controller}"
            );

            config.Routes.MapHttpRoute(
                name: "TestApi",
                routeTemplate: "{controller}/testconfig"
            );
        }
    }
}
