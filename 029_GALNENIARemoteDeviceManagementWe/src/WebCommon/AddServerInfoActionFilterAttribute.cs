using GALNENIA.RemoteDeviceManagement.Common;
using System.Web.Http.Filters;

namespace GALNENIA.RemoteDeviceManagement.WebService.WebCommon
{
    public class AddServerInfoActionFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(HttpActionExecutedContext context)
        {
            // in some cases the response is not initialized
            // because in that case the underlaying exepctions could not be sent back to the client exception filter could add some info
            if (context.Response != null)
            {
                context.Response.Headers.Add("X-PRDM-ServerVersion", Globals.ClientVersion.ToString(4));
            }
        }
    }
}
