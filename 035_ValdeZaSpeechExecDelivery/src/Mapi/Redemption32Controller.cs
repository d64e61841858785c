/*
 * Wraps a Redemption RDOSession to run MAPI mail tasks: logging on and off, sending a message
 * through the default Outbox, deleting messages and saving their attachments by entry ID, walking
 * the default Inbox, matching recipient strings against the default address list, and showing the
 * address book dialog. The constructor creates the session, and every other public method works
 * through it, so LogOn has to run before them. The one piece of state shared between calls is the
 * cached Inbox items collection. GetMessagesCount or GetFirstMailFromDefaultFolder fills it,
 * GetNextMailFromDefaultFolder advances it, and it is dropped when the walk ends or on LogOff.
 * Each COM wrapper a method obtains is released in a finally block through ReleaseComObject, which
 * ignores release errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Redemption;
using SpExec.Email.Mapi.Shared;

namespace ValdeZa.SpeechExec.Delivery.Mapi
{
    public class Redemption32Controller : ISERedemptionSession
    {
        /// <summary>
        /// Trace class name used when the runtime type name cannot be read. The constructor also
        /// passes it as the method name of its own trace entry.
        /// </summary>
        private const string FALLBACKNAME = "RedemptionController";

        /// <summary>
        /// Created once in the constructor and never reassigned. LogOff releases it but leaves the
        /// field set.
        /// </summary>
        private RDOSession _session;
        /// <summary>
        /// Inbox items collection that acts as the read cursor for GetFirst/GetNext. It stays null
        /// until GetMessagesCount or GetFirstMailFromDefaultFolder fetches it, and
        /// GetNextMailFromDefaultFolder nulls it again at the end of the walk.
        /// </summary>
        private RDOItems _itemsInDefaultInboxFolder;

        /// <summary>
        /// Starts as the fallback so the le overloads have a value even before the constructor body
        /// sets the real name.
        /// </summary>
        private string m_bitnessDependentClassName = FALLBACKNAME;

        public Redemption32Controller()
        {
            // Resolved before the first trace call so the entry is logged under the runtime type
            // name. A subclass would log under its own name.
            m_bitnessDependentClassName = getTypeName();
            le(FALLBACKNAME);
            _session = new RDOSession();
        }

        /// <summary>
        /// Writes a trace entry for the named method under the class name resolved in the
        /// constructor.
        /// </summary>
        private void le(string methodNameForLogEnter)
        {
            Trace.LogEnter(m_bitnessDependentClassName, methodNameForLogEnter);
        }

        /// <summary>
        /// Same as the other overload, but also passes a format string and its arguments to the
        /// trace entry.
        /// </summary>
        private void le(string methodNameForLogEnter, string argumentFormat, params object[] args)
        {
            Trace.LogEnter(m_bitnessDependentClassName, methodNameForLogEnter, argumentFormat, args);
        }

        /// <summary>
        /// Returns the runtime type name, for example "Redemption32Controller" for this class, and
        /// falls back to FALLBACKNAME if no name comes back.
        /// </summary>
        private string getTypeName()
        {
            return this?.GetType()?.Name ?? FALLBACKNAME;
        }

        public void LogOn(string profileName, string password, bool showDialog, int parentWindowHandle)
        {
            le("LogOn");
            // Type.Missing fills the optional Logon arguments this wrapper does not expose. The
            // parent window handle is passed so any logon dialog can be owned by the caller's
            // window.
            _session.Logon(profileName, password, showDialog, Type.Missing, parentWindowHandle, Type.Missing);
        }

        public void LogOff()
        {
            le("LogOff");
            // Logoff is only called on a logged-on session, but both wrappers are released either
            // way, including a cached Inbox cursor that was never walked to its end.
            if (_session.LoggedOn)
            {
                _session.Logoff();
            }
            ReleaseComObjects(_itemsInDefaultInboxFolder, _session);
        }

        /// <summary>
        /// Builds a new item in the default Outbox, adds the To, Cc and Bcc recipients in that
        /// order, then attachments, body and subject, and sends it. Any failed step throws, and the
        /// finally block releases every wrapper obtained so far.
        /// </summary>
        public void SendMail(SERedemptionSendMailItem mail, string addressPrefix)
        {
            le("SendMail");
            RDOFolder outboxFolder = null;
            RDOItems outboxItems = null;
            RDOMail newMail = null;
            RDORecipients recipients = null;
            RDOAttachments attachments = null;
            try
            {
                outboxFolder = _session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
                if (outboxFolder == null)
                {
                    throw new Exception("SendMail(): Could not access Outbox folder.");
                }
                outboxItems = outboxFolder.Items;
                if (outboxItems == null)
                {
                    throw new Exception("SendMail(): Could not access messages of Outbox.");
                }

                // Type.Missing leaves the message class to the Items.Add default.
                newMail = outboxItems.Add(Type.Missing);
                if (newMail == null)
                {
                    throw new Exception("SendMail(): Could not create message.");
                }

                recipients = newMail.Recipients;
                if (recipients == null)
                {
                    throw new Exception("SendMail(): Could not access recipients.");
                }

                // iterate over all types (TO, CC, BCC)
                for (int i = 0; i < 3; i++)
                {
                    // iterate over all recipients
                    foreach (string strRecipient in (i == 0 ? mail.To : (i == 1 ? mail.Cc : mail.Bcc)))
                    {
                        // mail.To, mail.Cc and mail.Bcc are picked by the outer index 0, 1 and 2,
                        // and the same index then selects the recipient type and its label.
                        string sAdress = "";

                        // prepend the "SMTP:" (or whatever is configured)
                        sAdress = this.AddAddressPrefix(strRecipient, addressPrefix);

                        RDORecipient recp = recipients.Add(strRecipient);
                        recp.Name = sAdress;
                        // Index 0 maps to olTo, 1 to olCC and 2 to olBCC. Other values cannot
                        // occur because the loop stops at 3.
                        recp.Type = (i == 0 ? (int)rdoMailRecipientType.olTo 
                            : ((i == 1) ? (int)rdoMailRecipientType.olCC : (int)rdoMailRecipientType.olBCC));
                        string sRecipientType = (i == 0 ? "TO" : (i == 1 ? "CC" : "BCC"));
                        // One recipient that fails to resolve aborts the whole send with an
                        // exception naming its type (TO, CC or BCC). Recipients added before it
                        // stay on the unsent Outbox item.
                        if (recp == null || (false == ((IRDORecipient)recp).Resolve(null, null)))
                        {
                            throw new Exception("SendMail(): " +
                                (recp == null ? "Could not create " : "Could not resolve ") + sRecipientType + "-recipient.");
                        }

                        // Each recipient wrapper is released inside the loop, since the finally
                        // block only knows about the collection.
                        ReleaseComObject(recp);
                    }
                }

                // add attachments
                if (mail.Attachments.Length > 0)
                {
                    // The attachments collection is only fetched when there is something to
                    // attach. Otherwise it stays null, and ReleaseComObject skips nulls.
                    attachments = newMail.Attachments;
                    if (attachments == null)
                    {
                        throw new Exception("SendMail(): Could not access attachments.");
                    }

                    foreach (string strAttachment in mail.Attachments)
                    {
                        // olByValue embeds the file's contents. The display name is the file-name
                        // part of the path, so "C:\rec\a.wav" shows as "a.wav".
                        RDOAttachment attachment = attachments.Add(strAttachment, rdoAttachmentType.olByValue,
                                                                   0, Path.GetFileName(strAttachment));
                        if (attachment == null)
                        {
                            throw new Exception("Adding attachment has failed for file: " + strAttachment);
                        }
                        ReleaseComObject(attachment);
                    }
                }
                // Body and subject are set last, right before Send, after all recipients and
                // attachments were added without error.
                newMail.Body = mail.BodyText;
                newMail.Subject = mail.Subject;
                newMail.Send();
            }
            finally
            {
                // Releases wrappers in any case. Unused ones are still null and are skipped.
                ReleaseComObjects(outboxFolder, outboxItems, newMail, recipients, attachments);
            }
        }

        /// <summary>
        /// Looks the message up by entry ID in the store that holds the default Inbox and moves it
        /// to Deleted Items. Throws if the Inbox or the message cannot be found.
        /// </summary>
        public void DeleteMail(string itemId)
        {
            le("DeleteMail", "{0}", itemId);
            RDOFolder folder = null;
            RDOMail newMail = null;
            try
            {
                folder = _session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                if (folder == null)
                {
                    throw new Exception("DeleteMail(): Folder containing message not found. ID: " + itemId);
                }
                // Only the Inbox's StoreID limits the lookup, so any message in that store can be
                // found by its entry ID, not only Inbox items.
                newMail = _session.GetMessageFromID(itemId, folder.StoreID, Type.Missing);
                if (newMail == null)
                {
                    throw new Exception("DeleteMail(): Message not found. ID: " + itemId);
                }

                newMail.Delete(redDeleteFlags.dfMoveToDeletedItems);
                // Nulled after Delete so the finally block does not release the deleted item's
                // wrapper.
                newMail = null;
            }
            finally
            {
                ReleaseComObjects(newMail, folder);
            }
        }

        /// <summary>
        /// Saves every by-value attachment of the message with the given entry ID into the folder
        /// at path. The message is looked up in the store of the default Inbox.
        /// </summary>
        public void SaveAttachments(string itemId, string path)
        {
            le("SaveAttachements", "{0}, {1}", itemId, path);

            // An empty ID is rejected before any COM call. path is not checked here, and a bad
            // folder surfaces as an exception from SaveAsFile.
            if (String.IsNullOrEmpty(itemId))
            {
                throw new ArgumentException("SaveAttachments(...): " +
                                            "itemId must not be empty.");
            }

            RDOFolder folder = null;
            RDOMail mail = null;
            RDOAttachments attachments = null;
            try
            {
                folder = _session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                if (folder == null)
                {
                    throw new Exception("SaveAttachments(): Folder containing message not found. ID: " + itemId);
                }
                mail = _session.GetMessageFromID(itemId, folder.StoreID, Type.Missing);
                if (mail == null)
                {
                    throw new Exception("SaveAttachments(): Message not found. ID: " + itemId);
                }
                attachments = mail.Attachments;
                if (attachments != null)
                {
                    // Redemption collections are 1-based, so the loop runs from 1 to Count
                    // inclusive.
                    for (int j = 1; j <= attachments.Count; j++)
                    {
                        RDOAttachment sourceAttach = attachments.Item(j);
                        if (sourceAttach != null)
                        {
                            try
                            {
                                // Non-by-value attachments, such as links or embedded items, are
                                // skipped. continue still runs the finally block, so the skipped
                                // wrapper is released.
                                if (sourceAttach.Type != rdoAttachmentType.olByValue)
                                {
                                    continue;
                                }
                                string attachFileName = null;
                                // FileName is preferred over PathName. Path.GetFileName drops any
                                // directory part, so a name like "..\x\a.wav" is saved as
                                // path\a.wav.
                                if (!String.IsNullOrEmpty(sourceAttach.FileName))
                                {
                                    attachFileName = Path.GetFileName(sourceAttach.FileName);
                                }
                                else if (!String.IsNullOrEmpty(sourceAttach.PathName))
                                {
                                    attachFileName = Path.GetFileName(sourceAttach.PathName);
                                }
                                string saveAttachName = null;
                                // "." and ".." would name the target folder or its parent rather
                                // than a file, so they leave saveAttachName null and only log a
                                // warning.
                                if (!String.IsNullOrEmpty(attachFileName) && attachFileName != "." && attachFileName != "..")
                                {
                                    saveAttachName = Path.Combine(path, attachFileName);
                                }
                                if (!String.IsNullOrEmpty(saveAttachName))
                                {
                                    sourceAttach.SaveAsFile(saveAttachName);
                                }
                                else
                                {
                                    // An attachment without a usable name is skipped with a
                                    // warning, and the loop continues with the next one.
                                    Trace.LogWarning("ReceiveMail: Could not determine attachment name.");
                                }
                            }
                            catch (Exception)
                            {
                                // Any failure while saving is logged and rethrown, so the
                                // remaining attachments are not processed. The inner finally still
                                // releases this attachment.
                                Trace.LogWarning("SaveAttachments: Could not save attachment.");
                                throw;
                            }
                            finally
                            {
                                ReleaseComObject(sourceAttach);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Released in reverse order of acquisition.
                ReleaseComObjects(attachments, mail, folder);
            }
        }

        /// <summary>
        /// Returns the item count of the cached Inbox collection, fetching and caching it first if
        /// no walk is in progress.
        /// </summary>
        public int GetMessagesCount()
        {
            le("GetMessagesCount");

            RDOFolder folder = null;
            try
            {
                // When a walk is already in progress, the cached collection is counted again
                // instead of fetching a new one.
                if (_itemsInDefaultInboxFolder == null)
                {
                    folder = _session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                    if (folder == null)
                    {
                        throw new Exception("GetFirstMailFromDefaultFolder(): Could not access Inbox.");
                    }

                    _itemsInDefaultInboxFolder = folder.Items;
                    if (_itemsInDefaultInboxFolder == null)
                    {
                        throw new Exception("PrepareReceiveItems(): Could not access messages in Inbox.");
                    }
                }
                return _itemsInDefaultInboxFolder.Count;
            }
            finally
            {
                // Only the folder is released. The items collection stays cached for
                // GetFirst/GetNext and is released when the walk ends or on LogOff.
                ReleaseComObject(folder);
            }
        }

        /// <summary>
        /// Starts a walk over the default Inbox and returns its first message as a detached
        /// SERedemptionMailItem, or null when the Inbox is empty. The cache is created if needed
        /// and reused if present.
        /// </summary>
        public SERedemptionMailItem GetFirstMailFromDefaultFolder()
        {
            le("GetFirstMailFromDefaultFolder");

            RDOFolder folder = null;
            RDOMail mail = null;
            try
            {
                if (_itemsInDefaultInboxFolder == null)
                {
                    folder = _session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                    if (folder == null)
                    {
                        throw new Exception("GetFirstMailFromDefaultFolder(): Could not access Inbox.");
                    }

                    _itemsInDefaultInboxFolder = folder.Items;
                    if (_itemsInDefaultInboxFolder == null)
                    {
                        throw new Exception("PrepareReceiveItems(): Could not access messages in Inbox.");
                    }
                }
                // GetFirst rewinds the cached collection, so calling this again restarts the walk.
                mail = _itemsInDefaultInboxFolder.GetFirst();
                if (mail == null)
                {
                    // An empty Inbox returns null but leaves the collection cached, unlike the end
                    // of a walk in GetNextMailFromDefaultFolder.
                    return null;
                }

                // The message is copied into a plain object so its COM wrapper can be released in
                // the finally block.
                return CreateInboxItem(mail);
            }
            finally
            {
                ReleaseComObjects(folder, mail);
            }
        }

        /// <summary>
        /// Advances the walk started by GetFirstMailFromDefaultFolder. Returns null if no walk is
        /// active or the end of the Inbox has been reached.
        /// </summary>
        public SERedemptionMailItem GetNextMailFromDefaultFolder()
        {
            le("GetNextMailFromDefaultFolder");

            if (_itemsInDefaultInboxFolder == null)
            {
                return null;    // GetFirstMailFromDefaultFolder has never been called before
            }

            RDOMail mail = null;
            try
            {
                mail = _itemsInDefaultInboxFolder.GetNext();
                if (mail == null)
                {
                    // At the end of the walk, the cursor is released and cleared, so the next
                    // GetMessagesCount or GetFirstMailFromDefaultFolder fetches a fresh Inbox
                    // collection.
                    ReleaseComObject(_itemsInDefaultInboxFolder);
                    _itemsInDefaultInboxFolder = null;
                    return null;
                }

                return CreateInboxItem(mail);
            }
            finally
            {
                ReleaseComObject(mail);
            }
        }

        /// <summary>
        /// Turns To/Cc/Bcc strings into addresses. Each string that equals the Name or Address of
        /// an entry in the default address list yields that entry's Address. Strings with no match
        /// get the prefix prepended verbatim.
        /// </summary>
        public RecipientList ConvertToOutlookAddresses(string[] toList, string[] ccList, string[] bccList, string prefix)
        {
            le("ConvertToOutlookAddresses");

            List<string> toAddresses = new List<string>();
            List<string> ccAddresses = new List<string>();
            List<string> bccAddresses = new List<string>();

            // Strings that matched at least one entry. The later loops use it to decide which
            // strings still need the prefix.
            List<string> resolvedNames = new List<string>();
            // Check for matching contacts in the default address book.
            RDOAddressBook adrBook = null;
            RDOAddressList defaultAddressList = null;
            RDOAddressEntries adrEntries = null;
            try
            {
                adrBook = _session.AddressBook;
                defaultAddressList = adrBook.DefaultAddressList;
                adrEntries = defaultAddressList.AddressEntries;

                // Count is read once, and entries are visited 1-based.
                int count = adrEntries.Count;
                for (int i = 1; i <= count; i++)
                {
                    RDOAddressEntry entry = adrEntries.Item(i);
                    try
                    {
                        string address = entry.Address;
                        string name = entry.Name;

                        // Try to find the selected existing name in the default address book to 
                        // get the corresponding email address.
                        foreach (string selTo in toList)
                        {
                            // Exact, case-sensitive comparison. A string that matches several
                            // entries adds one address per matching entry.
                            if (selTo == name || selTo == address)
                            {
                                toAddresses.Add(address);
                                resolvedNames.Add(selTo);
                            }
                        }
                        foreach (string selCc in ccList)
                        {
                            if (selCc == name || selCc == address)
                            {
                                ccAddresses.Add(address);
                                resolvedNames.Add(selCc);
                            }
                        }
                        foreach (string selBcc in bccList)
                        {
                            if (selBcc == name || selBcc == address)
                            {
                                bccAddresses.Add(address);
                                resolvedNames.Add(selBcc);
                            }
                        }
                    }
                    finally
                    {
                        // Each entry wrapper is released per iteration, even when the comparison
                        // code throws.
                        ReleaseComObject(entry);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The empty catch above means a failing address book only leaves fewer matches.
                // Every string not matched so far still falls through to the prefix step below.
                ReleaseComObjects(adrEntries, defaultAddressList, adrBook);
            }

            string prefixAdr = (prefix == null) ? "" : prefix;
            foreach (string to in toList)
            {
                if (!resolvedNames.Contains(to))
                {
                    toAddresses.Add(prefixAdr + to);
                }
            }
            foreach (string cc in ccList)
            {
                if (!resolvedNames.Contains(cc))
                {
                    ccAddresses.Add(prefixAdr + cc);
                }
            }
            foreach (string bcc in bccList)
            {
                if (!resolvedNames.Contains(bcc))
                {
                    bccAddresses.Add(prefixAdr + bcc);
                }
            }

            return new RecipientList(toAddresses.ToArray(), ccAddresses.ToArray(), bccAddresses.ToArray());
        }

        /// <summary>
        /// Shows the MAPI address book, preselecting the current recipients. It returns the chosen
        /// recipients as SMTP addresses grouped by type, or null on cancel or failure.
        /// </summary>
        public RecipientList DisplayAddressBook(int parentWindowHandle,
                                                RecipientList currentRecipients, string caption)
        {
            le("DisplayAddressBook");

            RDOFolder outboxFolder = null;
            RDOItems outboxItems = null;
            RDOMail recipientFakeMail = null;
            RDORecipients fakeMailRecipients = null;
            RDORecipients adrRecipients = null;
            RDOAddressBook adrBook = null;
            try
            {
                outboxFolder = _session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
                if (outboxFolder == null)
                {
                    throw new Exception("DisplayMAPIAddressBook(): Could not access Outbox.");
                }
                outboxItems = outboxFolder.Items;
                if (outboxItems == null)
                {
                    throw new Exception("DisplayMAPIAddressBook(): Could not access messages in Outbox.");
                }

                // A temporary Outbox message supplies a Recipients collection that the dialog can
                // preselect and edit. The outer finally deletes it again.
                recipientFakeMail = outboxItems.Add(Type.Missing);
                if (recipientFakeMail == null)
                {
                    throw new Exception("DisplayMAPIAddressBook(): Could not create message in Outbox.");
                }
                fakeMailRecipients = recipientFakeMail.Recipients;

                try
                {
                    // Each current recipient is added with its type and resolved. Ones that stay
                    // unresolved (no EntryID) are deleted, so only resolvable names appear in the
                    // dialog.
                    foreach (string to in currentRecipients.ToList)
                    {
                        RDORecipient newRecipient = null;
                        try
                        {
                            newRecipient = fakeMailRecipients.Add(to);
                            if (newRecipient != null)
                            {
                                newRecipient.Type = (int)rdoMailRecipientType.olTo;
                                newRecipient.Resolve(Type.Missing, Type.Missing);
                                if (newRecipient.EntryID == null)
                                {
                                    newRecipient.Delete();
                                }
                            }
                        }
                        finally
                        {
                            ReleaseComObject(newRecipient);
                        }
                    }

                    // Same handling as the To loop, with type olCC.
                    foreach (string cc in currentRecipients.CcList)
                    {
                        RDORecipient newRecipient = null;
                        try
                        {
                            newRecipient = fakeMailRecipients.Add(cc);
                            if (newRecipient != null)
                            {
                                newRecipient.Type = (int)rdoMailRecipientType.olCC;
                                newRecipient.Resolve(Type.Missing, Type.Missing);
                                if (newRecipient.EntryID == null)
                                {
                                    newRecipient.Delete();
                                }
                            }
                        }
                        finally
                        {
                            ReleaseComObject(newRecipient);
                        }
                    }

                    // Same handling as the To loop, with type olBCC.
                    foreach (string bcc in currentRecipients.BccList)
                    {
                        RDORecipient newRecipient = null;

                        try
                        {
                            newRecipient = fakeMailRecipients.Add(bcc);
                            if (newRecipient != null)
                            {
                                newRecipient.Type = (int)rdoMailRecipientType.olBCC;
                                newRecipient.Resolve(Type.Missing, Type.Missing);
                                if (newRecipient.EntryID == null)
                                {
                                    newRecipient.Delete();
                                }
                            }
                        }
                        finally
                        {
                            ReleaseComObject(newRecipient);
                        }
                    }
                }
                catch
                {
                }

                // Show the address book.
                try
                {
                    // Errors while preselecting are swallowed by the empty catch above, so the
                    // dialog opens even if some or all recipients could not be added.
                    adrBook = _session.AddressBook;

                    // The dialog shows the temporary message's recipients, with the given caption
                    // and parent window. Its result replaces the preselection.
                    adrRecipients = adrBook.ShowAddressBook(fakeMailRecipients, caption,
                                                            Type.Missing, Type.Missing, 3,
                                                            Type.Missing, Type.Missing, Type.Missing, parentWindowHandle);
                }
                catch
                {
                }
                // A failure while opening the dialog is swallowed too and leaves adrRecipients
                // null, so it is reported the same way as Cancel.
                if (adrRecipients == null)
                {
                    // user pressed cancel in the address book
                    return null;
                }

                List<string> toList = new List<string>();
                List<string> ccList = new List<string>();
                List<string> bccList = new List<string>();
                for (int i = 1; i <= adrRecipients.Count; i++)
                {
                    try
                    {
                        RDORecipient rc = adrRecipients.Item(i);
                        string resolvedStr;
                        try
                        {
                            // The SMTP address of the resolved entry is preferred. If reading it
                            // throws, the recipient's raw Address is used instead.
                            RDOAddressEntry adrEtr = rc.AddressEntry;
                            resolvedStr = adrEtr.SMTPAddress;
                            ReleaseComObject(adrEtr);
                        }
                        catch
                        {
                            resolvedStr = rc.Address;
                        }

                        // The recipient type decides the list. Any other type is logged and
                        // dropped.
                        switch (rc.Type)
                        {
                            case (int)rdoMailRecipientType.olTo:
                                toList.Add(resolvedStr);
                                break;
                            case (int)rdoMailRecipientType.olCC:
                                ccList.Add(resolvedStr);
                                break;
                            case (int)rdoMailRecipientType.olBCC:
                                bccList.Add(resolvedStr);
                                break;
                            default:
                                Trace.LogWarning("DisplayMAPIAddressBook(): Unknown recipient type selected.");
                                break;
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // The user did not select a correct name from the AB, so there is no 
                        // entry ID. Solution: don't accept the wrongly selected user e.g. return null instead
                        return null;
                    }
                }
                // Lists keep the order the dialog returned, with recipients of each type kept
                // separate.
                return new RecipientList(toList.ToArray(), ccList.ToArray(), bccList.ToArray());
            }
            finally
            {
                // The temporary message is deleted whether or not the dialog succeeded. A failed
                // delete is only logged.
                try
                {
                    if (recipientFakeMail != null)
                    {
                        recipientFakeMail.Delete();
                    }
                }
                catch
                {
                    Trace.LogWarning("DisplayMAPIAddressBook(): Could not delete temp. message.");
                }

                // Wrappers are released after the delete, since the delete goes through
                // recipientFakeMail.
                ReleaseComObjects(fakeMailRecipients, recipientFakeMail, outboxItems, outboxFolder, adrRecipients, adrBook);
            }
        }

        /// <summary>
        /// Releases each argument in turn. Null entries are allowed and skipped, so callers can
        /// pass wrappers that were never obtained.
        /// </summary>
        private void ReleaseComObjects(params object[] comObjects)
        {
            Array.ForEach(comObjects,(comObject) =>
            {
                ReleaseComObject(comObject);
            });
        }

        /// <summary>
        /// Calls Marshal.ReleaseComObject for a non-null wrapper and swallows any error. A failed
        /// release in a finally block therefore never replaces the exception that is already
        /// propagating.
        /// </summary>
        private void ReleaseComObject(object comObject)
        {
            if (comObject != null)
            {
                try
                {
                    Marshal.ReleaseComObject(comObject);
                }
                catch
                {
                    // Ignore errors on release COM objects;
                }
            }
        }

        /// <summary>
        /// Copies a received message into an SERedemptionMailItem so the caller never holds COM
        /// objects. Entry ID, received time, subject, body, sender, recipients and attachment names
        /// are copied.
        /// </summary>
        private SERedemptionMailItem CreateInboxItem(RDOMail mail)
        {
            RDOAddressEntry addrEntry = null;
            RDORecipients recipients = null;
            RDOAttachments attachments = null;
            try
            {
                SERedemptionMailItem mailItem = new SERedemptionMailItem(mail.EntryID);
                mailItem.ReceivedTime = mail.ReceivedTime;
                mailItem.Subject = mail.Subject;
                mailItem.BodyText = mail.Body;

                // sender list
                try
                {
                    addrEntry = mail.Sender;
                    mailItem.Sender = (addrEntry == null) ? "" : addrEntry.Name + " <" + addrEntry.SMTPAddress + ">";
                    ReleaseComObject(addrEntry);
                }
                catch
                {
                    // property exists only for recieved items
                    Trace.LogWarning("Sender property was not available for an email message.");
                    // If reading the sender throws, an empty sender is stored and the rest of the
                    // copy continues.
                    mailItem.Sender = "";
                }

                // recipient lists (TO, CC, BCC)
                List<string> toList = new List<string>();
                List<string> ccList = new List<string>();
                List<string> bccList = new List<string>();

                recipients = mail.Recipients;
                if (recipients != null)
                {
                    for (int j = 1; j <= recipients.Count; j++)
                    {
                        // Recipients are walked 1-based. Each one is added to the list for its
                        // type.
                        RDORecipient adressee = recipients.Item(j);
                        if (adressee != null)
                        {
                            string resolvedStr;
                            try
                            {
                                RDOAddressEntry addrEtr = adressee.AddressEntry;
                                // A recipient is stored as "Name <smtp>". If its address entry
                                // cannot be read, the bare Name is stored instead.
                                resolvedStr = adressee.Name + " <" + addrEtr.SMTPAddress + ">";
                                ReleaseComObject(addrEtr);
                            }
                            catch
                            {
                                resolvedStr = adressee.Name;
                            }

                            switch ((rdoMailRecipientType)adressee.Type)
                            {
                                case rdoMailRecipientType.olTo:
                                    toList.Add(resolvedStr);
                                    break;
                                case rdoMailRecipientType.olCC:
                                    ccList.Add(resolvedStr);
                                    break;
                                case rdoMailRecipientType.olBCC:
                                    bccList.Add(resolvedStr);
                                    break;
                                default:
                                    Trace.LogWarning(
                                        "GetFirstMailFromDefaultFolder(): Unknown Recipient type has been found.");
                                    break;
                            }
                            ReleaseComObject(adressee);
                        }
                    }

                    // The arrays are only assigned when the message has a recipients collection.
                    // Otherwise the item keeps its own defaults for To, Cc and Bcc.
                    mailItem.To = toList.ToArray();
                    mailItem.Cc = ccList.ToArray();
                    mailItem.Bcc = bccList.ToArray();
                }

                // attachment file names list
                List<string> attachList = new List<string>();

                attachments = mail.Attachments;
                if (attachments != null)
                {
                    for (int i = 1; i <= attachments.Count; i++)
                    {
                        RDOAttachment attach = attachments.Item(i);

                        if (attach == null)
                        {
                            Trace.LogWarning("ReceiveMail: Could not determine attachment name.");
                        }
                        else
                        {
                            try
                            {
                                // FileName is stored unchanged, while PathName is cut to its file
                                // name. Unlike SaveAttachments, attachments of every type are
                                // listed here, including ones SaveAttachments skips.
                                if (attach.FileName != null && attach.FileName != "")
                                {
                                    attachList.Add(attach.FileName);
                                }
                                else if (attach.PathName != null && attach.PathName != "")
                                {
                                    attachList.Add(Path.GetFileName(attach.PathName));
                                }
                                else
                                {
                                    Trace.LogWarning("ReceiveMail: Could not determine attachment name.");
                                }
                            }
                            catch (Exception)
                            {
                                // An attachment whose name cannot be read is only logged and left
                                // out of the list.
                                Trace.LogWarning("ReceiveMail: Could not determine attachment name.");
                            }
                            ReleaseComObject(attach);
                        }
                    }

                    // Like the recipient arrays, Attachments is only set when the collection
                    // exists.
                    mailItem.Attachments = attachList.ToArray();
                }
                return mailItem;
            }
            finally
            {
                // Releases the collections. Per-item wrappers were already released inside the
                // loops.
                ReleaseComObjects(addrEntry, recipients, attachments);
            }
        }
        /// <summary>
        /// Strips everything up to and including the first colon. "SMTP:a@b" gives "a@b",
        /// "X:SMTP:a" gives "SMTP:a", and a string without a colon is returned whole. An empty
        /// string is returned unchanged.
        /// </summary>
        private string RemoveAddressPrefix(string sEMailAddress)
        {
            Trace.LogEnter("Redemption64Controller", "RemoveAddressPrefix", "{0}", sEMailAddress);
            if (sEMailAddress.Length <= 0)
            {
                return sEMailAddress;
            }

            string sAddress = "";
            int iPos = 0;
            iPos = sEMailAddress.IndexOf(":", 0);

            // With no colon, iPos is -1, so this test only fires when the colon is the last
            // character. "SMTP:" throws ArgumentException.
            if(iPos +1 >= sEMailAddress.Length)
            {
                throw new ArgumentException("RemoveAddressPrefix(): Invalid email address: " + sEMailAddress);
            }
            if ((iPos >= 0) && (iPos < sEMailAddress.Length))
            {
                sAddress = sEMailAddress.Substring(iPos + 1);
            }
            else
            {
                sAddress = sEMailAddress;
            }

            return sAddress;
        }
        /// <summary>
        /// Replaces any existing prefix on the address with the given one and makes sure a colon
        /// separates them. An empty prefix returns the address unchanged, without stripping
        /// anything.
        /// </summary>
        private string AddAddressPrefix(string sEMailAdress, string sAddressPrefix)
        {
            Trace.LogEnter("Redemption64Controller", "AddAddressPrefix", "{0}, {1}", sEMailAdress, sAddressPrefix);
            if (sAddressPrefix.Length <= 0)
            {
                return sEMailAdress;
            }

            string sAddress = "";
            string sPrefix = "";

            // The existing prefix is removed first so the result never carries two. "smtp:a@b"
            // with prefix "SMTP" becomes "SMTP:a@b", and an address ending in a colon throws from
            // RemoveAddressPrefix.
            sAddress = RemoveAddressPrefix(sEMailAdress);
            sPrefix = sAddressPrefix;

            // for consistency
            if (!sAddressPrefix.EndsWith(":"))
            {
                // "SMTP" and "SMTP:" both produce the same "SMTP:" prefix.
                sPrefix += ":";
            }

            return sPrefix + sAddress;
        }
    }
}
