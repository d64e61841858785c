// file: MailDeclarations.cs
//
// purpose: Contains common declarations and basic methods for SMTP templates.
//
// Remarks:
//
// - The internal data structure of the data section is as follows.
//   The data section consists of several subsections, each of these subsections identifies it's purpose,
//   like: send not, send message etc. or receive notification, receive message, etc.
//   Please note, that the XML-root element is preceded by a Byte Order Mark (BOM).
//
//   <?xml version="1.0" standalone="yes"?>
//   <XML_ROOT>
//       <Table0>
//      <DialogName></DialogName>
//       </Table0>
//       <Table1>
//      <General_IdColumn>PlugInId</General_IdColumn>
//          <General_ValueColumn>{724C0AB0-5D6F-44f5-B42E-E63250885FC8}</General_ValueColumn>
//       </Table1>
//       <Table2>     <!-- Contains settings for sending a notification. -->
//      <Notification_IdColumn>MailPersons</Notification_IdColumn>
//          <Notification_ValueColumn>...</Notification_ValueColumn>
//       </Table2>
//      <!-- Additional tables for other kind of items to be included. -->
//   </XML_ROOT>

using System;
using System.Diagnostics;

using EASendMail; // For Mail Send 


using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.Delivery.Templates
{
    /// <summary>
    /// Contains several names, constants, etc. to be used by the SMTP template.
    /// </summary>
    public class MailDeclarations
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MailDeclarations()
        {
            // Only constants and structures are declared, so an instance holds no state. Creating
            // one only writes a trace entry.
            Trace.LogEnter("MailDeclarations", "MailDeclarations");
        }

        /// <summary>
        /// Constant to use as a separator between email addresses
        /// </summary>
        private const string ADDRESS_SEPARATOR = ";";

        #region -- Constants for use in Data section ------------------------

        // SettingssTable constants for sending
        /// <summary>
        /// Friendly column name "To" for sent item
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_TO = "To";
        /// <summary>
        /// Friendly column name "Cc" for sent item
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_CC = "Cc";
        /// <summary>
        /// Friendly column name "Bcc" for sent item
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_BCC = "Bcc";
        /// <summary>
        /// Friendly column name "Subject" for sent item
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_SUBJECT = "Subject";
        /// <summary>
        /// Friendly column name "Body" for sent item
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_BODYTEXT = "BodyText";
        /// <summary>
        /// Friendly column name "Number of attachments" for send Unicode SMTP template
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_ATTACHMENTCOUNT = "AttachmentCount";
        /// <summary>
        /// Friendly column name "Attachment" for send Unicode SMTP template
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_ATTACHMENT = "Attachment";

        // SettingsTable constants for receiving.
        /// <summary>
        /// Friendly column name "Send" for received item
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_SENDER = "Send";
        /// <summary>
        /// Friendly column name "TimeStamp" to record mail just downloaded
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_TIMESTAMP = "TimeStamp";
        /// <summary>
        /// Friendly column name "To" for received item
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_TO = "To";
        /// <summary>
        /// Friendly column name "Cc" for received item
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_CC = "Cc";
        /// <summary>
        /// Friendly column name "Bcc" for received item
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_BCC = "Bcc";
        /// <summary>
        /// Friendly column name "Subject" for received item
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_SUBJECT = "Subject";
        /// <summary>
        /// Friendly column name "Body" for received item
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_BODYTEXT = "BodyText";
        /// <summary>
        /// Friendly column name "Number of attachments" for received Unicode SMTP template
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_ATTACHMENTCOUNT = "AttachmentCount";
        /// <summary>
        /// Friendly column name "Attachment" for received Unicode SMTP template
        /// </summary>
        public const string DELIVERYSETTINGS_RECEIVE_ATTACHMENT = "Attachment";


        // Constants for notifications.
        /// <summary>
        /// XML opening tag for notifications.
        /// </summary>
        public const string DELIVERYSETTINGS_NOTIFICATION_OPENING_TAG = "<SpeechExecNotification>";
        /// <summary>
        /// XML closing tag for notifications.
        /// </summary>
        public const string DELIVERYSETTINGS_NOTIFICATION_CLOSING_TAG = "</SpeechExecNotification>";
        /// <summary>
        /// XML extension in lower character
        /// </summary>
        public const string DELIVERYSETTINGS_NOTIFICATION_EXTENSION_LOWER = ".xml";
        /// <summary>
        /// Email subject used when delivering notifications
        /// </summary>
        public const string DELIVERYSETTINGS_NOTIFICATION_SUBJECT = "SpeechExec notification message";

        #endregion -- Constants for use in Data section -----------------


        #region -- Structure members ----------------------------------

        /// <summary>
        /// Structure used for retrieving settings from the ListView and sending messages.
        /// </summary>
        public struct SMailSendSettings
        {
            /// <summary>
            /// Email To
            /// </summary>
            public string[] slTo;
            /// <summary>
            /// CC
            /// </summary>
            public string[] slCc;
            /// <summary>
            /// BCC
            /// </summary>
            public string[] slBcc;
            /// <summary>
            /// Subject
            /// </summary>
            public string sSubject;
            /// <summary>
            /// Body Text
            /// </summary>
            public string sBodyText;
            /// <summary>
            /// Attachments.
            /// </summary>
            public string[] slAttachments;
        } // end SMailSendSettings


        /// <summary>
        /// Structure used for retrieving settings from the ListView and sending messages.
        /// </summary>
        public struct SMailReceiveSettings
        {
            /// <summary>
            /// E-mail Send
            /// </summary>
            public string sSender;
            /// <summary>
            /// E-mail time stamp
            /// </summary>
            public string sTimeStamp;
            /// <summary>
            /// Email To
            /// </summary>
            public string[] slTo;
            /// <summary>
            /// CC
            /// </summary>
            public string[] slCc;
            /// <summary>
            /// BCC
            /// </summary>
            public string[] slBcc;
            /// <summary>
            /// Subject
            /// </summary>
            public string sSubject;
            /// <summary>
            /// Body Text
            /// </summary>
            public string sBodyText;
            /// <summary>
            /// Attachments.
            /// </summary>
            public string[] slAttachments;
        } // end SMailReceiveSettings


        #endregion -- Structure members -- ------------------------------

  
    } // class MailDeclarations
} // namespace ValdeZa.SpeechExec.Delivery.Templates
