/*
 * Holds two plain settings: an on/off flag and a maximum retry count.
 */
namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class AutoRequeueSettingData
    {
        public bool IsEnabled { get; set; }
        public int MaxRetryCount { get; set; }
    }
}
