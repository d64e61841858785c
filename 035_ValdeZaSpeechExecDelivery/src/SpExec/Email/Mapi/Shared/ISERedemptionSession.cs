using System;

namespace SpExec.Email.Mapi.Shared
{
    /// <summary>
    /// An Extended MAPI session (Outlook, through Redemption), in this process or in the 64-bit mail host; what
    /// crosses between them is serializable.
    /// </summary>
    public interface ISERedemptionSession
    {
        void LogOn(string profileName, string password, bool showDialog, int parentWindowHandle);
        void LogOff();
        void SendMail(SERedemptionSendMailItem mail, string addressPrefix);
        void DeleteMail(string itemId);
        void SaveAttachments(string itemId, string path);
        int GetMessagesCount();
        SERedemptionMailItem GetFirstMailFromDefaultFolder();
        SERedemptionMailItem GetNextMailFromDefaultFolder();
        RecipientList ConvertToOutlookAddresses(string[] toList, string[] ccList, string[] bccList, string prefix);
        RecipientList DisplayAddressBook(int parentWindowHandle, RecipientList currentRecipients, string caption);
    }

    /// <summary>Hands out sessions (the mail host serves it over IPC as "RedemptionFactory").</summary>
    public interface ISERedemptionFactory
    {
        ISERedemptionSession GetNewSession();
    }

    /// <summary>A mail to send.</summary>
    [Serializable]
    public class SERedemptionSendMailItem
    {
        public string Subject { get; set; }
        public string BodyText { get; set; }
        public string[] To { get; set; }
        public string[] Cc { get; set; }
        public string[] Bcc { get; set; }
        public string[] Attachments { get; set; }
    }

    /// <summary>A mail of the inbox, known by its entry ID.</summary>
    [Serializable]
    public class SERedemptionMailItem : SERedemptionSendMailItem
    {
        public SERedemptionMailItem(string id)
        {
            ID = id;
        }

        public string ID { get; }
        public DateTime ReceivedTime { get; set; }
        public string Sender { get; set; }
    }

    /// <summary>The To, Cc and Bcc addresses of a mail.</summary>
    [Serializable]
    public class RecipientList
    {
        public RecipientList(string[] toList, string[] ccList, string[] bccList)
        {
            ToList = toList;
            CcList = ccList;
            BccList = bccList;
        }

        public string[] ToList { get; }
        public string[] CcList { get; }
        public string[] BccList { get; }
    }
}
