using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using System;

namespace SEEDNSSrServerImpl.FolderWatcher
{
    /// <summary>
    /// Implementation of IDictationSource ... SR Server specific
    /// </summary>
    public class SRServerFolderManager : OfflineRecognitionFolderManager
    {
        /// <summary>
        /// Any error while initialising dictation properties is logged and then rethrown, so the
        /// caller's Initialize fails.
        /// </summary>
        public void Initialize(DictationPropertyControl dictPropController)
        {
            Trace.Log("OfflineRecognitionFolderManager.Initialize");

            try
            {
                InitializeDictationPropertyControl(dictPropController);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }
    }
}
