/*
 * Connects the mail delivery framework to Simple MAPI through a wrapper class loaded at run time,
 * reaching every wrapper method, property and field by reflection instead of compiled references.
 * Connect loads the wrapper assembly, creates one wrapper instance and calls Init. The send,
 * receive, address-book and name-resolution methods then act on that shared instance until
 * Disconnect calls DeInit and clears it. Profile, address prefix and password are kept in one
 * settings value that round-trips through a small XML settings table, used by both the settings
 * dialog and the XML2Settings/Settings2XML overrides. Receiving brackets message reads between
 * BeginReceiveMails in PrepareReceiving and EndReceiveMails in EndReceiving.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Delivery.Properties;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Shared.Exceptions;
using System;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// Implementation of the eMail TransMng SMAPI plugin
    /// </summary>
    public class SMAPIPlugIn: MailPlugIn
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SMAPIPlugIn()
        {
            Trace.LogEnter("SMAPIPlugIn", "SMAPIPlugIn");
            // Starts with empty settings and no wrapper loaded; nothing that touches the wrapper
            // works until Connect has run.
            m_oMAPISettings.sMAPIProfile  = "";
            m_oMAPISettings.sAddressPrefix= "";
            m_oMAPISettings.sPassword     = "";
            m_assem                       = null;
            m_MyType                      = null;
            m_MAPIWrapper                 = null;
        }

        #region Properties

        /// <summary>
        /// MAPI profile property
        /// </summary>
        public string MAPIProfile
        {
            get
            {
                // Each setting is read and written under the instance lock, the same lock
                // DisplaySettingsDialog and SendMail hold, so a setting cannot change while a send
                // is filling the wrapper.
                lock(this)
                {
                    return m_oMAPISettings.sMAPIProfile;
                }
            }
            set
            {
                lock(this)
                {
                    m_oMAPISettings.sMAPIProfile = value;
                }
            }
        }


        /// <summary>
        /// Addressprefix property
        /// </summary>
        public string AddressPrefix
        {
            get
            {
                lock(this)
                {
                    return m_oMAPISettings.sAddressPrefix;
                }
            }
            set
            {
                lock(this)
                {
                    m_oMAPISettings.sAddressPrefix = value;
                }
            }
        }


        /// <summary>
        /// Password property.
        /// </summary>
        public string Password
        {
            get
            {
                lock(this)
                {
                    return m_oMAPISettings.sPassword;
                }
            }
            set
            {
                lock(this)
                {
                    m_oMAPISettings.sPassword = value;
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Display the dialog for the SMAPI specific settings.
        /// </summary>
        /// <param name="owner">Parent window.</param>
        /// <param name="bEnableSendSpecificSettings">true: Show dialog for
        /// Send specific settings, otherwise: Receive specific settings.</param>
        /// <param name="sSettingsAsXML">[in]  specific settings to be displayed.
        ///                     [out] modified specific settings.</param>
        /// <param name="rbClosedWithOK">true: when dlg was closed by user with
        /// OK button, otherwise canceled.</param>
        public override void DisplaySettingsDialog(IWin32Window owner, bool bEnableSendSpecificSettings, ref string sSettingsAsXML, ref bool rbClosedWithOK)
        {
            Trace.LogEnter("SMAPIPlugIn", "DisplaySettingsDialog", "{0}, {1}", bEnableSendSpecificSettings, rbClosedWithOK);
            lock(this)
            {
                // The dialog is initialized before any list or value is assigned, and
                // TransferSettingsToControls runs only after all of them are set.
                MAPISettingsDlg dlgSettings = new MAPISettingsDlg();
                dlgSettings.Initialize();

                MAPISettings oSMAPISettings = new MAPISettings();
                // Parses the incoming XML into a local value, leaving the plugin's own stored
                // settings untouched; a parse failure throws ExInternalError out of this call
                // before the dialog is shown.
                this.XML2Settings(sSettingsAsXML, ref oSMAPISettings);

                string[] strProfileNames = null;
                string[] sAddressPrefixes = null;
                // A failure in either lookup is only logged and the dialog still opens, with
                // whichever list was not fetched left null; for example, if profiles load but the
                // prefix lookup throws, the profile list is shown with no prefixes.
                try 
                {
                    // GetProfileNames creates its own wrapper instance, so the dialog works
                    // without Connect.
                    strProfileNames = this.GetProfileNames();
                    sAddressPrefixes = EMailHelper.GetAvailableAddressPrefixes();
                }
                catch(Exception e)
                {
                    Trace.LogError(e);
                    Trace.LogWarning("Determing available profiles/prefixes has failed.");
                }

                dlgSettings.MailProfiles = strProfileNames;
                dlgSettings.AddressPrefixes = sAddressPrefixes;
                dlgSettings.Profile = oSMAPISettings.sMAPIProfile;
                dlgSettings.AddressPrefix = oSMAPISettings.sAddressPrefix;
                dlgSettings.Password = oSMAPISettings.sPassword;
                dlgSettings.TransferSettingsToControls();
                
                // Only an OK result replaces sSettingsAsXML; on cancel the caller's XML is
                // returned as it came in.
                if (dlgSettings.ShowDialog(owner)==DialogResult.OK) 
                {
                    // Copies control contents back into the dialog's properties before they are
                    // read below.
                    dlgSettings.TransferControlsToSettings();
                        
                    MAPISettings oMAPISettings = new MAPISettings();
                    oMAPISettings.sMAPIProfile   = dlgSettings.Profile;
                    oMAPISettings.sAddressPrefix = dlgSettings.AddressPrefix;
                    oMAPISettings.sPassword      = dlgSettings.Password;
                    
                    this.Settings2XML(oMAPISettings, ref sSettingsAsXML);
                    rbClosedWithOK = true;
                } 
                else 
                {
                    rbClosedWithOK = false;
                }
            }
        }

        #endregion

        #region private / internal methods

        /// <summary>
        /// Sending and receiving share one connection path; the direction flag is only traced.
        /// </summary>
        protected override void Connect(bool bForSending)
        {
            Trace.LogEnter("SMAPIPlugIn", "Connect", "{0}", bForSending);
            this.Connect();
        }

        protected virtual void Connect()
        {
            Trace.LogEnter("SMAPIPlugIn", "Connect");
            // Loads the wrapper assembly, finds its type with throwOnError and ignoreCase both
            // true, creates an instance and calls Init. The three fields are assigned in that
            // order, so a failure part-way can leave some of them set. Any exception, including a
            // missing type, is rethrown as ExBaseDeliveryException with the resource message and
            // the original as inner exception.
            try
            {
                m_assem = AssemblyHelper.LoadAssembly("GALNENIA.SpeechExec.MAPIWrapper.dll");
                m_MyType = m_assem.GetType("ManagedMAPIWrapper.CManagedMAPIWrapper",true,true);
                m_MAPIWrapper = Activator.CreateInstance(m_MyType);
                int _Result = (int)m_MyType.GetMethod("Init").Invoke(m_MAPIWrapper, null);
            }
            catch(Exception ex)
            {
                throw new ExBaseDeliveryException(Properties.Resources.MESSAGE_ERROR_WHEN_LOADING_SIMPLEMAPI_PLUGIN, ex);
            }
        }

        protected override void Disconnect()
        {
            Trace.LogEnter("SMAPIPlugIn", "Disconnect");

            // Calls DeInit on the wrapper, then drops all three references; every later wrapper
            // call needs a new Connect.
            m_MyType.GetMethod("DeInit").Invoke(m_MAPIWrapper, null);
            m_MAPIWrapper = null;
            m_MyType = null;
            m_assem = null;
        }

        protected override void SendMail(MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("SMAPIPlugIn", "SendMail");
            // The instance lock is held for the whole send, so settings cannot change between
            // being read and being pushed into the wrapper, and two sends on one instance do not
            // interleave their wrapper properties.
            lock(this)
            {
                try
                {
                    // All wrapper members are looked up by name up front, and the success code is
                    // read from a static wrapper field rather than assumed; a missing member
                    // yields null, which fails on first use and ends in the catch below.
                    int nNoError = (int)  m_MyType.GetField("nEMAILERROR_OK").GetValue(null);
                    System.Reflection.MethodInfo getProfileNames = m_MyType.GetMethod("GetProfileNames");
                    System.Reflection.MethodInfo resetSendProperties = m_MyType.GetMethod("ResetSendProperties");
                    System.Reflection.MethodInfo sendEmail = m_MyType.GetMethod("SendEmail");
                    System.Reflection.PropertyInfo usedMailProfile = m_MyType.GetProperty("UsedMailProfile");
                    System.Reflection.PropertyInfo addressPrefix = m_MyType.GetProperty("AddressPrefix");
                    System.Reflection.PropertyInfo usedPassword = m_MyType.GetProperty("UsedPwd");
                    System.Reflection.PropertyInfo subject = m_MyType.GetProperty("Subject");
                    System.Reflection.PropertyInfo mailBody = m_MyType.GetProperty("MailBody");
                    System.Reflection.PropertyInfo to = m_MyType.GetProperty("TOs");
                    System.Reflection.PropertyInfo cc = m_MyType.GetProperty("CCs");
                    System.Reflection.PropertyInfo bcc = m_MyType.GetProperty("BCCs");
                    System.Reflection.PropertyInfo attachmentPaths = m_MyType.GetProperty("AttachmentPaths");
                    System.Reflection.PropertyInfo allowUserLogon = m_MyType.GetProperty("AllowUserLogin");
                    System.Reflection.PropertyInfo displayMailDialog = m_MyType.GetProperty("DisplayMailDialog");
                    System.Reflection.PropertyInfo alwaysCreateNewSession = m_MyType.GetProperty("AlwaysCreateNewSession");
                    System.Reflection.PropertyInfo sMAPIavailable = m_MyType.GetProperty("SMAPIAvailable");
                    System.Reflection.PropertyInfo mailAPIToBeUsed = m_MyType.GetProperty("MailAPIToBeUsed");
                    System.Reflection.PropertyInfo lastSMAPIFunction = m_MyType.GetProperty("LastSMAPIFunction");

                    // Clears properties left from any earlier use before new ones are set; its
                    // return code appears only in the availability error below.
                    int nErrorCode = (int)resetSendProperties.Invoke(m_MAPIWrapper, null);

                    // Availability is checked before any recipient or attachment is touched.
                    if ((bool)sMAPIavailable.GetValue(m_MAPIWrapper, null) == false) 
                    {
                        ExMAPIException ex = new ExMAPIException(nErrorCode, "SMAPI not available. Can't transmit item.", lastSMAPIFunction.GetValue(m_MAPIWrapper, null) as string);
                        Trace.LogError(ex);
                        throw ex;
                    }

                    string[] asTo  = a_oTemplate.To;
                    string[] asCc  = a_oTemplate.Cc;
                    string[] asBcc = a_oTemplate.Bcc;
                    // Passing true keeps the current connection; the false path would call Connect
                    // and Disconnect itself, replacing and then clearing the wrapper this send is
                    // filling.
                    this.ChangeNamesToEmailAddresses(ref asTo, ref asCc, ref asBcc, true);
                    to.SetValue(m_MAPIWrapper, asTo, null);
                    cc.SetValue(m_MAPIWrapper, asCc, null);
                    bcc.SetValue(m_MAPIWrapper, asBcc, null);

                    mailBody.SetValue(m_MAPIWrapper, a_oTemplate.BodyText, null);
                    subject.SetValue(m_MAPIWrapper, a_oTemplate.Subject, null);

                    // The temp root must exist before CopyAttachments copies the template's
                    // attachments into a folder keyed by the template GUID; every file listed in
                    // that returned folder is attached.
                    EMailHelper.CreateTempAttachmentsRoot();

                    string[] attachmentFiles = System.IO.Directory.GetFiles(EMailHelper.CopyAttachments(a_oTemplate.AttachmentPath, a_oTemplate.GUID));

                    if (attachmentFiles != null)
                    {
                        // The paths are copied through an ArrayList into a string array; an empty
                        // folder gives an empty array.
                        System.Collections.ArrayList attFilesList = new System.Collections.ArrayList();
                        foreach (string attFile in attachmentFiles)
                        {
                            attFilesList.Add(attFile);
                        }
                        attachmentPaths.SetValue(m_MAPIWrapper, attFilesList.ToArray(typeof(string)) as string[], null);
                    }
                    
                    // Trailing colons are stripped from the prefix sent to the wrapper, while the
                    // stored setting keeps them; for example "X::" becomes "X", and a prefix made
                    // only of colons becomes empty, where the length check ends the loop.
                    string modifiedAdressPrefix = m_oMAPISettings.sAddressPrefix;
                    while(modifiedAdressPrefix.Length > 0 && modifiedAdressPrefix.EndsWith(":"))
                    {
                        modifiedAdressPrefix = modifiedAdressPrefix.Remove(modifiedAdressPrefix.Length -1 ,1);
                    }
                    
                    addressPrefix.SetValue(m_MAPIWrapper, modifiedAdressPrefix, null);
                    usedMailProfile.SetValue(m_MAPIWrapper, m_oMAPISettings.sMAPIProfile, null);
                    usedPassword.SetValue(m_MAPIWrapper, m_oMAPISettings.sPassword, null);
                    
                    
                    // Sends without showing a mail dialog, allows a logon prompt and asks for a
                    // new session for each send.
                    displayMailDialog.SetValue(m_MAPIWrapper, false, null);
                    allowUserLogon.SetValue(m_MAPIWrapper, true, null);
                    alwaysCreateNewSession.SetValue(m_MAPIWrapper, true, null);
                    mailAPIToBeUsed.SetValue(m_MAPIWrapper, 1 ,null);

                    nErrorCode = (int) sendEmail.Invoke(m_MAPIWrapper, null);

                    // A send counts as failed whenever the returned code differs from the
                    // wrapper's OK code.
                    if (nErrorCode != nNoError) 
                    {
                        ExMAPIException ex = new ExMAPIException(nErrorCode, "Sending eMail has failed.", 
                            lastSMAPIFunction.GetValue(m_MAPIWrapper, null) as string);
                        Trace.LogError(ex);
                        throw ex;
                    }
                }
                catch(Exception e)
                {
                    // Every failure above, including the ExMAPIException thrown for an unavailable
                    // or failed send, is wrapped in ExInternalError, so callers see the MAPI error
                    // only as the inner exception.
                    ExInternalError ex = new ExInternalError("SMAPIPlugIn: SendMail() has failed.", e);
                    Trace.LogError(ex);
                    throw ex;
                }
            }
        }


        protected override void PrepareReceiving()
        {
            Trace.LogEnter("SMAPIPlugIn", "PrepareReceiving");

            // Needs a prior Connect. The wrapper is reset and given profile, prefix and password
            // through the locked properties, so here the prefix is passed as stored, trailing
            // colons included.
            System.Reflection.MethodInfo resetSendProperties = m_MyType.GetMethod("ResetSendProperties");
            System.Reflection.MethodInfo beginReceiveMails = m_MyType.GetMethod("BeginReceiveMails");
            System.Reflection.PropertyInfo usedMailProfile = m_MyType.GetProperty("UsedMailProfile");
            System.Reflection.PropertyInfo addressPrefix = m_MyType.GetProperty("AddressPrefix");
            System.Reflection.PropertyInfo usedPassword = m_MyType.GetProperty("UsedPwd");
            System.Reflection.PropertyInfo sMAPIavailable = m_MyType.GetProperty("SMAPIAvailable");

            int nErrorCode = (int) resetSendProperties.Invoke(m_MAPIWrapper, null);
            usedMailProfile.SetValue(m_MAPIWrapper, this.MAPIProfile, null);
            addressPrefix.SetValue(m_MAPIWrapper, this.AddressPrefix, null);
            usedPassword.SetValue(m_MAPIWrapper, this.Password, null);

            // Availability is checked after the credentials are set; when it is false an
            // ExInternalError is thrown and BeginReceiveMails is not called.
            if ((bool)sMAPIavailable.GetValue(m_MAPIWrapper, null) == false)
            {
                ExInternalError ex = new ExInternalError("DoPrepareReceiveItems() has failed: No SMAPI available.");
                Trace.LogError(ex);
                throw ex;
            }
            // Opens the receive pass that the GetNextMessage calls in AlreadyReceived and
            // ReceiveMail read from and that EndReceiving closes.
            nErrorCode = (int) beginReceiveMails.Invoke(m_MAPIWrapper, null);
        }


        protected override bool AlreadyReceived(out object a_oMsgId)
        {
            Trace.LogEnter("SMAPIPlugIn", "AlreadyReceived");
            bool bAlreadyReceived = false;
            a_oMsgId = null;

            // Reads one message through GetNextMessage and checks its strMsgId against this
            // plugin's id with CheckIfAlreadyReceived. A null message or any exception, including
            // a missing method or field, gives false.
            try 
            {
                System.Reflection.MethodInfo getNextMessage = m_MyType.GetMethod("GetNextMessage");

                object oMailItem = getNextMessage.Invoke(m_MAPIWrapper, null);
                
                if (oMailItem == null)
                {
                    return false;
                }

                Type calledType = oMailItem.GetType();
                
                // The id is set before the check, so it is returned through a_oMsgId even when the
                // message counts as new.
                a_oMsgId = calledType.GetField("strMsgId").GetValue(oMailItem);
                bAlreadyReceived = CheckIfAlreadyReceived(s_PLUGINID, a_oMsgId as string);
            }
            catch
            {
                return false;
            }

            return bAlreadyReceived;
        }


        protected override bool ReceiveMail(out MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("SMAPIPlugIn", "ReceiveMail");
            // Unlike AlreadyReceived, reflection failures here are not caught and reach the
            // caller.
            System.Reflection.MethodInfo getNextMessage = m_MyType.GetMethod("GetNextMessage");
            int nNoError = (int)  m_MyType.GetField("nEMAILERROR_OK").GetValue(null);
            int nNoMailItems = (int) m_MyType.GetField("nEMAILERROR_NOMESSAGE").GetValue(null);

            a_oTemplate = null;
            object oMailItem = getNextMessage.Invoke(m_MAPIWrapper, null);

            if (oMailItem == null)
            {
                return false;
            }

            Type calledType = oMailItem.GetType();
            
            int nErrorCode = (int) calledType.GetField("lErrorCode").GetValue(oMailItem);

            // False means no message: either a null item or the wrapper's no-message code. Any
            // other non-OK code returns true with a_oTemplate still null, so true alone does not
            // mean a template was built.
            if (nErrorCode != nNoError)
            {
                return (nErrorCode == nNoMailItems) ? false : true;
            }

            // A received template gets this plugin's id, the receive type, an unknown message type
            // and no dictation file; sender, time stamp, subject, body, attachment names and
            // recipient lists are copied from the item's fields, with the time stamp kept as a
            // string.
            a_oTemplate = new MailTemplateClass();

            a_oTemplate.PlugInId = s_PLUGINID;
            a_oTemplate.TemplateType = enTemplateType.nReceive;
            a_oTemplate.MessageType = enMsgTypes.nUnknown;
            a_oTemplate.DictationFile = "";
            a_oTemplate.Sender = calledType.GetField("strSenderAddress").GetValue(oMailItem) as string; 
            a_oTemplate.ReceivedTimeStamp = calledType.GetField("strTimestampReceived").GetValue(oMailItem) as string; 
            a_oTemplate.Subject = calledType.GetField("strSubject").GetValue(oMailItem) as string; 
            a_oTemplate.BodyText = calledType.GetField("strMailBody").GetValue(oMailItem) as string; 
            a_oTemplate.Attachments = (string[]) calledType.GetField("slAttachmentNames").GetValue(oMailItem); 
            a_oTemplate.To = (string[]) calledType.GetField("slTos").GetValue(oMailItem); 
            a_oTemplate.Cc = (string[]) calledType.GetField("slCCs").GetValue(oMailItem); 
            a_oTemplate.Bcc = (string[]) calledType.GetField("slBCCs").GetValue(oMailItem); 

            return true;
        }

        protected override void EndReceiving()
        {
            Trace.LogEnter("SMAPIPlugIn", "EndReceiving");
            System.Reflection.MethodInfo endReceiveMails = m_MyType.GetMethod("EndReceiveMails");
            // Closes the receive pass begun in PrepareReceiving.
            int nErrorCode = (int) endReceiveMails.Invoke(m_MAPIWrapper, null);
        }


        protected override void DeleteMail(object a_oMsgId)
        {
           Trace.LogEnter("SMAPIPlugIn", "DeleteMail", "{0}", a_oMsgId);
           System.Reflection.MethodInfo deleteMail = m_MyType.GetMethod("DeleteMail");
           // Passes the message id as the only argument of the wrapper's DeleteMail.
           object[] param = {a_oMsgId};
           object result = deleteMail.Invoke(m_MAPIWrapper, param);
        }

        protected override void SaveAttachments(object a_oMsgId, string a_sAttachmentPath)
        {
            Trace.LogEnter("SMAPIPlugIn", "SaveAttachments","{0}, {1}", a_oMsgId, a_sAttachmentPath);

            object[] param = {a_oMsgId};

            System.Reflection.MethodInfo downloadMessage = m_MyType.GetMethod("DownloadMessage");
            System.Reflection.PropertyInfo lastSMAPIFunction = m_MyType.GetProperty("LastSMAPIFunction");

            // Downloads the message by id; a null result is reported as ExMAPIException with error
            // code 0 and the wrapper's last called function.
            object result = downloadMessage.Invoke(m_MAPIWrapper, param);

            if (result == null)
            {
                ExMAPIException ex = new ExMAPIException(0, "SaveAttachments: DownloadMessageMethod has failed.", lastSMAPIFunction.GetValue(m_MAPIWrapper, null) as string);
                Trace.LogError(ex);
                throw ex;
            }

            int nNoError = (int)  m_MyType.GetField("nEMAILERROR_OK").GetValue(null);
            Type calledType = result.GetType();
            int nErrorCode = (int) calledType.GetField("lErrorCode").GetValue(result);

            // A non-OK lErrorCode on the downloaded item throws ExMAPIException carrying that
            // code.
            if (nErrorCode != nNoError)
            {
                ExMAPIException ex = new ExMAPIException(nErrorCode, "SaveAttachments: DownloadMessageMethod has failed.", lastSMAPIFunction.GetValue(m_MAPIWrapper, null) as string);
                Trace.LogError(ex);
                throw ex;
            }

            string[] namesArray = (string[]) calledType.GetField("slAttachmentNames").GetValue(result);
            string[] pathsArray = (string[]) calledType.GetField("slAttachmentPaths").GetValue(result);

            // Names and paths are paired by index; if the two arrays differ in length nothing is
            // moved and no error is raised.
            if (namesArray.Length == pathsArray.Length)
            {
                for (int i = 0; i < pathsArray.Length; i++)
                {
                    string newFileName ="";
                    // Only the file-name part of the attachment name is kept. An empty name, "."
                    // or ".." falls back to the file name of the downloaded path; for example,
                    // name ".." with path tmp\a1.dat is saved as a1.dat in a_sAttachmentPath.
                    string sAttachmentName = System.IO.Path.GetFileName(namesArray[i]);
                    if (sAttachmentName.Length <= 0 || sAttachmentName == "." || sAttachmentName == "..")
                    {
                        newFileName = System.IO.Path.Combine(a_sAttachmentPath, System.IO.Path.GetFileName(pathsArray[i]));
                    }
                    else
                    {
                        newFileName = System.IO.Path.Combine(a_sAttachmentPath, sAttachmentName);
                    }
                    // File.Move relocates the downloaded file instead of copying it and throws if
                    // the target name already exists, which ends the loop and leaves the remaining
                    // downloads where they are.
                    System.IO.File.Move(pathsArray[i], newFileName);                    
                }
            }
        }


        /// <summary>
        /// Gets the number of messages.
        /// </summary>
        /// <returns>the number of messages in MAPI</returns>
        protected override int GetNumberOfMails()
        {
            Trace.LogEnter("SMAPIPlugIn", "GetNumberOfMails");
            System.Reflection.MethodInfo getNumberOfMessages = m_MyType.GetMethod("GetNumberOfMessages");
            
            int nResult = (int) getNumberOfMessages.Invoke(m_MAPIWrapper, null);
            // Negative counts from the wrapper are reported as zero; for example -1 gives 0 and 5
            // gives 5.
            return nResult > 0 ? nResult : 0;
        }

        /// <summary>
        /// Changes the given names into the corresponding email addresses.
        /// </summary>
        /// <param name="slTOs">Array of recipients in TO.</param>
        /// <param name="slCCs">Array of recipientss in CC.</param>
        /// <param name="slBCCs">Array of recipients in BCC.</param>
        internal override void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs)
        {
            Trace.LogEnter("SMAPIPlugIn", "ChangeNamesToEmailAddresses");
            // This entry point assumes no open connection, so it passes false and the lookup is
            // wrapped in its own Connect and Disconnect.
            this.ChangeNamesToEmailAddresses(ref slTOs, ref slCCs, ref slBCCs, false);
        }

        /// <summary>
        /// Changes the given names into the corresponding email addresses.
        /// </summary>
        /// <param name="slTOs">Array of recipients in TO.</param>
        /// <param name="slCCs">Array of recipientss in CC.</param>
        /// <param name="slBCCs">Array of recipients in BCC.</param>
        /// <param name="alreadyConnected">true, if MAPI is already connected, otherwise false.</param>
        internal void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs, bool alreadyConnected)
        {
            Trace.LogEnter("SMAPIPlugIn", "ChangeNamesToEmailAddresses", "{0}", alreadyConnected);
            // Connect and Disconnect run only when the caller is not connected, so a caller
            // already holding the wrapper keeps it.
            if (alreadyConnected == false)
            {
                this.Connect(true);
            }

            // Each list is resolved separately and keeps its length and order.
            slTOs  = this.GetEmailAddressArray(slTOs);
            slCCs  = this.GetEmailAddressArray(slCCs);
            slBCCs = this.GetEmailAddressArray(slBCCs);

            if (alreadyConnected == false)
            {
                this.Disconnect();
            }
        }

        private string[] GetEmailAddressArray(string[] displayNames)
        {
            Trace.LogEnter("SMAPIPlugIn", "GetEmailAddressArray");
            // Resolves entries one by one through the wrapper's GetEmailAddress into a result of
            // the same length and order; it needs a connected wrapper.
            System.Reflection.MethodInfo getEmailAddress = m_MyType.GetMethod("GetEmailAddress");
            string[] result = new string[displayNames.Length];

            int nIndex = 0;
            foreach(string building_block in displayNames)
            {
                // Any entry containing a colon is taken as an address already and copied
                // unchanged.
                if (building_block.IndexOf(":")!=-1)
                {
                    // Already an email address not a display name
                    result[nIndex++] = building_block;
                    continue;
                }

                string sResultTemp = null;
                // A failed lookup is logged and not rethrown, so one unresolvable name does not
                // stop the rest.
                try
                {
                    object[] param = {building_block};
                    sResultTemp = getEmailAddress.Invoke(m_MAPIWrapper, param) as string;
                } 
                catch (Exception)
                {
                    Trace.LogError("Couldn't resolve email recipient display name '" +building_block + "'.", null);
                }

                // A null or empty result keeps the original entry; for example {"p:x", "Team"}
                // becomes {"p:x", the resolved address}, or {"p:x", "Team"} when lookup returns
                // nothing.
                if (sResultTemp != null && sResultTemp != "")
                {
                    result[nIndex] = sResultTemp;
                }
                else
                {
                    result[nIndex] = building_block;
                }

                nIndex++;
            }
            return result;
        }

        protected override void DoDisplayAddressBook(Form parentForm, ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs, string sProfile, string sPassword, string sAddressPrefix)
        {
            Trace.LogEnter("SMAPIPlugIn", "DoDisplayAddressBook", "{0}, {1}", sProfile, sAddressPrefix);
            
            int nErrorCode		= 0;
            // Requires Connect first; the OK code is read for the result check after the address
            // book closes.
            int nNoError = (int)  m_MyType.GetField("nEMAILERROR_OK").GetValue(null);

            System.Reflection.MethodInfo resetSendProperties = m_MyType.GetMethod("ResetSendProperties");
            System.Reflection.MethodInfo displayAddressbook = m_MyType.GetMethod("DisplayAddressBook");
            System.Reflection.MethodInfo getEmailAddress = m_MyType.GetMethod("GetEmailAddress");
            System.Reflection.PropertyInfo usedMailProfile = m_MyType.GetProperty("UsedMailProfile");
            System.Reflection.PropertyInfo addressPrefix = m_MyType.GetProperty("AddressPrefix");
            System.Reflection.PropertyInfo usedPassword = m_MyType.GetProperty("UsedPwd");
            System.Reflection.PropertyInfo parentWindow = m_MyType.GetProperty("ParentWindow");
            System.Reflection.PropertyInfo to = m_MyType.GetProperty("TOs");
            System.Reflection.PropertyInfo cc = m_MyType.GetProperty("CCs");
            System.Reflection.PropertyInfo bcc = m_MyType.GetProperty("BCCs");
            System.Reflection.PropertyInfo toNames = m_MyType.GetProperty("TONames");
            System.Reflection.PropertyInfo ccNames = m_MyType.GetProperty("CCNames");
            System.Reflection.PropertyInfo bccNames = m_MyType.GetProperty("BCCNames");
            System.Reflection.PropertyInfo allowUserLogon = m_MyType.GetProperty("AllowUserLogin");
            System.Reflection.PropertyInfo displayMailDialog = m_MyType.GetProperty("DisplayMailDialog");
            System.Reflection.PropertyInfo alwaysCreateNewSession = m_MyType.GetProperty("AlwaysCreateNewSession");
            System.Reflection.PropertyInfo sMAPIavailable = m_MyType.GetProperty("SMAPIAvailable");
            System.Reflection.PropertyInfo mailAPIToBeUsed = m_MyType.GetProperty("MailAPIToBeUsed");
            System.Reflection.PropertyInfo lastSMAPIFunction = m_MyType.GetProperty("LastSMAPIFunction");

            // Reset and availability come before any profile or recipient is set; when unavailable
            // an ExMAPIException is thrown and the ref arrays are left as passed in.
            nErrorCode = (int)resetSendProperties.Invoke(m_MAPIWrapper, null);

            if ((bool)sMAPIavailable.GetValue(m_MAPIWrapper, null) == false)
            {
                ExMAPIException ex;
                ex = new ExMAPIException(nErrorCode, "SMAPI not available. Can't open address book´.", 
                    lastSMAPIFunction.GetValue(m_MAPIWrapper, null) as string);
                Trace.LogError(ex);
                throw ex;
            }

            // Uses the profile, password and prefix given by the caller rather than the stored
            // settings, with the prefix passed unchanged.
            usedMailProfile.SetValue(m_MAPIWrapper, sProfile, null);
            usedPassword.SetValue(m_MAPIWrapper, sPassword, null);
            addressPrefix.SetValue(m_MAPIWrapper, sAddressPrefix, null);
            
            /*
            * Set properties and call SMAPI
            */
            parentWindow.SetValue(m_MAPIWrapper, this.SendMailDialogHandle, null);
            // The wrapper receives both the current display names and their resolved addresses,
            // computed with the same rules used for sending.
            string[] realTO  = this.GetEmailAddressArray(slTOs);
            string[] realCC  = this.GetEmailAddressArray(slCCs);
            string[] realBCC = this.GetEmailAddressArray(slBCCs);
            toNames.SetValue(m_MAPIWrapper, slTOs, null);
            ccNames.SetValue(m_MAPIWrapper, slCCs, null);
            bccNames.SetValue(m_MAPIWrapper, slBCCs, null);
            to.SetValue(m_MAPIWrapper, realTO, null);
            cc.SetValue(m_MAPIWrapper, realCC, null);
            bcc.SetValue(m_MAPIWrapper, realBCC, null);
            
            // Shows the address book with SendMailDialogHandle, set above, as parent window.
            nErrorCode = (int) displayAddressbook.Invoke(m_MAPIWrapper, null);

            /*
             * Process result
             */
            if (nErrorCode == nNoError)
            {
                // On success the ref arrays end up holding the wrapper's name lists, the values
                // assigned last; on any other code they keep the caller's input.
                slTOs = (string[]) to.GetValue(m_MAPIWrapper, null);
                slCCs = (string[]) cc.GetValue(m_MAPIWrapper, null);
                slBCCs = (string[]) bcc.GetValue(m_MAPIWrapper, null);

                string[] sToNames = (string[]) toNames.GetValue(m_MAPIWrapper, null);
                string[] sCcNames = (string[]) ccNames.GetValue(m_MAPIWrapper, null);
                string[] sBccNames = (string[]) bccNames.GetValue(m_MAPIWrapper, null);
                slTOs = sToNames; 
                slCCs = sCcNames;  
                slBCCs =sBccNames;
            }
        }


        protected override void XML2Settings(string sSettingsAsXML)
        {
            Trace.LogEnter("SMAPIPlugIn", "XML2Settings");
            // Parses into a local and replaces m_oMAPISettings only after the whole parse
            // succeeds, so bad XML leaves the previous settings in place.
            MAPISettings oSettings = new MAPISettings();
            this.XML2Settings(sSettingsAsXML, ref oSettings);
            m_oMAPISettings = oSettings;
        }


        protected override void Settings2XML(ref string rsSettingsAsXML)
        {
            Trace.LogEnter("SMAPIPlugIn", "Settings2XML");
            // Serializes the stored settings with the private writer that the dialog also uses.
            this.Settings2XML(m_oMAPISettings, ref rsSettingsAsXML);
        }


        private void XML2Settings(string sSettingsAsXML, ref MAPISettings roMAPISettings)
        {
            Trace.LogEnter("SMAPIPlugIn", "XML2Settings");
            string sTemp = "";
            try 
            {
                System.Data.DataSet oDataSet = new System.Data.DataSet();
                // The string is encoded as UTF-16 bytes so DataSet.ReadXml can read it from a
                // memory stream.
                System.IO.MemoryStream mStream = new System.IO.MemoryStream
                    (System.Text.Encoding.Unicode.GetBytes(sSettingsAsXML));
                oDataSet.ReadXml(mStream);
                // Table name and column captions must match those written by Settings2XML; the
                // three values are then looked up by their ids.
                SettingsTable oTable = new SettingsTable();
                oTable.Initialize(oDataSet);
                oTable.TableName = s_SMAPIPLUGINSETTINGS_TABLENAME;
                oTable.IdColumnCaption = s_SMAPIPLUGINSETTINGS_IDCOLUMNCAPTION;
                oTable.ValueColumnCaption = s_SMAPIPLUGINSETTINGS_VALUECOLUMNCAPTION;
                sTemp = oTable.GetValue(s_MAPIPROFILE_ID);
                roMAPISettings.sMAPIProfile  = sTemp;
                sTemp = oTable.GetValue(s_ADDRESSPREFIX_ID);
                roMAPISettings.sAddressPrefix  = sTemp;
                sTemp = oTable.GetValue(s_PASSWORD_ID);
                roMAPISettings.sPassword  = sTemp;
            }
            catch(Exception e)
            {
                // Any failure, including malformed XML, is rethrown as ExInternalError;
                // roMAPISettings may keep values assigned before the failure.
                ExInternalError ex = new ExInternalError("XML2Settings() has failed.", e);
                Trace.LogError(ex);
                throw ex;
            }
        }


        private void Settings2XML(MAPISettings oMAPISettings, ref string rsSettingsAsXML)
        {
            Trace.LogEnter("SMAPIPlugIn", "Settings2XML");
            try
            {
                // Builds a fresh DataSet with one settings table and adds the three values by id
                // in the order profile, prefix, password.
                System.Data.DataSet  oDataSet  = new System.Data.DataSet();
                SettingsTable  oTable = new SettingsTable();
                oTable.Initialize(oDataSet);
                oTable.TableName = s_SMAPIPLUGINSETTINGS_TABLENAME;
                oTable.IdColumnCaption = s_SMAPIPLUGINSETTINGS_IDCOLUMNCAPTION;
                oTable.ValueColumnCaption = s_SMAPIPLUGINSETTINGS_VALUECOLUMNCAPTION;
                oTable.CreateSettingsTable();
                                
                oTable.AddValue(s_MAPIPROFILE_ID, oMAPISettings.sMAPIProfile );
                oTable.AddValue(s_ADDRESSPREFIX_ID, oMAPISettings.sAddressPrefix);
                oTable.AddValue(s_PASSWORD_ID, oMAPISettings.sPassword);
                // DataSet.GetXml returns the XML without a declaration, so one is prepended to
                // form a standalone document.
                rsSettingsAsXML ="<?xml version=\"1.0\" standalone=\"yes\"?>" + oDataSet.GetXml();
            }
            catch(Exception e)
            {
                ExInternalError ex = new ExInternalError("", e);
                Trace.LogError(ex);
                throw ex;
            }
        }


       private string[] GetProfileNames()
       {
           Trace.LogEnter("SMAPIPlugIn", "GetProfileNames");
           // Creates a separate wrapper instance just for the profile list, independent of the
           // fields Connect sets, so it works before any Connect.
           System.Reflection.Assembly assem = AssemblyHelper.LoadAssembly("GALNENIA.SpeechExec.MAPIWrapper.dll");

           Type myType = assem.GetType("ManagedMAPIWrapper.CManagedMAPIWrapper",true,true);
           object myWrapper = Activator.CreateInstance(myType);
           int nNoError  = (int) myType.GetField("nEMAILERROR_OK").GetValue(null);


           System.Reflection.MethodInfo getProfileNames = myType.GetMethod("GetProfileNames");

           // The as-cast gives null when the wrapper returns something other than a string array.
           return getProfileNames.Invoke(myWrapper, null) as string[];
       }
        #endregion


        #region private member variables
        /// <summary>
        /// Current profile, address prefix and password; read by SendMail, the locked properties
        /// and Settings2XML, and replaced as a whole by XML2Settings.
        /// </summary>
        private MAPISettings m_oMAPISettings;


        /// <summary>
        /// Wrapper assembly, type and instance, set together by Connect and cleared by Disconnect;
        /// every wrapper call except those in GetProfileNames goes through m_MyType and
        /// m_MAPIWrapper.
        /// </summary>
        private System.Reflection.Assembly m_assem;
        private Type m_MyType;
        private object m_MAPIWrapper;

        /// <summary>
        /// Stamped on received templates and used as the key when checking whether a message id was
        /// seen before.
        /// </summary>
        private const string s_PLUGINID = "PlugInSMAPI";

        /// <summary>
        /// Table name and column captions shared by reader and writer so the settings XML
        /// round-trips.
        /// </summary>
        private const string s_SMAPIPLUGINSETTINGS_TABLENAME = "tblSMAPISettings";
        private const string s_SMAPIPLUGINSETTINGS_IDCOLUMNCAPTION = "colSMAPISettingId";
        private const string s_SMAPIPLUGINSETTINGS_VALUECOLUMNCAPTION = "colSMAPISettingValue";
        
        /// <summary>
        /// Ids of the three settings stored in that table.
        /// </summary>
        private const string s_MAPIPROFILE_ID    = "MAPIProfile";
        private const string s_ADDRESSPREFIX_ID  = "AddressPrefix";
        private const string s_PASSWORD_ID       = "Password";
        #endregion
    }
}
