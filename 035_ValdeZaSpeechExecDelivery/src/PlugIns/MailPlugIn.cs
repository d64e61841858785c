/*
 * Base class for mail-based delivery plug-ins. It runs the send and receive cycles and leaves the
 * transport itself to abstract hooks that each concrete plug-in implements. Sending runs
 * PrepareTransmitItems (Connect), then Transmit once per item directory, then EndTransmitItems
 * (Disconnect). Receiving runs PrepareReceiveItems, then ReceiveItem and optionally
 * DeleteCurrentItem per mail, then EndReceiveItems, which deletes the queued mails and
 * disconnects. Notification mails carry a Base64 file name inside a tag in the body;
 * CreateNotificationTag writes that tag and IsNotification reads it back. A static table shared by
 * all instances records handled message ids per plug-in type, and subclasses can query it through
 * CheckIfAlreadyReceived.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using ValdeZa.SpeechExec.Delivery;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Delivery.Interfaces;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
    public abstract class MailPlugIn : DeliveryPlugIn
    {
        /// <summary>
        /// Connect is called with false by PrepareReceiveItems and with true by DisplayAddressBook;
        /// PrepareTransmitItems passes on its caller's flag. A cancel in the connect dialog
        /// surfaces as ExMailDialogCancelHitException, which the callers here rethrow or swallow.
        /// </summary>
        protected abstract void Connect(bool bForSending);
        protected abstract void Disconnect();
        protected abstract void SendMail(MailTemplateClass a_oTemplate);
        protected abstract void PrepareReceiving();
        /// <summary>
        /// The id written to the out parameter becomes the current message id. ReceiveItem later
        /// records it, saves attachments under it and DeleteCurrentItem queues it, so it must
        /// identify the mail that the following ReceiveMail call returns.
        /// </summary>
        protected abstract bool AlreadyReceived(out Object a_oMsgId);
        /// <summary>
        /// Returning false ends the ReceiveItem loop; the comment after that loop treats false as
        /// "no more mails or an error".
        /// </summary>
        protected abstract bool ReceiveMail(out MailTemplateClass a_oTemplate);
        protected abstract void EndReceiving();
        protected abstract void DeleteMail(Object a_oMsgId);
        protected abstract void SaveAttachments(Object a_oMsgId, String a_sAttachmentPath);
        protected abstract int GetNumberOfMails();
        /// <summary>
        /// Receives the recipient arrays by ref so the implementation can replace them with the
        /// addresses picked by the user.
        /// </summary>
        protected abstract void DoDisplayAddressBook(Form parentForm, ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs, string sProfile, string sPassword, string sAddressPrefix);
        protected abstract void XML2Settings(String sSettingsAsXML);
        protected abstract void Settings2XML(ref String rsSettingsAsXML);
        internal abstract void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs);

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        protected ISendDlg m_sendDlgInstance = null;

        // On instance initialization, we must first initialize this left static field
        private static StringCollection[] m_ReceivedMessageIDs = InitializemReceivedMessageIDs();

        #region member variables	// -------------------------------------------------------------------------------------

        /// <summary>
        /// Set by PrepareReceiveItems; IsRelevant compares it with each mail's message type to
        /// decide whether the mail suits the current role.
        /// </summary>
        private Delivery.enReceivingMode m_enReceivingMode = Delivery.enReceivingMode.nUnknown;
        /// <summary>
        /// Total mails reported by GetNumberOfMails when receiving was prepared; exposed only while
        /// the receive-prepared flag is set.
        /// </summary>
        private Int32 m_iAllMailsCount;
        /// <summary>
        /// Counts both newly received mails and ones skipped as already received, so it can reach
        /// m_iAllMailsCount even when few mails are actually returned.
        /// </summary>
        private Int32 m_iReceivedMailsCount;
        /// <summary>
        /// Id of the mail most recently examined by ReceiveItem. It is null before the first one
        /// and after EndReceiveItems, which makes DeleteCurrentItem a no-op in those states.
        /// </summary>
        private Object m_oCurrentMessageId;
        /// <summary>
        /// Ids queued by DeleteCurrentItem. It is created lazily on the first queued delete, which
        /// is why every use checks for null.
        /// </summary>
        private ArrayList m_alItemsToDelete;
        /// <summary>
        /// Stays null if Initialize has not run, or if the history object could not be constructed.
        /// </summary>
        private MailAddressHistory m_oMailAddressHistory;

        private int m_sendMailDialogHandle;

        /// <summary>Number of supported Mail PlugIn types.</summary>
        private const int NUMBER_OF_MAIL_PLUGIN_TYPES = 5;

        #endregion // --------------------------------------------------------------------------------------------------

        #region Construct	// -------------------------------------------------------------------------------------

        public MailPlugIn()
        {
            Trace.LogEnter("MailPlugIn", "MailPlugIn");
            // Notification mails are built and recognised by this class, so every mail plug-in
            // advertises that it can submit them.
            CanSubmitNotifications = true;
            m_iAllMailsCount = 0;
            m_iReceivedMailsCount = 0;
            m_oCurrentMessageId = null;
            m_enReceivingMode = Delivery.enReceivingMode.nUnknown;
            m_alItemsToDelete = null;
            m_oMailAddressHistory = null;
        }

        public int SendMailDialogHandle
        {
            get => m_sendMailDialogHandle;
            set => m_sendMailDialogHandle = value;
        }

        #endregion // --------------------------------------------------------------------------------------------------

        #region properties	// -------------------------------------------------------------------------------------

        public override Int32 NumberOfItemsToBeReceived
        {
            // Reports 0 until PrepareReceiveItems has finished, so callers never see a count from
            // a previous or half-prepared cycle.
            get { return ((m_bReceiveHasBeenPrepared == false) ? 0 : m_iAllMailsCount); }
        }
        public override Int32 NumberOfItemsAlreadyReceived
        {
            get { return ((m_bReceiveHasBeenPrepared == false) ? 0 : m_iReceivedMailsCount); }
        }

        public override Boolean DeleteItemAfterReceiving
        {
            get { return true; }
            // Received mails are always queued for deletion through DeleteCurrentItem and
            // EndReceiveItems, so turning this off is rejected with ExNotSupported.
            set
            {
                var oEx = new ExNotSupported("DeleteItemAfterReceiving can't be set - always TRUE.");
                Trace.LogError(oEx);
                throw oEx;
            }
        }

        public MailAddressHistory EmailAddressHistory
        {
            get { return m_oMailAddressHistory; }
        }

        public virtual ISendDlg SendMailDlg
        {
            // Each get builds a new dialog instance; callers that need the same dialog twice must
            // keep the reference themselves.
            get { return new SendMailDlg(); }
        }

        #endregion // --------------------------------------------------------------------------------------------------

        #region String creation	/ extraction	// -----------------------------------------------------------------

        /// <summary>
        /// Only the file name part of the path is encoded, as UTF-16 bytes in Base64. For example,
        /// "C:\d\a.xml" gives "a.xml", whose bytes encode to "YQAuAHgAbQBsAA==", and that string is
        /// wrapped in the opening and closing notification tags. IsNotification reverses this, so
        /// the receiver gets back just "a.xml".
        /// </summary>
        static internal void CreateNotificationTag(String a_sXMLFileName, out String a_sNotificationTag)
        {
            Trace.LogEnter("MailPlugIn", "CreateNotificationTag", "{0}", a_sXMLFileName);
            a_sNotificationTag = "";
            // The extension check is case-insensitive, so ".XML" is accepted as well.
            String sExtension = Path.GetExtension(a_sXMLFileName).ToLower();
            if ((a_sXMLFileName.Length <= 0) || (sExtension != ".xml"))
            {
                var oEx = new ExArgument("An XML file must be specified. File: " + a_sXMLFileName);
                Trace.LogError(oEx);
                throw oEx;
            }
            String sBase64FileName = Convert.ToBase64String(Encoding.Unicode.GetBytes(Path.GetFileName(a_sXMLFileName)));
            a_sNotificationTag = "<SpeechExecNotification>" + sBase64FileName + "</SpeechExecNotification>";
        }

        #endregion // --------------------------------------------------------------------------------------------------

        #region HandlePastReceivedMessageIDs	// -------------------------------------------------------------------

        /// <summary>
        /// Creates and initializes a StringCollection array of size NUMBER_OF_MAIL_PLUGIN_TYPES for each of the
        /// different mail-plug-in types
        /// </summary>
        /// <returns>StringCollection[] of size NUMBER_OF_MAIL_PLUGIN_TYPES</returns>
        private static StringCollection[] InitializemReceivedMessageIDs()
        {
            Trace.LogEnter("MailPlugIn", "InitializemReceivedMessageIDs");
            StringCollection[] oHandlings = new StringCollection[NUMBER_OF_MAIL_PLUGIN_TYPES];
            for (int i = 0; i < NUMBER_OF_MAIL_PLUGIN_TYPES; i++)
            {
                oHandlings[i] = new StringCollection();
            }
            return oHandlings;
        }

        /// <summary>
        /// Maps the plug-in id to a slot in the shared static table and looks the message id up
        /// there. An id outside the five known names leaves the index at -1; the array access then
        /// throws, the catch logs a warning and the method returns false.
        /// </summary>
        protected bool CheckIfAlreadyReceived(string pluginID, string msgID)
        {
            Trace.LogEnter("MailPlugIn", "CheckIfAlreadyReceived", "{0}, {1}", pluginID, msgID);
            try
            {
                int iPluginIndex = -1;
                switch (pluginID)
                {
                    case "PlugInGroupwise":
                        iPluginIndex = 0;
                        break;
                    case "PlugInMAPI":
                        iPluginIndex = 1;
                        break;
                    case "PlugInNotes":
                        iPluginIndex = 2;
                        break;
                    case "PlugInPOPSMTP":
                        iPluginIndex = 3;
                        break;
                    case "PlugInSMAPI":
                        iPluginIndex = 4;
                        break;
                    default:
                        break;
                }
                // The lookup is a linear search over every id recorded so far for this plug-in
                // type in the process.
                if (m_ReceivedMessageIDs[iPluginIndex].Contains(msgID))
                {
                    return true;
                }
            }
            catch
            {
                Trace.LogWarning("MailPlugIn - CheckIfAlreadyReceived():");
            }
            return false;
        }

        /// <summary>
        /// Uses the same name-to-index mapping as CheckIfAlreadyReceived; the two switch blocks
        /// must stay in step. An unknown plug-in id ends in the catch and the id is not recorded.
        /// </summary>
        private void AddToReceivedMailIDs(string pluginID, string msgID)
        {
            Trace.LogEnter("MailPlugIn", "AddToReceivedMailIDs", "{0}, {1}", pluginID, msgID);
            try
            {
                int iPluginIndex = -1;
                switch (pluginID)
                {
                    case "PlugInGroupwise":
                        iPluginIndex = 0;
                        break;
                    case "PlugInMAPI":
                        iPluginIndex = 1;
                        break;
                    case "PlugInNotes":
                        iPluginIndex = 2;
                        break;
                    case "PlugInPOPSMTP":
                        iPluginIndex = 3;
                        break;
                    case "PlugInSMAPI":
                        iPluginIndex = 4;
                        break;
                    default:
                        break;
                }
                // Entries are only ever added and never removed, and a repeated id is stored
                // again.
                m_ReceivedMessageIDs[iPluginIndex].Add(msgID);
            }
            catch
            {
                Trace.LogWarning("MailPlugIn - AddToReceivedMailIDs():");
            }
        }
        #endregion

        #region PlugIn common	// -------------------------------------------------------------------------------------

        public override TemplateClass CreateTemplate(string sGUID, string sItemPath)
        {
            Trace.LogEnter("MailPlugIn", "CreateTemplate", "{0}, {1}", sGUID, sItemPath);
            // Locks on the instance, as the settings, initialisation and send paths do, so a
            // template is not built while another thread is changing the plug-in's state.
            lock (this)
            {
                MailTemplateClass oRetTemplate = new MailTemplateClass();
                oRetTemplate.Initialize();
                oRetTemplate.ItemPath = sItemPath;
                // The attachment path starts out equal to the item path, and the template keeps a
                // back reference to this plug-in.
                oRetTemplate.AttachmentPath = sItemPath;
                oRetTemplate.GUID = sGUID;
                oRetTemplate.PlugInId = ID;
                oRetTemplate.PlugIn = this;
                oRetTemplate.TemplateType = enTemplateType.nSend;
                return oRetTemplate;
            }
        }

        public override void Initialize(String sPlugInId, String sEMailAddressHistoryFileFullPath)
        {
            Trace.LogEnter("MailPlugIn", "Initialize", "{0}, {1}", sPlugInId, sEMailAddressHistoryFileFullPath);
            lock (this)
            {
                ID = sPlugInId;
                try
                {
                    m_oMailAddressHistory = new MailAddressHistory();
                    // A failure anywhere in creating, initialising or loading the history is only
                    // logged, so the plug-in ID is still set and the plug-in stays usable without
                    // a history.
                    m_oMailAddressHistory.Initialize(sEMailAddressHistoryFileFullPath);
                    m_oMailAddressHistory.LoadMailHistory();
                }
                catch
                {
                    Trace.LogWarning("MailPlugIn.Initialize(): Setting up email address history has failed.");
                }
            }
        }

        public override void ApplyXMLSettingsString(String a_sSettingsAsXML)
        {
            Trace.LogEnter("MAPIPlugIn", "ApplyXMLSettingsString");
            lock (this)
            {
                // An empty settings string is not parsed. It re-runs Initialize with an empty
                // history path, which resets the history. The lock is re-entrant, so calling
                // Initialize from inside it does not deadlock.
                if (a_sSettingsAsXML.Length <= 0)
                {
                    Trace.LogWarning("ApplyXMLSettingsString(): XML string is empty --> initialize PlugIn.");
                    Initialize(ID, "");
                    return;
                }
                try
                {
                    // Any parsing failure from the subclass is wrapped in ExInternalError, keeping
                    // the original as the inner exception.
                    XML2Settings(a_sSettingsAsXML);
                }
                catch (Exception oEx)
                {
                    var oNewEx = new ExInternalError("ApplyXMLSettingsString() has failed.", oEx);
                    Trace.LogError(oNewEx);
                    throw oNewEx;
                }
            }
        }

        public override void FetchXMLSettingsString(ref String sSettingsAsXML)
        {
            Trace.LogEnter("MailPlugIn", "FetchXMLSettingsString");
            lock (this)
            {
                try
                {
                    Settings2XML(ref sSettingsAsXML);
                }
                catch (Exception oEx)
                {
                    var oNewEx = new ExInternalError("FetchXMLSettingsString() has failed.", oEx);
                    Trace.LogError(oNewEx);
                    throw oNewEx;
                }
            }
        }

        /// <summary>
        /// The prepared flag is set only after Connect returns. A cancelled connect dialog is
        /// logged and rethrown with the flag unchanged; other exceptions pass through untouched.
        /// </summary>
        public override void PrepareTransmitItems(Boolean bForSending)
        {
            Trace.LogEnter("MailPlugIn", "PrepareTransmitItems", "{0}", bForSending);
            try
            {
                Connect(bForSending);
                m_bSendHasBeenPrepared = true;
            }
            catch (ExMailDialogCancelHitException oEx)
            {
                Trace.LogError(oEx);
                throw oEx;
            }
        }

        /// <summary>
        /// The template is built from the delivery settings XML, and every file in sItemPath
        /// becomes an attachment. The directory must therefore hold only the files to send, and a
        /// missing directory throws from GetFiles and is reported as ExInternalError.
        /// </summary>
        public override void Transmit(String sItemPath, String sDeliverySettings)
        {
            Trace.LogEnter("MailPlugIn", "Transmit", "{0}, {1}", sItemPath, sDeliverySettings);
            try
            {
                //  1. Prepare the Send - template
                MailTemplateClass roSendTemplate = new MailTemplateClass();
                roSendTemplate.TemplateType = enTemplateType.nSend;
                roSendTemplate.ApplySettingsAsXML(sDeliverySettings);
                roSendTemplate.Attachments = System.IO.Directory.GetFiles(sItemPath);  // search all files in directory are attachments
                roSendTemplate.AttachmentPath = sItemPath;
                // 2. if message type 'notification': create tag and store it in the 'mailbody'
                if (roSendTemplate.MessageType == enMsgTypes.nNotification)
                {
                    String sNotificationTag;
                    CreateNotificationTag(roSendTemplate.DictationFile, out sNotificationTag);
                    // The tag is placed before the existing body text, so IsNotification on the
                    // receiving side can find it wherever the original text continues. The subject
                    // is overwritten with a fixed text.
                    roSendTemplate.BodyText = sNotificationTag + roSendTemplate.BodyText;
                    roSendTemplate.Subject = "SpeechExec notification message";
                }
                // 3. Send the mail ...
                lock (this)
                {
                    SendMail(roSendTemplate);
                }
            }
            catch (ExBaseDeliveryException)
            {
                Trace.LogError("MailPlugIn: Transmit() has failed.", null);
                throw;
            }
            catch (Exception oEx)
            {
                var oNewEx = new ExInternalError("MailPlugIn: Transmit() has failed.", oEx);
                Trace.LogError(oNewEx);
                throw oNewEx;
            }
        }

        public override void EndTransmitItems()
        {
            Trace.LogEnter("MailPlugIn", "EndTransmitItems");
            // The flag is cleared before Disconnect, so it is already false even if Disconnect
            // throws.
            m_bSendHasBeenPrepared = false;
            Disconnect();
        }

        public override void PrepareReceiveItems(Delivery.enReceivingMode nMode)
        {
            Trace.LogEnter("MailPlugIn", "PrepareReceiveItems");
            // The flag is cleared first, so both count properties read 0 while connecting. If
            // Connect is cancelled, the flag stays false and the rest of the setup is skipped.
            m_bReceiveHasBeenPrepared = false;
            try
            {
                Connect(false);
            }
            catch (ExMailDialogCancelHitException oEx)
            {
                Trace.LogError(oEx);
                throw oEx;
            }
            m_iReceivedMailsCount = 0;
            m_oCurrentMessageId = null;
            // Ids queued in a previous cycle are dropped rather than deleted.
            if (m_alItemsToDelete != null) { m_alItemsToDelete.Clear(); }
            m_enReceivingMode = nMode;
            PrepareReceiving();
            // The total is taken after PrepareReceiving, so it reflects whatever that subclass
            // step sets up.
            m_iAllMailsCount = GetNumberOfMails();
            m_bReceiveHasBeenPrepared = true;
        }

        /// <summary>
        /// Loops over mails until it either finds one that fits the current role, gets false from
        /// ReceiveMail, or sees a cancel request. On a hit it saves that mail's attachments into
        /// sReceivingFolder and returns its template; otherwise the template stays null. The caller
        /// is expected to call again until null comes back.
        /// </summary>
        public override void ReceiveItem(string sReceivingFolder, ref TemplateClass a_roReceivingTemplate, Action<CancelEventArgs> peekForCancel)
        {
            Trace.LogEnter("MailPlugIn", "ReceiveItem", "{0}", sReceivingFolder);
            a_roReceivingTemplate = null;

            Boolean bActRelevant = false;
            Boolean receivingSuccess = true;
            MailTemplateClass oActTemplate = null;

            try
            {
                // Paired with OnDeliveryCustomWindowClosed in the finally block, so the closed
                // notification is raised even if the loop throws.
                OnDeliveryCustomWindowDisplayed();

                // get all the items in one go and return when something relevant comes in
                do
                {
                    if (IsCancelRequested(peekForCancel))
                    {
                        break;
                    }

                    // Mails already known are only counted, not received again, so a second cycle
                    // over the same mailbox still advances the count.
                    if (!AlreadyReceived(out m_oCurrentMessageId))
                    {
                        // give aborting the chance from the 'MailRetrieve' dialog,
                        // if no abort request is pending ...
                        try
                        {
                            receivingSuccess = ReceiveMail(out oActTemplate);
                            if (receivingSuccess)
                            {
                                // Counted before relevance is checked, so irrelevant mails also
                                // move the progress forward.
                                m_iReceivedMailsCount++;
                                String sDictationFile;
                                if (IsNotification(oActTemplate.BodyText, out sDictationFile))
                                {
                                    oActTemplate.MessageType = enMsgTypes.nNotification;
                                    oActTemplate.DictationFile = sDictationFile;
                                }
                                else
                                {
                                    oActTemplate.MessageType = enMsgTypes.nMessage;
                                }
                                bActRelevant = IsRelevant(oActTemplate);
                                // The id is recorded under the template's plug-in id, so a mail
                                // already handled by this plug-in type is reported by
                                // CheckIfAlreadyReceived in later cycles.
                                AddToReceivedMailIDs(oActTemplate.PlugInId, m_oCurrentMessageId.ToString());
                            }
                        }
                        catch (Exception oEx)
                        {
                            // A failure while receiving or classifying one mail is only logged.
                            // receivingSuccess keeps its previous value, so the loop keeps going
                            // instead of ending the cycle.
                            Trace.LogError("MailPlugIn - ReceiveItem(...): error: " + oEx.Message, null);
                        }
                    }
                    else
                    {
                        m_iReceivedMailsCount++; // Message already received!
                    }
                } while (receivingSuccess && !bActRelevant);
            }
            finally
            {
                OnDeliveryCustomWindowClosed();
            }
            // we _MUST_ leave loop due 'ReceiveMail()' is the 'blocking' part
            // This function returns false if an error occurs,
            // for example: All requested e-mails have been received

            if (bActRelevant)
            {
                // m_oCurrentMessageId still holds the id of the relevant mail here, so a following
                // DeleteCurrentItem call queues this same mail.
                SaveAttachments(m_oCurrentMessageId, sReceivingFolder);
                a_roReceivingTemplate = oActTemplate;
            }
        }

        /// <summary>
        /// Hands a fresh CancelEventArgs, with Cancel false, to the caller's callback and reads
        /// back whether it set Cancel. A null callback, or one that throws (the exception is
        /// logged), counts as no cancel.
        /// </summary>
        private bool IsCancelRequested(Action<CancelEventArgs> peekForCancel)
        {
            try
            {
                var p = new CancelEventArgs(false);
                peekForCancel?.Invoke(p);
                return p?.Cancel ?? false;
            }
            catch(Exception ex)
            {
                Trace.LogError(ex);
            }
            return false;
        }

        public override void EndReceiveItems(out DeliveryFailInfo[] deliveryFailInfos)
        {
            Trace.LogEnter("MailPlugIn", "EndReceiveItems");
            //
            // This function passes any encountered delivery fail infos back to caller.
            // Here there alway returned none/empty.
            //
            deliveryFailInfos = new DeliveryFailInfo[0];
            // The empty fail-info array is assigned before this check, so the out value is already
            // set when ExNotInitialized is thrown.
            if (m_bReceiveHasBeenPrepared == false)
            {
                var oEx = new ExNotInitialized("EndReceiveItems(): PrepareReceiveItems has to be called before!");
                Trace.LogError(oEx);
                throw oEx;
            }
            // Queued mails are deleted before EndReceiving and Disconnect run.
            DeleteItemsMarkedForDeletion();
            m_oCurrentMessageId = null;
            if (m_alItemsToDelete != null) { m_alItemsToDelete.Clear(); }
            EndReceiving();
            Disconnect();
            m_bReceiveHasBeenPrepared = false;
        }

        public override void DeleteCurrentItem()
        {
            Trace.LogEnter("MailPlugIn", "DeleteCurrentItem");
            // Nothing is deleted yet; the id is only queued, and the deletion happens in
            // EndReceiveItems. Calling this twice for the same mail queues the id twice.
            if (m_oCurrentMessageId == null)
            {
                // no message to delete - nothing we can do.
                return;
            }
            if (m_alItemsToDelete == null) { m_alItemsToDelete = new ArrayList(); }
            m_alItemsToDelete.Add(m_oCurrentMessageId);
        }

        public override void DisplayDeliveryDialog(IWin32Window owner, String sDictationFile, String sDeliveryInfo)
        {
            Trace.LogEnter("MailPlugIn", "DisplayDeliveryDialog", "{0}, {1}", sDictationFile, sDeliveryInfo);
            /// to allow display of the send E-Mail dialog on the Delivery Home Screen
            MailTemplateClass oActTemplate = new MailTemplateClass();
            oActTemplate.ApplySettingsAsXML(sDeliveryInfo);
            oActTemplate.DisplayDeliveryDialog(owner);
        }

        /// <summary>
        /// Connects for sending, shows the subclass's address book, then disconnects; Disconnect is
        /// reached only if the address book returns normally. A cancel during Connect is swallowed,
        /// leaving the arrays as they were. Any exception from the address book itself, including a
        /// cancel, is wrapped in ExInternalError by the inner catch and rethrown by the outer one.
        /// </summary>
        public void DisplayAddressBook(Form parentForm, ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs, string sProfile, string sPassword, string sAddressPrefix)
        {
            Trace.LogEnter("MailPlugIn", "DisplayAddressBook", "{0}, {1}", sProfile, sAddressPrefix);
            try
            {
                Connect(true);
                try
                {
                    DoDisplayAddressBook(parentForm, ref slTOs, ref slCCs, ref slBCCs, sProfile, sPassword, sAddressPrefix);
                    Disconnect();
                }
                catch (Exception oEx)
                {
                    var oNewEx = new ExInternalError("MailPlugIn: DisplayingAddressBook has failed.", oEx);
                    Trace.LogError(oNewEx);
                    throw oNewEx;
                }
            }
            catch (ExMailDialogCancelHitException)
            {
            }
            catch (ExBaseDeliveryException)
            {
                throw;
            }
            catch (ExInternalError)
            {
                throw;
            }
            catch (Exception oEx)
            {
                var oNewEx = new ExInternalError("MailPlugIn: Connecting during DisplayingAddressBook has failed.", oEx);
                Trace.LogError(oNewEx);
                throw oNewEx;
            }
        }
        #endregion // --------------------------------------------------------------------------------------------------

        #region private	// -----------------------------------------------------------------------------------------

        /// <summary>
        /// Each deletion has its own try, so one failing id is logged and the rest are still
        /// deleted. The finally block empties the queue even if the loop itself breaks off.
        /// </summary>
        private void DeleteItemsMarkedForDeletion()
        {
            Trace.LogEnter("MailPlugIn", "DeleteItemsMarkedForDeletion");
            if ((m_alItemsToDelete != null) && (m_alItemsToDelete.Count > 0))
            {
                try
                {
                    foreach (Object oObj in m_alItemsToDelete)
                    {
                        try
                        {
                            DeleteMail(oObj);
                        }
                        catch (Exception oEx)
                        {
                            Trace.LogErrorC(oEx, "DeleteItemsMarkedForDeletion");
                        }
                    }
                }
                finally
                {
                    if (m_alItemsToDelete != null) { m_alItemsToDelete.Clear(); }
                }
            }
        }

        /// <summary>
        /// Strips carriage returns, line feeds and tabs, then takes the text between the first
        /// opening tag and the first closing tag and decodes it as Base64 UTF-16. For example, a
        /// body "Hi\r\n&lt;tag&gt;YQAuAHgAbQBsAA==&lt;/tag&gt;" yields "a.xml". An empty payload,
        /// invalid Base64 or a closing tag before the opening one gives false; only the empty
        /// payload is also logged as an error by the catch.
        /// </summary>
        private Boolean IsNotification(String sMailBody, out String rsXMLFileName)
        {
            Trace.LogEnter("MailPlugIn", "IsNotification");
            rsXMLFileName = "";
            if (sMailBody == null) { return false; }
            String sWorkString = sMailBody;
            try
            {
                // Whitespace is removed from the whole body before searching, so a tag or Base64
                // text broken across lines by the mail system is still found.
                sWorkString = sWorkString.Replace("\r", "");
                sWorkString = sWorkString.Replace("\n", "");
                sWorkString = sWorkString.Replace("\t", "");
                Int32 iStartXMLTag = sWorkString.IndexOf("<SpeechExecNotification>");
                Int32 iEndXMLTag = sWorkString.IndexOf("</SpeechExecNotification>");
                if ((iStartXMLTag < 0) || (iEndXMLTag < 0) || (iEndXMLTag < iStartXMLTag))
                {
                    return false;
                }
                // Cuts everything from the closing tag onwards first, so the start index used in
                // the next step is still valid.
                sWorkString = sWorkString.Remove(iEndXMLTag, sWorkString.Length - iEndXMLTag);
                sWorkString = sWorkString.Remove(0, iStartXMLTag + "<SpeechExecNotification>".Length);
                if (sWorkString.Length <= 0)
                {
                    var oEx = new ExArgument("No XML file mentioned in text.");
                    Trace.LogError(oEx);
                    throw oEx;
                }
                rsXMLFileName = Encoding.Unicode.GetString(Convert.FromBase64String(sWorkString));
            }
            catch (Exception oEx)
            {
                Trace.LogError("MailPlugIn - IsNotification(...): error: " + oEx.Message, null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only two cases are relevant. A notification is relevant in author mode, and a plain
        /// message is relevant in transcriptionist mode only if it has a media attachment. Any
        /// other mode, including nUnknown, makes every mail irrelevant.
        /// </summary>
        private Boolean IsRelevant(MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("MailPlugIn", "IsRelevant");
            Boolean bRet = false;
            if (((a_oTemplate.MessageType == enMsgTypes.nNotification) && (m_enReceivingMode == Delivery.enReceivingMode.nAuthor)) ||
                ((a_oTemplate.MessageType == enMsgTypes.nMessage) && (m_enReceivingMode == Delivery.enReceivingMode.nTranscriptionist)))
            {
                // relevant templates which fit the current 'user's role'
                if (a_oTemplate.MessageType == enMsgTypes.nMessage)
                {
                    bRet = ContainsRelevantAttachment(a_oTemplate.Attachments);
                }
                else
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        private Boolean ContainsRelevantAttachment(String[] a_sAttachments)
        {
            Trace.LogEnter("MailPlugIn", "ContainsRelevantAttachment");
            // An empty attachment array returns false, so a transcriptionist message without
            // attachments is skipped.
            return a_sAttachments.Any(i => ExtensionConstants.fileHasMediaExtensionSafe(i));
        }

        #endregion // --------------------------------------------------------------------------------------------------
    }
}
