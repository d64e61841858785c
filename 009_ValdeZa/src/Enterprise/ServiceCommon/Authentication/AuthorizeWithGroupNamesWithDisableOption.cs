using System;
using System.Configuration;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Controllers;
using ValdeZa.SpeechExec;

namespace Enterprise.ServiceCommon.Authentication
{
    /// <summary>
    /// Lets a request through when the caller is in one of the Windows groups listed (separated by
    /// ',' or ';') in the appSettings value named by groupNamesSettingKey, or when the appSettings
    /// value named by disableSettingKey is "true".
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class AuthorizeWithGroupNamesWithDisableOption : AuthorizeAttribute
    {
        private readonly string _GroupNamesSettingKey;
        private readonly string _DisableSettingKey;

        public AuthorizeWithGroupNamesWithDisableOption(string groupNamesSettingKey, string disableSettingKey)
        {
            _GroupNamesSettingKey = groupNamesSettingKey;
            _DisableSettingKey = disableSettingKey;
        }

        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            Trace.LogEnter("AuthorizeWithGroupNamesWithDisableOption", "IsAuthorized");

            if (bool.TryParse(ConfigurationManager.AppSettings[_DisableSettingKey], out bool disabled) && disabled)
            {
                return true;
            }

            var principal = actionContext.ControllerContext.RequestContext.Principal;
            if (principal == null || principal.Identity == null || !principal.Identity.IsAuthenticated)
            {
                return false;
            }

            string[] groups = (ConfigurationManager.AppSettings[_GroupNamesSettingKey] ?? "")
                .Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .ToArray();
            return groups.Any(principal.IsInRole);
        }
    }
}
