using System;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.Utility;
using ValdeZa.SpeechExec.Core;
using IDictationProperty = ValdeZa.SpeechExec.DictController.IDictationProperty;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy
{
    /// <summary>
    /// Keeps the dictation history of this process: its entries are written into the dictations and
    /// queued in the history folder that the IHistoryPathStrategy registered with the ObjectFactory names.
    /// </summary>
    public sealed class BackEndHelper
    {
        private static readonly Lazy<BackEndHelper> s_instance = new Lazy<BackEndHelper>(() => new BackEndHelper());
        private readonly Lazy<DictationHistoryManager> m_historyManager;

        private BackEndHelper()
        {
            m_historyManager = new Lazy<DictationHistoryManager>(() =>
            {
                if (!ObjectFactory.ContainsInstance<IHistoryPathStrategy>())
                {
                    throw new ExNotInitialized("No IHistoryPathStrategy has been registered for the dictation history.");
                }
                return new DictationHistoryManager(ObjectFactory.GetInstance<IHistoryPathStrategy>(false));
            });
        }

        public static BackEndHelper I
        {
            get { return s_instance.Value; }
        }

        /// <summary>
        /// Adds a history entry for a dictation that was downloaded from a DPM recorder, unless the dictation
        /// has no DPM download date or its history already has an entry for that download. Returns true when
        /// the entry was added; the caller then saves the dictation's properties.
        /// </summary>
        public bool AddDpmDownloadedDictationInformation(IDictationProperty dictationProperty, string dictationName)
        {
            Trace.LogEnter("BackEndHelper", "AddDpmDownloadedDictationInformation", "{0}", dictationName);

            DateTime downloadDate = dictationProperty.DownloadDate;
            if (downloadDate.Ticks == 0)
            {
                return false;
            }
            foreach (DictationInformation entry in m_historyManager.Value.GetDictationInformation(dictationProperty))
            {
                if (entry.DpmDownloadDate == downloadDate)
                {
                    return false;
                }
            }

            Guid dictationId;
            if (!Guid.TryParse(dictationProperty.DictationId, out dictationId))
            {
                dictationId = Guid.Empty;
            }
            DateTime now = DateTime.Now;
            var info = new DictationInformation(Guid.NewGuid(), dictationId, dictationProperty.LastUserName, dictationProperty.Author,
                dictationProperty.Transcriptionist, dictationProperty.LastUserName, now, now, 0, (byte)enWorklistUserRoleEnum.Author,
                Environment.MachineName, (int)dictationProperty.State, dictationName, dictationProperty.Department,
                dictationProperty.Worktype, dictationProperty.DictationLength, dictationProperty.Priority, dictationProperty.Custom1,
                dictationProperty.Custom2, dictationProperty.Custom3, dictationProperty.Custom4, dictationProperty.Custom5,
                dictationProperty.Comment, downloadDate, (int)dictationProperty.DictationType, null);
            m_historyManager.Value.AddDictationInformation(dictationProperty, info);
            return true;
        }
    }
}
