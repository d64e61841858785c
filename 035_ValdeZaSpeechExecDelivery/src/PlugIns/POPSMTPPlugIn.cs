/*
 * Connects the mail delivery framework to a POP3 server for receiving and to an SMTP server for
 * sending, using the EAGetMail and EASendMail libraries. Settings travel as an XML string.
 * XML2Settings parses that string through a DataSet into the SPOPSMTPSettings struct, Settings2XML
 * writes the struct back out, and DisplaySettingsDialog round-trips the same string through a
 * settings form. Receiving has a required order: Connect(false) opens the POP client, then
 * GetNumberOfMails caches the server's MailInfo list before AlreadyReceived and ReceiveMail index
 * that list by the received count. DeleteMail and SaveAttachments find entries in the cached list
 * by UIDL. Sending opens a fresh SMTP connection for each message in ConnectAndSend, and
 * Disconnect clears the POP client, the cached list and the last fetched message.
 */
namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using global::SpeechExec.Core.UI.WinForms.Forms;

    using EAGetMail;

    using EASendMail;

    using ValdeZa.SpeechExec.Delivery.Exceptions;
    using ValdeZa.SpeechExec.Delivery.Forms;
    using ValdeZa.SpeechExec.Delivery.Interfaces;
    using ValdeZa.SpeechExec.Delivery.Templates;
    using ValdeZa.SpeechExec.Shared.Exceptions;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using Mail = EAGetMail.Mail;

    /// <summary>
    /// POP/SMTP PlugIn
    /// </summary>
    public class POPSMTPPlugIn : MailPlugIn
    {
        #region private constants

        /// <summary>
        /// Used as the class label in every trace call of this class.
        /// </summary>
        private const string CLASS_NAME = "POPSMTPPlugIn";

        /// <summary>
        /// Default SMTP port. The constructor sets it, and the settings dialog shows it when
        /// send-specific settings are disabled.
        /// </summary>
        public const ushort SMTP_STANDARD_PORT = 25;
        /// <summary>
        /// Well-known port for SMTP over implicit TLS; the port actually used always comes from the
        /// SMTPPortNumber setting.
        /// </summary>
        public const ushort SMTP_SSL_PORT = 465;

        /// <summary>
        /// Default POP3 port set by the constructor.
        /// </summary>
        public const ushort POP_STANDARD_PORT = 110;
        public const ushort POP_SSL_PORT = 995;

        /// <summary>
        /// XML2Settings and Settings2XML both pass these table and column names to SettingsTable.
        /// They must stay the same in both directions, or a written string no longer matches what
        /// is read back.
        /// </summary>
        private const string POPSMTP_PLUGINSETTINGS_TABLENAME = "tblPOPSMTPSettings";
        private const string POPSMTP_PLUGINSETTINGS_IDCOLUMNCAPTION = "colPOPSMTPSettingId";
        private const string POPSMTP_PLUGINSETTINGS_VALUECOLUMNCAPTION = "colPOPSMTPSettingValue";

        /// <summary>
        /// Row ids under which each setting is stored in the settings table; Settings2XML writes
        /// all twelve and XML2Settings reads them by the same keys.
        /// </summary>
        private const string SETTINGS_SMTP_SERVER = "SMTPServer";
        private const string SETTINGS_SMTP_USER = "SMTPUser";
        private const string SETTINGS_SMTP_PASSWORD = "SMTPPassword";
        private const string SETTINGS_SENDERADDRESS = "SenderAddress";
        private const string SETTINGS_SMTPPORTNUMBER = "SMTPPortNumber";
        private const string SETTINGS_USESMTPAUTHENTICATION = "UseSMTPAuthentication";
        private const string SETTINGS_SMTPSECUREAUTHENTICATION = "SMTPSecureAuthentication";

        private const string SETTINGS_POPSERVER = "POPServer";
        private const string SETTINGS_POPUSER = "POPUser";
        private const string SETTINGS_POPPASSWORD = "POPPassword";
        private const string SETTINGS_POPPORTNUMBER = "POPPortNumber";
        private const string SETTINGS_USEPOPSSLAUTHENTICATION = "UsePOPSSLAuthentication";

        private const string SMTPFIELD_SMTPAUTHENTICATE = "smtpauthenticate";
        private const string SMTPFIELD_SENDUSERNAME = "sendusername";
        private const string SMTPFIELD_SENDPASSWORD = "sendpassword";
        private const string SMTPFIELD_SERVERPORT = "smtpserverport";

        private const string POTOKEN_QUIT = "QUIT";

        /// <summary>
        /// Static, so it is shared by every instance. ConnectAndSend clears it before connecting
        /// and the static OnAuthorized handler sets it, so it reports whether the last SMTP connect
        /// raised the authorized event.
        /// </summary>
        private static bool m_bAuthenticated;

        # endregion private constants

        # region private structs and fields

        /// <summary>
        /// Value holder for all twelve settings. Because it is a struct, assigning it copies every
        /// field, which lets XML2Settings swap in a fully parsed set in one assignment.
        /// </summary>
        public struct SPOPSMTPSettings
        {
            public string sSMTPServer;
            public string sSMTPUser;
            public string sSMTPPassword;
            public string sSenderAddress;
            public ushort usSMTPPortNumber;
            public bool bUseSMTPAuthentication;
            /// <summary>
            /// Stored as an int and cast directly to the library's SmtpConnectType in
            /// ConnectAndSend, so the number must be one of that enum's values.
            /// </summary>
            public int iSMTPSecureAuthentication;

            public string sPOPServer;
            public string sPOPUser;
            public string sPOPPassword;
            public ushort usPOPPortNumber;
            public bool bUsePOPSSLAuthentication;
        }

        /// <summary>
        /// Current settings, read and written through the locked properties below and replaced
        /// whole by XML2Settings.
        /// </summary>
        private SPOPSMTPSettings m_oPOPSMTPSettings;

        /// <summary>
        /// POP client opened by Connect(false); null while disconnected, and DeleteMail checks for
        /// that null.
        /// </summary>
        private MailClient m_mailClient;
        /// <summary>
        /// Last message fetched by ReceiveMail or SaveAttachments; each fetch overwrites it.
        /// </summary>
        private Mail m_oMsg;

        /// <summary>
        /// Server message list cached by GetNumberOfMails and indexed by the received count in
        /// AlreadyReceived and ReceiveMail. It is empty until that call and becomes empty again
        /// after Disconnect.
        /// </summary>
        private MailInfo[] m_mailInfos;

        # endregion private structs and fields

        #region public constructors

        /// <summary>
        /// Starts with empty strings, the standard SMTP and POP ports, authentication and SSL off,
        /// connect type 0, an empty message list and no client. These SMTP values are the same
        /// defaults the settings dialog shows when send-specific settings are disabled.
        /// </summary>
        public POPSMTPPlugIn()
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME);

            this.m_oPOPSMTPSettings.sSMTPServer = "";
            this.m_oPOPSMTPSettings.sSMTPUser = "";
            this.m_oPOPSMTPSettings.sSMTPPassword = "";
            this.m_oPOPSMTPSettings.sSenderAddress = "";
            this.m_oPOPSMTPSettings.usSMTPPortNumber = SMTP_STANDARD_PORT;
            this.m_oPOPSMTPSettings.bUseSMTPAuthentication = false;
            this.m_oPOPSMTPSettings.iSMTPSecureAuthentication = 0;

            this.m_oPOPSMTPSettings.sPOPServer = "";
            this.m_oPOPSMTPSettings.sPOPUser = "";
            this.m_oPOPSMTPSettings.sPOPPassword = "";
            this.m_oPOPSMTPSettings.usPOPPortNumber = POP_STANDARD_PORT;
            this.m_oPOPSMTPSettings.bUsePOPSSLAuthentication = false;


            this.m_mailInfos = new MailInfo[0];
            this.m_mailClient = null;
            this.m_oMsg = null;
        }

        # endregion public constructors

        # region properties

        #region POP/SMTP settings properties

        /// <summary>
        /// Gets/sets the SMTP Server.
        /// </summary>
        public string SMTPServer
        {
            get
            {
                // Every settings property locks on the instance, the same monitor that
                // DisplaySettingsDialog and SendMail hold. A read from another thread therefore
                // waits while a send is running, but a read on the sending thread passes because
                // the monitor is re-entrant.
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sSMTPServer);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sSMTPServer = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the SMTP User.
        /// </summary>
        public string SMTPUser
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sSMTPUser);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sSMTPUser = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the SMTP Password.
        /// </summary>
        public string SMTPPassword
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sSMTPPassword);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sSMTPPassword = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the Sender Address.
        /// </summary>
        public string SenderAddress
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sSenderAddress);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sSenderAddress = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the SMTP Portnumber.
        /// </summary>
        public ushort SMTPPortNumber
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.usSMTPPortNumber);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.usSMTPPortNumber = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets whether SMTP authentication is used.
        /// </summary>
        public bool UseSMTPAuthentication
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.bUseSMTPAuthentication);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.bUseSMTPAuthentication = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the SMTP secure connection type.
        /// </summary>
        public int SMTPSecureAuthentication
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.iSMTPSecureAuthentication);
                }
            }
            // No range check: any int is accepted here and is only interpreted when ConnectAndSend
            // casts it.
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.iSMTPSecureAuthentication = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the POP Server.
        /// </summary>
        public string POPServer
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sPOPServer);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sPOPServer = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the POP User.
        /// </summary>
        public string POPUser
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sPOPUser);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sPOPUser = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the POP Password.
        /// </summary>
        public string POPPassword
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.sPOPPassword);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.sPOPPassword = value;
                }
            }
        }


        /// <summary>
        /// Gets/sets the POP Portnumber.
        /// </summary>
        public ushort POPPortNumber
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.usPOPPortNumber);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.usPOPPortNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the POP use SSL setting.
        /// </summary>
        public bool UsePOPSSLAuthentication
        {
            get
            {
                lock (this)
                {
                    return (this.m_oPOPSMTPSettings.bUsePOPSSLAuthentication);
                }
            }
            set
            {
                lock (this)
                {
                    this.m_oPOPSMTPSettings.bUsePOPSSLAuthentication = value;
                }
            }
        }

        # endregion

        # region Overridden properties

        /// <summary>
        /// Gets a MailDlg object implementing the IMailDlg interface.
        /// </summary>
        public override ISendDlg SendMailDlg
        {
            get
            {
                // A new dialog is created on every read of this property.
                PopSmtpSendMailDlg oDlg = new PopSmtpSendMailDlg();
                // Reading Handle makes WinForms create the window handle now, so the stored value
                // refers to an existing window before the dialog is shown.
                this.SendMailDialogHandle = (int)oDlg.Handle;
                return (oDlg);
            }
        }

        #endregion

        # endregion

        # region public methods

        /// <summary>
        /// Show Settings dialog for ResMgr or ResMgmtTest.
        /// </summary>
        public override void DisplaySettingsDialog(System.Windows.Forms.IWin32Window owner, bool bEnableSendSpecificSettings,
            ref string rsSettingsAsXML, ref bool rbClosedWithOK)
        {
            Trace.LogEnter(CLASS_NAME, "DisplaySettingsDialog", "{0}, {1}", bEnableSendSpecificSettings, rbClosedWithOK);

            lock (this)
            {
                // Initialize runs before any of the dialog's properties are filled.
                POPSMTPSettingsDlg oPOPSMTPSettingsDlg = new POPSMTPSettingsDlg();
                oPOPSMTPSettingsDlg.Initialize();

                // Parsed into a local struct, so showing the dialog never changes this instance's
                // own settings.
                SPOPSMTPSettings oPOPSMTPSettings = new SPOPSMTPSettings();
                this.XML2Settings(rsSettingsAsXML, ref oPOPSMTPSettings);

                oPOPSMTPSettingsDlg.SendSpecificSettingsEnabled = bEnableSendSpecificSettings;

                // When send-specific settings are disabled, the dialog gets the SMTP defaults
                // instead of the stored SMTP values. Because OK writes back whatever the dialog
                // holds, saving then replaces the stored SMTP values with those defaults unless
                // the dialog supplies others.
                if (bEnableSendSpecificSettings)
                {
                    oPOPSMTPSettingsDlg.SMTPServer = oPOPSMTPSettings.sSMTPServer;
                    oPOPSMTPSettingsDlg.SMTPUser = oPOPSMTPSettings.sSMTPUser;
                    oPOPSMTPSettingsDlg.SMTPPassword = oPOPSMTPSettings.sSMTPPassword;
                    oPOPSMTPSettingsDlg.SenderAddress = oPOPSMTPSettings.sSenderAddress;
                    oPOPSMTPSettingsDlg.SMTPPortNumber = oPOPSMTPSettings.usSMTPPortNumber;
                    oPOPSMTPSettingsDlg.UseSMTPAuthentication = oPOPSMTPSettings.bUseSMTPAuthentication;
                    oPOPSMTPSettingsDlg.SMTPSecureAuthentication = oPOPSMTPSettings.iSMTPSecureAuthentication;
                }
                else
                {
                    oPOPSMTPSettingsDlg.SMTPServer = "";
                    oPOPSMTPSettingsDlg.SMTPUser = "";
                    oPOPSMTPSettingsDlg.SMTPPassword = "";
                    oPOPSMTPSettingsDlg.SenderAddress = "";
                    oPOPSMTPSettingsDlg.SMTPPortNumber = SMTP_STANDARD_PORT;
                    oPOPSMTPSettingsDlg.UseSMTPAuthentication = false;
                    oPOPSMTPSettingsDlg.SMTPSecureAuthentication = 0;
                }

                // The POP values are always shown as stored, whatever the send-specific flag is.
                oPOPSMTPSettingsDlg.POPServer = oPOPSMTPSettings.sPOPServer;
                oPOPSMTPSettingsDlg.POPUser = oPOPSMTPSettings.sPOPUser;
                oPOPSMTPSettingsDlg.POPPassword = oPOPSMTPSettings.sPOPPassword;
                oPOPSMTPSettingsDlg.POPPortNumber = oPOPSMTPSettings.usPOPPortNumber;
                oPOPSMTPSettingsDlg.UsePOPSSLAuthentication = oPOPSMTPSettings.bUsePOPSSLAuthentication;

                // Copies the property values into the controls, so it has to follow all the
                // assignments above.
                oPOPSMTPSettingsDlg.TransferSettingsToControls();
                if (oPOPSMTPSettingsDlg.ShowDialog(owner) == DialogResult.OK)
                {
                    // Declared without a value. C# only lets the struct be passed on once all
                    // twelve fields below are assigned, so any new struct field must also be
                    // assigned here.
                    POPSMTPPlugIn.SPOPSMTPSettings oAltPOPSMTPSettings;
                    // Pulls the edited control values back into the dialog's properties before
                    // they are read below.
                    oPOPSMTPSettingsDlg.TransferControlsToSettings();

                    oAltPOPSMTPSettings.sSMTPServer = oPOPSMTPSettingsDlg.SMTPServer;
                    oAltPOPSMTPSettings.sSMTPUser = oPOPSMTPSettingsDlg.SMTPUser;
                    oAltPOPSMTPSettings.sSMTPPassword = oPOPSMTPSettingsDlg.SMTPPassword;
                    oAltPOPSMTPSettings.sSenderAddress = oPOPSMTPSettingsDlg.SenderAddress;
                    oAltPOPSMTPSettings.usSMTPPortNumber = oPOPSMTPSettingsDlg.SMTPPortNumber;
                    oAltPOPSMTPSettings.bUseSMTPAuthentication = oPOPSMTPSettingsDlg.UseSMTPAuthentication;
                    oAltPOPSMTPSettings.iSMTPSecureAuthentication = oPOPSMTPSettingsDlg.SMTPSecureAuthentication;

                    oAltPOPSMTPSettings.sPOPServer = oPOPSMTPSettingsDlg.POPServer;
                    oAltPOPSMTPSettings.sPOPUser = oPOPSMTPSettingsDlg.POPUser;
                    oAltPOPSMTPSettings.sPOPPassword = oPOPSMTPSettingsDlg.POPPassword;
                    oAltPOPSMTPSettings.usPOPPortNumber = oPOPSMTPSettingsDlg.POPPortNumber;
                    oAltPOPSMTPSettings.bUsePOPSSLAuthentication = oPOPSMTPSettingsDlg.UsePOPSSLAuthentication;

                    // The caller's XML string is replaced only on OK; on cancel it comes back
                    // unchanged.
                    this.Settings2XML(oAltPOPSMTPSettings, ref rsSettingsAsXML);

                    rbClosedWithOK = true;
                }
                else
                {
                    rbClosedWithOK = false;
                }
            }
        }

        /// <summary>
        /// Checks the SMTP settings by connecting and, when authentication is on, verifying that
        /// the authorized event fired. No mail is sent, because connect-only mode skips the null
        /// message.
        /// </summary>
        public void TestSMTPSettings()
        {
            Trace.LogEnter(CLASS_NAME, "TestSMTPSettings");

            this.ConnectAndSend(null, true);
        }


        /// <summary>
        /// Checks the POP settings by connecting, which throws on failure, and then closing the
        /// client straight away.
        /// </summary>
        public void TestPOPSettings()
        {
            Trace.LogEnter(CLASS_NAME, "TestPOPSettings");

            this.CreatePOPObject().Close();
        }

        # endregion methods

        # region overridden methods

        /// <summary>
        /// Establishes connection to SMTP or POP.
        /// </summary>
        /// <param name="bForSending">
        /// <b>true</b> if the connection is to be used for outgoing email.
        /// <b>false</b> when the connection is currently for incoming email. </param>
        protected override void Connect(bool bForSending)
        {
            Trace.LogEnter(CLASS_NAME, "Connect", "{0}", bForSending);

            // SMTP connections are opened per message in ConnectAndSend, so nothing is kept open
            // for sending. For receiving, the connected POP client is stored for GetNumberOfMails,
            // ReceiveMail, DeleteMail and SaveAttachments.
            if (bForSending)
            {
                return;
            }

            // connect
            m_mailClient = this.CreatePOPObject();
        }


        /// <summary>
        /// Terminates a connection with SMTP or POP.
        /// </summary>
        protected override void Disconnect()
        {
            Trace.LogEnterC(string.Empty, CLASS_NAME, "Disconnect");

            // Quit errors are logged and swallowed so that Close is still tried. If Close throws,
            // the finally block still clears the client, the cached list and the message before
            // the exception leaves.
            this.mailClientQuitSafe();
            try
            {
                this.mailClientClose();
            }
            finally
            {
                // With the list emptied, a later ReceiveMail that still has items to receive finds
                // its index past the end and returns true with no template, until GetNumberOfMails
                // runs again.
                this.m_mailInfos = new MailInfo[0];
                this.m_mailClient = null;
                this.m_oMsg = null;
            }
        }

        /// <summary>
        /// Sends QUIT only if a client exists, and logs any failure instead of throwing.
        /// </summary>
        private void mailClientQuitSafe()
        {
            Trace.LogEnterC(string.Empty, CLASS_NAME, "mailClientQuitSafe");
            try
            {
                this.m_mailClient?.Quit();
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "mailClientQuitSafe");
            }
        }

        /// <summary>
        /// Unlike the quit step, a failing Close is not caught here; Disconnect relies on its
        /// finally block for cleanup.
        /// </summary>
        private void mailClientClose()
        {
            Trace.LogEnterC(string.Empty, CLASS_NAME, "mailClientClose");
            this.m_mailClient?.Close();
        }

        /// <summary>
        /// Sends out an email message.
        /// </summary>
        /// <param name="a_oTemplate">The email properties.</param>
        protected override void SendMail(MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter(CLASS_NAME, "SendMail");

            // Holds the instance lock while building and sending, so other threads cannot change
            // settings through the properties mid-send.
            lock (this)
            {
                SmtpMail oMail = new SmtpMail("YOUR-EASENDMAIL-LICENSE-CODE");
                // The sender comes from the stored SenderAddress setting, not from the template.
                oMail.From = new MailAddress(this.SenderAddress);

                // Null and empty entries are skipped in all three recipient lists; an empty array
                // adds nobody.
                if (a_oTemplate.To.Length > 0)
                {
                    foreach (string sTo in a_oTemplate.To)
                    {
                        if (!String.IsNullOrEmpty(sTo))
                        {
                            oMail.To.Add(sTo);
                        }
                    }
                }

                if (a_oTemplate.Cc.Length > 0)
                {
                    foreach (string sCc in a_oTemplate.Cc)
                    {
                        if (!String.IsNullOrEmpty(sCc))
                        {
                            oMail.Cc.Add(sCc);
                        }
                    }
                }

                if (a_oTemplate.Bcc.Length > 0)
                {
                    foreach (string sBcc in a_oTemplate.Bcc)
                    {
                        if (!String.IsNullOrEmpty(sBcc))
                        {
                            oMail.Bcc.Add(sBcc);
                        }
                    }
                }

                // Subject and body come from the template, and the body is set only as plain text.
                oMail.Subject = a_oTemplate.Subject;
                oMail.TextBody = a_oTemplate.BodyText;

                // Each attachment string is handed to the library as a file to attach.
                foreach (string sAttachment in a_oTemplate.Attachments)
                {
                    oMail.AddAttachment(sAttachment);
                }

                try
                {
                    // Opens, authenticates, sends and quits in a single call.
                    this.ConnectAndSend(oMail, false);
                }
                catch (Exception ex)
                {
                    // The deepest inner exception decides the mapping. A COM error with this
                    // specific code becomes ExInvalidSenderAddressException, and any other COM
                    // error becomes ExPOPSMTPException carrying the inner message. Every non-COM
                    // case is rethrown unchanged, with its stack trace kept by throw.
                    Exception exInnermostEx = ValdeZa.SpeechExec.Shared.Exceptions.ExecBaseException.GetDeepestInnerException(ex);

                    if (exInnermostEx is COMException)
                    {
                        // unchecked is needed because the hex literal exceeds int.MaxValue and
                        // must be reinterpreted as a negative int before it can be compared with
                        // ErrorCode.
                        if (((COMException)exInnermostEx).ErrorCode == unchecked((int)0x8004020E))
                        {
                            throw new ExInvalidSenderAddressException(UICommonStrings.DELIVERY_EXCEPTION_SENDER_ADDRESS_NOT_VALID, ex);
                        }
                        else
                        {
                            throw new ExPOPSMTPException(exInnermostEx.Message, ex);
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// Filecheck preparation.
        /// </summary>
        protected override void PrepareReceiving()
        {
            // Only traces entry; nothing else is prepared here.
            Trace.LogEnter(CLASS_NAME, "PrepareReceiving");
        }


        /// <summary>
        /// First phase of Dll filecheck. With an id passed, it checks 
        /// whether this mail message is already registered.
        /// </summary>
        /// <param name="a_oMsgId"></param>
        /// <returns>true this mail message is already known.</returns>
        protected override bool AlreadyReceived(out object a_oMsgId)
        {
            Trace.LogEnter(CLASS_NAME, "AlreadyReceived");

            a_oMsgId = null;

            // Once the received count reaches the target, returns false with a null id, meaning
            // there is nothing further to check.
            if (this.NumberOfItemsAlreadyReceived >= this.NumberOfItemsToBeReceived)
            {
                return (false);
            }

            bool bResult = false;
            // Uses the received count as an index into the cached list, so GetNumberOfMails must
            // have filled the list and the count must stay below its length.
            a_oMsgId = this.m_mailInfos[this.NumberOfItemsAlreadyReceived].UIDL;

            // A message without a UIDL cannot be matched against earlier receipts, so it is
            // reported as not yet received.
            if (a_oMsgId == null)
            {
                return (false);
            }
            else
            {
                try
                {
                    // The UIDL is looked up under this plugin's id, the same id ReceiveMail stamps
                    // on its templates.
                    bResult = this.CheckIfAlreadyReceived("PlugInPOPSMTP", (string)a_oMsgId);
                }
                catch
                {
                    // Arguably the most frequent cause for this exception is the file not being available because it
                    // was just written to disk and being still opened by another process. We will simply assume it doesn't exist.
                    return (false);
                }

                return (bResult);
            }
        }


        /// <summary>
        /// Second phase of Dll filecheck. This merely reads the next mail message
        /// into a MailIClass object and fills in the Template with specific Plugin
        /// attributes.
        /// </summary>
        /// <param name="a_oTemplate"></param>
        /// <returns>
        /// <b>true</b> if this mail message is successfully read.
        /// <b>false</b> if this mail message not successfully read.</returns>
        protected override bool ReceiveMail(out MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter(CLASS_NAME, "ReceiveMail");

            // Set to null first, so every early return hands back no template.
            a_oTemplate = null;

            if (this.NumberOfItemsAlreadyReceived >= this.NumberOfItemsToBeReceived)
            {
                return (false);
            }

            // Same index AlreadyReceived used, so both calls refer to the same message.
            int iMsgIndex = this.NumberOfItemsAlreadyReceived;

            try
            {
                // Past the list's end, or on an entry with Size -1, returns true without a
                // template. The slot is skipped but the receive loop goes on.
                if (iMsgIndex >= this.m_mailInfos.Length)
                {
                    return true;
                }

                MailInfo info = this.m_mailInfos[iMsgIndex];
                if (info == null || info.Size == -1)
                {
                    return true; // has already been retrieved
                }

                // Every failure from here on is caught below and returns true with a null
                // template, so one bad message does not stop the receive loop.
                this.m_oMsg = this.m_mailClient.GetMail(info);

                if (this.m_oMsg == null)
                {
                    // GetMail() failed
                    ExPOPSMTPException ex = new ExPOPSMTPException("POPSMTPPLUGIN::ReceiveMail(): Retrieve() has failed.");
                    Trace.LogError(ex);
                    throw ex;
                }

                a_oTemplate = new MailTemplateClass();
                a_oTemplate.PlugInId = "PlugInPOPSMTP";
                a_oTemplate.TemplateType = ValdeZa.SpeechExec.Delivery.Templates.enTemplateType.nReceive;
                // Keeps only the sender's address, not the display name. The received date is
                // formatted by DateTime.ToString in the current culture.
                a_oTemplate.Sender = this.m_oMsg.From.Address;
                a_oTemplate.ReceivedTimeStamp = this.m_oMsg.ReceivedDate.ToString();
                a_oTemplate.MessageType = enMsgTypes.nUnknown;
                a_oTemplate.TemplateType = enTemplateType.nReceive;
                a_oTemplate.DictationFile = "";
                a_oTemplate.Subject = this.m_oMsg.Subject;

                string sBodyTxt = "";

                // Plain text is preferred: only a message whose original format is HTML alone
                // yields the HTML body. None and unknown formats fall back to TextBody after
                // logging a warning.
                switch (this.m_oMsg.OriginalBodyFormat)
                {
                    case BodyTextFormat.Text:           //    0x01;
                        sBodyTxt = this.m_oMsg.TextBody;
                        break;
                    case BodyTextFormat.Html:           //    0x02;
                        sBodyTxt = this.m_oMsg.HtmlBody;
                        break;
                    case BodyTextFormat.Both:           //    0x03;
                        sBodyTxt = this.m_oMsg.TextBody;
                        break;
                    case BodyTextFormat.None:           //    0x00;
                    default:
                        Trace.LogWarning("Unknown body format detected.");
                        sBodyTxt = this.m_oMsg.TextBody;
                        break;
                }

                a_oTemplate.BodyText = sBodyTxt;

                // The loops count from 1 and subtract one on each access, so each array keeps the
                // message's order. Attachments keep only their names, and recipients keep only
                // their addresses.
                int nIdx;
                int nNumber = this.m_oMsg.Attachments.Length;
                a_oTemplate.Attachments = new string[nNumber];
                for (nIdx = 1; nIdx <= nNumber; nIdx++)
                {
                    a_oTemplate.Attachments[nIdx - 1] = this.m_oMsg.Attachments[nIdx - 1].Name;
                }

                nNumber = this.m_oMsg.To.Length;
                a_oTemplate.To = new string[nNumber];
                for (nIdx = 1; nIdx <= nNumber; nIdx++)
                {
                    a_oTemplate.To[nIdx - 1] = this.m_oMsg.To[nIdx - 1].Address;
                }

                nNumber = this.m_oMsg.Cc.Length;
                a_oTemplate.Cc = new string[nNumber];
                for (nIdx = 1; nIdx <= nNumber; nIdx++)
                {
                    a_oTemplate.Cc[nIdx - 1] = this.m_oMsg.Cc[nIdx - 1].Address;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller gets true with a null template, so a mail
                // that could not be read whole is not handed on.
                Trace.LogError("POPSMTPPlugIn - ReceiveMail(...): error: " + ex.Message, null);
                a_oTemplate = null;
                // For the moment ignore errors and continue
                return (true);
            }

            // Received mail never carries Bcc. This line runs only after the template is fully
            // built, because the early returns and the catch leave before it.
            a_oTemplate.Bcc = null;

            return (true);
        }


        /// <summary>
        /// Ends a sequence of ReceiveMail calls.<br></br>
        /// Called when the file check process ends by finding an entry that was already received.
        /// </summary>
        protected override void EndReceiving()
        {
            Trace.LogEnter(CLASS_NAME, "EndReceiving");
        }


        /// <summary>
        /// Deletes the specified email message.
        /// </summary>
        /// <param name="a_oMsgId">The mail message.</param>
        protected override void DeleteMail(object a_oMsgId)
        {
            Trace.LogEnter(CLASS_NAME, "DeleteMail", "{0}", a_oMsgId);

            // A missing client (not connected) or a null id both raise ExNotInitialized.
            if (this.m_mailClient == null || a_oMsgId == null)
            {
                ExNotInitialized oExBadArgument = new ExNotInitialized("DeleteMail(): Initialize() must be called first.");
                Trace.LogError(oExBadArgument);
                throw oExBadArgument;
            }

            // Finds the cached entry whose UIDL equals the id read as a string. An id with no
            // match deletes nothing, and SingleOrDefault throws if two entries share the same
            // UIDL.
            MailInfo mailInfo = this.m_mailInfos?.SingleOrDefault(mi => mi.UIDL == a_oMsgId as string);
            if (mailInfo != null)
            {
                // Passes the cached MailInfo to the library rather than the raw id.
                this.m_mailClient.Delete(mailInfo);
            }
        }

        /// <summary>
        /// Saves the attachments that were deadboxed
        /// </summary>
        protected override void SaveAttachments(object a_oMsgId, string a_sAttachmentPath)
        {
            Trace.LogEnter(CLASS_NAME, "SaveAttachments", "{0}, {1}", a_oMsgId, a_sAttachmentPath);

            // The id is cast rather than converted, so a non-string id throws
            // InvalidCastException. The message is fetched from the server again and overwrites
            // the last fetched message.
            MailInfo retrievalInfo = this.m_mailInfos.SingleOrDefault(mi => mi.UIDL == (string)a_oMsgId);
            this.m_oMsg = this.m_mailClient.GetMail(retrievalInfo);

            if (this.m_oMsg == null)
            {
                // GetMail() failed
                ExPOPSMTPException ex = new ExPOPSMTPException("POPSMTPPLUGIN::SaveAttachments(): Retrieve() has failed.");
                Trace.LogError(ex);
                throw ex;
            }

            // Each attachment is written under its bare file name, with Path.GetFileName dropping
            // any directory part, and replaces an existing file. A failing attachment is logged
            // and the rest are still saved.
            if (this.m_oMsg.Attachments.Length > 0)
            {
                Array.ForEach(
                    this.m_oMsg.Attachments,
                    att =>
                    {
                        try
                        {
                            att.SaveAs(Path.Combine(a_sAttachmentPath, Path.GetFileName(att.Name)), true);
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                        }
                    });
            }
        }

        /// <summary>
        /// Counts the number of messages on the server
        /// </summary>
        protected override int GetNumberOfMails()
        {
            Trace.LogEnter(CLASS_NAME, "GetNumberOfMails");

            // Refreshes the cached list that AlreadyReceived, ReceiveMail, DeleteMail and
            // SaveAttachments use, then returns the count from a separate library call on the same
            // connection.
            this.m_mailInfos = this.m_mailClient.GetMailInfos();
            return this.m_mailClient.GetMailCount();
        }

        # endregion overridden methods

        #region GAL methods

        /// <summary>
        /// Change Names to Email Addresses, needed for GAL.
        /// </summary>
        internal override void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs)
        {
            // Only traces; the three arrays come back unchanged.
            Trace.LogEnter(CLASS_NAME, "ChangeNamesToEmailAddresses");
        }


        /// <summary>
        /// Display AddressBook GAL.
        /// </summary>
        protected override void DoDisplayAddressBook(Form parentForm, ref string[] slTOs, ref string[] slCCs,
            ref string[] slBCCs, string sProfile, string sPassword, string sAddressPrefix)
        {
            // Only traces; no address book is shown and the arrays are left as they were.
            Trace.LogEnter(CLASS_NAME, "DoDisplayAddressBook", "{0}, {1}", sProfile, sAddressPrefix);
        }

        # endregion private methods

        #region Settings methods

        protected override void XML2Settings(string sSettingsAsXML)
        {
            Trace.LogEnter(CLASS_NAME, "XML2Settings");

            // Parsed into a local first and copied over only after success. A failing parse
            // therefore throws ExInternalError and leaves the current settings untouched.
            SPOPSMTPSettings oSettings = new SPOPSMTPSettings();

            this.XML2Settings(sSettingsAsXML, ref oSettings);
            this.m_oPOPSMTPSettings = oSettings;
        }


        protected override void Settings2XML(ref string rsSettingsAsXML)
        {
            Trace.LogEnter(CLASS_NAME, "Settings2XML");

            // Serializes the current settings, overwriting the caller's string.
            this.Settings2XML(this.m_oPOPSMTPSettings, ref rsSettingsAsXML);
        }



        #endregion Settings methods

        #region private methods

        private void XML2Settings(string sSettingsAsXML, ref SPOPSMTPSettings roPOPSMTOSettings)
        {
            Trace.LogEnter(CLASS_NAME, "XML2Settings");

            string sValue = "";

            try
            {
                DataSet oDataSet = new DataSet();
                // The string is encoded as UTF-16 bytes to give ReadXml a stream to parse.
                MemoryStream msSettingsAsXML = new MemoryStream(Encoding.Unicode.GetBytes(sSettingsAsXML));

                oDataSet.ReadXml(msSettingsAsXML);

                // The table and column names set here must match those Settings2XML writes.
                SettingsTable settingsTable = new SettingsTable();
                settingsTable.Initialize(oDataSet);
                settingsTable.TableName = POPSMTP_PLUGINSETTINGS_TABLENAME;
                settingsTable.IdColumnCaption = POPSMTP_PLUGINSETTINGS_IDCOLUMNCAPTION;
                settingsTable.ValueColumnCaption = POPSMTP_PLUGINSETTINGS_VALUECOLUMNCAPTION;

                sValue = settingsTable.GetValue(SETTINGS_SMTP_SERVER);
                roPOPSMTOSettings.sSMTPServer = sValue;

                sValue = settingsTable.GetValue(SETTINGS_SMTP_USER);
                roPOPSMTOSettings.sSMTPUser = sValue;

                sValue = settingsTable.GetValue(SETTINGS_SMTP_PASSWORD);
                roPOPSMTOSettings.sSMTPPassword = sValue;

                sValue = settingsTable.GetValue(SETTINGS_SENDERADDRESS);
                roPOPSMTOSettings.sSenderAddress = sValue;

                sValue = settingsTable.GetValue(SETTINGS_SMTPPORTNUMBER);
                // Ports are parsed as base-10 unsigned 16-bit numbers. Text like "70000" or
                // letters throws, and the whole load fails, with fields already assigned on the
                // ref struct left as they are.
                roPOPSMTOSettings.usSMTPPortNumber = Convert.ToUInt16(sValue, 10);

                sValue = settingsTable.GetValue(SETTINGS_USESMTPAUTHENTICATION);
                // Reads the True/False text that Settings2XML writes with bool.ToString.
                roPOPSMTOSettings.bUseSMTPAuthentication = Convert.ToBoolean(sValue);

                // Only this entry and the POP SSL entry fall back on failure, to 0 and false, so
                // strings lacking them still load. Any other failing entry aborts the load.
                try
                {
                    sValue = settingsTable.GetValue(SETTINGS_SMTPSECUREAUTHENTICATION);
                    roPOPSMTOSettings.iSMTPSecureAuthentication = Convert.ToInt32(sValue, 10);
                }
                catch
                {
                    roPOPSMTOSettings.iSMTPSecureAuthentication = 0;
                }

                sValue = settingsTable.GetValue(SETTINGS_POPSERVER);
                roPOPSMTOSettings.sPOPServer = sValue;

                sValue = settingsTable.GetValue(SETTINGS_POPUSER);
                roPOPSMTOSettings.sPOPUser = sValue;

                sValue = settingsTable.GetValue(SETTINGS_POPPASSWORD);
                roPOPSMTOSettings.sPOPPassword = sValue;

                sValue = settingsTable.GetValue(SETTINGS_POPPORTNUMBER);
                roPOPSMTOSettings.usPOPPortNumber = Convert.ToUInt16(sValue, 10);

                try
                {
                    sValue = settingsTable.GetValue(SETTINGS_USEPOPSSLAUTHENTICATION);
                    roPOPSMTOSettings.bUsePOPSSLAuthentication = Convert.ToBoolean(sValue);
                }
                catch
                {
                    roPOPSMTOSettings.bUsePOPSSLAuthentication = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including ReadXml on malformed text, is wrapped in ExInternalError
                // with the original exception as inner.
                ExInternalError oExInternalError = new ExInternalError("XML2Settings() has failed.", ex);
                Trace.LogError(oExInternalError);
                throw oExInternalError;
            }
        }


        private void Settings2XML(SPOPSMTPSettings oPOPSMTPSettings, ref string rsSettingsAsXML)
        {
            Trace.LogEnter(CLASS_NAME, "Settings2XML");

            try
            {
                // A fresh DataSet is built each time, so the output holds exactly these twelve
                // rows.
                DataSet oDataSet = new DataSet();

                SettingsTable settingsTable = new SettingsTable();
                settingsTable.Initialize(oDataSet);
                settingsTable.TableName = POPSMTP_PLUGINSETTINGS_TABLENAME;
                settingsTable.IdColumnCaption = POPSMTP_PLUGINSETTINGS_IDCOLUMNCAPTION;
                settingsTable.ValueColumnCaption = POPSMTP_PLUGINSETTINGS_VALUECOLUMNCAPTION;

                settingsTable.CreateSettingsTable();

                settingsTable.AddValue(SETTINGS_SMTP_SERVER, oPOPSMTPSettings.sSMTPServer);
                settingsTable.AddValue(SETTINGS_SMTP_USER, oPOPSMTPSettings.sSMTPUser);
                settingsTable.AddValue(SETTINGS_SMTP_PASSWORD, oPOPSMTPSettings.sSMTPPassword);
                settingsTable.AddValue(SETTINGS_SENDERADDRESS, oPOPSMTPSettings.sSenderAddress);
                // Numbers and booleans are stored with ToString, giving text that XML2Settings
                // reads back with Convert. For example, port 25 becomes "25" and true becomes
                // "True".
                settingsTable.AddValue(SETTINGS_SMTPPORTNUMBER, oPOPSMTPSettings.usSMTPPortNumber.ToString());
                settingsTable.AddValue(SETTINGS_USESMTPAUTHENTICATION, oPOPSMTPSettings.bUseSMTPAuthentication.ToString());
                settingsTable.AddValue(SETTINGS_SMTPSECUREAUTHENTICATION, oPOPSMTPSettings.iSMTPSecureAuthentication.ToString());

                settingsTable.AddValue(SETTINGS_POPSERVER, oPOPSMTPSettings.sPOPServer);
                settingsTable.AddValue(SETTINGS_POPUSER, oPOPSMTPSettings.sPOPUser);
                settingsTable.AddValue(SETTINGS_POPPASSWORD, oPOPSMTPSettings.sPOPPassword);
                settingsTable.AddValue(SETTINGS_POPPORTNUMBER, oPOPSMTPSettings.usPOPPortNumber.ToString());
                settingsTable.AddValue(SETTINGS_USEPOPSSLAUTHENTICATION, oPOPSMTPSettings.bUsePOPSSLAuthentication.ToString());

                // GetXml returns the content without an XML declaration, so one is prepended.
                rsSettingsAsXML = @"<?xml version=""1.0"" standalone=""yes""?>" + oDataSet.GetXml();
            }
            catch (Exception ex)
            {
                ExInternalError oExInternalError = new ExInternalError("", ex);
                Trace.LogError(oExInternalError);
                throw oExInternalError;
            }
        }


        private void ConnectAndSend(SmtpMail mailMessage, bool bConnectOnly)
        {
            Trace.LogEnter(CLASS_NAME, "ConnectAndSend", "{0}", bConnectOnly);

            // A new client is created per call, so no SMTP connection outlives this method.
            SmtpClient oSmtpClient = new SmtpClient();
            // Host and port come from the locked settings properties.
            SmtpServer oSMTPServer = new SmtpServer(this.SMTPServer, this.SMTPPortNumber);
            // The auth type is set to none only when authentication is disabled. User and password
            // are only filled in when authentication is enabled.
            if (this.UseSMTPAuthentication)
            {
                oSMTPServer.User = this.SMTPUser;
                oSMTPServer.Password = this.SMTPPassword;
            }
            else
            {
                oSMTPServer.AuthType = SmtpAuthType.SmtpAuthNone;
            }

            // The int setting is cast straight to the library's connect type.
            oSMTPServer.ConnectType = (SmtpConnectType)this.SMTPSecureAuthentication;

            // Cleared before connecting, so only an authorized event raised by this connect can
            // set it again.
            m_bAuthenticated = false;

            oSmtpClient.OnAuthorized += OnAuthorized;

            oSmtpClient.Connect(oSMTPServer);

            // With authentication on, a connect that finished without the authorized event is
            // reported as a wrong user name or password. Without authentication, the flag is
            // ignored.
            if (this.UseSMTPAuthentication && !m_bAuthenticated)
            {
                throw new ExPOPSMTPException(UICommonStrings.DELIVERY_EXCEPTION_INVALID_USERNAME_OR_PASSWORD);
            }       

            // Connect-only mode skips sending, which is why TestSMTPSettings can pass a null
            // message.
            if (!bConnectOnly)
            {
                oSmtpClient.SendMail(mailMessage);
            }

            // Quit is reached only when no step above threw.
            oSmtpClient.Quit();
        }

        /// <summary>
        /// Leaves cancel untouched, so the session goes on, and records the success in the shared
        /// static flag.
        /// </summary>
        public static void OnAuthorized(object sender, ref bool cancel)
        {
            Trace.LogEnter(CLASS_NAME, "OnAuthorized", "{0}", cancel);

            m_bAuthenticated = true;
        }

        /// <summary>
        /// Creates the POP mail client and connects using the POP settings.
        /// </summary>
        /// <returns>The created POP client.</returns>
        private MailClient CreatePOPObject()
        {
            Trace.LogEnter(CLASS_NAME, "CreatePOPObject");

            // Always uses POP3. The port is widened from ushort to int, and the SSL flag comes
            // from UsePOPSSLAuthentication.
            ServerProtocol serverProtocol = ServerProtocol.Pop3;
            MailServer mailServer = new MailServer(this.POPServer, this.POPUser, this.POPPassword, serverProtocol);
            mailServer.Port = Convert.ToInt32(this.POPPortNumber);
            mailServer.SSLConnection = this.UsePOPSSLAuthentication;
            
            MailClient mailClient = new MailClient("YOUR-EAGETMAIL-LICENSE-CODE");
            // Connect failures propagate to the caller. On success the client is returned already
            // connected, and the caller must close it, as TestPOPSettings and Disconnect do.
            mailClient.Connect(mailServer);

            return mailClient;
        }

        # endregion messages

    }
}
