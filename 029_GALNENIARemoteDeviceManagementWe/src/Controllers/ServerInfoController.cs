/*
 * Answers GET or POST requests on the api/ServerInfo route, with authorization skipped, and
 * returns an OK response whose body holds a title, client and web service version strings, and the
 * database's configured flag and startup error.
 */
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using NLog;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Server;

using GALNENIA.RemoteDeviceManagement.WebService.Logging;

namespace GALNENIA.RemoteDeviceManagement.WebService.Controllers
{
    [RoutePrefix("api/ServerInfo")]
    public class ServerInfoController : ApiController
    {
        [HttpGet, HttpPost, Route("")]
        [AllowAnonymous]
        public HttpResponseMessage ServerInfo()
        {
            // Logs entry through the shared helper before the response is built.
            LogHelpers.Enter(ServerInfoController.logger);
            // The version comes from the assembly that holds this controller, not from the client
            // globals.
            return Request.CreateResponse(HttpStatusCode.OK, new
            {
                title = "Zentevik Remote Device Manager IIS Web Service",
                clientVersion = Globals.ClientVersion.ToString(),
                webServiceVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                databaseConfigured = Database.Configured,
                databaseStartupError = Database.DatabaseStartupError
            });
        }

        private static ILogger logger = LogManager.GetCurrentClassLogger();

    }
}
