/*
 * Defines the string keys that name stored settings. Each key is an area, a dot and a setting
 * name, and names ending in Seconds or Minutes carry that unit in the key itself.
 */
namespace SpeechService.Common.Settings
{
    public static class ESSSettingIDs
    {
        /// <summary>
        /// Service keys cover the root folder, the allowance switches and the recall grace period.
        /// </summary>
        public const string SEERootFullFolderSpec = "Service.SEERootFullFolderSpec";
        public const string AllowTranscriptionService = "Service.AllowTranscriptionService";        
        public const string AllowTranscriptionServiceMultiSpeaker = "Service.AllowTranscriptionServiceMultiSpeaker";
        public const string AllowNDEVSr = "Service.AllowNDEVSr";
        public const string NDEVSrLanguageAllowances = "Service.NDEVSrLanguageAllowances";
        public const string DictationRecallGracePeriodMinutes = "Service.DictationRecallGracePeriodMinutes";
        public const string AttachReceivedButNotAttachableDocumentToEmailSentToAdmin = "Emailing.AttachReceivedButNotAttachableDocumentToEmailSentToAdmin";
        public const string IsErrorEmailNotificationsEnabled = "Emailing.IsErrorEmailNotificationsEnabled";
        public const string AdminEmailList = "Emailing.AdminEmailList";
        public const string SMTPServerSettings = "Emailing.SMTPServerSettings";
        public const string SpeechLiveAccounts = "Accounts.SpeechLiveAccounts";
        /// <summary>
        /// A C# name with an underscore maps to a key with a dot in that place, so
        /// SpeechLive_ConnectionTimeoutSeconds holds "SpeechLive.ConnectionTimeoutSeconds".
        /// </summary>
        public const string SpeechLive_ConnectionTimeoutSeconds = "SpeechLive.ConnectionTimeoutSeconds";
        public const string SpeechLive_TestBrokerUrl = "SpeechLive.TestBrokerUrl";
        public const string LiveAccountCacheUpdater_ProcessDelaySeconds = "LiveAccountCacheUpdater.ProcessDelaySeconds";
        /// <summary>
        /// The upload and download processors use the same three key suffixes, while the state
        /// refresh processor has a delay and a maximum batch size instead.
        /// </summary>
        public const string UploadQueueProcessor_ProcessDelaySeconds = "UploadQueueProcessor.ProcessDelaySeconds";
        public const string UploadQueueProcessor_LastUpdateTimeoutMinutes = "UploadQueueProcessor.LastUpdateTimeoutMinutes";
        public const string UploadQueueProcessor_MaxNumberOfThreads = "UploadQueueProcessor.MaxNumberOfThreads";
        public const string DownloadQueueProcessor_ProcessDelaySeconds = "DownloadQueueProcessor.ProcessDelaySeconds";
        public const string DownloadQueueProcessor_LastUpdateTimeoutMinutes = "DownloadQueueProcessor.LastUpdateTimeoutMinutes";
        public const string DownloadQueueProcessor_MaxNumberOfThreads = "DownloadQueueProcessor.MaxNumberOfThreads";
        public const string StateRefreshProcessor_ProcessDelaySeconds = "StateRefreshProcessor.ProcessDelaySeconds";
        public const string StateRefreshProcessor_MaxBatchSize = "StateRefreshProcessor.MaxBatchSize";
        public const string SpeechLiveServiceConnector_UserName = "SpeechLiveServiceConnector.UserName";
    }
}
