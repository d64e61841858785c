// Stand-in for SEESpKitSrServerImpl.SRSSpeechKitServerMain, the SpeechKit (cloud) engine server of the SR service; no SpeechKit engine is here.
using System;
using SEESRServerCommon.Server;

namespace SEESpKitSrServerImpl
{
    public class SRSSpeechKitServerMain : ISRServiceFunctionality
    {
        /// <summary>There is no SpeechKit engine on this machine, so the server cannot start.</summary>
        public void Start()
        {
            throw new InvalidOperationException("No SpeechKit engine server is installed on this machine.");
        }

        public void Stop()
        {
        }
    }
}
