/*
 * Subclass that passes root path and user name unchanged to SEERootSettingsRetriever.
 */
using Enterprise.ServiceCommon.Authentication;

namespace EMS.Impl.Helpers
{
    public class EMSSEERootSettingsRetriever : SEERootSettingsRetriever
    {
        public EMSSEERootSettingsRetriever(string seeRoot, string userName)
            : base(seeRoot, userName)
        {

        }
    }
}
