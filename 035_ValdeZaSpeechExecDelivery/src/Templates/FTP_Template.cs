// file: FTP_Template.cs
//
// purpose: Definition of FTP_Template

using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.Delivery.Templates
{
    /// <summary>
    /// Overview of FTP_Template.
    /// </summary>
    public class FTP_Template: TemplateClass
    {
        //
        // data members:
        //
        private FTPDeclarations.SFTPSendSettings m_oFTPSendSettings;
        /// <summary>
        /// Received-item storage (time stamp, server, main path). Send-side values are kept in the
        /// member above. FTPServer and MainPath pick one of the two by TemplateType, so changing
        /// TemplateType changes which values the properties read and write.
        /// </summary>
        private FTPDeclarations.SFTPReceiveSettings m_oFTPReceiveSettings;


        #region -- Construction / Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        public FTP_Template()
            : base()
        {
            // Only logs entry. The string members are first set to empty by Initialize, which
            // Clone calls right after constructing a new instance.
            Trace.LogEnter("FTP_Template", "FTP_Template");
        }

        #endregion


        #region -- Properties


        /// <summary>
        /// Get or set time stamp.
        /// </summary>
        public string ReceivedTimeStamp
        {
            get
            {
                // The time stamp exists only for received items. Reading or writing it on a send
                // template, or on any other type, logs and throws ExNotSupported.
                if (this.TemplateType != enTemplateType.nReceive)
                {
                    ExNotSupported oException = new ExNotSupported("ReceivedTimeStamp(): Only supported for received items.");
                    Trace.LogError(oException);
                    throw oException;
                }

                return m_oFTPReceiveSettings.sTimeStamp;
            }
            set
            {
                if (this.TemplateType != enTemplateType.nReceive)
                {
                    ExNotSupported oException = new ExNotSupported("ReceivedTimeStamp(): Only supported for received items.");
                    Trace.LogError(oException);
                    throw oException;
                }

                // Writes into the receive settings only. ApplySettingsFromStream reaches this
                // setter only after TemplateType has been set to nReceive, so the check above
                // passes there.
                m_oFTPReceiveSettings.sTimeStamp = value;
            }
        }


        /// <summary>
        /// Get or set FTPServer.
        /// </summary>
        public string FTPServer
        {
            get
            {
                // Send and receive items keep their own server value. Reading it on any other
                // TemplateType falls through to the exception below.
                if (this.TemplateType == enTemplateType.nSend)
                {
                    return m_oFTPSendSettings.sFTPServer;
                }
                else if (this.TemplateType == enTemplateType.nReceive)
                {
                    return m_oFTPReceiveSettings.sFTPServer;
                }

                ExNotSupported oException = new ExNotSupported("FTPServer: Template type not supported: "
                                                               + this.TemplateType.ToString());
                Trace.LogError(oException);
                throw oException;
            }
            set
            {
                // The setter dispatches the same way as the getter, so a value written while
                // TemplateType is nSend is not visible after TemplateType changes to nReceive.
                if (this.TemplateType == enTemplateType.nSend)
                {
                    m_oFTPSendSettings.sFTPServer = value;
                }
                else if (this.TemplateType == enTemplateType.nReceive)
                {
                    m_oFTPReceiveSettings.sFTPServer = value;
                }
                else
                {
                    ExNotSupported oException = new ExNotSupported("FTPServer: Template type not supported: "
                                                                   + this.TemplateType.ToString());
                    Trace.LogError(oException);
                    throw oException;
                }
            }
        }

        /// <summary>
        /// Get or set MainPath.
        /// </summary>
        public string MainPath
        {
            get
            {
                // Same send/receive dispatch as FTPServer, with separate storage for each type.
                if (this.TemplateType == enTemplateType.nSend)
                {
                    return m_oFTPSendSettings.sMainPath;
                }
                else if (this.TemplateType == enTemplateType.nReceive)
                {
                    return m_oFTPReceiveSettings.sMainPath;
                }

                ExNotSupported oException = new ExNotSupported("MainPath: Template type not supported: "
                                                               + this.TemplateType.ToString());
                Trace.LogError(oException);
                throw oException;
            }
            set
            {
                if (this.TemplateType == enTemplateType.nSend)
                {
                    m_oFTPSendSettings.sMainPath = value;
                }
                else if (this.TemplateType == enTemplateType.nReceive)
                {
                    m_oFTPReceiveSettings.sMainPath = value;
                }
                else
                {
                    ExNotSupported oException = new ExNotSupported("MainPath: Template type not supported: "
                                                                   + this.TemplateType.ToString());
                    Trace.LogError(oException);
                    throw oException;
                }
            }
        }

        #endregion


        #region -- public methods



        /// <summary>
        /// See <see cref="TemplateClass.Initialize"/>.
        /// </summary>
        override public void Initialize()
        {
            // Resets the base identifiers, the message type and both FTP settings to empty values.
            // TemplateType, DictationFile and the event list are not touched here.
            Trace.LogEnter("FTP_Template", "Initialize");

            AttachmentPath = "";
            GUID = "";
            OriginalGUID = "";
            ItemPath = "";
            PlugInId = "";
            MessageType = enMsgTypes.nMessage;
            // Both settings members are rebuilt and given empty strings, so later reads and
            // Clone's String.Copy calls get "" instead of null.
            m_oFTPSendSettings = new FTPDeclarations.SFTPSendSettings();
            m_oFTPSendSettings.sFTPServer = "";
            m_oFTPSendSettings.sMainPath = "";
            m_oFTPReceiveSettings = new FTPDeclarations.SFTPReceiveSettings();
            m_oFTPReceiveSettings.sTimeStamp = "";
            m_oFTPReceiveSettings.sFTPServer = "";
            m_oFTPReceiveSettings.sMainPath = "";
        }


        /// <summary>
        /// See <see cref="TemplateClass.ApplySettingsAndCreateXML"/>.
        /// </summary>
        override public void ApplySettingsAndCreateXML(IWin32Window owner, ref string rsXMLString, ref bool rbAbort)
        {
            Trace.LogEnter("FTP_Template", "ApplySettingsAndCreateXML", "{0}, {1}", rsXMLString, rbAbort);
            // Only send and receive templates can be serialised, because CreateXMLOutOfSettings
            // fills only those two sections. Any other type is rejected before anything is written
            // to rsXMLString.
            if (this.TemplateType != enTemplateType.nReceive
                && this.TemplateType != enTemplateType.nSend)
            {
                ExNotSupported oException = new ExNotSupported("Current template type not supported: " + this.TemplateType.ToString());
                Trace.LogError(oException);
                throw oException;
            }

            // No abort.
            Trace.Log("Template has been completed. Create the XML representation.");
            // No dialog is shown and rbAbort is never set, so the caller always receives the
            // serialised settings.
            CreateXMLOutOfSettings(ref rsXMLString);
        }

        /// <summary>
        /// See <see cref="TemplateClass.DisplayPreconfigureSendDialog"/>.
        /// </summary>
        override public void DisplayPreconfigureSendDialog(IWin32Window owner, ref string rsXMLString, ref bool rbAbort)
        {
            Trace.LogEnter("FTP_Template", "DisplayPreconfigureSendDialog", "{0}, {1}", rsXMLString, rbAbort);
            // FTP has no preconfiguration step, so this method always logs and throws without
            // reading its arguments.
            ExNotSupported oException = new ExNotSupported("DisplayPreconfigureSendDialog() not supported by FTP.");
            Trace.LogError(oException);
            throw oException;
        }

        /// <summary>
        /// For internal use only: do not use this function.
        /// </summary>
        /// <param name="settingsInXml"></param>
        internal void ApplySettingsAsNormalXml(string settingsInXml)
        {
            Trace.LogEnter("FTP_Template", "ApplySettingsAsNormalXml", "{0}", settingsInXml);

            // Takes plain XML text rather than Base64. The text is encoded as UTF-16 bytes, the
            // same encoding CreateXMLOutOfSettings uses before its Base64 step, and is then read
            // with the plug-in id left unchanged and the events copied.
            MemoryStream oStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(settingsInXml));
            this.ApplySettingsFromStream(oStream, false, true);
        }


        /// <summary>
        /// Shared reader behind both public apply paths. It loads the XML into a DataSet, then
        /// reads the general section, the section that matches the stored template type, and, if
        /// requested, the history.
        /// </summary>
        private void ApplySettingsFromStream(Stream stream, bool applyPluginId, bool copyEvents)
        {
            Trace.LogEnter("FTP_Template", "ApplySettingsFromStream", "{0}, {1}", applyPluginId, copyEvents);

            System.Data.DataSet oSettingsDataset = new System.Data.DataSet();

            // The whole stream is parsed into DataSet tables at once. The sections below are then
            // picked out by table name from this one DataSet.
            oSettingsDataset.ReadXml(stream);

            SettingsTable oSettingsTable = new SettingsTable();
            // A single SettingsTable object is pointed at each section in turn by changing
            // TableName and the column captions before its GetValue calls.
            oSettingsTable.Initialize(oSettingsDataset);

            // General section.
            oSettingsTable.TableName = DELIVERYSETTINGS_GENERALSECTION;
            oSettingsTable.IdColumnCaption = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
            oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
            // When applyPluginId is false, the PlugInId already held by this template is kept.
            // ApplySettingsAsNormalXml always passes false.
            if (applyPluginId)
            {
                PlugInId = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_PLUGINID);
            }
            GUID = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_GUID);
            OriginalGUID = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_ORIGGUID);

            // The message and template types are stored as base-10 integer text. For example, "1"
            // becomes 1 and is then cast to the enum. A non-numeric value throws a
            // FormatException, and an integer outside the enum is still accepted by the cast.
            int iMsgType = Convert.ToInt32(oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_MSGTYPE), 10);
            MessageType = (enMsgTypes)iMsgType;
            // TemplateType must be set before the sections below are read, because both the
            // section choice and the FTPServer/MainPath setters dispatch on it.
            int iTemplateType = Convert.ToInt32(oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_TEMPLATETYPE), 10);
            TemplateType = (enTemplateType)iTemplateType;
            DictationFile = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_DICTATIONFILE);


            // Send section.
            if (TemplateType == enTemplateType.nSend)
            {
                // Read only for send templates. The receive table that CreateXMLOutOfSettings
                // always writes is ignored here.
                oSettingsTable.TableName = DELIVERYSETTINGS_SENDSECTION;
                oSettingsTable.IdColumnCaption = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
                oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;

                string sValue = "";
                // Values go through the properties, so with TemplateType already set to nSend they
                // are stored in the send settings.
                sValue = oSettingsTable.GetValue("valFTPSendFTPServer");
                this.FTPServer = sValue;
                sValue = oSettingsTable.GetValue("valFTPSendFTPMainPath");
                this.MainPath = sValue;
            }

            // Upload section.
            if (TemplateType == enTemplateType.nReceive)
            {
                // Received items also carry a time stamp. Its setter would throw on any other
                // template type, which this branch rules out.
                oSettingsTable.TableName = DELIVERYSETTINGS_RECEIVESECTION;
                oSettingsTable.IdColumnCaption = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
                oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;

                string sValue = "";
                sValue = oSettingsTable.GetValue("valFTPReceiveFTPTimeStamp");
                this.ReceivedTimeStamp = sValue;
                sValue = oSettingsTable.GetValue("valFTPReceiveFTPServer");
                this.FTPServer = sValue;
                sValue = oSettingsTable.GetValue("valFTPReceiveFTPMainPath");
                this.MainPath = sValue;
            }

            // Events section.
            if (copyEvents)
            {
                // The history table is read from the same DataSet. When copyEvents is false,
                // m_oEvents keeps whatever events it already held.
                HistoryTable oHistoryTable = new HistoryTable();
                oHistoryTable.Initialize(oSettingsDataset);
                oHistoryTable.TableName = DELIVERYSETTINGS_HISTORYSECTION;
                oHistoryTable.TimeStampColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP;
                oHistoryTable.EventColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYEVENT;
                oHistoryTable.DescriptionColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION;

                // Replaces the whole event list, so events held before this call are not merged
                // with the loaded ones.
                m_oEvents = oHistoryTable.GetAllEvents();
            }
        }


        /// <summary>
        /// Apply a XML settings.
        /// </summary>
        /// <param name="sXML64">encoded using BASE64.</param>
        override public void ApplySettingsAsXML(string sXML64)
        {
            Trace.LogEnter("FTP_Template", "ApplySettingsAsXML");

            // Applies the plug-in id and copies the events.
            this.ApplySettingsAsXML(sXML64, true);
        }

        /// <summary>
        /// Apply a XML settings.
        /// </summary>
        /// <param name="sXML64">encoded using BASE64.</param>
        /// <param name="bApplyPlugInID"></param>
        override public void ApplySettingsAsXML(string sXML64, bool bApplyPlugInID)
        {
            Trace.LogEnter("FTP_Template", "ApplySettingsAsXML", "{0}", bApplyPlugInID);

            // Copies the events by default.
            this.ApplySettingsAsXML(sXML64, bApplyPlugInID, true);
        }

        /// <summary>
        /// Apply a XML settings.
        /// </summary>
        /// <param name="sXML64">encoded using BASE64.</param>
        /// <param name="bApplyPlugInID"></param>
        /// <param name="bCopyEvents"></param>
        override public void ApplySettingsAsXML(string sXML64, bool bApplyPlugInID, bool bCopyEvents)
        {
            Trace.LogEnter("FTP_Template", "ApplySettingsAsXML", "{0}, {1}", bApplyPlugInID, bCopyEvents);

            // An empty string is treated as "no settings": the template is reset with Initialize
            // and nothing is decoded.
            if (sXML64.Length <= 0)
            {
                Trace.LogWarning("ApplySettingsAsXML(): Empty XML string --> therefore template has been initialized.");
                // TemplateType is not reset here, so it keeps its earlier value.
                Initialize();
                return;
            }

            try
            {
                // Decodes the Base64 text produced by CreateXMLOutOfSettings back into the UTF-16
                // XML bytes.
                MemoryStream oStream = new MemoryStream(Convert.FromBase64String(sXML64));
                this.ApplySettingsFromStream(oStream, bApplyPlugInID, bCopyEvents);
            }
            catch (Exception oExc)
            {
                // Any failure inside the try block is wrapped in ExInternalError with the original
                // exception as the inner one. This includes invalid Base64, unreadable XML, a bad
                // number or an ExNotSupported thrown by a property.
                ExInternalError oException = new ExInternalError("ApplySettingsAsXML() has failed.", oExc);
                Trace.LogError(oException);
                throw oException;
            }
        }


        /// <summary>
        /// Merge received information.
        /// </summary>
        override public void MergeReceivingInformation(TemplateClass oReceivingTemplate)
        {
            // Only logs entry; nothing from oReceivingTemplate is copied into this template.
            Trace.LogEnter("FTP_Template", "MergeReceivingInformation");

        }


        /// <summary>
        /// Display the delivery dialog.
        /// </summary>
        override public void DisplayDeliveryDialog(IWin32Window owner)
        {
            Trace.LogEnter("FTP_Template", "DisplayDeliveryDialog");

            // Notifications have no dialog. Only items whose MessageType is nMessage can be shown.
            if (MessageType != enMsgTypes.nMessage)
            {
                ExNotSupported oException = new ExNotSupported("DisplayDeliveryDialog(): Only supported for messages but not for notifications.");
                Trace.LogError(oException);
                throw oException;
            }

            // Each template type has its own dialog class. In both cases the values are copied
            // into the dialog, then pushed to its controls, then the dialog is shown modally.
            if (this.TemplateType == enTemplateType.nSend)
            {
                dlgFTPDeliverySend oSendFTPDialog = new dlgFTPDeliverySend();
                oSendFTPDialog.Initialize();

                // Transfer variables to dialog.
                oSendFTPDialog.FTPServer = this.FTPServer;
                oSendFTPDialog.MainPath = this.MainPath;

                // Builds one line per event as time stamp, TAB, event type, TAB, description.
                // Lines are joined with CRLF and there is no trailing newline. For example, two
                // events give "t1\tT1\td1\r\nt2\tT2\td2".
                string sHistory = "";
                foreach (HistoryTable.SEvent oEvent in m_oEvents)
                {
                    // Skipping the separator before the first event keeps the text from starting
                    // with an empty line.
                    if (sHistory.Length > 0)
                    {
                        sHistory += "\r\n";
                    }
                    sHistory += oEvent.oTimeStamp.ToString();
                    sHistory += "\t";
                    sHistory += oEvent.oEventType.ToString();
                    sHistory += "\t";
                    sHistory += oEvent.sDescription;
                }
                // History has to be set before TransferSettingsToControls is called so that it
                // reaches the dialog's controls.
                oSendFTPDialog.History = sHistory;

                // Transfer variables to controls
                oSendFTPDialog.TransferSettingsToControls();

                // Show dialog.
                oSendFTPDialog.ShowDialog(owner);
            }
            else if (this.TemplateType == enTemplateType.nReceive)
            {
                // Same steps as the send branch, with the received time stamp copied in as well.
                dlgFTPDeliveryReceived oReceivedFTPDialog = new dlgFTPDeliveryReceived();
                oReceivedFTPDialog.Initialize();

                // Transfer variables to dialog.
                oReceivedFTPDialog.ReceivedTimeStamp = this.ReceivedTimeStamp;
                oReceivedFTPDialog.FTPServer = this.FTPServer;
                oReceivedFTPDialog.MainPath = this.MainPath;

                // Formats the history exactly like the send branch.
                string sHistory = "";
                foreach (HistoryTable.SEvent oEvent in m_oEvents)
                {
                    if (sHistory.Length > 0)
                    {
                        sHistory += "\r\n";
                    }
                    sHistory += oEvent.oTimeStamp.ToString();
                    sHistory += "\t";
                    sHistory += oEvent.oEventType.ToString();
                    sHistory += "\t";
                    sHistory += oEvent.sDescription;
                }
                oReceivedFTPDialog.History = sHistory;

                // Transfer variables to controls
                oReceivedFTPDialog.TransferSettingsToControls();

                // Show dialog.
                oReceivedFTPDialog.ShowDialog(owner);

            }
            else
            {
                // Reached for any type other than send or receive, after the message-type check
                // has already passed.
                ExNotSupported oException = new ExNotSupported("DisplayDeliveryDialog: TemplateType not supported: "
                                                               + this.TemplateType.ToString());
                Trace.LogError(oException);
                throw oException;
            }
        }


        /// <summary>
        /// Create XML string out of private members.
        /// </summary>
        /// <param name="rsXMLString"></param>
        public void CreateXMLOutOfSettings(ref string rsXMLString)
        {
            Trace.LogEnter("FTP_Template", "CreateXMLOutOfSettings", "{0}", rsXMLString);

            // Builds a fresh DataSet on every call. Its general, send, receive and history tables
            // become the sections that ApplySettingsFromStream reads back.
            System.Data.DataSet oSettingsDataset = new System.Data.DataSet();

            // General section.
            SettingsTable oSettingsTable = new SettingsTable();
            oSettingsTable.Initialize(oSettingsDataset);
            oSettingsTable.TableName = DELIVERYSETTINGS_GENERALSECTION;
            oSettingsTable.IdColumnCaption = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
            oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;

            // Each CreateSettingsTable call follows the TableName and caption changes for its
            // section, and the AddValue calls after it belong to that section.
            oSettingsTable.CreateSettingsTable();
            oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_PLUGINID, PlugInId);
            oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_GUID, GUID);
            oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_ORIGGUID, OriginalGUID);
            int iMsgType = (int)MessageType;
            oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_MSGTYPE, iMsgType.ToString());
            int iTemplateType = (int)TemplateType;
            oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_TEMPLATETYPE, iTemplateType.ToString());
            oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_DICTATIONFILE, DictationFile);

            // Send section.
            oSettingsTable.TableName = DELIVERYSETTINGS_SENDSECTION;
            oSettingsTable.IdColumnCaption = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
            oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
            // The send table is always created, even for receive templates. It is filled only for
            // nSend, so the output keeps the same set of tables whatever the template type.
            oSettingsTable.CreateSettingsTable();
            if (TemplateType == enTemplateType.nSend)
            {
                oSettingsTable.AddValue("valFTPSendFTPServer", FTPServer);
                oSettingsTable.AddValue("valFTPSendFTPMainPath", MainPath);
            }

            // Upload section.
            oSettingsTable.TableName = DELIVERYSETTINGS_RECEIVESECTION;
            oSettingsTable.IdColumnCaption = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
            oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
            // Likewise, the receive table is always present but holds rows only for nReceive
            // templates.
            oSettingsTable.CreateSettingsTable();
            if (TemplateType == enTemplateType.nReceive)
            {
                oSettingsTable.AddValue("valFTPReceiveFTPTimeStamp", ReceivedTimeStamp);
                oSettingsTable.AddValue("valFTPReceiveFTPServer", FTPServer);
                oSettingsTable.AddValue("valFTPReceiveFTPMainPath", MainPath);
            }

            // Events section.
            HistoryTable oHistoryTable = new HistoryTable();
            oHistoryTable.Initialize(oSettingsDataset);
            oHistoryTable.TableName = DELIVERYSETTINGS_HISTORYSECTION;
            oHistoryTable.TimeStampColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP;
            oHistoryTable.EventColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYEVENT;
            oHistoryTable.DescriptionColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION;

            oHistoryTable.CreateHistoryTable();
            // If there is no history, a single "created" event stamped with the current time and
            // naming the plug-in id is written. The event is not stored in m_oEvents, so each call
            // on an empty history writes a new time stamp.
            if (m_oEvents == null || m_oEvents.Length == 0)
            {
                HistoryTable.SEvent oEvent = new HistoryTable.SEvent();
                oEvent.oTimeStamp = DateTime.Now;
                oEvent.oEventType = HistoryTable.enEventTypes.nCreated;
                oEvent.sDescription = String.Format(UICommonStrings.DELIVERY_ITEM_HAS_BEEN_CREATED, PlugInId);
                oHistoryTable.AddEvent(oEvent);
            }
            else
            {
                foreach (HistoryTable.SEvent oEvent in m_oEvents)
                {
                    oHistoryTable.AddEvent(oEvent);
                }
            }

            // Create the XML string.
            string sXml = DELIVERYSETTINGS_XML_ROOT + oSettingsDataset.GetXml();
            // The root constant is put in front of the DataSet XML. The text is then turned into
            // UTF-16 bytes and Base64, the form that ApplySettingsAsXML decodes.
            rsXMLString = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(sXml));
        }

        /// <summary>
        /// Clone.
        /// </summary>
        override public object Clone()
        {
            Trace.LogEnter("FTP_Template", "Clone");

            // Initialize runs first so that all settings members exist, and then each value is
            // copied from this instance member by member.
            FTP_Template oClone = new FTP_Template();
            oClone.Initialize();

            // Copy base class properties.
            oClone.m_sItemPath = String.Copy(this.m_sItemPath);
            // The base members are copied directly through their fields rather than through
            // properties, so the type checks in the FTP properties are not applied.
            oClone.m_sAttachmentPath = String.Copy(this.m_sAttachmentPath);
            oClone.m_enShowSendMsgDlg = this.m_enShowSendMsgDlg;
            oClone.m_enShowSendNotificationDlg = this.m_enShowSendNotificationDlg;

            // Copy general members.
            oClone.m_oGeneralDeliverySettings.sGUID = String.Copy(this.m_oGeneralDeliverySettings.sGUID);
            oClone.m_oGeneralDeliverySettings.sOriginalGUID = String.Copy(this.m_oGeneralDeliverySettings.sOriginalGUID);
            oClone.m_oGeneralDeliverySettings.sPlugInId = String.Copy(this.m_oGeneralDeliverySettings.sPlugInId);
            oClone.m_oGeneralDeliverySettings.iMsgType = this.m_oGeneralDeliverySettings.iMsgType;
            oClone.m_oGeneralDeliverySettings.iTemplateType = this.m_oGeneralDeliverySettings.iTemplateType;
            oClone.m_oGeneralDeliverySettings.sDictationFile = String.Copy(this.m_oGeneralDeliverySettings.sDictationFile);

            // Copy received information.
            oClone.m_oFTPReceiveSettings.sTimeStamp = String.Copy(this.m_oFTPReceiveSettings.sTimeStamp);
            oClone.m_oFTPReceiveSettings.sFTPServer = String.Copy(this.m_oFTPReceiveSettings.sFTPServer);
            // String.Copy throws ArgumentNullException on null, so every copied string of this
            // instance must be non-null, as it is after Initialize.
            oClone.m_oFTPReceiveSettings.sMainPath = String.Copy(this.m_oFTPReceiveSettings.sMainPath);

            // Copy sent information.
            oClone.m_oFTPSendSettings.sFTPServer = String.Copy(this.m_oFTPSendSettings.sFTPServer);
            oClone.m_oFTPSendSettings.sMainPath = String.Copy(this.m_oFTPSendSettings.sMainPath);

            // Both the send and the receive settings are copied whatever the template type, so the
            // clone keeps the values of both.
            return oClone;
        }
        #endregion
    }
}
