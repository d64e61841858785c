/*
 * Sends and receives mail through the Domino COM objects, and keeps its two settings, a password
 * and a sender address, as XML rows in a settings table. Connect fills the session, mail database
 * and inbox fields that every other override reads, so they rely on it having run first. Receiving
 * walks the inbox with the m_oCurrentDocument cursor: PrepareReceiving puts it on the first
 * document, AlreadyReceived and ReceiveMail move it forward, and EndReceiving clears it. Each
 * message is known by its NoteID, which DeleteMail and SaveAttachments use to find the document
 * again. Settings round-trip through the paired XML2Settings and Settings2XML helpers, which use
 * the same table and column names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Domino;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Delivery.PlugInUIs;
using SpeechExec.Core.UI.WinForms.Forms;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// Plugin for sending and receiving email using Lotus Notes
    /// </summary>
    public class NotesPlugIn : MailPlugIn
    {
        #region Private constants
        /////////////////////////////////////////////////////
        // Use these contants to read/write settngs (XML) from/to the datatable
        private const string NOTES_PLUGINSETTINGS_TABLENAME = "tblNotesSettings";
        /// <summary>
        /// Column captions of the settings table; the reader and the writer must use the same ones
        /// or the values will not be found on load.
        /// </summary>
        private const string NOTES_PLUGINSETTINGS_IDCOLUMNCAPTION = "colNotesSettingId";
        private const string NOTES_PLUGINSETTINGS_VALUECOLUMNCAPTION = "colNotesSettingValue";

        /// <summary>
        /// Row ids under which each setting is stored in the settings table.
        /// </summary>
        private const string SETTINGS_PASSWORD = "Password";
        private const string SETTINGS_SENDERADDRESS = "SenderAddress";
        #endregion


        #region Private vars
        /// <summary>
        /// Active settings. They are replaced as a whole by XML2Settings(string) and read by
        /// Connect (password) and SendMail (sender address).
        /// </summary>
        private SNotesSettings m_oNotesSettings;
        /// <summary>
        /// Filled by Connect and set back to null by Disconnect; DoDisplayAddressBook reads the
        /// session's address books from it.
        /// </summary>
        private NotesSession m_oSession;
        private NotesDatabase m_oMailDatabase;
        /// <summary>
        /// Inbox view that the receive cursor walks and GetNumberOfMails counts.
        /// </summary>
        private NotesView m_oInbox;
        /// <summary>
        /// Receive cursor. Null means there are no more documents, and both AlreadyReceived and
        /// ReceiveMail then return false.
        /// </summary>
        private NotesDocument m_oCurrentDocument;
        #endregion

        #region Public types
        /// <summary>
        /// Value type held in a mutable field, so the properties below write straight into
        /// m_oNotesSettings.
        /// </summary>
        public struct SNotesSettings
        {
            public string sPassword;
            public string sSenderAddress;
        };
        #endregion

        #region Public properties
        /// <summary>
        /// The password set here is the one Connect passes to the session's Initialize call.
        /// </summary>
        public string Password { get { return m_oNotesSettings.sPassword; } set { m_oNotesSettings.sPassword = value; } }
        public string SenderAddress { get { return m_oNotesSettings.sSenderAddress; } set { m_oNotesSettings.sSenderAddress = value; } }
        #endregion

        #region Public methods
        /// <summary>
        /// Constructor without parameters
        /// </summary>
        public NotesPlugIn()
        {
            // Starts with empty settings and no connection; the session fields stay null until
            // Connect runs.
            Trace.LogEnter("NotesPlugIn", "NotesPlugIn");
            m_oNotesSettings.sPassword = "";
            m_oNotesSettings.sSenderAddress = "";

            m_oSession = null;
            m_oMailDatabase = null;
            m_oInbox = null;
        }


        /// <summary>
        /// Display settings dialog (includes NotesSender account and NotesSender password)
        /// Settings are read from and stored in NotesSettings struct.
        /// </summary>
        /// <param name="bEnableSendSpecificSettings">true to enable send specific settings</param>
        /// <param name="rsSettingsAsXML">settings as XML (updated value when return value is DialogResult OK)</param>
        /// <param name="rbClosedWithOK">true if closed with OK or Cancel otherwise</param>
        public override void DisplaySettingsDialog(System.Windows.Forms.IWin32Window owner, bool bEnableSendSpecificSettings, ref string rsSettingsAsXML, ref bool rbClosedWithOK)
        {
            Trace.LogEnter("NotesPlugIn", "DisplaySettingsDialog", "{0}, {1}",
                bEnableSendSpecificSettings, rbClosedWithOK);

            // Locks on the instance, the same lock SendMail takes, so the dialog and a send do not
            // run at the same time.
            lock (this)
            {
                NotesSettingsDialog settingsDialog = new NotesSettingsDialog();
                // Works on a local copy, so the plug-in's active settings are not changed; only
                // the XML string passed in is updated.
                SNotesSettings oLocalNotesSettings = new SNotesSettings();

                // Parses the caller's XML. A parse failure comes back as an ExInternalError before
                // the dialog is shown.
                XML2Settings(rsSettingsAsXML, ref oLocalNotesSettings);

                // display values in dialog
                settingsDialog.Sender = oLocalNotesSettings.sSenderAddress;
                settingsDialog.Password = oLocalNotesSettings.sPassword;

                // On Cancel, rsSettingsAsXML keeps the value it came in with.
                if (settingsDialog.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                {
                    oLocalNotesSettings.sSenderAddress = settingsDialog.Sender;
                    oLocalNotesSettings.sPassword = settingsDialog.Password;
                    // Writes the edited values back as a complete XML document in the same table
                    // layout.
                    Settings2XML(oLocalNotesSettings, ref rsSettingsAsXML);
                    rbClosedWithOK = true;
                }
                else
                {
                    rbClosedWithOK = false;
                }
            }
        }
        #endregion

        #region Private overrides
        /// <summary>
        /// Connect to the Notes session and mail database
        /// </summary>
        /// <param name="bForSending">true if we're connecting for sending or false if we're connecting for receiving</param>
        protected override void Connect(bool bForSending)
        {
            Trace.LogEnter("NotesPlugIn", "Connect", "{0}", bForSending);
            // Sending and receiving open the same connection; the flag is only logged.
            Connect();
        }

        /// <summary>
        /// Virtual so that a derived class can replace how the connection is opened.
        /// </summary>
        protected virtual void Connect()
        {
            Trace.LogEnter("NotesPlugIn", "Connect");

            try
            {
                // Each call creates a fresh session and replaces any earlier references held in
                // the fields.
                m_oSession = new NotesSession();
                // The stored password unlocks the session, so XML2Settings must have loaded it
                // before this call.
                m_oSession.Initialize(m_oNotesSettings.sPassword);

                // Opens the mail database from the session's database directory; SendMail creates
                // documents in it and DeleteMail and SaveAttachments look documents up in it.
                m_oMailDatabase = m_oSession.GetDbDirectory("").OpenMailDatabase();

                // The inbox view is the source for the receive cursor and for the mail count.
                m_oInbox = m_oMailDatabase.GetView("($Inbox)");
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // This COM error is turned into an ExLotusNotesException with the
                // missing-component message; the COM exception is kept as its inner exception.
                if (ex.ErrorCode == unchecked((int)0x80040154)) // REGDB_E_CLASSNOTREG
                {
                    string sComponentName = "Lotus notes plugin";
                    throw new ExLotusNotesException(String.Format(CommonErrorStrings.SPX_E_MISSINGCOMPONENT, sComponentName), ex);
                }
                else // Other COM Error
                {
                    // Any other COM error is rethrown unchanged, with its stack kept.
                    throw;
                }
            }
        }
        /// <summary>
        /// Disconnect from the Notes session and mail database
        /// </summary>
        protected override void Disconnect()
        {
            Trace.LogEnter("NotesPlugIn", "Disconnect");

            // Only drops the references. Any method that uses these fields needs Connect to run
            // again first.
            m_oInbox = null;
            m_oMailDatabase = null;
            m_oSession = null;
        }

        
        /// <summary>
        /// Send email
        /// </summary>
        /// <param name="a_oTemplate">mail template</param>
        protected override void SendMail(MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("NotesPlugIn", "SendMail");
            
            lock (this)
            {
                // The mail is built as a new document in the mail database.
                NotesDocument oDoc = m_oMailDatabase.CreateDocument();
                // Keeps a copy of the sent message in the mail database.
                oDoc.SaveMessageOnSend = true;
                // Memo is the form that makes the document an ordinary mail message.
                oDoc.AppendItemValue("Form", "Memo");
                oDoc.AppendItemValue("From", SenderAddress);
                // To, Cc and Bcc are passed as arrays, so each becomes an item with several
                // values.
                oDoc.AppendItemValue("SendTo", a_oTemplate.To);
                oDoc.AppendItemValue("CopyTo", a_oTemplate.Cc);
                oDoc.AppendItemValue("BlindCopyTo", a_oTemplate.Bcc);
                oDoc.AppendItemValue("Subject", a_oTemplate.Subject);

                NotesRichTextItem oBody = oDoc.CreateRichTextItem("Body");
                oBody.AppendText(a_oTemplate.BodyText);
                // Adds a line break after the body text, so the attachments embedded next follow
                // on their own line.
                oBody.AddNewLine(1, true);

                foreach (string sAttachment in a_oTemplate.Attachments)
                {
                    // Each path in Attachments is embedded as a file attachment inside the
                    // rich-text body.
                    oBody.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", sAttachment, "Attachment");
                }

                object oAttachMissing = "";
                // The false argument sends the mail without attaching the form to it.
                oDoc.Send(false, ref oAttachMissing);
            }
        }

        /// <summary>
        /// Prepare to receive emails
        /// </summary>
        protected override void PrepareReceiving()
        {
            Trace.LogEnter("NotesPlugIn", "PrepareReceiving");

            // On an empty inbox the cursor is null, and the receive methods report that there is
            // nothing to read.
            m_oCurrentDocument = m_oInbox.GetFirstDocument();
        }

        /// <summary>
        /// Check if email has already been received
        /// </summary>
        /// <param name="a_oMsgId">returned msgId</param>
        /// <returns>true if email already received</returns>
        protected override bool AlreadyReceived(out object a_oMsgId)
        {
            Trace.LogEnter("NotesPlugIn", "AlreadyReceived");

            // Set to null first, so the out value is defined on the early return and when reading
            // the id fails.
            a_oMsgId = null;

            if (m_oCurrentDocument == null)
            {
                return false;
            }


            bool bAlreadyReceived = false;
            try
            {
                Trace.Log("m_oCurrentDocument.NoteID START");
                // The NoteID is the message id that is stored and later passed to DeleteMail and
                // SaveAttachments.
                a_oMsgId = m_oCurrentDocument.NoteID;
                Trace.Log("m_oCurrentDocument.NoteID END");
                
                // The check uses the plug-in id "PlugInNotes", the same id ReceiveMail stamps on
                // its templates.
                bAlreadyReceived = CheckIfAlreadyReceived("PlugInNotes", a_oMsgId as string);
                // The cursor moves on only for a document that was already received; otherwise it
                // stays put so that ReceiveMail reads this same document next.
                if (bAlreadyReceived)
                {
                    try
                    {
                        m_oCurrentDocument = m_oInbox.GetNextDocument(m_oCurrentDocument);
                    }
                    catch 
                    {
                        // If the cursor cannot be moved, it is cleared, which ends the iteration.
                        m_oCurrentDocument = null;
                    }
                }
            }
            catch
            {
                // If the id cannot be read or checked, the method returns false and the cursor
                // stays where it is, so the document is treated as not yet received.
                return false;
            }

            return bAlreadyReceived;
        }

        /// <summary>
        /// Receive email
        /// </summary>
        /// <param name="a_oTemplate">returned template</param>
        protected override bool ReceiveMail(out MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("NotesPlugIn", "ReceiveMail");

            // initialize a_oTemplate
            a_oTemplate = null;

            if (m_oCurrentDocument == null)
            {
                return false;
            }

            // Records whether the cursor has already moved, so the catch block moves it only if
            // that step was not reached.
            bool bCallToGetNextDocumenetSucceeded = false;

            try
            {
                // A new template is filled only from this document; fields with no source here get
                // fixed values.
                a_oTemplate = new MailTemplateClass();
                a_oTemplate.PlugInId = "PlugInNotes";
                a_oTemplate.TemplateType = enTemplateType.nReceive;
                a_oTemplate.MessageType = enMsgTypes.nUnknown;
                a_oTemplate.TemplateType = enTemplateType.nReceive;
                a_oTemplate.DictationFile = "";

                Trace.Log("get sender START");
                // GetItemValue returns an array of values, and the first one is taken. The as cast
                // gives null when that value is not a string.
                a_oTemplate.Sender = ((Array)m_oCurrentDocument.GetItemValue("From")).GetValue(0) as string;
                Trace.Log("get sender END");

                a_oTemplate.Subject = ((Array)m_oCurrentDocument.GetItemValue("Subject")).GetValue(0) as string;
                Trace.Log("get subject END");
                // This is the plain first value of Body; it is replaced below by formatted text
                // when the body is rich text with embedded objects.
                a_oTemplate.BodyText = ((Array)m_oCurrentDocument.GetItemValue("Body")).GetValue(0) as string;
                Trace.Log("get body END");

                Array aRecipients;
                int iRecCount = 0;

                // TO Names:
                Trace.Log("get sendto START");
                aRecipients = ((Array)m_oCurrentDocument.GetItemValue("SendTo"));
                Trace.Log("get sendto END");
                // The array is sized to the item's value count. The foreach casts each value to
                // string, and a value of another type throws, which the catch handles.
                a_oTemplate.To = new string[aRecipients.Length];
                foreach (string sTo in aRecipients)
                {
                    a_oTemplate.To[iRecCount++] = sTo;
                }
                
                // The index is reset so that the Cc array is filled from position 0.
                iRecCount = 0;
                // CC Names:
                Trace.Log("get copyto START");
                aRecipients = ((Array)m_oCurrentDocument.GetItemValue("CopyTo"));
                Trace.Log("get copyto END");
                a_oTemplate.Cc = new string[aRecipients.Length];
                foreach (string sCc in aRecipients)
                {
                    a_oTemplate.Cc[iRecCount++] = sCc;
                }

                // Get Attachments
                a_oTemplate.Attachments = new string[0];
                // Attachment names are collected only for documents that report embedded objects;
                // otherwise Attachments stays an empty array.
                if (m_oCurrentDocument.HasEmbedded)
                {
                    Trace.Log("GetFirstItem(Body) START");
                    NotesItem oItem = m_oCurrentDocument.GetFirstItem("Body");
                    Trace.Log("GetFirstItem(Body) END");
                    // Embedded objects are read only when Body is a rich-text item.
                    if (oItem.type == IT_TYPE.RICHTEXT)
                    {
                        Trace.Log("cast oItem START");
                        NotesRichTextItem oRTItem = (NotesRichTextItem)oItem;
                        Trace.Log("cast oItem END");
                        Trace.Log("cast oRTItem.GetFormattedText START");
                        // The first argument strips tabs and 512 is the line length used for the
                        // plain-text version. A null result keeps the body read earlier.
                        string formattedtext = oRTItem.GetFormattedText(true, 512);
                        Trace.Log("cast oRTItem.GetFormattedText END");
                        if (formattedtext != null)
                        {
                            a_oTemplate.BodyText = formattedtext;
                        }
                        iRecCount = 0;

                        // EmbeddedObjects can come back as null or Missing when there are none,
                        // and in that case Attachments stays empty.
                        if ((oRTItem.EmbeddedObjects != null) && (oRTItem.EmbeddedObjects != System.Reflection.Missing.Value))
                        {
                            Trace.Log("extract oRTItem.EmbeddedObjects START");
                            // The recipient array variable is reused to hold the embedded objects.
                            aRecipients = ((Array)oRTItem.EmbeddedObjects);
                            Trace.Log("extract oRTItem.EmbeddedObjects END");
                            a_oTemplate.Attachments = new string[aRecipients.Length];
                            Trace.Log("loop over oRTItem.EmbeddedObjects START");
                            foreach (NotesEmbeddedObject oEmbeddedObject in aRecipients)
                            {
                                // Only the names are recorded here; SaveAttachments extracts the
                                // files later, using the message id.
                                a_oTemplate.Attachments[iRecCount++] = oEmbeddedObject.Name;
                            }
                            Trace.Log("loop over oRTItem.EmbeddedObjects START");
                        }
                    }
                }

                Trace.Log("m_oInbox.GetNextDocument START");
                // Moving on after a full read means the next call reads the following document.
                m_oCurrentDocument = m_oInbox.GetNextDocument(m_oCurrentDocument);
                // Set only once the move has succeeded, so the catch block does not move the
                // cursor a second time.
                bCallToGetNextDocumenetSucceeded = true;
                Trace.Log("m_oInbox.GetNextDocument END");

            }
            catch (Exception ex)
            {
                // If reading a field failed, the cursor is advanced here so the receive loop does
                // not stall on the same document. The method still returns true, with a null
                // a_oTemplate, so a partly read document is not handed on.
                if (!bCallToGetNextDocumenetSucceeded)
                {
                    Trace.Log("m_oInbox.GetNextDocument START2");
                    m_oCurrentDocument = m_oInbox.GetNextDocument(m_oCurrentDocument);
                    Trace.Log("m_oInbox.GetNextDocument END2");
                }
                Trace.LogError("NotesPlugIn - ReceiveMail(...): error: " + ex.Message, (Exception)null);
                a_oTemplate = null;

            }

            // A true result means a document was visited; a_oTemplate is null if it could not be
            // read. False is returned only when the cursor is already null.
            return true;
        }

        /// <summary>
        /// End receiving emails
        /// </summary>
        protected override void EndReceiving()
        {
            Trace.LogEnter("NotesPlugIn", "EndReceiving");

            // Clears the cursor, so both receive methods return false until PrepareReceiving runs
            // again.
            m_oCurrentDocument = null;
        }

        /// <summary>
        /// Delete email
        /// </summary>
        /// <param name="a_oMsgId">message id</param>
        protected override void DeleteMail(object a_oMsgId)
        {
            Trace.LogEnter("NotesPlugIn", "DeleteItem", "{0}", a_oMsgId);

            // Finds the document by the NoteID string that AlreadyReceived returned.
            NotesDocument oDoc = m_oMailDatabase.GetDocumentByID(a_oMsgId as string);
            // With false, the document is not removed if someone else changed it after it was
            // fetched.
            oDoc.Remove(false);
        }

        /// <summary>
        /// Save attachments
        /// </summary>
        /// <param name="a_oMsgId">message id</param>
        /// <param name="a_sAttachmentPath">attachment path</param>
        protected override void SaveAttachments(object a_oMsgId, string a_sAttachmentPath)
        {
            Trace.LogEnter("NotesPlugIn", "SaveAttachments", "{0}, {1}", a_oMsgId, a_sAttachmentPath);

            // Same lookup by NoteID as DeleteMail; a_oMsgId has to be a string for the as cast to
            // find it.
            NotesDocument oDoc = m_oMailDatabase.GetDocumentByID(a_oMsgId as string);

            if (oDoc.HasEmbedded)
            {
                NotesItem oItem = oDoc.GetFirstItem("Body");
                if (oItem.type == IT_TYPE.RICHTEXT)
                {
                    NotesRichTextItem oRTItem = (NotesRichTextItem)oItem;

                    // Extracts every embedded object found in the rich-text body.
                    foreach (NotesEmbeddedObject oEmbeddedObject in (Array)oRTItem.EmbeddedObjects)
                    {
                        // Only the file name part is kept. For example, an object named
                        // C:\dict\a.dss is saved as a.dss directly under a_sAttachmentPath.
                        string sFileName = System.IO.Path.GetFileName(oEmbeddedObject.Name);
                        oEmbeddedObject.ExtractFile(System.IO.Path.Combine(a_sAttachmentPath, sFileName));
                    }
                }
            }
        }

        /// <summary>
        /// Get number of unhandled emails in inbox
        /// </summary>
        /// <returns>number of unhandled emails in inbox</returns>
        protected override int GetNumberOfMails()
        {
            Trace.LogEnter("NotesPlugIn", "GetNumberOfMails");

            // Counts every entry in the inbox view, including documents that have already been
            // received.
            return m_oInbox.AllEntries.Count;
        }
        #endregion

        /// <summary>
        /// Change names in to,cc and bcc arrays to their corresponding email addresses 
        /// through lookup in addressbook. 
        /// </summary>
        /// <param name="slTOs">arraylist of to recipients</param>
        /// <param name="slCCs">arraylist of cc recipients</param>
        /// <param name="slBCCs">arraylist of bcc recipients</param>
        internal override void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs)
        {
            // Has been implemented in DoDisplayAddressBook
            Trace.LogEnter("NotesPlugIn", "ChangeNamesToEmailAddresses");
        }

        /// <summary>
        /// Display dialog for selection of addresses from the Lotus Notes address book
        /// </summary>
        /// <param name="slTOs">arraylist of to recipients</param>
        /// <param name="slCCs">arraylist of cc recipients</param>
        /// <param name="slBCCs">arraylist of bcc recipients</param>
        /// <param name="sProfile">profile name</param>
        /// <param name="sPassword">password</param>
        /// <param name="sAddressPrefix">prefix for list box</param>
        protected override void DoDisplayAddressBook(System.Windows.Forms.Form parentForm, ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs, string sProfile, string sPassword, string sAddressPrefix)
        {
            Trace.LogEnter("NotesPlugIn", "DoDisplayAddressBook", "{0}, {1}", sProfile, sAddressPrefix);

            NotesAddressBook frmNotesAddressBook = new NotesAddressBook();
            // Reads the address books from the session that Connect opened, so Connect has to run
            // first.
            Array oBooks = m_oSession.AddressBooks;

            string sSurName = "";
            string sFirstName = "";
            string sAddress = "";

            try
            {
                // Each address book is opened, and its Contacts view, when it has one, is walked
                // from first document to last.
                foreach (NotesDatabase oDb in oBooks)
                {
                    oDb.Open();
                    NotesView oNames;
                    oNames = oDb.GetView("Contacts");

                    // Address books without a Contacts view are skipped.
                    if (oNames != null)
                    {
                        NotesDocument oDoc;
                        oDoc = oNames.GetFirstDocument();
                        NotesForm oForm = oDb.GetForm("Contacts");

                        while (oDoc != null)
                        {
                            sSurName = ((Array)oDoc.GetItemValue("LastName")).GetValue(0) as string;
                            sFirstName = ((Array)oDoc.GetItemValue("FirstName")).GetValue(0) as string;
                            sAddress = ((Array)oDoc.GetItemValue("MailAddress")).GetValue(0) as string;
                            // Each contact is listed as "LastName, FirstName" with its mail
                            // address. For example, last name X and first name Y show as "X, Y".
                            frmNotesAddressBook.AddItem(sSurName + ", " + sFirstName, sAddress);

                            oDoc = oNames.GetNextDocument(oDoc);
                        }
                    }
                }

                // On OK, all three arrays are replaced by the addresses parsed from the dialog's
                // To, Cc and Bcc strings; on Cancel they keep their values.
                if (frmNotesAddressBook.ShowDialog(parentForm) == System.Windows.Forms.DialogResult.OK)
                {
                    slTOs = ValdeZa.SpeechExec.Common.Utility.EMailHelper.ReadEmailAddresses(frmNotesAddressBook.strTo);
                    slCCs = ValdeZa.SpeechExec.Common.Utility.EMailHelper.ReadEmailAddresses(frmNotesAddressBook.strCc);
                    slBCCs = ValdeZa.SpeechExec.Common.Utility.EMailHelper.ReadEmailAddresses(frmNotesAddressBook.strBcc);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in reading the books or in the dialog, is logged and
                // rethrown as an ExInternalError that wraps the cause.
                ExInternalError intExc = new ExInternalError(string.Empty, ex);
                Trace.LogError(intExc);
                throw intExc;
            }
        }
        

        

        #region Private methods

        /// <summary>
        /// Initialize plugin using XML settings
        /// </summary>
        /// <param name="sSettingsAsXML">XML settings</param>
        protected override void XML2Settings(string sSettingsAsXML)
        {
            Trace.LogEnter("NotesPlugIn", "XML2Settings");
            // Parses into a local struct first, so a failed parse throws before the active
            // settings are changed.
            SNotesSettings oNotesSettings = new SNotesSettings();
            XML2Settings(sSettingsAsXML, ref oNotesSettings);
            m_oNotesSettings = oNotesSettings;
        }

        /// <summary>
        /// Return plugin settings as XML
        /// </summary>
        /// <param name="rsSettingsAsXML">returned settings</param>
        protected override void Settings2XML(ref string rsSettingsAsXML)
        {
            Trace.LogEnter("NotesPlugIn", "Settings2XML");
            // Serializes the active settings held in m_oNotesSettings.
            Settings2XML(m_oNotesSettings, ref rsSettingsAsXML);
        }

        /// <summary>
        /// Helper method to initialize plugin using XML settings
        /// </summary>
        /// <param name="sSettingsAsXML">XML settings</param>
        /// <param name="roNotesSettings">Lotus Notes Settings to be loaded</param>
        private void XML2Settings(string sSettingsAsXML, ref SNotesSettings roNotesSettings)
        {
            Trace.LogEnter("NotesPlugIn", "XML2Settings");
            string sValue = "";

            try
            {
                System.Data.DataSet oDataSet = new System.Data.DataSet();
                // The XML string is turned into UTF-16 bytes so DataSet.ReadXml can read it from a
                // stream.
                System.IO.MemoryStream oStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(sSettingsAsXML));
                oDataSet.ReadXml(oStream);
                // The settings table is set up with the same table and column names that
                // Settings2XML writes.
                SettingsTable oSettingsTable = new SettingsTable();
                oSettingsTable.Initialize(oDataSet);
                oSettingsTable.TableName = NOTES_PLUGINSETTINGS_TABLENAME;
                oSettingsTable.IdColumnCaption = NOTES_PLUGINSETTINGS_IDCOLUMNCAPTION;
                oSettingsTable.ValueColumnCaption = NOTES_PLUGINSETTINGS_VALUECOLUMNCAPTION;

                /////////////////////////////////////////////////
                // Get settings

                // Get Notes password
                sValue = oSettingsTable.GetValue(SETTINGS_PASSWORD);
                // Each setting is looked up by its row id.
                roNotesSettings.sPassword = sValue;

                // Get sender address
                sValue = oSettingsTable.GetValue(SETTINGS_SENDERADDRESS);
                roNotesSettings.sSenderAddress = sValue;
            }
            catch (Exception ex)
            {
                // Any failure, whether in parsing the XML or in looking up a value, is logged and
                // rethrown as an ExInternalError that wraps the cause.
                ExInternalError intExc = new ExInternalError("XML2Settings() has failed.", ex);
                Trace.LogError(intExc);
                throw intExc;
            }
        }

        /// <summary>
        /// Helper method to return plugin settings as XML
        /// </summary>
        /// <param name="oNotesSettings">Notes Settings to be saved</param>
        /// <param name="rsSettingsAsXML">returned settings</param>
        private void Settings2XML(SNotesSettings oNotesSettings, ref string rsSettingsAsXML)
        {
            Trace.LogEnter("NotesPlugIn", "Settings2XML");

            try
            {
                System.Data.DataSet oDataSet = new System.Data.DataSet();
                SettingsTable oSettingsTable = new SettingsTable();
                oSettingsTable.Initialize(oDataSet);
                oSettingsTable.TableName = NOTES_PLUGINSETTINGS_TABLENAME;
                oSettingsTable.IdColumnCaption = NOTES_PLUGINSETTINGS_IDCOLUMNCAPTION;
                oSettingsTable.ValueColumnCaption = NOTES_PLUGINSETTINGS_VALUECOLUMNCAPTION;

                // The table has to exist in the DataSet before AddValue can add rows to it.
                oSettingsTable.CreateSettingsTable();

                /////////////////////////////////////////////////
                // Add settings

                // Add Notes password
                oSettingsTable.AddValue(SETTINGS_PASSWORD, oNotesSettings.sPassword);

                // Add sender address
                oSettingsTable.AddValue(SETTINGS_SENDERADDRESS, oNotesSettings.sSenderAddress);

                // DataSet.GetXml returns no XML declaration, so a standalone declaration is added
                // in front.
                rsSettingsAsXML = "<?xml version=\"1.0\" standalone=\"yes\"?>" + oDataSet.GetXml();
            }
            catch (Exception ex)
            {
                ExInternalError intExc = new ExInternalError(string.Empty, ex);
                Trace.LogError(intExc);
                throw intExc;
            }
        }
        #endregion
    }
}
