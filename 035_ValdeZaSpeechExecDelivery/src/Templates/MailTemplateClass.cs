/*
 * Holds a mail delivery template's send-side and receive-side settings (recipients, subject, body,
 * attachments, sender, timestamp) and converts them to and from a Base64 string of XML built from
 * one DataSet with a general, a send, a receive and a history table. ApplySettingsAsXML decodes
 * such a string into the base-class general fields and the two settings structs.
 * ApplySettingsAndCreateXML may first show the plug-in's send or notification dialog, repeating it
 * until IsDisplayingSendMsgDlgNecessary is satisfied or the user cancels, then hands off to
 * CreateXMLOutOfSettings to encode the result again. TemplateType decides which section is read or
 * filled, and MessageType decides which dialog appears.
 * InsertDeliveryInformationIntoDeliverySettings edits an encoded settings string directly, and
 * Clone builds a separate instance field by field.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Delivery.Interfaces;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Delivery.Templates
{
  /// <summary>
  /// Represents a mail template.
  /// </summary>
  public class MailTemplateClass : TemplateClass
  {
    /// <summary>
    /// COM error code for a class that is not registered.
    /// </summary>
    private const int COMERROR_CLASSNOTREGISTERED = unchecked((int)0x80040154);

    /// <summary>
    /// Stores the mail receive settings.
    /// </summary>
    private MailDeclarations.SMailReceiveSettings m_oMailReceiveSettings;

    /// <summary>
    /// Stores the mail send settings.
    /// </summary>
    private MailDeclarations.SMailSendSettings m_oMailSendSettings;

    /// <summary>
    /// Stores the sender address. (PlugInType --> Receiving)
    /// </summary>
    public string Sender
    {
      // Guarded so only receive templates expose a sender; for any other TemplateType the
      // ExNotSupported is logged before it is thrown.
      get
      {
        if (TemplateType != enTemplateType.nReceive)
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Sender can only be read when in receiving mode.");
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
        
        return m_oMailReceiveSettings.sSender;
      }
      // The same guard applies on write, which is why ApplySettingsAsXML must assign TemplateType
      // before it assigns Sender from the receive section.
      set 
      {
        if (TemplateType != enTemplateType.nReceive)
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Sender can only be read when in receiving mode.");
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }

        m_oMailReceiveSettings.sSender = value;
      }
    }

    /// <summary>
    /// Gets or sets ReceivedTimeStamp.
    /// </summary>
    public string ReceivedTimeStamp
    {
      // The timestamp is kept as plain text with no parsing or format check; reading or writing it
      // outside a receive template throws ExNotSupported.
      get
      {
        if (TemplateType != enTemplateType.nReceive)
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Sender can only be read when in receiving mode.");
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }

        return m_oMailReceiveSettings.sTimeStamp;
      }
      set
      {
        if (TemplateType != enTemplateType.nReceive)
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Sender can only be read when in receiving mode.");
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }

        m_oMailReceiveSettings.sTimeStamp = value;
      }
    }

    /// <summary>
    /// Stores the to recipients.
    /// </summary>
    public string[] To
    {
      get 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          return m_oMailSendSettings.slTo;
        }
        if (TemplateType != enTemplateType.nReceive)
        {
          return m_oMailReceiveSettings.slTo;
        }
        ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
        Trace.LogError(oExNotSupported);
        throw oExNotSupported;
      }
      set 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          m_oMailSendSettings.slTo = value;
        }
        else if (TemplateType != enTemplateType.nReceive)
        {
          m_oMailReceiveSettings.slTo = value;
        }
        else
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }
    }

    /// <summary>
    /// Stores the cc recipients.
    /// </summary>
    public string[] Cc
    {
      get 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          return m_oMailSendSettings.slCc;
        }
        if (TemplateType != enTemplateType.nReceive)
        {
          return m_oMailReceiveSettings.slCc;
        }

        ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
        Trace.LogError(oExNotSupported);
        throw oExNotSupported;
      }
      set 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          m_oMailSendSettings.slCc = value;
        }
        else if (TemplateType != enTemplateType.nReceive)
        {
          m_oMailReceiveSettings.slCc = value;
        }
        else
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }
    }

    /// <summary>
    /// Stores the bcc recipients.
    /// </summary>
    public string[] Bcc
    {
      get 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          return m_oMailSendSettings.slBcc;
        }
        if (TemplateType != enTemplateType.nReceive)
        {
          return m_oMailReceiveSettings.slBcc;
        }

        ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
        Trace.LogError(oExNotSupported);
        throw oExNotSupported;
      }
      set 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          m_oMailSendSettings.slBcc = value;
        }
        else if (TemplateType != enTemplateType.nReceive)
        {
          m_oMailReceiveSettings.slBcc = value;
        }
        else
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }
    }

    /// <summary>
    /// Stores the subject string.
    /// </summary>
    public string Subject
    {
      get 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          return m_oMailSendSettings.sSubject;
        }
        if (TemplateType != enTemplateType.nReceive)
        {
          return m_oMailReceiveSettings.sSubject;
        }

        ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
        Trace.LogError(oExNotSupported);
        throw oExNotSupported;
      }
      set 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          m_oMailSendSettings.sSubject = value;
        }
        else if (TemplateType != enTemplateType.nReceive)
        {
          m_oMailReceiveSettings.sSubject = value;
        }
        else
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }
    }

    /// <summary>
    /// Stores the content of the mail body.
    /// </summary>
    public string BodyText
    {
      get 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          return m_oMailSendSettings.sBodyText;
        }
        if (TemplateType != enTemplateType.nReceive)
        {
          return m_oMailReceiveSettings.sBodyText;
        }

        ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
        Trace.LogError(oExNotSupported);
        throw oExNotSupported;
      }
      set 
      {
        if (TemplateType != enTemplateType.nSend)
        {
          m_oMailSendSettings.sBodyText = value;
        }
        else if (TemplateType != enTemplateType.nReceive)
        {
          m_oMailReceiveSettings.sBodyText = value;
        }
        else
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Selected template type is not supported: " + TemplateType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }
    }

    /// <summary>
    /// Stores the attachments.
    /// </summary>
    public string[] Attachments
    {
      get 
      {
        // Unlike Sender, there is no TemplateType guard: both get and set use only the
        // send-settings struct, which is also where the receive branch of ApplySettingsAsXML
        // stores attachments.
        return m_oMailSendSettings.slAttachments;
      }
      set 
      {
        m_oMailSendSettings.slAttachments = value;
      }
    }

    /// <summary>
    /// Initializes an empty instance of a mail template.
    /// </summary>
    public MailTemplateClass()
    {
      // String fields in both structs start as empty strings and array fields as null, so callers
      // of To, Cc, Bcc and Attachments must handle null arrays, as IsDisplayingSendMsgDlgNecessary
      // does for To.
      Trace.LogEnter("MailTemplateClass", "MailTemplateClass");

      // properties ----------------
      // take pattern settings as starting point ---
      m_oMailSendSettings = new MailDeclarations.SMailSendSettings();
      m_oMailSendSettings.slTo = null;
      m_oMailSendSettings.slCc = null;
      m_oMailSendSettings.slBcc = null;
      m_oMailSendSettings.sSubject = "";
      m_oMailSendSettings.sBodyText = "";
      m_oMailSendSettings.slAttachments = null;

      // take pattern settings as starting point ---
      m_oMailReceiveSettings = new MailDeclarations.SMailReceiveSettings();
      m_oMailReceiveSettings.sSender = "";
      m_oMailReceiveSettings.sTimeStamp = "";
      m_oMailReceiveSettings.slTo = null;
      m_oMailReceiveSettings.slCc = null;
      m_oMailReceiveSettings.slBcc = null;
      m_oMailReceiveSettings.sSubject = "";
      m_oMailReceiveSettings.sBodyText = "";
      m_oMailReceiveSettings.slAttachments = null;
    }

    /// <summary>
    /// Initializes the mail template with empty settings.
    /// </summary>
    public override void Initialize()
    {
      // Clears the base-class general values and rebuilds both mail structs; TemplateType,
      // DictationFile and m_oEvents are not reset here, so they keep whatever they held before.
      // ApplySettingsAsXML calls this for an empty input string.
      Trace.LogEnter("MailTemplateClass", "Initialize");

      // properties ----------------
      // take pattern settings as starting point ---
      AttachmentPath = "";
      GUID = "";
      OriginalGUID = "";
      ItemPath = "";
      PlugInId = "";
      MessageType = enMsgTypes.nMessage;
      m_oMailSendSettings = new MailDeclarations.SMailSendSettings();
      m_oMailSendSettings.slTo = null;
      m_oMailSendSettings.slCc = null;
      m_oMailSendSettings.slBcc = null;
      m_oMailSendSettings.sSubject = "";
      m_oMailSendSettings.sBodyText = "";
      m_oMailSendSettings.slAttachments = null;

      // take pattern settings as starting point ---
      m_oMailReceiveSettings = new MailDeclarations.SMailReceiveSettings();
      m_oMailReceiveSettings.sSender = "";
      m_oMailReceiveSettings.sTimeStamp = "";
      m_oMailReceiveSettings.slTo = null;
      m_oMailReceiveSettings.slCc = null;
      m_oMailReceiveSettings.slBcc = null;
      m_oMailReceiveSettings.sSubject = "";
      m_oMailReceiveSettings.sBodyText = "";
      m_oMailReceiveSettings.slAttachments = null;
    }

    /// <summary>
    /// Applies the template settings and creates an XML string.
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    /// <param name="rsXMLString">First [out] the "aborted" values, second [in] the current pattern settings.</param>
    /// <param name="rbAbort">[out] Proposes if user has aborted. Otherwise it is set to false.</param>
    public override void ApplySettingsAndCreateXML(IWin32Window owner, ref string rsXMLString, ref bool rbAbort)
    {
      // The public override always runs the full path with bQuickSend false, so the send dialog
      // may be shown.
      Trace.LogEnter("MailTemplateClass", "ApplySettingsAndCreateXML", "{0}",
                     rbAbort);

      ApplySettingsAndCreateXML(owner, ref rsXMLString, ref rbAbort, false);
    }

    /// <summary>
    /// Applies the template settings and creates an XML string.
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    /// <param name="rsXMLString">First [out] the "aborted" values, second [in] the current pattern settings.</param>
    /// <param name="rbAbort">[out] Proposes if user has aborted. Otherwise it is set to false.</param>
    /// <param name="bQuickSend">[in] Indicates that a QuickSend was requested. This disables the SendMsgDlg.</param>
    public void ApplySettingsAndCreateXML(IWin32Window owner, ref string rsXMLString, ref bool rbAbort, bool bQuickSend)
    {
      Trace.LogEnter("MailTemplateClass", "ApplySettingsAndCreateXML", "{0}, {1}",
                     rbAbort,
                     bQuickSend);

      // Only send and receive templates are processed; any other type is accepted just for a
      // QuickSend, which turns it into a send template, and otherwise ExNotSupported is thrown
      // before any dialog opens.
      if ((TemplateType != enTemplateType.nReceive) &&
          (TemplateType != enTemplateType.nSend))
      {
        if (bQuickSend)
        {
          // QuickSend always means "Send".
          TemplateType = enTemplateType.nSend;
        }
        else
        {
          ExNotSupported oExNotSupported = new ExNotSupported("Current template type not supported: " +
                                                              TemplateType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }

      // rbAbort is cleared up front so a value left over from the caller cannot skip the dialogs;
      // bCanceled receives each dialog's result.
      rbAbort = false;
      bool bCanceled = false;

      // Receive templates never show a dialog and go straight to XML creation.
      if (TemplateType == enTemplateType.nSend)
      {
        if (MessageType == enMsgTypes.nMessage)
        {
          // The loop repeats as long as the dialog is still needed and the user has not cancelled.
          // With ShowSendMsgDialog at nAuto, pressing OK while To is empty or Subject is blank
          // shows the dialog again. A QuickSend never enters the loop.
          while (IsDisplayingSendMsgDlgNecessary() && (rbAbort == false) && (bQuickSend == false))
          {
            Trace.Log("Displaying SendMail dialog is necessary.");

            try
            {
              // Any exception from the dialog, such as the ExGroupWiseException for an
              // unregistered component, first sets rbAbort to true and is then rethrown unchanged,
              // so a caller that catches it still sees the abort flag.
              DisplaySendMsgDlg(owner, ref bCanceled);
            }
            catch (Exception)
            {
              rbAbort = true;

              throw;
            }

            // A cancel ends the loop through the rbAbort condition and later returns without
            // creating XML.
            if (bCanceled)
            {
              rbAbort = true;
            }

            // Q-TASK-3047  InfoStore: Ask Sending enhancement
            if (ShowSendMsgDialog == enShowSendDialog.nAlways)
            {
              // Without this step nAlways would loop forever, because
              // IsDisplayingSendMsgDlgNecessary returns true for nAlways regardless of data. After
              // the first pass only a missing To or blank Subject reopens the dialog. The change
              // stays on the template after this call.
              ShowSendMsgDialog = enShowSendDialog.nAuto;
            }
          }
        }
        else if (MessageType == enMsgTypes.nNotification)
        {
          // The notification loop follows the same rules, but it has no try/catch, so exceptions
          // from DisplaySendNotificationDlg propagate without changing rbAbort.
          while (IsDisplayingSendMsgDlgNecessary() && (rbAbort == false) && (bQuickSend == false))
          {
            DisplaySendNotificationDlg(owner, ref bCanceled);

            if (bCanceled)
            {
              rbAbort = true;
            }

            // Q-TASK-3047  InfoStore: Ask Sending enhancement
            if (ShowSendMsgDialog == enShowSendDialog.nAlways)
            {
              ShowSendMsgDialog = enShowSendDialog.nAuto;
            }
          }
        }
        else
        {
          // Only nMessage and nNotification are handled for send templates; any other message type
          // throws before XML is created.
          ExNotSupported oExNotSupported = new ExNotSupported("ApplySettingsAndCreateXML(): Unsupported template type: " +
                                                              MessageType.ToString());
          Trace.LogError(oExNotSupported);
          throw oExNotSupported;
        }
      }

      // On abort rsXMLString is left exactly as the caller passed it in.
      if (rbAbort)
      {
        Trace.Log("User has aborted the SendMail operation --> quit.");
        return;
      }
      Trace.Log("Template has been completed. Create the XML representation.");

      // The QuickSend flag makes CreateXMLOutOfSettings write empty recipient, subject and body
      // values and append a Sent history event.
      CreateXMLOutOfSettings(ref rsXMLString, bQuickSend);
    }

    #region AddresBook Preconfiguration WorkAround S-TASK-4403
    /// <summary>
    /// Displays the "Send-Dialog" for this template to see if the user want to change anything before.. "PreConfigureSendDialog".
    /// This method is NOT TO BE USED as replacement for "ApplySettingsAndCreateXML" (because it does NOT compile the XML string)!
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    /// <param name="rsXMLString">[out] XML string, i.e. preconfigured Template.</param>
    /// <param name="rbAbort">[out] Proposes if user has aborted. Otherwise it is set to false.</param>
    public override void DisplayPreconfigureSendDialog(IWin32Window owner, ref string rsXMLString, ref bool rbAbort)
    {
      // Shows the send dialog once as a preconfiguration dialog, whatever ShowSendMsgDialog says,
      // and encodes the edited settings only if the user confirms.
      Trace.LogEnter("MailTemplateClass", "DisplayPreconfigureSendDialog", "{0}, {1}",
                     rsXMLString,
                     rbAbort);

      rbAbort = false;

      // rbAbort is passed straight through as the cancel flag, so Cancel sets it to true and the
      // method returns with rsXMLString unchanged.
      DisplaySendMsgDlg(owner, ref rbAbort, true);

      if (rbAbort)
      {
        Trace.Log("User has canceled the PreconfigureSendDialog.");
        return;
      }
      Trace.Log("Template has been completed. Create the XML representation.");

      // bQuickSend is false here, so the recipients, subject and body chosen in the dialog are
      // written to the XML.
      CreateXMLOutOfSettings(ref rsXMLString, false);
    }
    #endregion
    
    /// <summary>
    /// Applies settings from template as XML string (i.e. when moving item from pending to deliver or whenever it has to be delivered).
    /// </summary>
    /// <param name="sXML64">The string that contains the template.</param>
    public override void ApplySettingsAsXML(string sXML64)
    {
      // This overload reads the plug-in id and copies the history events, which are the defaults
      // of the full overload chain.
      Trace.LogEnter("MailTemplateClass", "ApplySettingsAsXML");

      ApplySettingsAsXML(sXML64, true);
    }

    /// <summary>
    /// Applies settings from template as XML string (i.e. when moving item from pending to deliver or whenever it has to be delivered).
    /// </summary>
    /// <param name="sXML64">The string that contains the template.</param>
    /// <param name="bApplyPlugInID">If TRUE, then the PlugInID will be read out of the XML as well.</param>
    public override void ApplySettingsAsXML(string sXML64, bool bApplyPlugInID)
    {
      Trace.LogEnter("MailTemplateClass", "ApplySettingsAsXML", "{0}",
                     bApplyPlugInID);

      // Delegates with bCopyEvents true, so the history stored in the XML replaces m_oEvents.
      ApplySettingsAsXML(sXML64, bApplyPlugInID, true);
    }

    /// <summary>
    /// Applies settings from template as XML string (i.e. when moving item from pending to deliver or whenever it has to be delivered).
    /// </summary>
    /// <param name="sXML64">The string that contains the template.</param>
    /// <param name="bApplyPlugInID">If TRUE, then the PlugInID will be read out of the XML as well.</param>
    /// <param name="bCopyEvents">If TRUE, then the events will be copied for reusal.</param>
    public override void ApplySettingsAsXML(string sXML64, bool bApplyPlugInID, bool bCopyEvents)
    {
      Trace.LogEnter("MailTemplateClass", "ApplySettingsAsXML", "{0}, {1}",
                     bApplyPlugInID,
                     bCopyEvents);

      // An empty string resets the template through Initialize instead of failing to decode. A
      // null string throws NullReferenceException on this line, outside the try, so it is not
      // wrapped in ExInternalError.
      if (sXML64.Length <= 0)
      {
        // S-TASK-2205  WCP18: Issues when just adding a new plugin and deliver this doc
        Trace.LogWarning("ApplySettingsAsXML(): Empty XML string --> therefore template has been initialized.");
        Initialize();
        return;
      }

      try
      {
        // the untouched dataset after loading from Xml
        DataSet oDataSet = new DataSet();

        // load Base64 decode + load Xml into DataSet
        MemoryStream oMemoryStream = new MemoryStream(Convert.FromBase64String(sXML64));
        // Reverses the last step of CreateXMLOutOfSettings: Base64 back to bytes, which
        // DataSet.ReadXml parses into tables whose names and column captions come from the
        // DELIVERYSETTINGS constants.
        oDataSet.ReadXml(oMemoryStream);

        // general section
        SettingsTable oSettingsTable = new SettingsTable();
        // One SettingsTable object is reused for each section by changing TableName; the id and
        // value captions are reassigned every time so lookups use the same columns in each table.
        oSettingsTable.Initialize(oDataSet);
        oSettingsTable.TableName          = DELIVERYSETTINGS_GENERALSECTION;
        oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
        oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;

        // PlugIn Id
        if (bApplyPlugInID)
        {
          // When bApplyPlugInID is false, PlugInId keeps its current value and the stored id is
          // ignored.
          PlugInId = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_PLUGINID);
        }

        // GUID
        GUID = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_GUID);

        // Original GUID
        OriginalGUID = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_ORIGGUID);

        // Message state
        int iMessageType = Convert.ToInt32(oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_MSGTYPE), 10);
        // Message and template types are stored as decimal integer text. Non-numeric text makes
        // Convert.ToInt32 throw FormatException, which the catch wraps. The enum cast does not
        // check that the number is a defined member.
        MessageType = (enMsgTypes) iMessageType;

        // Template type
        int iTemplateType = Convert.ToInt32(oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_TEMPLATETYPE), 10);
        // TemplateType must be set before the section reads below, because the Sender and
        // ReceivedTimeStamp setters throw unless TemplateType is already nReceive.
        TemplateType = (enTemplateType) iTemplateType;

        // Dictation file name
        DictationFile = oSettingsTable.GetValue(DELIVERYSETTINGS_GENERAL_DICTATIONFILE);

        // now compute send or receive
        if (TemplateType == enTemplateType.nSend)
        {
          // send section
          oSettingsTable.TableName          = DELIVERYSETTINGS_SENDSECTION;
          // The send section is read through the same SettingsTable, now pointed at the send table
          // name.
          oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
          oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;

          string str = "";
          str = oSettingsTable.GetValue("To");
          // Recipient rows hold one string each, which EMailHelper.ReadEmailAddresses splits into
          // an array; CreateXMLOutOfSettings builds that string with MakeEmailAddressesString.
          To = EMailHelper.ReadEmailAddresses(str);
          str = oSettingsTable.GetValue("Cc");
          Cc = EMailHelper.ReadEmailAddresses(str);
          str = oSettingsTable.GetValue("Bcc");
          Bcc = EMailHelper.ReadEmailAddresses(str);
          str = oSettingsTable.GetValue("Subject");
          Subject = str;
          str = oSettingsTable.GetValue("BodyText");
          BodyText = str;

          // Attachments are stored as a count row plus one row per file named Attachment0 to
          // Attachment(n-1). For example, an AttachmentCount of 2 reads Attachment0 and
          // Attachment1. A count of 0 or less gives a null array.
          int iCount = Convert.ToInt32(oSettingsTable.GetValue("AttachmentCount"), 10);
          if (iCount > 0)
          {
            ArrayList oAttachments = new ArrayList();
            for (int ii = 0; ii < iCount; ii++)
            {
              str = oSettingsTable.GetValue("Attachment" + ii.ToString());
              oAttachments.Add(str);
            }

            // ArrayList.ToArray(typeof(string)) returns a string[] typed as Array, so the cast is
            // required to store it.
            m_oMailSendSettings.slAttachments = (string[]) oAttachments.ToArray(typeof (string));
          }
          else
          {
            m_oMailSendSettings.slAttachments = null;
          }
        }
        // A separate if rather than else-if; because TemplateType holds one value, at most one of
        // the two section blocks runs.
        if (TemplateType == enTemplateType.nReceive)
        {
          // receive section
          oSettingsTable.TableName          = DELIVERYSETTINGS_RECEIVESECTION;
          oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
          oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;

          string str = "";
          str = oSettingsTable.GetValue("Send");
          // The sender is stored under the key "Send", the same key CreateXMLOutOfSettings writes
          // for receive templates.
          Sender = str;

          str = oSettingsTable.GetValue("TimeStamp");
          ReceivedTimeStamp = str;

          str = oSettingsTable.GetValue("To");
          To = EMailHelper.ReadEmailAddresses(str);
          str = oSettingsTable.GetValue("Cc");
          Cc = EMailHelper.ReadEmailAddresses(str);
          str = oSettingsTable.GetValue("Bcc");
          Bcc = EMailHelper.ReadEmailAddresses(str);
          str = oSettingsTable.GetValue("Subject");
          Subject = str;
          str = oSettingsTable.GetValue("BodyText");
          BodyText = str;

          int iCount = Convert.ToInt32(oSettingsTable.GetValue("AttachmentCount"), 10);
          if (iCount > 0)
          {
            ArrayList oAttachments = new ArrayList();
            for (int ii = 0; ii < iCount; ii++)
            {
              str = oSettingsTable.GetValue("Attachment" + ii.ToString());
              oAttachments.Add(str);
            }

            // Receive attachments go into the send-settings struct, the same field the Attachments
            // property and the receive branch of CreateXMLOutOfSettings use.
            m_oMailSendSettings.slAttachments = (string[]) oAttachments.ToArray(typeof (string));
          }
          else
          {
            m_oMailSendSettings.slAttachments = null;
          }
        }

        // When bCopyEvents is false, m_oEvents keeps its current events; CreateXMLOutOfSettings
        // adds a fresh Created event only when m_oEvents is null or empty.
        if (bCopyEvents)
        {
          // history section
          HistoryTable oHistoryTable = new HistoryTable();
          oHistoryTable.Initialize(oDataSet);
          oHistoryTable.TableName                = DELIVERYSETTINGS_HISTORYSECTION;
          oHistoryTable.TimeStampColumnCaption   = DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP;
          oHistoryTable.EventColumnCaption       = DELIVERYSETTINGS_COLUMN_HISTORYEVENT;
          oHistoryTable.DescriptionColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION;

          m_oEvents = oHistoryTable.GetAllEvents();
        }
      }
      catch (Exception oException)
      {
        // Any failure, such as invalid Base64, malformed XML, a non-numeric count or an
        // ExNotSupported from a property guard, is wrapped and rethrown. Fields assigned before
        // the failure keep their new values.
        ExInternalError oExInternalError = new ExInternalError("ApplySettingsAsXML() has failed.", oException);
        Trace.LogError(oExInternalError);
        throw oExInternalError;
      }
    }

    /// <summary>
    /// Merges one receiving template into this template.
    /// </summary>
    /// <param name="oReceivingTemplate">The template to be merged.</param>
    /// <remarks>
    /// This mail version does nothing
    /// </remarks>
    public override void MergeReceivingInformation(TemplateClass oReceivingTemplate)
    {
      // Only traces the call; no receiving information is copied from oReceivingTemplate into this
      // template.
      Trace.LogEnter("MailTemplateClass", "MergeReceivingInformation");
    }

    /// <summary>
    /// Displays the delivery dialog.
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    public override void DisplayDeliveryDialog(IWin32Window owner)
    {
      Trace.LogEnter("MailTemplateClass", "DisplayDeliveryDialog");

      if (TemplateType == enTemplateType.nSend)
      {
        // setup send dialog
        SMAPIDeliveryDialogSend oDeliveryDialog = new SMAPIDeliveryDialogSend();
        oDeliveryDialog.Initialize();
        // The send time shown is the current clock time, not a value stored in the template.
        oDeliveryDialog.SendTimeStamp = System.DateTime.Now;
        oDeliveryDialog.To = To;
        oDeliveryDialog.Cc = Cc;
        oDeliveryDialog.Bcc = Bcc;
        oDeliveryDialog.Subject = Subject;
        oDeliveryDialog.MailBody = BodyText;
        
        // history compute
        string sHistory = "";
        // m_oEvents must not be null here, because foreach over a null array throws. Each event
        // becomes timestamp, event type and description separated by tabs, with CRLF between
        // events. For example, two events give "ts1\tnCreated\td1\r\nts2\tnSent\td2".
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
        oDeliveryDialog.History = sHistory;

        // show dialog
        oDeliveryDialog.TransferSettingsToControls();
        // The dialog is modal and its result is ignored; nothing is copied back into the template.
        oDeliveryDialog.ShowDialog(owner);
      }
      else if (TemplateType == enTemplateType.nReceive)
      {
        // setup receive dialog
        SMAPIDeliveryDialogReceive oDeliveryDialog = new SMAPIDeliveryDialogReceive();
        oDeliveryDialog.Initialize();
        oDeliveryDialog.SenderAddress = Sender;
        // Received also shows the current time; the stored ReceivedTimeStamp text is not used by
        // this dialog.
        oDeliveryDialog.Received = System.DateTime.Now;
        oDeliveryDialog.To = To;
        oDeliveryDialog.Cc = Cc;
        oDeliveryDialog.Bcc = Bcc;
        oDeliveryDialog.Subject = Subject;
        oDeliveryDialog.MailBody = BodyText;

        // history compute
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
        oDeliveryDialog.History = sHistory;

        // show dialog
        oDeliveryDialog.TransferSettingsToControls();
        oDeliveryDialog.ShowDialog(owner);
      }
      else
      {
        // Templates that are neither send nor receive cannot be displayed.
        ExNotSupported oExNotSupported = new ExNotSupported("DisplayDeliveryDialog: TemplateType not supported: " + TemplateType.ToString());
        Trace.LogError(oExNotSupported);
        throw oExNotSupported;
      }
    }

    /// <summary>
    /// Creates the XML settings representation according to the settings.
    /// </summary>
    /// <param name="rsXMLString">First [out] then [in] the XML string.</param>
    /// <param name="bQuickSend">If TRUE, then the user requested a QuickSend -> set "ToBeSend" to empty.</param>
    private void CreateXMLOutOfSettings(ref string rsXMLString, bool bQuickSend)
    {
      // Builds a new DataSet with the general, send, receive and history tables. The send or
      // receive table matching TemplateType is filled, and the other is created with no rows.
      Trace.LogEnter("MailTemplateClass", "CreateXMLOutOfSettings","{0}", 
        bQuickSend);

      DataSet oDataSet = new DataSet();

      // general section
      SettingsTable oSettingsTable = new SettingsTable();
      oSettingsTable.Initialize(oDataSet);
      oSettingsTable.TableName          = DELIVERYSETTINGS_GENERALSECTION;
      oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
      oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
      // In each section, the name and captions are set before CreateSettingsTable, and AddValue
      // then appends id/value rows to that table.
      oSettingsTable.CreateSettingsTable();
      oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_PLUGINID, PlugInId);
      oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_GUID, GUID);
      oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_ORIGGUID, OriginalGUID);
      // Enums are written as decimal integers so ApplySettingsAsXML can read them back with
      // Convert.ToInt32(..., 10).
      oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_MSGTYPE, ((int) MessageType).ToString());
      oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_TEMPLATETYPE, ((int) TemplateType).ToString());
      oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_DICTATIONFILE, DictationFile);

      oSettingsTable.TableName          = DELIVERYSETTINGS_SENDSECTION;
      oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
      oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
      oSettingsTable.CreateSettingsTable();
      if (TemplateType == enTemplateType.nSend)
      {
        // For a QuickSend the recipient, subject and body rows are written as empty strings, but
        // attachments are still written below.
        if (bQuickSend == false)
        {
          oSettingsTable.AddValue("To", EMailHelper.MakeEmailAddressesString(To));
          oSettingsTable.AddValue("Cc", EMailHelper.MakeEmailAddressesString(Cc));
          oSettingsTable.AddValue("Bcc", EMailHelper.MakeEmailAddressesString(Bcc));
          oSettingsTable.AddValue("Subject", Subject);
          oSettingsTable.AddValue("BodyText", BodyText);
        }
        else
        {
          oSettingsTable.AddValue("To", "");
          oSettingsTable.AddValue("Cc", "");
          oSettingsTable.AddValue("Bcc", "");
          oSettingsTable.AddValue("Subject", "");
          oSettingsTable.AddValue("BodyText", "");
        }

        // A null attachment array is written as AttachmentCount "0", which the reader turns back
        // into null.
        if (m_oMailSendSettings.slAttachments != null)
        {
          oSettingsTable.AddValue("AttachmentCount", m_oMailSendSettings.slAttachments.Length.ToString());
          for (int ii = 0; ii < m_oMailSendSettings.slAttachments.Length; ii++)
          {
            // For example, two attachments give AttachmentCount "2", then rows Attachment0 and
            // Attachment1 holding the two paths in order.
            oSettingsTable.AddValue("Attachment" + ii.ToString(), m_oMailSendSettings.slAttachments[ii]);
          }
        }
        else
        {
          oSettingsTable.AddValue("AttachmentCount", "0");
        }
      }

      oSettingsTable.TableName          = DELIVERYSETTINGS_RECEIVESECTION;
      oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
      oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
      oSettingsTable.CreateSettingsTable();
      // Receive templates write sender and timestamp first, then the same recipient, subject, body
      // and attachment rows as the send section.
      if (TemplateType == enTemplateType.nReceive)
      {
        oSettingsTable.AddValue("Send", Sender);
        oSettingsTable.AddValue("TimeStamp", ReceivedTimeStamp);
        oSettingsTable.AddValue("To", EMailHelper.MakeEmailAddressesString(To));
        oSettingsTable.AddValue("Cc", EMailHelper.MakeEmailAddressesString(Cc));
        oSettingsTable.AddValue("Bcc", EMailHelper.MakeEmailAddressesString(Bcc));
        oSettingsTable.AddValue("Subject", Subject);
        oSettingsTable.AddValue("BodyText", BodyText);

        if (m_oMailSendSettings.slAttachments != null)
        {
          oSettingsTable.AddValue("AttachmentCount", m_oMailSendSettings.slAttachments.Length.ToString());
          for (int ii = 0; ii < m_oMailSendSettings.slAttachments.Length; ii++)
          {
            oSettingsTable.AddValue("Attachment" + ii.ToString(), m_oMailSendSettings.slAttachments[ii]);
          }
        }
        else
        {
          oSettingsTable.AddValue("AttachmentCount", "0");
        }
      }

      // history section
      HistoryTable oHistoryTable = new HistoryTable();
      oHistoryTable.Initialize(oDataSet);
      oHistoryTable.TableName                = DELIVERYSETTINGS_HISTORYSECTION;
      oHistoryTable.TimeStampColumnCaption   = DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP;
      oHistoryTable.EventColumnCaption       = DELIVERYSETTINGS_COLUMN_HISTORYEVENT;
      oHistoryTable.DescriptionColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION;
      oHistoryTable.CreateHistoryTable();
      // With no prior events the item counts as newly created, so a single Created event is
      // written, labelled with the QuickSend text or the PlugInId. Otherwise the existing events
      // are copied over in their current order.
      if ((m_oEvents == null) || (m_oEvents.Length == 0))
      {
        // Not present: so this is the original one from the PlugIn
        //              -> add created event
        HistoryTable.SEvent oEvent = new HistoryTable.SEvent();
        oEvent.oTimeStamp = DateTime.Now;
        oEvent.oEventType = HistoryTable.enEventTypes.nCreated;
        oEvent.sDescription = String.Format(UICommonStrings.DELIVERY_ITEM_HAS_BEEN_CREATED, bQuickSend ? UICommonStrings.DELIVERY_QUICKSEND : PlugInId);
        oHistoryTable.AddEvent(oEvent);
      }
      else
      {
        foreach (HistoryTable.SEvent oEvent in m_oEvents)
        {
          oHistoryTable.AddEvent(oEvent);
        }
      }

      // after "NotBefore", "Created", "ReceiverInfo" and the rest an additional "Send" event.
      if (bQuickSend)
      {
        // The Sent event is appended after all copied or created events, so it is always the last
        // history entry of a QuickSend.
        HistoryTable.SEvent oEvent = new HistoryTable.SEvent();
        oEvent.oTimeStamp = DateTime.Now;
        oEvent.oEventType = HistoryTable.enEventTypes.nSent;
        oEvent.sDescription = String.Format(UICommonStrings.DELIVERY_ITEM_HAS_BEEN_DELIVERED, UICommonStrings.DELIVERY_QUICKSEND);
        oHistoryTable.AddEvent(oEvent);
      }

      // XMLString + Base64 encode
      string sSendString = DELIVERYSETTINGS_XML_ROOT;
      // GetXml returns the DataSet as XML text, which is prefixed with DELIVERYSETTINGS_XML_ROOT,
      // converted to UTF-16 bytes with Encoding.Unicode and Base64-encoded; ApplySettingsAsXML
      // reverses these steps.
      sSendString += oDataSet.GetXml();
      rsXMLString = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(sSendString));
    }

    /// <summary>
    /// Inserts delivery information into the specified delivery settings.
    /// </summary>
    /// <param name="sDeliverySettings">First [in]: existing present settings (or "") then [out]: altered settings.</param>    
    /// <param name="sOriginalGUID">The original GUID.</param>    
    /// <returns>TRUE, in case there were no errors.</returns>    
    /// <remarks>
    /// This method does not change all values, it is just used to add the original GUID. It does not matter what will be added to the mail template settings as long as particular settings remain empty.
    /// This statement applies for all drop folder settings in particular.
    /// </remarks>
    public bool InsertDeliveryInformationIntoDeliverySettings(ref string sDeliverySettings, string sOriginalGUID)
    {
      Trace.LogEnter("MailTemplateClass", "InsertOriginalGUIDIntoDeliverySettings", "{0}, {1}",
                     sDeliverySettings,
                     sOriginalGUID);

      try
      {
        DataSet oDataSet = new DataSet();
        SettingsTable oSettingsTable = new SettingsTable();

        // An empty string starts a new general table. Otherwise the existing settings are decoded
        // and only the OriginalGUID row is removed before the general rows are added. A null
        // string reaches Convert.FromBase64String, which throws, so the method returns false.
        if (sDeliverySettings == "")  // Is New?
        {
          oSettingsTable.Initialize(oDataSet);
          oSettingsTable.TableName          = DELIVERYSETTINGS_GENERALSECTION;
          oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
          oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
          oSettingsTable.CreateSettingsTable();
        } 
        else
        {
          MemoryStream oMemoryStream = new MemoryStream(Convert.FromBase64String(sDeliverySettings));
          oDataSet.ReadXml(oMemoryStream);
          oSettingsTable.Initialize(oDataSet);
          oSettingsTable.TableName          = DELIVERYSETTINGS_GENERALSECTION;
          oSettingsTable.IdColumnCaption    = DELIVERYSETTINGS_IDCOLUMN_CAPTION;
          oSettingsTable.ValueColumnCaption = DELIVERYSETTINGS_VALUECOLUMN_CAPTION;
          oSettingsTable.DeleteValue(DELIVERYSETTINGS_GENERAL_ORIGGUID);
        }

        // general section
        // PlugIn Id
        oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_PLUGINID, string.Empty);
        // Original GUID
        oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_ORIGGUID, sOriginalGUID);
        // GUID
        oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_GUID, string.Empty);
        // Message state
        oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_MSGTYPE, ((int)enMsgTypes.nMessage).ToString());
        // Template type
        oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_TEMPLATETYPE, ((int)enTemplateType.nSend).ToString());
        // Dictation file name
        oSettingsTable.AddValue(DELIVERYSETTINGS_GENERAL_DICTATIONFILE, string.Empty);

        // now create an empty send settings section
        DataTable oSendTableSettings = new DataTable(DELIVERYSETTINGS_SENDSECTION);
        // The send table is built directly as a DataTable with the same captions. It holds empty
        // recipient, subject and body rows and an AttachmentCount of "0", which is what
        // ApplySettingsAsXML expects for a send template with no data.
        oSendTableSettings.Columns.Add(new DataColumn(DELIVERYSETTINGS_IDCOLUMN_CAPTION, typeof(string)));
        oSendTableSettings.Columns.Add(new DataColumn(DELIVERYSETTINGS_VALUECOLUMN_CAPTION, typeof(string)));
        oSendTableSettings.Rows.Add(new object[] { "To", string.Empty });
        oSendTableSettings.Rows.Add(new object[] { "Cc", string.Empty });
        oSendTableSettings.Rows.Add(new object[] { "Bcc", string.Empty });
        oSendTableSettings.Rows.Add(new object[] { "Subject", string.Empty });
        oSendTableSettings.Rows.Add(new object[] { "BodyText", string.Empty });
        oSendTableSettings.Rows.Add(new object[] { "AttachmentCount", 0.ToString() });
        oDataSet.Tables.Add(oSendTableSettings);

        // history section
        HistoryTable oHistoryTable = new HistoryTable();
        oHistoryTable.Initialize(oDataSet);
        oHistoryTable.TableName = DELIVERYSETTINGS_HISTORYSECTION;
        oHistoryTable.TimeStampColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYTIMESTAMP;
        oHistoryTable.EventColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYEVENT;
        oHistoryTable.DescriptionColumnCaption = DELIVERYSETTINGS_COLUMN_HISTORYDESCRIPTION;

        // Produce the History table and add a created event if its not already delivery settings = NEW else append teh new and delivered event to allow displaying deliver button.
        if (sDeliverySettings == "")
        {
          // Only new settings get a new history table; decoded settings keep their history table,
          // so the two events below are appended after the existing ones.
          oHistoryTable.CreateHistoryTable();
        }

        // add created event
        HistoryTable.SEvent oEvent1 = new HistoryTable.SEvent();
        oEvent1.oTimeStamp = DateTime.Now;
        oEvent1.oEventType = HistoryTable.enEventTypes.nCreated;
        oEvent1.sDescription = String.Format(UICommonStrings.DELIVERY_ITEM_HAS_BEEN_CREATED, UICommonStrings.DELIVERY_QUICKSEND);
        // A Created and a Sent event are both added, each labelled with the QuickSend text, so the
        // result reads as created and then delivered.
        oHistoryTable.AddEvent(oEvent1);

        // after "NotBefore", "Created", "ReceiverInfo" and the rest an additional "Send" event.
        HistoryTable.SEvent oEvent2 = new HistoryTable.SEvent();
        oEvent2.oTimeStamp = DateTime.Now;
        oEvent2.oEventType = HistoryTable.enEventTypes.nSent;
        oEvent2.sDescription = String.Format(UICommonStrings.DELIVERY_ITEM_HAS_BEEN_DELIVERED, UICommonStrings.DELIVERY_QUICKSEND);
        oHistoryTable.AddEvent(oEvent2);

        string sSendString = DELIVERYSETTINGS_XML_ROOT;
        sSendString += oDataSet.GetXml();
        // Encoded the same way as CreateXMLOutOfSettings so ApplySettingsAsXML can read the
        // result.
        sDeliverySettings = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(sSendString));

      }
      catch (Exception oException)
      {
        // Any exception is only logged as a warning and reported through the false return value.
        // Since the assignment to sDeliverySettings is the last step of the try, the caller's
        // string is unchanged on failure.
        Trace.LogWarning("MailTemplateClass - InsertOriginalGUIDIntoDeliverySettings(): error: " + oException.Message);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Displays the send dialog window.
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    /// <param name="rbCanceled">[out] If TRUE, then user has aborted.</param>
    private void DisplaySendMsgDlg(IWin32Window owner, ref bool rbCanceled)
    {
      Trace.LogEnter("MailTemplateClass", "DisplaySendMsgDlg", "{0}", 
                     rbCanceled);

      // The normal send path never shows the dialog in preconfiguration mode.
      DisplaySendMsgDlg(owner, ref rbCanceled, false);
    }
    
    
    /// <summary>
    /// Applies the dialog title post fix if one has been defined (<see cref="TemplateClass.SendDlgTitlePostfix"/>).
    /// </summary>
    private void applyDialogTitlePostfix(ISendDlg sendDlg)
    {
      Trace.LogEnter("MailTemplateClass", "applyDialogTitlePostfix");

      // The postfix is appended only when it is non-empty and the dialog is a Form. For example, a
      // title "Send" with postfix "Memo" becomes "Send - Memo".
      if (SendDlgTitlePostfix != "" && sendDlg != null)
      {
        Form formSendDlg = sendDlg as Form;

        if(formSendDlg != null)
        {
          formSendDlg.Text = formSendDlg.Text + " - " + SendDlgTitlePostfix;
        }
      }
    }

    /// <summary>
    /// Displays the send dialog window.
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    /// <param name="rbCanceled">[out] If TRUE, then user has aborted.</param>
    /// <param name="bIsPreconfigurationDialog">Preconfiguration Dialog.</param>
    private void DisplaySendMsgDlg(IWin32Window owner, ref bool rbCanceled, bool bIsPreconfigurationDialog)
    {
      Trace.LogEnter("MailTemplateClass", "DisplaySendMsgDlg", "{0}, {1}",
                     rbCanceled,
                     bIsPreconfigurationDialog);

      // PlugIn is checked first because every later step casts it to MailPlugIn.
      if (PlugIn == null)
      {
        ExNotInitialized oExNotInitialized = new ExNotInitialized("MailTemplateClass.DisplaySendMsgDlg: PlugIn not available.");
        Trace.LogError(oExNotInitialized);
        throw oExNotInitialized;
      }

      ISendDlg sendDlg = null;

      try
      {
        // Reading SendMailDlg is the step that can raise a COMException. The cast throws
        // InvalidCastException if PlugIn is not a MailPlugIn, and that exception is not caught
        // here.
        sendDlg = ((MailPlugIn)PlugIn).SendMailDlg;
      }
      catch (System.Runtime.InteropServices.COMException comexception)
      {
        // Only the class-not-registered code is turned into ExGroupWiseException with a plug-in
        // label in the message; any other COM error is rethrown unchanged.
        if (comexception.ErrorCode == COMERROR_CLASSNOTREGISTERED)
        {
          // SPX_E_MISSINGCOMPONENT
          string mailPlugInString = "";

          if (PlugIn is GroupWisePlugIn)
          {
            mailPlugInString = "GroupWisePlugIn";
          }
          else // (PlugIn is MailPlugIn)
          {
            mailPlugInString = "MailPlugin";
          }

          throw new ExGroupWiseException(string.Format(CommonErrorStrings.SPX_E_MISSINGCOMPONENT, mailPlugInString), comexception);
        }
        else
        {
          throw;
        }
      }

      // setup SendMail dialog ---
      sendDlg.Initialize();
      // The same dialog type serves notifications, so the mode flag is set on every call.
      sendDlg.IsSendNotificationDialog = false;

      this.applyDialogTitlePostfix(sendDlg);

      sendDlg.To = To;
      sendDlg.Cc = Cc;
      sendDlg.Bcc = Bcc;
      sendDlg.Subject = Subject;
      // A null or whitespace-only subject is replaced with the title postfix. For example, Subject
      // "  " with postfix "Memo" shows "Memo".
      if (sendDlg.Subject == null || sendDlg.Subject.Trim() == "")
      {
        sendDlg.Subject = SendDlgTitlePostfix;
      }
      sendDlg.MailBody = BodyText;
      sendDlg.Attachments = Attachments;
      sendDlg.IsPreconfigurationDialog = bIsPreconfigurationDialog;
      // Profile, password, address prefix and history are cleared first and then filled only where
      // the plug-in kind supplies them: SMAPI gives profile, password and prefix, and GroupWise
      // gives a fixed profile label.
      sendDlg.MailProfile = "";
      sendDlg.Password = "";
      sendDlg.AddressPrefix = "";
      sendDlg.EmailAddressHistory = null;

      // PlugIn cannot be null at this point because of the check above.
      if (PlugIn != null)
      {
        if (PlugIn is MailPlugIn)
        {
          sendDlg.EmailAddressHistory = ((MailPlugIn) PlugIn).EmailAddressHistory;
        }

        if (PlugIn is SMAPIPlugIn)
        {
          SMAPIPlugIn oSMAPIPlugIn = (SMAPIPlugIn) PlugIn;
          sendDlg.MailProfile = oSMAPIPlugIn.MAPIProfile;
          sendDlg.Password = oSMAPIPlugIn.Password;

          // S-TASK-3844  SMAPI senders should call this sender&adr address
          sendDlg.AddressPrefix = oSMAPIPlugIn.AddressPrefix;
        }
        else if (PlugIn is GroupWisePlugIn)
        {
          GroupWisePlugIn oGroupWisePlugIn = (GroupWisePlugIn) PlugIn;

          sendDlg.MailProfile = "GroupWisePlugIn";
        }
      }

      // S-TASK-4038 SendMailDialog should not leak
      try
      {
        // Removing each handler before adding it keeps one subscription per handler when the same
        // dialog object is shown again, as in the ApplySettingsAndCreateXML loop. Exceptions from
        // the removal are swallowed.
        sendDlg.DisplayAddressBook -= ((MailPlugIn)PlugIn).DisplayAddressBook;
      }
      catch
      {
      }

      try
      {
        sendDlg.ChangeNamesToEmailAddresses -= ((MailPlugIn)PlugIn).ChangeNamesToEmailAddresses;
      }
      catch
      {
      }

      // After these lines the dialog's address book and name-resolution requests go to the
      // plug-in.
      sendDlg.DisplayAddressBook += ((MailPlugIn)PlugIn).DisplayAddressBook;
      sendDlg.ChangeNamesToEmailAddresses += ((MailPlugIn)PlugIn).ChangeNamesToEmailAddresses;

      sendDlg.TransferSettingsToControls();

      ((MailPlugIn)PlugIn).SendMailDialogHandle = (int)((Form)sendDlg).Handle;

      // Settings are copied back only on OK: TransferControlsToSettings runs first so the dialog
      // properties hold the edited values, and the property setters store them according to
      // TemplateType.
      if (sendDlg.ShowDialog(owner) == DialogResult.OK)
      {
        rbCanceled = false;

        sendDlg.TransferControlsToSettings();
        To          = sendDlg.To;
        Cc          = sendDlg.Cc;
        Bcc         = sendDlg.Bcc;
        Subject     = sendDlg.Subject;
        BodyText    = sendDlg.MailBody;
        Attachments = sendDlg.Attachments;
      }
      else
      {
        // On cancel the template fields keep their values from before the dialog.
        rbCanceled = true;
      }

      ((FrmBase)sendDlg).Visible = false; // this statement will also close the form if it is not closed

    }

    /// <summary>
    /// Displays the dialog for sending notification messages.
    /// </summary>
    /// <param name="owner">The dialog owner.</param>
    /// <param name="rbCanceled">[out] If TRUE, then user has aborted.</param>
    private void DisplaySendNotificationDlg(IWin32Window owner, ref bool rbCanceled)
    {
      Trace.LogEnter("MailTemplateClass", "DisplaySendNotificationDlg", "{0}", 
                     rbCanceled);

      if (PlugIn == null)
      {
        ExNotInitialized oExNotInitialized = new ExNotInitialized("MailTemplateClass.DisplaySendNotificationDlg: PlugIn not available.");
        Trace.LogError(oExNotInitialized);
        throw oExNotInitialized;
      }

      // Unlike DisplaySendMsgDlg, there is no COMException translation here, so any failure
      // reading SendMailDlg propagates unchanged.
      ISendDlg sendDlg = ((MailPlugIn)PlugIn).SendMailDlg;

      // setup SendMail dialog ---
      sendDlg.Initialize();
      // This marks the shared dialog as a notification dialog; the message path sets the flag to
      // false.
      sendDlg.IsSendNotificationDialog = true;

      this.applyDialogTitlePostfix(sendDlg);

      sendDlg.To = To;
      sendDlg.Cc = Cc;
      sendDlg.Bcc = Bcc;
      sendDlg.Subject = Subject;
      if (sendDlg.Subject == null || sendDlg.Subject.Trim() == "")
      {
        sendDlg.Subject = SendDlgTitlePostfix;
      }

      sendDlg.MailBody = BodyText;
      sendDlg.Attachments = Attachments;
      sendDlg.MailProfile = "";
      sendDlg.Password = "";
      sendDlg.AddressPrefix = "";
      sendDlg.EmailAddressHistory = null;
      
      if (PlugIn != null)
      {
        if (PlugIn is MailPlugIn)
        {
          sendDlg.EmailAddressHistory = ((MailPlugIn)PlugIn).EmailAddressHistory;
        }

        if (PlugIn is SMAPIPlugIn)
        {
          SMAPIPlugIn oSMAPIPlugIn = (SMAPIPlugIn)PlugIn;
          sendDlg.MailProfile = oSMAPIPlugIn.MAPIProfile;
          sendDlg.Password = oSMAPIPlugIn.Password;

          // S-TASK-3844  SMAPI senders should call this sender&adr address
          sendDlg.AddressPrefix = oSMAPIPlugIn.AddressPrefix;
        }
      }

      // Only the address book handler is re-subscribed here. This path does not wire name
      // resolution, does not pass the window handle to the plug-in and does not hide the form
      // afterwards.
      try
      {
        sendDlg.DisplayAddressBook -= ((MailPlugIn)PlugIn).DisplayAddressBook;
      }
      catch
      {
      }

      sendDlg.DisplayAddressBook += ((MailPlugIn)PlugIn).DisplayAddressBook;

      sendDlg.TransferSettingsToControls();


      // As in the message dialog, edits are copied back only on OK, and the cancel result goes to
      // the caller through rbCanceled.
      if (sendDlg.ShowDialog(owner) == DialogResult.OK)
      {
        rbCanceled = false;

        sendDlg.TransferControlsToSettings();
        To          = sendDlg.To;
        Cc          = sendDlg.Cc;
        Bcc         = sendDlg.Bcc;
        Subject     = sendDlg.Subject;
        BodyText    = sendDlg.MailBody;
        Attachments = sendDlg.Attachments;
      }
      else
      {
        rbCanceled = true;
      }
    }

    /// <summary>
    /// Checks if displaying the send mail dialog is required.
    /// </summary>
    /// <returns>If TRUE, than user will have to provide more information.</returns>
    private bool IsDisplayingSendMsgDlgNecessary()
    {
      Trace.LogEnter("MailTemplateClass", "IsDisplayingSendMsgDlgNecessary");

      // nAlways always asks; nAutoIgnoreDataPresence and nNever never ask. Notifications are also
      // decided by ShowSendMsgDialog.
      if (ShowSendMsgDialog == enShowSendDialog.nAlways)
      {
        return true;
      }
      if ((ShowSendMsgDialog == enShowSendDialog.nAutoIgnoreDataPresence) ||
          (ShowSendMsgDialog == enShowSendDialog.nNever))
      {
        return false;
      }
      if (ShowSendMsgDialog == enShowSendDialog.nAuto)
      {
        if ((To == null) ||
            (To.Length == 0))
        {
          return true;
        }
        else if ((Subject == null) || (Subject.Trim() == ""))
        {
          return true;
        }
        else
        {
          return false;
        }
      }

      // Any enum value not listed above counts as an internal error rather than a silent default.
      ExInternalError oExInternalError = new ExInternalError("Unknown value for ShowSendMsgDialog: " + ShowSendMsgDialog.ToString());
      Trace.LogError(oExInternalError);
      throw oExInternalError;
    }

    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
    /// <returns>The new instance of this class.</returns>
    public override object Clone()
    {
      Trace.LogEnter("MailTemplateClass", "Clone");

      // The constructor gives the clone its empty structs, and then each field is copied across.
      // String.Copy throws ArgumentNullException if a source string such as m_sItemPath is null.
      MailTemplateClass oNewTemplate = new MailTemplateClass();

      oNewTemplate.m_sItemPath                  = String.Copy(this.m_sItemPath);
      oNewTemplate.m_sAttachmentPath            = String.Copy(this.m_sAttachmentPath);
      oNewTemplate.m_enShowSendMsgDlg           = this.m_enShowSendMsgDlg;
      oNewTemplate.m_enShowSendNotificationDlg  = this.m_enShowSendNotificationDlg;

      oNewTemplate.m_oGeneralDeliverySettings.sGUID           = String.Copy(this.m_oGeneralDeliverySettings.sGUID);
      oNewTemplate.m_oGeneralDeliverySettings.sOriginalGUID   = String.Copy(this.m_oGeneralDeliverySettings.sOriginalGUID);
      oNewTemplate.m_oGeneralDeliverySettings.sPlugInId       = String.Copy(this.m_oGeneralDeliverySettings.sPlugInId);
      oNewTemplate.m_oGeneralDeliverySettings.iMsgType        = this.m_oGeneralDeliverySettings.iMsgType;
      oNewTemplate.m_oGeneralDeliverySettings.iTemplateType   = this.m_oGeneralDeliverySettings.iTemplateType;
      oNewTemplate.m_oGeneralDeliverySettings.sDictationFile  = String.Copy(this.m_oGeneralDeliverySettings.sDictationFile);

      // mail receive settings
      oNewTemplate.m_oMailReceiveSettings.sSender     = String.Copy(this.m_oMailReceiveSettings.sSender);
      oNewTemplate.m_oMailReceiveSettings.sTimeStamp  = String.Copy(this.m_oMailReceiveSettings.sTimeStamp);
      oNewTemplate.m_oMailReceiveSettings.sSubject    = String.Copy(this.m_oMailReceiveSettings.sSubject);
      oNewTemplate.m_oMailReceiveSettings.sBodyText   = String.Copy(this.m_oMailReceiveSettings.sBodyText);

      ArrayList oList = null;

      // Each array is copied element by element into a new array, so the clone and the source
      // never share an array instance; a null source array stays null in the clone.
      oList = new ArrayList();
      oNewTemplate.m_oMailReceiveSettings.slTo = null;
      if (this.m_oMailReceiveSettings.slTo != null)
      {
        foreach (string sText in this.m_oMailReceiveSettings.slTo)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailReceiveSettings.slTo = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;
      oList = new ArrayList();
      oNewTemplate.m_oMailReceiveSettings.slCc = null;
      if (this.m_oMailReceiveSettings.slCc != null)
      {
        foreach (string sText in this.m_oMailReceiveSettings.slCc)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailReceiveSettings.slCc = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;
      oList = new ArrayList();
      oNewTemplate.m_oMailReceiveSettings.slBcc = null;
      if (this.m_oMailReceiveSettings.slBcc != null)
      {
        foreach (string sText in this.m_oMailReceiveSettings.slBcc)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailReceiveSettings.slBcc = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;
      oList = new ArrayList();
      oNewTemplate.m_oMailReceiveSettings.slAttachments = null;
      if (this.m_oMailReceiveSettings.slAttachments != null)
      {
        foreach (string sText in this.m_oMailReceiveSettings.slAttachments)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailReceiveSettings.slAttachments = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;

      // mail send settings
      oNewTemplate.m_oMailSendSettings.sSubject = this.m_oMailSendSettings.sSubject;
      // Strings are immutable, so assigning the same subject and body references has the same
      // effect as the String.Copy calls above.
      oNewTemplate.m_oMailSendSettings.sBodyText = this.m_oMailSendSettings.sBodyText;

      oList = new ArrayList();
      oNewTemplate.m_oMailSendSettings.slTo = null;
      if (this.m_oMailSendSettings.slTo != null)
      {
        foreach (string sText in this.m_oMailSendSettings.slTo)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailSendSettings.slTo = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;
      oList = new ArrayList();
      oNewTemplate.m_oMailSendSettings.slCc = null;
      if (this.m_oMailSendSettings.slCc != null)
      {
        foreach (string sText in this.m_oMailSendSettings.slCc)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailSendSettings.slCc = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;
      oList = new ArrayList();
      oNewTemplate.m_oMailSendSettings.slBcc = null;
      if (this.m_oMailSendSettings.slBcc != null)
      {
        foreach (string sText in this.m_oMailSendSettings.slBcc)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailSendSettings.slBcc = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;
      oList = new ArrayList();
      oNewTemplate.m_oMailSendSettings.slAttachments = null;
      if (this.m_oMailSendSettings.slAttachments != null)
      {
        foreach (string sText in this.m_oMailSendSettings.slAttachments)
        {
          oList.Add(String.Copy(sText));
        }
        oNewTemplate.m_oMailSendSettings.slAttachments = oList.ToArray(typeof (string)) as string[];
      }

      oList = null;

      oList = new ArrayList();
      oNewTemplate.m_oEvents = null;
      if (this.m_oEvents != null)
      {
        foreach (HistoryTable.SEvent oEvent in this.m_oEvents)
        {
          HistoryTable.SEvent oNewEvent = new HistoryTable.SEvent();
          oNewEvent.oEventType = oEvent.oEventType;
          oNewEvent.oTimeStamp = oEvent.oTimeStamp;
          oNewEvent.sDescription = String.Copy(oEvent.sDescription);
          oList.Add(oEvent);
        }
        oNewTemplate.m_oEvents = oList.ToArray(typeof (HistoryTable.SEvent)) as HistoryTable.SEvent[];
      }

      // The caller gets an independent template that it can change without affecting this
      // instance's arrays.
      return oNewTemplate;
    }
  }
}
