/*
 * Abstract base for delivery templates that keeps the general delivery settings, item and
 * attachment paths, send-dialog modes, history events and a delivery plug-in reference, and leaves
 * initialising, dialogs, settings application, merging and cloning to subclasses. Settings travel
 * as Base64-encoded XML that is decoded into a DataSet and read through SettingsTable and
 * HistoryTable. Those readers are pointed at a table name and column captions taken from the
 * protected constants. The static helpers pull single values from the general table without
 * needing an instance. MergeExistingToReceivingTemplate reads the same kind of payload to replace
 * this instance's original GUID and event history.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Delivery.Templates
{
	public abstract class TemplateClass : System.ICloneable
	{
		/// <summary>
		/// Gives every string setting an empty value and every enum a defined default, so the
		/// properties never return null before settings are applied; the title postfix is set at
		/// its field declaration instead.
		/// </summary>
		public TemplateClass()
		{
			Trace.LogEnter ("TemplateClass", "TemplateClass");
			
			m_oGeneralDeliverySettings.sGUID = "";
			m_oGeneralDeliverySettings.sOriginalGUID = "";
			m_oGeneralDeliverySettings.sPlugInId = "";
			m_oGeneralDeliverySettings.iMsgType = enMsgTypes.nMessage;
            m_oGeneralDeliverySettings.sDictationFile = "";
			m_oGeneralDeliverySettings.iTemplateType = enTemplateType.nUnknown;
			
			m_oEvents = null;
			
			m_sItemPath = "";
			m_sAttachmentPath = "";

            // Both dialog modes start at nAuto until a subclass or caller changes them.
            m_enShowSendMsgDlg = enShowSendDialog.nAuto;
            m_enShowSendNotificationDlg = enShowSendDialog.nAuto;

			m_oPlugIn = null;
		}

        // Property Settings
			public string GUID
			{
				get { return m_oGeneralDeliverySettings.sGUID; }
				set { m_oGeneralDeliverySettings.sGUID = value; }
			}

			public string OriginalGUID
			{
				get { return m_oGeneralDeliverySettings.sOriginalGUID; }
				set { m_oGeneralDeliverySettings.sOriginalGUID = value; }
			}

			public string PlugInId
			{
				get { return m_oGeneralDeliverySettings.sPlugInId; }
				set { m_oGeneralDeliverySettings.sPlugInId = value; }
			}

		    /// <summary>
		    /// Read-only and derived from the message type, so it becomes true only after
		    /// MessageType is set to nNotification.
		    /// </summary>
		    public bool IsNotification
			{
				get { return m_oGeneralDeliverySettings.iMsgType == enMsgTypes.nNotification; }
			}

		    public enMsgTypes MessageType
			{
				get { return m_oGeneralDeliverySettings.iMsgType; }
				set { m_oGeneralDeliverySettings.iMsgType = value; }
			}

			public string DictationFile
			{
				get { return m_oGeneralDeliverySettings.sDictationFile; }
				set { m_oGeneralDeliverySettings.sDictationFile = value; }
			}

			public string AttachmentPath
			{
				get { return m_sAttachmentPath; }
				set { m_sAttachmentPath = value; }
			}

			public string ItemPath
			{
				get { return m_sItemPath; }
				set { m_sItemPath = value; }
			}

        
            /// <summary>
            /// nNotSupported is pinned to 0, so the rest follow in order as nAlways=1, nNever=2,
            /// nAuto=3 and nAutoIgnoreDataPresence=4; reordering the members changes any stored
            /// numeric values.
            /// </summary>
            public enum enShowSendDialog {nNotSupported=0, nAlways, nNever, nAuto, nAutoIgnoreDataPresence};

			public  enShowSendDialog ShowSendMsgDialog
            {
                get { return m_enShowSendMsgDlg; }
                set { m_enShowSendMsgDlg = value; }
            }

			public enShowSendDialog ShowSendNotificationDialog
			{
				get { return m_enShowSendNotificationDlg; }
				set { m_enShowSendNotificationDlg = value; }
			}

			public string SendDlgTitlePostfix
			{
				get { return m_sSendDlgTitlePostfix; }
				// A null assignment is stored as an empty string, so reading the property after
				// setting null yields "".
				set { m_sSendDlgTitlePostfix = value ?? ""; }
			}

			public enTemplateType TemplateType
			{
				get { return m_oGeneralDeliverySettings.iTemplateType; }
				set { m_oGeneralDeliverySettings.iTemplateType = value; }
			}

			public ValdeZa.SpeechExec.Delivery.PlugIns.DeliveryPlugIn PlugIn
			{
				get { return m_oPlugIn; }
				set { m_oPlugIn = value; }
			}

        public abstract void Initialize();

		/// <summary>
		/// Decodes the Base64 text to bytes, loads them as XML into a DataSet, and reads the
		/// PlugInId row of the general table into rsPlugInId. There is no blank-input check here,
		/// so null or non-Base64 text makes Convert.FromBase64String throw.
		/// </summary>
		public static void DeterminePlugInId (string sXML64String, ref string rsPlugInId)
		{
			Trace.LogEnter ("TemplateClass", "DeterminePlugInId", "{0}, {1}", sXML64String, rsPlugInId);
			DataSet				dsSettings = new DataSet();
			MemoryStream		oMemStream;
			
			oMemStream  = new MemoryStream (Convert.FromBase64String(sXML64String));
			dsSettings.ReadXml (oMemStream);
			
			SettingsTable oSettingsTable    = new SettingsTable();
			oSettingsTable.Initialize(dsSettings);
			oSettingsTable.TableName            =      DELIVERYSETTINGS_GENERALSECTION;
			oSettingsTable.IdColumnCaption      =      DELIVERYSETTINGS_IDCOLUMN_CAPTION;
			oSettingsTable.ValueColumnCaption   =      DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
			
			rsPlugInId = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_PLUGINID);
			
			dsSettings = null;
		}

		public static void DetermineOriginalGUID (string sXML64String, ref string rsOriginalGUID)
		{
			Trace.LogEnter ("TemplateClass", "DetermineOriginalGUID", "{0}, {1}", sXML64String, rsOriginalGUID);
			
			// Null, empty or whitespace-only input returns an empty GUID without decoding
			// anything, for example "   " gives "".
			if (sXML64String == null || sXML64String.Trim() == "")
			{
				rsOriginalGUID = "";
				return;
			}

			DataSet				dsSettings      = new DataSet();
			MemoryStream		oMemStream      = new MemoryStream (Convert.FromBase64String(sXML64String));;
			
			dsSettings.ReadXml (oMemStream);
			
			SettingsTable oSettingsTable        = new SettingsTable();
			oSettingsTable.Initialize(dsSettings);
			oSettingsTable.TableName            = DELIVERYSETTINGS_GENERALSECTION;
			oSettingsTable.IdColumnCaption      = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
			oSettingsTable.ValueColumnCaption   = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
			
			// Only the original GUID is read; the payload's own GUID and plug-in id are ignored
			// here.
			rsOriginalGUID = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_ORIGGUID);
			
			dsSettings = null;
		}

		public abstract void ApplySettingsAndCreateXML (IWin32Window owner, ref string rsXMLString, ref bool rbAbort);

		public abstract void DisplayPreconfigureSendDialog (IWin32Window owner, ref string rsXMLString, ref bool rbAbort);

		public abstract void ApplySettingsAsXML (string sXML64);

		public abstract void ApplySettingsAsXML (string sXML64, bool bApplyPlugInID);

		public abstract void ApplySettingsAsXML (string sXML64, bool bApplyPlugInID, bool bCopyEvents);

		public abstract void MergeReceivingInformation (TemplateClass oReceivingTemplate);

        /// <summary>
        /// Takes the original GUID and the full history from another template's Base64 XML settings
        /// and keeps only the most recent event this template already held.
        /// </summary>
        public void MergeExistingToReceivingTemplate (string sDeliverySettingsXML64)
        {
            Trace.LogEnter ("TemplateClass", "MergeExistingToReceivingTemplate", "{0}", sDeliverySettingsXML64);
            // Throws only when the template is neither a notification nor a receive template; a
            // plain message with template type nReceive, or a notification of any template type,
            // passes.
            if (MessageType != enMsgTypes.nNotification && TemplateType != enTemplateType.nReceive)
            { 
                ExNotSupported exTmp = new ExNotSupported ("MergeExistingToReceivingTemplate not supported for this template type: " + TemplateType.ToString());
                Trace.LogError (exTmp);
                throw exTmp;
            }
	

			
            DataSet				dsSettings = new DataSet();
            MemoryStream		oMemStream;
			
            oMemStream  = new MemoryStream (Convert.FromBase64String(sDeliverySettingsXML64));
            dsSettings.ReadXml (oMemStream);
			
            SettingsTable oSettingsTable    = new SettingsTable();
            oSettingsTable.Initialize(dsSettings);
            oSettingsTable.TableName            =      DELIVERYSETTINGS_GENERALSECTION;
            oSettingsTable.IdColumnCaption      =      DELIVERYSETTINGS_IDCOLUMN_CAPTION;
            oSettingsTable.ValueColumnCaption   =      DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
			
            // Overwrites this template's original GUID with the payload's value; the current GUID
            // is left as it is.
            m_oGeneralDeliverySettings.sOriginalGUID = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_ORIGGUID);
			
            HistoryTable            oHistoryTable   = new HistoryTable();
            oHistoryTable.Initialize(dsSettings);
            oHistoryTable.TableName = DELIVERYSETTINGS_HISTORYSECTION;
            oHistoryTable.TimeStampColumnCaption        = DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP;
            oHistoryTable.EventColumnCaption            = DELIVERYSETTINGS_COLUMN_HISTORYEVENT;
            oHistoryTable.DescriptionColumnCaption      = DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION;
			
            // The history reader uses the history table and its timestamp, event and description
            // captions, separate from the general table used above.
            HistoryTable.SEvent[]   sTableEvents = oHistoryTable.GetAllEvents(); 

            // Payload events keep their order, and then at most one local event is appended. For
            // example, three payload events plus two existing local events give four: the three
            // from the payload followed by the second local one. Earlier local events are dropped.
            ArrayList aOverviewEvents = new ArrayList();
            foreach ( HistoryTable.SEvent history in sTableEvents)
                aOverviewEvents.Add(history);
			
            if (m_oEvents != null && m_oEvents.Length > 0)
                aOverviewEvents.Add(m_oEvents[m_oEvents.Length - 1]);
			
            // ToArray with the element type builds a real SEvent array, so the as-cast yields the
            // array rather than null.
            m_oEvents = aOverviewEvents.ToArray(typeof (HistoryTable.SEvent)) as HistoryTable.SEvent[];
        }

        public abstract void DisplayDeliveryDialog (IWin32Window owner);

		public abstract object Clone ();

		protected string m_sSendDlgTitlePostfix = "";

		protected const string DELIVERYSETTINGS_MSGTYPE_MESSAGE =   "MsgTypeMessage";
		protected const string DELIVERYSETTINGS_MSGTYPE_NOTIFICATION =   "MsgTypeNotification";

		/// <summary>
		/// The table name and the ID and value column captions locate key-value rows in the general
		/// section; the static helpers and the merge rely on them.
		/// </summary>
		protected const string DELIVERYSETTINGS_GENERALSECTION               =   "tblGeneral";
		protected const string DELIVERYSETTINGS_IDCOLUMN_CAPTION             =   "colID";
		protected const string DELIVERYSETTINGS_VALUECOLUMN_CAPTION          =   "colVALUE";
		protected const string DELIVERYSETTINGS_GENERAL_PLUGINID             =   "PlugInId";
		protected const string DELIVERYSETTINGS_GENERAL_GUID                 =   "GUID";
		protected const string DELIVERYSETTINGS_GENERAL_ORIGGUID             =   "OriginalGUID";
		
		protected const string DELIVERYSETTINGS_GENERAL_MSGTYPE              =   "MsgType";
		protected const string DELIVERYSETTINGS_GENERAL_TEMPLATETYPE         =   "TemplateType";

		protected const string DELIVERYSETTINGS_GENERAL_DICTATIONFILE        =   "DictationFile";
		protected const string DELIVERYSETTINGS_SENDSECTION                  =   "tblSend";
		protected const string DELIVERYSETTINGS_RECEIVESECTION               =   "tblReceive";
		/// <summary>
		/// The history section and its three column captions are used when the merge reads events.
		/// </summary>
		protected const string DELIVERYSETTINGS_HISTORYSECTION               =   "tblHistory";
		protected const string DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP      =   "colTimeStamp";
		protected const string DELIVERYSETTINGS_COLUMN_HISTORYEVENT          =   "colEvent";
		protected const string DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION    =   "colDescription";

		/// <summary>
		/// Public, so outside code can use it as the XML declaration for settings documents.
		/// </summary>
		public const string DELIVERYSETTINGS_XML_ROOT                        =   "<?xml version=\"1.0\" standalone=\"yes\"?>";

        protected enShowSendDialog m_enShowSendMsgDlg;
        protected enShowSendDialog m_enShowSendNotificationDlg;

        protected SGeneralDeliverySettings m_oGeneralDeliverySettings;
		/// <summary>
		/// Remains null until a subclass fills it or the merge replaces it, and the merge checks
		/// for null before reading its last entry.
		/// </summary>
		protected HistoryTable.SEvent[]   m_oEvents;
		protected string         m_sItemPath;
		protected string         m_sAttachmentPath;
		protected ValdeZa.SpeechExec.Delivery.PlugIns.DeliveryPlugIn m_oPlugIn;
    }
}
