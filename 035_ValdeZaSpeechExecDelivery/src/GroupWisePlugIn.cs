/*
 * Adapts the controller m_oGroupWise of type GroupWiseController to the mail plug-in base class by
 * overriding its send, receive, delete, attachment and settings hooks. Receiving works over a
 * cached inbox snapshot, m_oHash. PrepareReceiving clears it, and the next AlreadyReceived or
 * ReceiveMail fetches it once. Entries are removed as mails are handled, and CurrentMessageID
 * links the mail found by AlreadyReceived to that removal and to DeleteCurrentItem. The user name
 * and password live in m_oGroupWiseSettings and travel as DataSet XML holding one id/value table.
 * SendMail and DisplaySettingsDialog lock on the instance, so on one plug-in they never overlap.
 */
using System;
using System.Data;
using ValdeZa.SpeechExec.Delivery.GroupWise;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Delivery.Interfaces;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Delivery.Templates;

namespace ValdeZa.SpeechExec.Delivery
{
    /// <summary>
    /// This is the actual plug-in class for the GroupWise mail system
    /// </summary>
    public class GroupWisePlugIn : PlugIns.MailPlugIn
    {
        
        //-----------------------------------------------------------------------------------------------
        // Constant definitions                                                                    
        //-----------------------------------------------------------------------------------------------
        private const string GROUPWISE_PLUGINSETTINGS_TABLENAME = "tblGroupWiseSettings";
        /// <summary>
        /// The table name above and these two captions are shared by Settings2XML and the private
        /// XML2Settings, so XML written with one set of names is only read back by code using the
        /// same names.
        /// </summary>
        private const string GROUPWISE_PLUGINSETTINGS_IDCOLUMNCAPTION = "colGroupWiseSettingId";
        private const string GROUPWISE_PLUGINSETTINGS_VALUECOLUMNCAPTION = "colGroupWiseSettingValue";
        /// <summary>
        /// Row ids under which the two settings values are stored in the id column of the settings
        /// table.
        /// </summary>
        private const string SETTINGS_PASSWORD = "Password";
        private const string SETTINGS_USERNAME = "Username";

        //-----------------------------------------------------------------------------
        // Structure defining groupWise settings
        //-----------------------------------------------------------------------------
        public struct SGroupWiseSettings
        {
            /// <summary>
            /// Both fields start as empty strings in the constructor; the protected XML2Settings
            /// replaces them with whatever the settings table returns for each id.
            /// </summary>
            public string sPassword;
            public string sUserName;
        }

        //-----------------------------------------------------------------------------
        // Class variables
        //-----------------------------------------------------------------------------
        private SGroupWiseSettings m_oGroupWiseSettings;
        /// <summary>
        /// Created in the constructor, so the later null checks only run Connect and Login when the
        /// field is null; otherwise each method uses the controller in whatever login state it is
        /// in.
        /// </summary>
        private GroupWiseController m_oGroupWise = null;
        /// <summary>
        /// Message id of the first snapshot mail as last seen by AlreadyReceived; it is empty until
        /// then, and DeleteCurrentItem deletes nothing while it is empty.
        /// </summary>
        private string m_oCurrentMessageID = "";
        /// <summary>
        /// Inbox snapshot from GetInboxContent, kept between calls; PrepareReceiving sets it to
        /// null so the next receive call fetches a fresh one, and handled mails are removed from it
        /// so that later calls look at the following mail.
        /// </summary>
        private GWMailHash m_oHash = null;

        #region Properties
        //------------------------------------------------------------------------
        // GetSendMailDlg
        //------------------------------------------------------------------------
        public override Interfaces.ISendDlg SendMailDlg
        {
            get
            {
                // A new dialog object is created on every read of this property.
                return new GWSendMailDlg();
            }
        }

        //-------------------------------------------------------------------------
        // Get/Set CurrentMessageID
        //-------------------------------------------------------------------------

        private string CurrentMessageID
        {
            get
            {
                return m_oCurrentMessageID;
            }
            set
            {
                m_oCurrentMessageID = value;
            }
        }
		
		//-------------------------------------------------------------------------
        // Get/Set Password
        //-------------------------------------------------------------------------
        public string Password
        {
            get
            {
                return m_oGroupWiseSettings.sPassword;
            }
            set
            {
                // The write goes straight into the struct stored in the field, which works because
                // m_oGroupWiseSettings is a field and not a property copy; it reaches the XML
                // through the protected Settings2XML.
                m_oGroupWiseSettings.sPassword = value;
            }
        }

        //-------------------------------------------------------------------------
        // Get/Set Username
        //-------------------------------------------------------------------------
        public string Username
        {
            get
            {
                return m_oGroupWiseSettings.sUserName;
            }
            set
            {
                m_oGroupWiseSettings.sUserName = value;
            }
        }
        #endregion

        //-------------------------------------------------------------------------
        // Constructor
        //-------------------------------------------------------------------------
        public GroupWisePlugIn() : base()
        {
            Trace.LogEnter("GroupWisePlugIn", "GroupWisePlugIn");

            // Empty strings rather than null, so a fresh plug-in writes empty values and not nulls
            // if Settings2XML runs before any settings are loaded.
            m_oGroupWiseSettings.sUserName = "";
            m_oGroupWiseSettings.sPassword = "";
            
			if (m_oGroupWise == null)
                m_oGroupWise = new GroupWiseController();
        }

        //------------------------------------------------------------------------
        // LoggedIn
        //------------------------------------------------------------------------
        public bool LoggedIn
        {
            get
            {
                // Reports false both when no controller exists and when the controller says it is
                // not logged in.
                if (m_oGroupWise == null)
                    return false;

                if (!m_oGroupWise.LoggedIn)
                    return false;
                else
                    return true;
            }
        }
        #region PlugIn Methods
        //-------------------------------------------------------------------------
        // Connect
        //-------------------------------------------------------------------------
        protected override void Connect(bool bForSending)
        {
            Trace.LogEnter("GroupWisePlugIn", "Connect", "{0}", bForSending);
        }

        //-------------------------------------------------------------------------
        // Connect
        //-------------------------------------------------------------------------
        protected virtual void Connect()
        {
            Trace.LogEnter("GroupWisePlugIn", "Connect");
            if (m_oGroupWise == null)
                m_oGroupWise = new GroupWiseController();

            // Initialize is called on every Connect(), including when the controller already
            // existed.
            m_oGroupWise.Initialize();
        }

        //-------------------------------------------------------------------------
        // Disconnect
        //-------------------------------------------------------------------------
        protected override void Disconnect()
        {
            Trace.LogEnter("GroupWisePlugIn", "Disconnect");
            // Deinitialize is only called on an existing controller; with none, Disconnect does
            // nothing beyond tracing.
            if (m_oGroupWise != null)
                m_oGroupWise.Deinitialize();
        }

        //-------------------------------------------------------------------------
        // SendMail
        //-------------------------------------------------------------------------
        protected override void SendMail(MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("GroupWisePlugIn", "SendMail");

            // The lock serialises sends with each other and with DisplaySettingsDialog on the same
            // instance.
            lock (this)
            {
                // Connect and Login run only when there is no controller yet; an existing
                // controller is used without a new Login.
                if (m_oGroupWise == null)
                {
                    Connect();
                    m_oGroupWise.Login();
                }

                // The controller takes the recipients in the order To, Bcc, Cc, followed by
                // subject, body and attachments.
                m_oGroupWise.SendMail(a_oTemplate.To, a_oTemplate.Bcc, a_oTemplate.Cc, a_oTemplate.Subject,
                                         a_oTemplate.BodyText, a_oTemplate.Attachments);
            }
        }

        //-------------------------------------------------------------------------
        // AlreadyReceived
        //-------------------------------------------------------------------------
        protected override bool AlreadyReceived(out object a_oMsgId)
        {
            Trace.LogEnter("GroupWisePlugIn", "AlreadyReceived");

            bool bOK = false;
            // The out value stays null when the snapshot is empty or when any step throws.
            a_oMsgId = null;

            try
            {
                // Uses the cached snapshot if one is present, so repeated calls within one receive
                // pass query the inbox only once.
                if (m_oHash == null)
                    m_oHash = m_oGroupWise.GetInboxContent();

                System.Collections.IEnumerator e = m_oHash.Values.GetEnumerator();
                // An empty snapshot leaves nothing to check, so false is returned.
                if (e.MoveNext() == false)
                    return false;

                // Each call examines only the first mail that the Values enumerator yields.
                GWMail oMail = (GWMail)e.Current;
                a_oMsgId = oMail.MessageID;
                // If MessageID is not a string, the as-cast leaves CurrentMessageID null.
                CurrentMessageID = a_oMsgId as string;
                // Passes the fixed name "PlugInGroupwise" and the message id to the base class
                // check.
                bOK = CheckIfAlreadyReceived("PlugInGroupwise", CurrentMessageID);

                // A mail already received is dropped from the snapshot, so the next call moves on
                // to the next mail; a new mail stays in it for ReceiveMail to read.
                if (bOK)
                {
                    m_oHash.Remove(CurrentMessageID);
                }
            }
            catch
            {
                // Any failure, including one while fetching the inbox, is reported as not already
                // received instead of being thrown.
                return false;
            }
            return bOK;
        }

        //-------------------------------------------------------------------------
        // ReceiveMail
        //-------------------------------------------------------------------------
        protected override bool ReceiveMail(out Templates.MailTemplateClass a_oTemplate)
        {
            Trace.LogEnter("GroupWisePlugIn", "ReceiveMail");

            if (m_oGroupWise == null)
            {
                Connect();
                m_oGroupWise.Login();
            }

            a_oTemplate = null;
            a_oTemplate = new Templates.MailTemplateClass();

            // Reuses the snapshot AlreadyReceived may have loaded, so both methods look at the
            // same first mail.
            if (m_oHash == null)
                m_oHash = m_oGroupWise.GetInboxContent();

            System.Collections.IEnumerator e = m_oHash.Values.GetEnumerator();
            // The loop body returns on its first pass, so each call copies at most one mail; false
            // means the snapshot is empty.
            while (e.MoveNext())
            {
                GWMail message = (GWMail)e.Current;

                a_oTemplate.TemplateType = enTemplateType.nReceive;
                a_oTemplate.BodyText = message.MessageBody;
                a_oTemplate.Attachments = message.AttachmentNames;
                a_oTemplate.Bcc = message.BC;
                a_oTemplate.Cc = message.CC;
                a_oTemplate.To = message.TO;
                a_oTemplate.Subject = message.Subject;
                a_oTemplate.Sender = message.Sender;

                // Removes the entry under CurrentMessageID, which AlreadyReceived set from this
                // same first mail when it found that mail not yet received, so the snapshot moves
                // on.
                m_oHash.Remove(CurrentMessageID);

                return true;
            }

            return false;
        }

        //-------------------------------------------------------------------------
        // DeleteMail
        //-------------------------------------------------------------------------
        protected override void DeleteMail(object a_oMsgId)
        {
            Trace.LogEnter("GroupWisePlugIn", "DeleteMail");

            if (m_oGroupWise == null)
            {
                Connect();
            }

            // Unlike the other methods, this one calls Login on every delete, not only right after
            // creating the controller.
            m_oGroupWise.Login();
            // A null id makes ToString throw before the controller is reached.
            m_oGroupWise.DeleteMessage(a_oMsgId.ToString());
        }

        //-------------------------------------------------------------------------
        // SaveAttachments
        //-------------------------------------------------------------------------
        protected override void SaveAttachments(object a_oMsgId, string a_sAttachmentPath)
        {
            Trace.LogEnter("GroupWisePlugIn", "SaveAttachments", "{0}", a_sAttachmentPath);

            if (m_oGroupWise == null)
            {
                Connect();
                m_oGroupWise.Login();
            }

            // Hands the id in string form and the target path to the controller's DetachFiles.
            m_oGroupWise.DetachFiles(a_oMsgId.ToString(), a_sAttachmentPath);
        }

        //-------------------------------------------------------------------------
        // GetNumberOfMails
        //-------------------------------------------------------------------------
        protected override int GetNumberOfMails()
        {
            Trace.LogEnter("GroupWisePlugIn", "GetNumberOfMails");

            if (m_oGroupWise == null)
            {
                Connect();
                m_oGroupWise.Login();
            }

            // Counts through the controller rather than the cached snapshot, so the result can
            // differ from what m_oHash holds.
            return m_oGroupWise.GetInboxCount();
        }

        //-------------------------------------------------------------------------
        // Settings2XML
        //-------------------------------------------------------------------------
        protected override void Settings2XML(ref string rsSettingsAsXML)
        {
            Trace.LogEnter("GroupWisePlugIn", "Settings2XML");
            // Serialises the stored settings; DisplaySettingsDialog calls the private overload
            // with dialog values instead.
            Settings2XML(m_oGroupWiseSettings, ref rsSettingsAsXML);
        }

        //-------------------------------------------------------------------------
        // Settings2XML
        //-------------------------------------------------------------------------
        private void Settings2XML(SGroupWiseSettings _gwSettings, ref string rsSettingsAsXML)
        {
            Trace.LogEnter("GroupWisePlugIn", "Settings2XML");

            try
            {
                // A fresh DataSet on each call, so the XML contains only this one settings table.
                DataSet gwSettingsDataSet = new DataSet();
                SettingsTable gwPluginSettings = new SettingsTable();
                
                // Set up the DB in the dataset
                gwPluginSettings.Initialize(gwSettingsDataSet);

                gwPluginSettings.TableName = GROUPWISE_PLUGINSETTINGS_TABLENAME;
                gwPluginSettings.IdColumnCaption = GROUPWISE_PLUGINSETTINGS_IDCOLUMNCAPTION;
                gwPluginSettings.ValueColumnCaption = GROUPWISE_PLUGINSETTINGS_VALUECOLUMNCAPTION;
                // The table is created only after its name and captions are set, so it carries the
                // shared names.
                gwPluginSettings.CreateSettingsTable();

                // Fill the DB in the dataset with the good info
                gwPluginSettings.AddValue(SETTINGS_USERNAME, _gwSettings.sUserName);
                // Example: user name "u1" and password "p1" produce two rows, Username with value
                // u1 and Password with value p1.
                gwPluginSettings.AddValue(SETTINGS_PASSWORD, _gwSettings.sPassword);

                // DataSet.GetXml returns XML without a declaration, so one is prepended before the
                // string is handed back through ref.
                rsSettingsAsXML = @"<?xml version=""1.0"" standalone=""yes""?>" + gwSettingsDataSet.GetXml();
            }
            catch (Exception e)
            {
                // Any failure is wrapped, logged and rethrown, so callers only see
                // ExInternalError.
                ExInternalError ex = new ExInternalError("Settings2XML failed", e);
                Trace.LogError(ex);
                throw ex;
            }
        }

        public override void DeleteCurrentItem()
        {
            Trace.LogEnter("GroupWisePlugIn", "DeleteCurrentItem");

            if (m_oGroupWise == null)
            {
                Connect();
                m_oGroupWise.Login();
            }

            // Nothing is deleted until AlreadyReceived has recorded a message id.
            if (CurrentMessageID != "")
                m_oGroupWise.DeleteMessage(CurrentMessageID);
        }

        //-------------------------------------------------------------------------
        // XML2Settings
        //-------------------------------------------------------------------------
        private void XML2Settings(string sSettingsAsXML, ref GroupWisePlugIn.SGroupWiseSettings roGroupWiseSettings)
        {
            Trace.LogEnter("GroupWisePlugIn", "XML2Settings");
            string sValue = "";

            try
            {
                DataSet gwSettingsDataSet = new DataSet();
                // Encoding.Unicode turns the string into UTF-16 bytes, which ReadXml then parses
                // from the stream.
                System.IO.MemoryStream oMS = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(sSettingsAsXML));

                // ReadXml builds the table and its rows from the XML, so unlike Settings2XML this
                // path has no CreateSettingsTable call.
                gwSettingsDataSet.ReadXml(oMS);

                // Create DB in my dataset
                SettingsTable gwPluginSettings = new SettingsTable();

                // Initialize the dataset correctly
                gwPluginSettings.Initialize(gwSettingsDataSet);

                // The names must match those used when the XML was written, or the lookups below
                // do not address that table.
                gwPluginSettings.TableName = GROUPWISE_PLUGINSETTINGS_TABLENAME;
                gwPluginSettings.IdColumnCaption = GROUPWISE_PLUGINSETTINGS_IDCOLUMNCAPTION;
                gwPluginSettings.ValueColumnCaption = GROUPWISE_PLUGINSETTINGS_VALUECOLUMNCAPTION;

                // Fetch the GroupWise settings
                sValue = gwPluginSettings.GetValue(SETTINGS_PASSWORD);
                // Password is read before the user name, and both go into the caller's struct
                // through ref.
                roGroupWiseSettings.sPassword = sValue;

                sValue = gwPluginSettings.GetValue(SETTINGS_USERNAME);
                roGroupWiseSettings.sUserName = sValue;
            }
            catch (Exception e)
            {
                // Parse and lookup errors surface as ExInternalError, and the ref struct keeps
                // whatever was assigned before the failure.
                ExInternalError ex = new ExInternalError("XML2Settings() has failed.", e);
                Trace.LogError(ex);
                throw ex;
            }
        }

        //-------------------------------------------------------------------------
        // XML2Settings
        //-------------------------------------------------------------------------
        protected override void XML2Settings(string sSettingsAsXML)
        {
            Trace.LogEnter("GroupWisePlugIn", "XML2Settings");

            // Parsing into a local first means m_oGroupWiseSettings is only replaced when
            // XML2Settings returns without throwing.
            GroupWisePlugIn.SGroupWiseSettings oGroupWiseSettings = new SGroupWiseSettings();
            XML2Settings(sSettingsAsXML, ref oGroupWiseSettings);
            m_oGroupWiseSettings = oGroupWiseSettings;
        }

        //-------------------------------------------------------------------------
        // ChangeNamesToEmailAddresses
        //-------------------------------------------------------------------------
        internal override void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs)
        {
            Trace.LogEnter("GroupWisePlugIn", "ChangeNamesToEmailAddresses");
        }

        //-------------------------------------------------------------------------
        // DoDisplayAddressBook
        // Implementation of the abstract method
        //-------------------------------------------------------------------------
        protected override void DoDisplayAddressBook(System.Windows.Forms.Form parentForm,
                                                             ref string[] slTOs, ref string[] slCCs, 
                                                             ref string[] slBCCs, string sProfile,
                                                             string sPassword, string sAddressPrefix)
        {
            Trace.LogEnter("GroupWisePlugIn", "DoDisplayAddressBook", "{0}, {1}", sProfile, sAddressPrefix);
        }

        //-------------------------------------------------------------------------
        // EndReceiving
        //-------------------------------------------------------------------------
        protected override void EndReceiving()
        {
            Trace.LogEnter("GroupWisePlugIn", "EndReceiving");
            // Empty for this service
        }              
              
        //-------------------------------------------------------------------------
        // PrepareReceiving
        //-------------------------------------------------------------------------
        protected override void PrepareReceiving()
        {
            // Dropping the snapshot makes the next AlreadyReceived or ReceiveMail fetch the inbox
            // again.
            Trace.LogEnter("GroupWisePlugIn", "PrepareReceiving");

            // Allways receive a new hash
            m_oHash = null;
        }
        
        //-------------------------------------------------------------------------
        // DisplaySettingsDialog
        //-------------------------------------------------------------------------
        public override void DisplaySettingsDialog(System.Windows.Forms.IWin32Window owner, 
                                                   bool bEnableSendSpecificSettings, 
                                                   ref string SettingsAsXML, 
                                                   ref bool bClosedWithOK)
        {
            Trace.LogEnter("GroupWisePlugIn", "DisplaySettingsDialog", "{0}, {1}", bEnableSendSpecificSettings, bClosedWithOK);

            // Same lock as SendMail, so sends on this instance wait while the modal dialog is
            // open.
            lock (this)
            {
                // Open GroupWisePlugIn settings window
                GroupWiseSettingsDialog oDialog = new GroupWiseSettingsDialog();
                GroupWisePlugIn.SGroupWiseSettings oGWSettings = new SGroupWiseSettings();
                // The dialog starts from the passed-in XML, not from m_oGroupWiseSettings, and
                // this method never changes that field.
                XML2Settings(SettingsAsXML, ref oGWSettings);

                oDialog.Username = oGWSettings.sUserName;
                oDialog.Password = oGWSettings.sPassword;
                // Show the GroupWisePlugIn settings window.
                if (oDialog.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                {
                    oGWSettings.sUserName = oDialog.Username;
                    oGWSettings.sPassword = oDialog.Password;
                    // SettingsAsXML is rewritten from the dialog values only on OK; on any other
                    // result it stays as it was passed in.
                    Settings2XML(oGWSettings, ref SettingsAsXML);
                    bClosedWithOK = true;
                }
                else
                {
                    bClosedWithOK = false;
                }
            }
        }
        #endregion
    }
}
