using System;

namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.Utility
{
    /// <summary>
    /// One entry of a dictation's history: who did what to the dictation, when, and its properties at that time.
    /// Entries are told apart by their UniqueId.
    /// </summary>
    public class DictationInformation
    {
        public DictationInformation(Guid uniqueId, Guid dictationId, string userName, string authorName, string transcriptionistName,
            string lastUserName, DateTime beginTime, DateTime endTime, int onlineTime, byte roleId, string computerName, int state,
            string fileName, string department, string workType, int dictationLength, int priority, string custom1, string custom2,
            string custom3, string custom4, string custom5, string comments, DateTime dpmDownloadDate, int dictationType,
            string dictationSubType)
        {
            UniqueId = uniqueId;
            DictationId = dictationId;
            UserName = userName;
            AuthorName = authorName;
            TranscriptionistName = transcriptionistName;
            LastUserName = lastUserName;
            BeginTime = beginTime;
            EndTime = endTime;
            OnlineTime = onlineTime;
            RoleId = roleId;
            ComputerName = computerName;
            State = state;
            FileName = fileName;
            Department = department;
            WorkType = workType;
            DictationLength = dictationLength;
            Priority = priority;
            Custom1 = custom1;
            Custom2 = custom2;
            Custom3 = custom3;
            Custom4 = custom4;
            Custom5 = custom5;
            Comments = comments;
            DpmDownloadDate = dpmDownloadDate;
            DictationType = dictationType;
            DictationSubType = dictationSubType;
        }

        public Guid UniqueId { get; }
        public Guid DictationId { get; }
        public string UserName { get; }
        public string AuthorName { get; }
        public string TranscriptionistName { get; }
        public string LastUserName { get; }
        public DateTime BeginTime { get; }
        public DateTime EndTime { get; }
        public int OnlineTime { get; }
        public byte RoleId { get; }
        public string ComputerName { get; }
        public int State { get; }
        public string FileName { get; }
        public string Department { get; }
        public string WorkType { get; }
        public int DictationLength { get; }
        public int Priority { get; }
        public string Custom1 { get; }
        public string Custom2 { get; }
        public string Custom3 { get; }
        public string Custom4 { get; }
        public string Custom5 { get; }
        public string Comments { get; }
        public DateTime DpmDownloadDate { get; }
        public int DictationType { get; }
        public string DictationSubType { get; }

        public override bool Equals(object obj)
        {
            var other = obj as DictationInformation;
            return other != null && other.UniqueId == UniqueId;
        }

        public override int GetHashCode()
        {
            return UniqueId.GetHashCode();
        }
    }
}
