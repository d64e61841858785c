/*
 * Registers two Web API routes, one taking a blob reference segment under "seeazstorage/" and one
 * for "health". It adds a HeadHandler to the message pipeline and replaces the controller selector
 * with one that maps each route's controller name to its class. The selector builds one descriptor
 * per name up front, and each request looks up the route's "controller" value in that table.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using EMS.Impl.Controllers;
using EMS.Impl.RegionalService;

namespace EMS.Impl
{
    /// <summary>
    /// The mobile service's REST part: the Azure-Blob-style storage of file chunks under
    /// "seeazstorage/" (the StorageAccount address the WCF service hands out) and the health probe
    /// under "health".
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // accessSignature and timeout default to empty strings in the route values.
            config.Routes.MapHttpRoute(
                name: "AzureBlobStorage",
                routeTemplate: "seeazstorage/{fileBlobRef}",
                defaults: new { controller = "AzureBlobStorage", accessSignature = "", timeout = "" });

            config.Routes.MapHttpRoute(
                name: "Health",
                routeTemplate: "health",
                defaults: new { controller = "Health" });

            config.MessageHandlers.Add(new HeadHandler());
            // Each key must equal a route's controller default, because SelectController finds the
            // descriptor by that value.
            config.Services.Replace(typeof(IHttpControllerSelector), new ControllerSelector(config, new Dictionary<string, Type>
            {
                { "AzureBlobStorage", typeof(AzureBlobStorageControllerImpl) },
                { "Health", typeof(HealthControllerImpl) }
            }));
        }

        /// <summary>
        /// The controllers' class names end in "Impl", which Web API's own selector does not look for.
        /// </summary>
        private class ControllerSelector : IHttpControllerSelector
        {
            /// <summary>
            /// Keys compare ignoring case, so "health" and "Health" find the same descriptor.
            /// </summary>
            private readonly Dictionary<string, HttpControllerDescriptor> _Controllers = new Dictionary<string, HttpControllerDescriptor>(StringComparer.OrdinalIgnoreCase);

            public ControllerSelector(HttpConfiguration config, Dictionary<string, Type> controllers)
            {
                foreach (var controller in controllers)
                    _Controllers[controller.Key] = new HttpControllerDescriptor(config, controller.Key, controller.Value);
            }

            public HttpControllerDescriptor SelectController(HttpRequestMessage request)
            {
                if (request.GetRouteData().Values.TryGetValue("controller", out object name) && _Controllers.TryGetValue((string)name, out HttpControllerDescriptor controller))
                    return controller;
                // A request without a "controller" route value, or with an unknown name, gets 404
                // rather than a server error.
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            /// <summary>
            /// This returns the selector's own dictionary, not a copy.
            /// </summary>
            public IDictionary<string, HttpControllerDescriptor> GetControllerMapping() => _Controllers;
        }
    }
}
