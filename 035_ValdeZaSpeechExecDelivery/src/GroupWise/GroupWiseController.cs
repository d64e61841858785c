/*
 * Drives a groupware client session for delivery: it creates the application object, logs in with
 * the stored user name and password, and then sends mail, reads and deletes inbox messages, saves
 * attachments and looks up address book entries. Most public operations call Login on demand, so a
 * caller can skip Initialize and Login, while Deinitialize drops the session and the next call
 * logs in again. Inbox operations rerun the same incoming-box filter each time and look messages
 * up by ID in the result. GetInboxContent caches its result in m_gwMailHash, and DeleteMessage
 * removes deleted IDs from that cache. Each failure is logged and rethrown as ExGroupWiseException
 * with the cause inside.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Delivery.GroupWise
{
    public class GroupWiseController
	{
		#region GroupWise declarations
		private GroupwareTypeLibrary.Application2Class m_gwApplication;
		private GroupwareTypeLibrary.Account m_gwAccount;
		private GroupwareTypeLibrary.Attachments m_gwAttachments;
		private GroupwareTypeLibrary.Attachment m_gwAttachment;
		private GroupwareTypeLibrary.MessageList m_gwMessages;
		private GroupwareTypeLibrary.Message m_gwMessage;
		private GroupwareTypeLibrary.Folder m_gwCurrentFolder;
		#endregion
		#region GWController declarations
		/// <summary>
		/// Filter expression passed to FindMessages, wrapped in parentheses, that selects messages
		/// whose box type is incoming.
		/// </summary>
		private static readonly string FilterIncoming = " BOX_TYPE = INCOMING ";
		/// <summary>
		/// Set by Initialize and Login and cleared together by Deinitialize; most operations test
		/// m_LoggedIn before calling Login, but SendMail tests m_gwAccount instead.
		/// </summary>
		private bool m_Initialized = false;
		private bool m_LoggedIn = false;
		public bool LoggedIn
		{
			get	{ return m_LoggedIn; }
		}
        public GroupwareTypeLibrary.Account GWAccount
        {
            get { return m_gwAccount; }
        }
		private string m_password = "";
		public string Username
		{
			get { return m_username; }
			set { m_username = value; }
		}
		public string Password
		{
			get { return m_password; }
			set { m_password = value; }
		}
		private string m_username = "";
		/// <summary>
		/// Holds the most recent GetInboxContent result so that DeleteMessage can drop a deleted
		/// message from it.
		/// </summary>
		private GWMailHash m_gwMailHash;
		#endregion
		#region GroupWise controller address book declarations
		private GroupwareTypeLibrary.AddressBooks m_gwAddressBooks;
		private GroupwareTypeLibrary.AddressBook m_gwAddressBook;
		private GroupwareTypeLibrary.AddressBookEntries m_gwAddressBookEntries;
		private GroupwareTypeLibrary.AddressBookEntry m_gwAddressBookEntry;
		#endregion

		/// <summary>
		/// Default constructor for the GroupWise controller
		/// </summary>
		public GroupWiseController()
		{
			Trace.LogEnter("GroupWiseController", "GroupWise");
		}

		
		/// <summary>
		/// The Initialize method creates an instance of the GroupWise client-server panel.
		/// </summary>
		public void Initialize()
		{
			Trace.LogEnter("GroupWiseController", "Initialize");
			try
			{
				// The application object is created only once; repeated calls leave an existing
				// instance in place.
				if(m_gwApplication==null)
				{ 
					m_gwApplication = new GroupwareTypeLibrary.Application2Class();
					m_Initialized = true; 
				}
			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("Initialize() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}

		public bool GroupWiseInstalled()
		{
			Trace.LogEnter("GroupWiseController", "GroupWiseInstalled");
            try
            {
                // Looks up the local-server path registered under this class ID; a missing key
                // means the method returns false.
                Microsoft.Win32.RegistryKey myKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\{11A1CCE0-D6EE-11CE-AFA5-00608C79BC42}\LocalServer32");
                if (myKey == null) return false;
                string myKeyValue = (string)myKey.GetValue("");
                // Returns true only when the registered path contains "GRPWISE.EXE", compared
                // case-sensitively.
                if (myKeyValue.IndexOf("GRPWISE.EXE") > -1) return true;
                else return false;
            }
            catch (Exception ex)
            {
                ExGroupWiseException exGW = new ExGroupWiseException("GroupWiseInstalled() has failed.", ex);
                Trace.LogError(exGW);
                throw exGW;
            }
		}

        #region Login/logout
        /// <summary>
        /// The Login method set up a connection to the groupwise server
        /// </summary>
        public void Login()
        {
            Trace.LogEnter("GroupWiseController", "Login");
            try
            {
                // Login creates the application object if needed, so callers don't have to call
                // Initialize first.
                if (!m_Initialized) Initialize();
                string strUserName = Username;
                string strPassword = Password;
                m_gwAccount = m_gwApplication.Login(strUserName, Type.Missing, strPassword, Type.Missing, Type.Missing);
                m_LoggedIn = true;
            }
            catch (Exception ex)
            {
                ExGroupWiseException exGW = new ExGroupWiseException("Login() has failed.", ex);
                Trace.LogError(exGW);
                throw exGW;
            }
        }

        /// <summary>
        /// The Deinitialize method destroys the GroupWise client-server panel.
        /// </summary>
        public void Deinitialize()
        {
            Trace.LogEnter("GroupWiseController", "Deinitialize");
            try
            {
                // Only drops the references and resets both flags, so the next operation that
                // checks them logs in again with a new application object.
                m_gwAccount = null;
                m_gwApplication = null;
                m_Initialized = false;
                m_LoggedIn = false;
            }
            catch (Exception ex)
            {
                ExGroupWiseException exGW = new ExGroupWiseException("Deinitialize() has failed.", ex);
                Trace.LogError(exGW);
                throw exGW;
            }
        }
        #endregion


        internal GroupwareTypeLibrary.AddressBook GetAddressBook(int BookNumber)
		{
			Trace.LogEnter("GroupWiseController", "GetAddressBook", "{0}", BookNumber);
			try
			{
				// Needs a logged-in account because nothing here calls Login; BookNumber goes
				// straight to the 1-based Item call.
				return m_gwAccount.AddressBooks.Item(BookNumber);
			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("GetAddressBook() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}


		public void SendMail(string[] TO, string[] BC, string[] CC, string Subject, string MessageBody, string[] AttachmentNames)
		{
			Trace.LogEnter("GroupWiseController", "SendMail", "{0}, {1}", Subject, MessageBody);
			try
			{
				// Logs in only when there is no account yet; any failure, including an
				// ExGroupWiseException from GWMail, is wrapped again here.
				if(m_gwAccount==null) { Login(); }
				GWMail gwMail = new GWMail(m_gwAccount);
				gwMail.SendMail(TO, BC, CC, Subject, MessageBody, AttachmentNames);
			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("SendMail() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}


		public int GetInboxCount()
		{
			Trace.LogEnter("GroupWiseController", "GetInboxCount");
			try
			{
				if(!m_LoggedIn) Login();
				m_gwCurrentFolder = m_gwAccount.MailBox;
				// Counts every message that matches the incoming filter, read or unread.
				m_gwMessages = m_gwCurrentFolder.FindMessages("( " + FilterIncoming + " )");
                return m_gwMessages.Count;
			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("GetInboxCount() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}

		
		public GWMailHash GetInboxContent()
		{
			Trace.LogEnter("GroupWiseController", "GetInboxContent");
			try
			{
				if(!m_LoggedIn) Login();
				m_gwMailHash = new GWMailHash();
				m_gwCurrentFolder = m_gwAccount.MailBox;
				m_gwMessages = m_gwCurrentFolder.FindMessages("( " + FilterIncoming + " )");
				// Iterates the 1-based list; unlike GetInboxCount, GWMail keeps only unread,
				// undeleted items.
				for(int msgCount = 1;msgCount<m_gwMessages.Count+1;msgCount++)
                {
                    try
                    {
                        m_gwMessage = m_gwMessages.Item(msgCount);
                        GWMail newMail = new GWMail(m_gwMessage);
                    // Hashtable.Add throws on a duplicate message ID, which the inner catch
                    // absorbs, so only the first message with that ID is kept.
                    if (newMail.InboxItem) m_gwMailHash.Add(newMail.MessageID, newMail);
                    }
                    catch (Exception ex)
                    {
                        // A failure on one message is written to the console and skipped, so the
                        // remaining messages are still collected.
                        Console.Out.WriteLine(ex.Message);
                    }
				}
				return m_gwMailHash;

			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("GetInboxContent() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}


		public void DeleteMessage(string MessageID)
		{
			Trace.LogEnter("GroupWiseController", "DeleteMessage", "{0}", MessageID);
			try
			{
				if(!m_LoggedIn) Login();
				m_gwCurrentFolder = m_gwAccount.MailBox;
				m_gwMessages = m_gwCurrentFolder.FindMessages("( " + FilterIncoming + " )");
				// The message is looked up by its ID within the incoming list, so an ID outside
				// that list makes the lookup fail and the failure is wrapped.
				m_gwMessage = m_gwMessages.Item(MessageID);
				m_gwMessage.Delete();
				// The cache exists only after GetInboxContent has run, and GWMailHash.Remove
				// ignores IDs it does not hold.
				if (m_gwMailHash != null) m_gwMailHash.Remove(MessageID);
			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("DeleteMessage() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}


		public void DetachFiles(string MessageID, string DestinationFolder)
		{
			Trace.LogEnter("GroupWiseController", "DetachFiles", "{0}, {1}", MessageID, DestinationFolder);
			try
			{
				if(!m_LoggedIn) Login();
				m_gwCurrentFolder = m_gwAccount.MailBox;
				m_gwMessages = m_gwCurrentFolder.FindMessages("( " + FilterIncoming + " )");
				m_gwMessage = m_gwMessages.Item(MessageID);
				m_gwAttachments = m_gwMessage.Attachments;
				// Saves every attachment except the "Mime.822" part that IsRelevantFile filters
				// out.
				for(int attCount = 1;attCount<m_gwAttachments.Count+1;attCount++)
				{
					m_gwAttachment = m_gwAttachments.Item(attCount);
					if (IsRelevantFile(m_gwAttachment.fileName))
					{
						// A null path means the name could not be used safely, and that attachment
						// is skipped.
						string targetPath = GetAttachmentTargetPath(DestinationFolder, m_gwAttachment.fileName);
						if (targetPath != null)
							m_gwAttachment.Save(targetPath);
					}
				}
			}
			catch(Exception ex)
			{
				ExGroupWiseException exGW = new ExGroupWiseException("DetachFiles() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}


		private static string GetAttachmentTargetPath(string destinationFolder, string fileName)
		{
			string name = Path.GetFileName(fileName);
			// Path.GetFileName drops any directory part, so "..\x.wav" saves as "x.wav" in the
			// destination, while a name that reduces to "", "." or ".." gives null.
			if (string.IsNullOrEmpty(name) || name == "." || name == "..") return null;
			return destinationFolder + "\\" + name;
		}


		private bool IsRelevantFile(string fileName)
		{
			Trace.LogEnter("GroupWiseController", "IsRelevantFile", "{0}", fileName);

            try
			{
                // Only the exact, case-sensitive name "Mime" with extension ".822" is excluded;
                // "mime.822" still counts as relevant.
                if (Path.GetExtension(fileName).Equals(".822") && Path.GetFileNameWithoutExtension(fileName).Equals("Mime")) return false;
                return true;
			}
			catch
			{
				// Any exception while parsing the name, for example a null file name making Equals
				// throw, marks the file as not relevant.
				return false;
			}
		}

        internal GroupwareTypeLibrary.AddressBookEntry GetAddressByEmailAddress(string _emailAddress)
        {
            Trace.LogEnter("GroupWiseController", "GetAddressByEmailAddress", "{0}", _emailAddress);
            try
            {
                if (!m_LoggedIn) Login();

                m_gwAddressBooks = m_gwAccount.AddressBooks;

                // Scans every address book in order and each of its entries, returning the first
                // entry whose e-mail address matches exactly and case-sensitively.
                for (int loop = 1; loop < m_gwAddressBooks.Count + 1; loop++)
                {
                    m_gwAddressBook = m_gwAddressBooks.Item(loop);
                    m_gwAddressBookEntries = m_gwAddressBook.AddressBookEntries;

                    for (int loop2 = 1; loop2 < m_gwAddressBookEntries.Count + 1; loop2++)
                    {
                        m_gwAddressBookEntry = m_gwAddressBookEntries.Item(loop2);
                        if (m_gwAddressBookEntry.EMailAddress.Equals(_emailAddress)) 
                        {
                            return m_gwAddressBookEntry; 
                        }
                    }
                }
                // Null means no book holds a matching entry.
                return null;
            }
            catch (Exception ex)
            {
                ExGroupWiseException exGW = new ExGroupWiseException("GetAddressByEmailAddress() has failed.", ex);
                Trace.LogError(exGW);
                throw exGW;
            }
        }
	}
}
