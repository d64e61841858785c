/*
 * Picks the server implementation for the engine type reported by SREngineSelector. It returns
 * null for any type other than Dragon or SpeechKit, so callers must check the result.
 */
using System.Diagnostics.CodeAnalysis;

namespace SEESRServiceExe
{
    public class SRServiceFactory
    {
        public SEESRServerCommon.Server.ISRServiceFunctionality CreateSRService()
        {
            var srSelector = new SEESRServerCommon.Server.Helpers.SREngineSelector();
            var recognizerType = srSelector.GetSREngineType();

            switch (recognizerType)
            {
                case SpeechExec.Recognition.Common.Enums.RecognizerType.Dragon:
                    return new SEEDNSSrServerImpl.SRSServerMain(10000u);

                case SpeechExec.Recognition.Common.Enums.RecognizerType.SpeechKit:
                    return new SEESpKitSrServerImpl.SRSSpeechKitServerMain();

                default:
                    // Both SEESRService.OnStart and Program.Main treat null as a reason not to
                    // start.
                    return null;
            }
        }
    }
}
