// Stand-in for the Redemption library's MAPI objects (Interop.Redemption) and for the Outlook install it needs: the
// Outlook application class is found by its ProgID, but there is no MAPI profile to log on to, so RDOSession.Logon
// refuses (MAPI_E_LOGON_FAILED) and a session never reaches a store. The other objects are the interfaces the
// delivery calls.
using System;
using System.Runtime.InteropServices;

namespace Redemption
{
    public enum rdoDefaultFolders { olFolderOutbox = 4, olFolderInbox = 6 }

    public enum rdoMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public enum rdoAttachmentType { olByValue = 1 }

    public enum redDeleteFlags { dfSoftDelete = 0, dfMoveToDeletedItems = 1 }

    /// <summary>Outlook's application class, by which a program sees that Outlook is installed.</summary>
    [ComVisible(true), ProgId("Outlook.Application")]
    public class OutlookApplication
    {
    }

    public class RDOSession
    {
        /// <summary>The MAPI error of a refused logon.</summary>
        public const int MAPI_E_LOGON_FAILED = unchecked((int)0x80040111);
        /// <summary>The MAPI error of a call on a session that isn't logged on.</summary>
        public const int MAPI_E_NOT_INITIALIZED = unchecked((int)0x80040605);

        public bool LoggedOn { get; private set; }

        /// <summary>Refuses: no MAPI profile (and no Outlook) is on this machine.</summary>
        public void Logon(object profileName, object password, object showDialog, object newSession, object parentWindow, object noMailbox)
        {
            throw new COMException("The MAPI logon to profile '" + profileName + "' was refused: no Outlook profile is on this machine.", MAPI_E_LOGON_FAILED);
        }

        public void Logoff()
        {
            LoggedOn = false;
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType) => throw NotLoggedOn();

        public RDOMail GetMessageFromID(string entryId, object storeId, object flags) => throw NotLoggedOn();

        public RDOAddressBook AddressBook => throw NotLoggedOn();

        private static COMException NotLoggedOn()
        {
            return new COMException("The MAPI session is not logged on.", MAPI_E_NOT_INITIALIZED);
        }
    }

    public interface RDOFolder
    {
        RDOItems Items { get; }
        string StoreID { get; }
    }

    public interface RDOItems
    {
        int Count { get; }
        RDOMail Add(object type);
        RDOMail GetFirst();
        RDOMail GetNext();
    }

    public interface RDOMail
    {
        string EntryID { get; }
        DateTime ReceivedTime { get; }
        string Subject { get; set; }
        string Body { get; set; }
        RDOAddressEntry Sender { get; }
        RDORecipients Recipients { get; }
        RDOAttachments Attachments { get; }
        void Send();
        void Delete(object flags = null);
    }

    public interface RDORecipients
    {
        int Count { get; }
        RDORecipient Add(object name);
        RDORecipient Item(object index);
    }

    public interface IRDORecipient
    {
        bool Resolve(object showDialog, object parentWindow);
    }

    public interface RDORecipient : IRDORecipient
    {
        string Name { get; set; }
        string Address { get; }
        string EntryID { get; }
        int Type { get; set; }
        RDOAddressEntry AddressEntry { get; }
        void Delete();
    }

    public interface RDOAttachments
    {
        int Count { get; }
        RDOAttachment Add(object source, object type, object position, object displayName);
        RDOAttachment Item(object index);
    }

    public interface RDOAttachment
    {
        rdoAttachmentType Type { get; }
        string FileName { get; }
        string PathName { get; }
        void SaveAsFile(string path);
    }

    public interface RDOAddressBook
    {
        RDOAddressList DefaultAddressList { get; }
        RDORecipients ShowAddressBook(object recipients, object title, object oneAddress, object forceResolution,
            object recipientLists, object toLabel, object ccLabel, object bccLabel, object parentWindow);
    }

    public interface RDOAddressList
    {
        RDOAddressEntries AddressEntries { get; }
    }

    public interface RDOAddressEntries
    {
        int Count { get; }
        RDOAddressEntry Item(object index);
    }

    public interface RDOAddressEntry
    {
        string Name { get; }
        string Address { get; }
        string SMTPAddress { get; }
    }
}
