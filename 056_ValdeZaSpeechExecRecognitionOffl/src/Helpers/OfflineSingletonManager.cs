using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;

namespace ValdeZa.SpeechExec.Recognition.Offline.Helpers
{
    /// <summary>The one background recognizer of the process (created on first use, through the object factory).</summary>
    public static class OfflineSingletonManager
    {
        private static readonly object _lock = new object();
        private static OfflineRecognizerModel _offlineRecognizerModel;

        public static OfflineRecognizerModel OfflineRecognizerModel
        {
            get
            {
                lock (_lock)
                {
                    if (_offlineRecognizerModel == null)
                    {
                        _offlineRecognizerModel = ObjectFactory.GetInstance<OfflineRecognizerModel>(false);
                    }
                    return _offlineRecognizerModel;
                }
            }
        }

        /// <summary>Drops the recognizer (its events are detached), so that the next use creates a new one.</summary>
        public static void Reset()
        {
            lock (_lock)
            {
                if (_offlineRecognizerModel != null)
                {
                    _offlineRecognizerModel.DeinitializeEvents();
                    _offlineRecognizerModel = null;
                }
            }
        }
    }
}
