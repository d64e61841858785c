/*
 * Wraps one groupware mail message, either to read an incoming item or to compose and send a new
 * one. The constructor that takes a Message copies the subject, body, attachment names,
 * recipients, sender and ID of an unread, undeleted inbox item into fields. The constructor that
 * takes an Account only stores the account; the SendMail overload with arguments then fills the
 * same fields and calls the parameterless SendMail. That method builds a message in the account's
 * work folder, adds the recipients, copies each existing attachment into a fresh temporary folder,
 * attaches it from there, and sends.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using System.IO;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Delivery.GroupWise
{
	public class GWMail
	{
		private GroupwareTypeLibrary.Folder			m_GWWorkfolder;
		private GroupwareTypeLibrary.Account		m_GWAccount;
		private GroupwareTypeLibrary.Messages		m_GWMessages;
		private GroupwareTypeLibrary.Message		m_GWMessage;
		private GroupwareTypeLibrary.Recipients		m_GWRecipients;
		private GroupwareTypeLibrary.Attachments	m_GWAttachments;
		private GroupwareTypeLibrary.Recipient		m_GWRecipient;
		private string m_Subject = "";				// Subject
		private string m_MessageBody = "";			// Messagebody
		private string[] m_TO;
        private string[] m_BC;
        private string[] m_CC;

        private string[] m_AttachmentNames;
		private string m_messageID = "";			// Single GW MessageID, to identify individual Inbox mail items.
		private string m_Sender = "";				// Sender Name
        private bool m_inboxItem;                   // Was message in Inbox?
        /// <summary>
        /// Parent folder for the GUID-named folders that MoveFile creates, one per attachment.
        /// </summary>
        private string m_TempFolder = Path.GetTempPath();
	
		#region Properties

		public string MessageID
		{
			get { return m_messageID; }
			set { m_messageID = value; }
		}

		public string Sender
		{
			get { return m_Sender; }
			set { m_Sender = value; }
		}

		public string[] TO
		{
			get { return m_TO; }
		}

		public string[] BC
		{
			get { return m_BC; }
		}

		public string[] CC
		{
			get { return m_CC; }
		}

		public string[] AttachmentNames
		{
			get { return m_AttachmentNames; }
		}

		public string Subject
		{
			get { return m_Subject; }
		}

		public string MessageBody
		{
			get { return m_MessageBody; }
			set { m_MessageBody = value; }
		}

        public bool InboxItem
        {
            get { return m_inboxItem; }
        }

		#endregion

		/// <summary>
		/// Only the sending path uses the stored account; a GWMail built this way has no message
		/// until SendMail creates one.
		/// </summary>
		public GWMail(GroupwareTypeLibrary.Account gwAccount)
		{
			Trace.LogEnter("GWMail", "GWMail");
			m_GWAccount = gwAccount;
		}
		

		/// <summary>
		/// Reading path: every field stays at its default unless the message is incoming, not
		/// deleted and not yet read, and InboxItem tells the caller which case applied.
		/// </summary>
		public GWMail(GroupwareTypeLibrary.Message gwMessage)
		{
			Trace.LogEnter("GWMail", "GWMail");
			m_GWMessage = gwMessage;
            // Check if message is in inbox, not deleted, and the message wasn't marked as read
            if (m_GWMessage.BoxType == GroupwareTypeLibrary.MessageBoxTypeConstants.egwIncoming && !m_GWMessage.Deleted && !m_GWMessage.Read)
            {
                m_inboxItem = true;
                m_Subject = m_GWMessage.Subject.PlainText;
				// The read flag is captured before the body, attachments and recipients are
				// accessed, so that if that access changes it, the final step can put it back.
				bool reset = m_GWMessage.Read;
                MessageBody = m_GWMessage.BodyText.PlainText;
                // Get attachment names for later detachment of files
                m_GWAttachments = m_GWMessage.Attachments;
				m_AttachmentNames = new string[m_GWAttachments.Count];
				// Groupware collections are indexed from 1, so for Count 3 the loop reads items 1
				// to 3 into slots 0 to 2.
				for(int i=1; i<m_AttachmentNames.Length+1;i++)
				{
					m_AttachmentNames[i-1]=m_GWAttachments.Item(i).DisplayName;
				}
                // Determine recipients
                m_GWRecipients = m_GWMessage.Recipients;
				string to = "";
                string bc = "";
                string cc = "";

                // Recipients whose target type is not To, CC or BC are ignored; each kept name is
                // followed by a pipe as a separator.
                for (int loop = 1; loop < m_GWRecipients.Count + 1; loop++)
                {
                    m_GWRecipient = m_GWRecipients.Item(loop);
                    if (m_GWRecipient.TargetType == GroupwareTypeLibrary.AddressTargetTypeConstants.egwTo)
                        to = to + m_GWRecipient.DisplayName + "|";
                    else if (m_GWRecipient.TargetType == GroupwareTypeLibrary.AddressTargetTypeConstants.egwCC)
                        cc = cc + m_GWRecipient.DisplayName + "|";
                    else if (m_GWRecipient.TargetType == GroupwareTypeLibrary.AddressTargetTypeConstants.egwBC)
                        bc = bc + m_GWRecipient.DisplayName + "|";
                }
                MessageID = m_GWMessage.MessageID;
                GroupwareTypeLibrary.Address sender = m_GWMessage.Sender;
                Sender = sender.DisplayName;
				// Because every name ends with a pipe, "Ann|Bob|" splits into "Ann", "Bob" and a
				// final empty entry, and a type with no recipients yields a single empty entry.
				m_TO = to.Split(Convert.ToChar("|"));
				m_CC = cc.Split(Convert.ToChar("|"));
				m_BC = bc.Split(Convert.ToChar("|"));

				// Only writes the flag back when it actually changed, restoring the value read
				// before the message was accessed.
				if(reset!=m_GWMessage.Read) m_GWMessage.Read = reset;
            }
            else
            {
                // For a non-inbox message TO, CC, BC and AttachmentNames stay null and the strings
                // stay empty.
                m_inboxItem = false;
            }
		}

		/// <summary>
		/// Needs m_GWAccount from the Account constructor and the recipient and attachment arrays
		/// set first; a null array makes its foreach throw, which surfaces as ExGroupWiseException.
		/// </summary>
		internal void SendMail()
		{
			Trace.LogEnter("GWMail", "SendMail");

			try
			{				
				// Compose a new message
				m_GWWorkfolder = m_GWAccount.WorkFolder;
				m_GWMessages = m_GWWorkfolder.Messages;
				m_GWMessage = m_GWMessages.Add("GW.MESSAGES.MAIL");

				// Set subject and body of message
				m_GWMessage.Subject.PlainText = Subject;
				m_GWMessage.BodyText.PlainText = MessageBody;

				m_GWRecipients = m_GWMessage.Recipients;

				// Add recipients
				foreach(string rcpt in TO)
					m_GWMessage.Recipients.Add(rcpt,Type.Missing, GroupwareTypeLibrary.AddressTargetTypeConstants.egwTo);
				foreach(string temp in CC)
					m_GWMessage.Recipients.Add(temp, Type.Missing, GroupwareTypeLibrary.AddressTargetTypeConstants.egwCC);
				foreach(string temp in BC)
					m_GWMessage.Recipients.Add(temp, Type.Missing, GroupwareTypeLibrary.AddressTargetTypeConstants.egwBC);

                m_GWAttachments = m_GWMessage.Attachments;
				// Add attachments
				foreach(string attachment in AttachmentNames)
				{
					if (DirectoryHelper.CommonFastFileExists(attachment, FileExistsCheckMethod.FileExists))
					{
						string mailAttName="";
						string pathName="";
						MoveFile(attachment, ref mailAttName, ref pathName);
						// The attachment is added from the temporary copy, which carries only the
						// bare file name, and its folder is deleted straight after Add.
						m_GWAttachments.Add(mailAttName, GroupwareTypeLibrary.AttachmentTypeConstants.egwFile,Type.Missing);

						// Remove temporary folder
						Directory.Delete(pathName, true);
					}
				}
				m_GWMessage.Send();			
			}
			catch (ExGroupWiseException)
			{
				// Failures that are already ExGroupWiseException pass through unchanged so they
				// are not wrapped and logged twice.
				throw; // rethrow 
			}
			catch(Exception ex)
			{
				// Any other failure is logged once and wrapped, keeping the original as the inner
				// exception.
				ExGroupWiseException exGW = new ExGroupWiseException("SendMail() has failed.", ex);
				Trace.LogError(exGW);
				throw exGW;
			}
		}

		/// <summary>
		/// Creates a new GUID-named folder under the temp path and copies the file into it under
		/// its bare name, so "C:\dict\rec01.dss" becomes "&lt;temp&gt;\&lt;guid&gt;\rec01.dss";
		/// both ref values are returned so the caller can attach the copy and then delete the
		/// folder.
		/// </summary>
		private void MoveFile(string FileName, ref string newFileName, ref string pathName)
		{
			Trace.LogEnter("GWMail", "MoveFile", "{0}, {1}, {2}", FileName, newFileName, pathName);
			// Set up a temporary folder.
			pathName = m_TempFolder + "\\" + Guid.NewGuid().ToString();
			Directory.CreateDirectory(pathName);
			// Strip off location information and construct the new file name.
			string originalFileName = System.IO.Path.GetFileName(FileName);
			newFileName = pathName + "\\" + originalFileName;
			// Copy the original file to its new destination.
			DirectoryHelper.copyFileWithReadOnlyClear(FileName, newFileName);
		}


		/// <summary>
		/// Arguments are stored in the fields first because the parameterless SendMail reads them
		/// back through the properties.
		/// </summary>
		internal void SendMail(string[] TO, string[] BC, string[] CC, string Subject, string MessageBody, string[] AttachmentNames)
		{
			Trace.LogEnter("GWMail", "SendMail", "{0}, {1}", Subject, MessageBody);
			m_TO = TO;
			m_BC = BC;
			m_CC = CC;
			m_AttachmentNames = AttachmentNames;
			m_Subject = Subject;
			m_MessageBody = MessageBody;
			SendMail();
		}
	}
}
